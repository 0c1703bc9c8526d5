-- job 21 (mini-program shops): rows of its own in BraveRelDemo.
--   CustomerData c2100000-...-0001 小程序客户 (multi-level customer of the seed manufacturer) with its shop account
--                c2100000-...-0002 小程序客户门店 (AccountType 6, ParentId = ...0001, account c21shop)
--   WXSmallShopInfo 621001 小程序北店 (116.40, 39.90), 621002 小程序南店 (116.40, 39.80), both of customer ...0001
--   WXSmallAttachment 621001: one image of shop 621001

INSERT INTO [CustomerData] ([Id], [ManufacturersId], [CustomerName], [CustomeCode], [Province], [City], [Area], [Address],
    [SignedBeginTime], [SignedEndTime], [LinkmanName], [LinkmanPhone], [Account], [Password], [CreateTime], [Release], [IsBan],
    [LevelId], [Deposit], [StaffId], [IsMultiLevel], [LevelNum], [ParentId], [AccountType], [Source])
VALUES ('c2100000-0000-0000-0000-000000000001', '11111111-1111-1111-1111-111111111111', N'小程序客户', 'C2101', 11, 1101, 110101,
        N'北京市东城区廿一号', '2019-01-01', '2030-12-31', N'孙廿一', '13900002101', 'c21cust', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        '2019-01-01', 1, 0, 1, 0, '22222222-2222-2222-2222-222222222222', 1, 1, '11111111-1111-1111-1111-111111111111', 1, 0),
       ('c2100000-0000-0000-0000-000000000002', '11111111-1111-1111-1111-111111111111', N'小程序客户门店', 'C2102', 11, 1101, 110101,
        N'北京市东城区廿一号', '2019-01-01', '2030-12-31', N'孙廿一', '13900002102', 'c21shop', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        '2019-01-01', 1, 0, 1, 0, '22222222-2222-2222-2222-222222222222', 0, 2, 'c2100000-0000-0000-0000-000000000001', 6, 0)
GO

INSERT INTO [WXSmallShopInfo] ([Id], [ManufacturersId], [CustomerId], [ShopName], [ShopAddress], [Longitude], [Latitude],
    [BusinessHours], [Phone], [Linkman], [Other], [Description], [SortNumber], [CreateTime])
VALUES (621001, '11111111-1111-1111-1111-111111111111', 'c2100000-0000-0000-0000-000000000001', N'小程序北店', N'北京市北路一号',
        '116.40', '39.90', '09:00-21:00', '13900002101', N'孙廿一', N'', N'北店的介绍', 1, '2019-01-01'),
       (621002, '11111111-1111-1111-1111-111111111111', 'c2100000-0000-0000-0000-000000000001', N'小程序南店', N'北京市南路二号',
        '116.40', '39.80', '09:00-21:00', '13900002102', N'孙廿一', N'', N'南店的介绍', 2, '2019-01-01')
GO
