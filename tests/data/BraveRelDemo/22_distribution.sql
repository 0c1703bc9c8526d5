-- job 22 (distribution): rows of its own in BraveRelDemo.
--   CustomerData c2200000-...-0001 分销总店 (multi-level customer of the seed manufacturer: its own distribution library)
--                c2200000-...-0011 分销会员甲 (the customer behind member 622001)
--   DistributionLevel  622001 一级分销 (LevelNum 1), 622002 二级分销 (LevelNum 2) of 分销总店
--   DistributionMember 622001 分销甲 (passed: AuditState 1, level 622001), 622002 分销乙 (refused: AuditState 3)

INSERT INTO [CustomerData] ([Id], [ManufacturersId], [CustomerName], [CustomeCode], [Province], [City], [Area], [Address],
    [SignedBeginTime], [SignedEndTime], [LinkmanName], [LinkmanPhone], [Account], [Password], [CreateTime], [Release], [IsBan],
    [LevelId], [Deposit], [StaffId], [IsMultiLevel], [LevelNum], [ParentId], [AccountType], [Source])
VALUES ('c2200000-0000-0000-0000-000000000001', '11111111-1111-1111-1111-111111111111', N'分销总店', 'C2201', 11, 1101, 110101,
        N'北京市东城区廿二号', '2019-01-01', '2030-12-31', N'周廿二', '13900002201', 'c22cust', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        '2019-01-01', 1, 0, 1, 0, '22222222-2222-2222-2222-222222222222', 1, 1, '11111111-1111-1111-1111-111111111111', 1, 0),
       ('c2200000-0000-0000-0000-000000000011', '11111111-1111-1111-1111-111111111111', N'分销会员甲', 'C2211', 11, 1101, 110101,
        N'北京市东城区廿二号', '2019-01-01', '2030-12-31', N'吴廿二', '13900002211', 'c22member', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        '2019-01-01', 1, 0, 1, 0, '22222222-2222-2222-2222-222222222222', 0, 2, 'c2200000-0000-0000-0000-000000000001', 1, 0)
GO

INSERT INTO [DistributionLevel] ([Id], [ManufacturersId], [QuarazoDataId], [LevelName], [Alias], [LevelNum], [Discount], [IsDefault],
    [SortIndex], [Remark], [Release], [Creater], [CreateTime])
VALUES (622001, '11111111-1111-1111-1111-111111111111', 'c2200000-0000-0000-0000-000000000001', N'一级分销', N'一级', 1, 90, 1, 1, N'', 1,
        N'周廿二', '2019-01-01'),
       (622002, '11111111-1111-1111-1111-111111111111', 'c2200000-0000-0000-0000-000000000001', N'二级分销', N'二级', 2, 95, 0, 2, N'', 1,
        N'周廿二', '2019-01-01')
GO

INSERT INTO [DistributionMember] ([Id], [ManufacturersId], [QuarazoDataId], [CustomerId], [Name], [Nickname], [WXName], [WXNumber],
    [PhoneNumber], [Remark], [DistributionLevelId], [DistributionLevel], [AuditState], [UseState], [Release], [CreateTime], [UpdateTime],
    [AccumulationAmount], [IsPayUpgrade], [IsOpenSelfShopSetting])
VALUES (622001, '11111111-1111-1111-1111-111111111111', 'c2200000-0000-0000-0000-000000000001', 'c2200000-0000-0000-0000-000000000011',
        N'分销甲', N'甲', N'分销甲', 'wx622001', '13900002211', N'', 622001, 1, 1, 1, 1, '2021-05-01', '2021-05-01', 0, 0, 0),
       (622002, '11111111-1111-1111-1111-111111111111', 'c2200000-0000-0000-0000-000000000001', NULL,
        N'分销乙', N'乙', N'分销乙', 'wx622002', '13900002212', N'', 622001, 1, 3, 1, 1, '2021-05-02', '2021-05-02', 0, 0, 0)
GO

-- A second library 分销二店 c2200000-...-0002 with its distribution customer level (LevelData 622001, LevelCode
-- distribution) and one distribution customer 分销客户乙 c2200000-...-0021 who is also its passed member 分销丙 (622003).
INSERT INTO [CustomerData] ([Id], [ManufacturersId], [CustomerName], [CustomeCode], [Province], [City], [Area], [Address],
    [SignedBeginTime], [SignedEndTime], [LinkmanName], [LinkmanPhone], [Account], [Password], [CreateTime], [Release], [IsBan],
    [LevelId], [Deposit], [StaffId], [IsMultiLevel], [LevelNum], [ParentId], [AccountType], [Source])
VALUES ('c2200000-0000-0000-0000-000000000002', '11111111-1111-1111-1111-111111111111', N'分销二店', 'C2202', 11, 1101, 110101,
        N'北京市东城区廿二号', '2019-01-01', '2030-12-31', N'郑廿二', '13900002202', 'c22cust2', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        '2019-01-01', 1, 0, 1, 0, '22222222-2222-2222-2222-222222222222', 1, 1, '11111111-1111-1111-1111-111111111111', 1, 0),
       ('c2200000-0000-0000-0000-000000000021', '11111111-1111-1111-1111-111111111111', N'分销客户乙', 'C2221', 11, 1101, 110101,
        N'北京市东城区廿二号', '2019-01-01', '2030-12-31', N'王廿二', '13900002221', 'c22discust', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        '2021-06-01', 1, 0, 622001, 0, '22222222-2222-2222-2222-222222222222', 0, 2, 'c2200000-0000-0000-0000-000000000002', 1, 0)
GO

INSERT INTO [LevelData] ([Id], [LevelCode], [ManufacturersId], [Name], [Discount], [Discount1], [OrderIndex], [IsDefault], [IsBan],
    [Release], [DiscountRatio], [Multiple])
VALUES (622001, 'distribution', 'c2200000-0000-0000-0000-000000000002', N'分销客户', 100, 100, 9, 0, 0, 1, 100, 1)
GO

INSERT INTO [DistributionMember] ([Id], [ManufacturersId], [QuarazoDataId], [CustomerId], [Name], [Nickname], [WXName], [WXNumber],
    [PhoneNumber], [Remark], [DistributionLevelId], [DistributionLevel], [AuditState], [UseState], [Release], [CreateTime], [UpdateTime],
    [AccumulationAmount], [IsPayUpgrade], [IsOpenSelfShopSetting])
VALUES (622003, '11111111-1111-1111-1111-111111111111', 'c2200000-0000-0000-0000-000000000002', 'c2200000-0000-0000-0000-000000000021',
        N'分销丙', N'丙', N'分销丙', 'wx622003', '13900002221', N'', 0, 1, 1, 1, 1, '2021-06-01', '2021-06-01', 0, 0, 0)
GO
