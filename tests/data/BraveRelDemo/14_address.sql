-- job 14 (delivery addresses): rows of its own in BraveRelDemo. Each changing test has a customer of its own.
--   CustomerData c1400000-...-0001 地址客户 (read): ReceiveAddressData 714001 门店 (default, 北京市东城区十四号),
--     714002 仓库 (北京市西城区仓库路), 714003 旧址 (deleted, Release 0); OrderData 714000001 sent to 714001 (UpdateOrderReceAddress
--     moves it to 714002).
--   CustomerData c1400000-...-0002 新址客户: 714011 门店 (default); the save test adds a new default address.
--   CustomerData c1400000-...-0003 默认客户: 714021 门店 (default), 714022 仓库; the test makes 714022 the default.
--   CustomerData c1400000-...-0004 删址客户: 714031 门店; the test deletes it.

INSERT INTO [CustomerData] ([Id], [ManufacturersId], [CustomerName], [CustomeCode], [Province], [City], [Area], [Address],
    [SignedBeginTime], [SignedEndTime], [LinkmanName], [LinkmanPhone], [Account], [Password], [CreateTime], [Release], [IsBan],
    [LevelId], [Deposit], [StaffId], [IsMultiLevel], [LevelNum], [ParentId], [AccountType], [Source])
VALUES ('c1400000-0000-0000-0000-000000000001', '11111111-1111-1111-1111-111111111111', N'地址客户', 'C1401', 11, 1101, 110101,
        N'北京市东城区十四号', '2019-01-01', '2030-12-31', N'吴地址', '13900001401', 'addr1401', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        '2019-01-01', 1, 0, 1, 0, '22222222-2222-2222-2222-222222222222', 0, 1, '11111111-1111-1111-1111-111111111111', 1, 0),
       ('c1400000-0000-0000-0000-000000000002', '11111111-1111-1111-1111-111111111111', N'新址客户', 'C1402', 11, 1101, 110101,
        N'北京市东城区十四号之二', '2019-01-01', '2030-12-31', N'吴新址', '13900001402', 'addr1402', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        '2019-01-01', 1, 0, 1, 0, '22222222-2222-2222-2222-222222222222', 0, 1, '11111111-1111-1111-1111-111111111111', 1, 0),
       ('c1400000-0000-0000-0000-000000000003', '11111111-1111-1111-1111-111111111111', N'默认客户', 'C1403', 11, 1101, 110101,
        N'北京市东城区十四号之三', '2019-01-01', '2030-12-31', N'吴默认', '13900001403', 'addr1403', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        '2019-01-01', 1, 0, 1, 0, '22222222-2222-2222-2222-222222222222', 0, 1, '11111111-1111-1111-1111-111111111111', 1, 0),
       ('c1400000-0000-0000-0000-000000000004', '11111111-1111-1111-1111-111111111111', N'删址客户', 'C1404', 11, 1101, 110101,
        N'北京市东城区十四号之四', '2019-01-01', '2030-12-31', N'吴删址', '13900001404', 'addr1404', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        '2019-01-01', 1, 0, 1, 0, '22222222-2222-2222-2222-222222222222', 0, 1, '11111111-1111-1111-1111-111111111111', 1, 0)
GO

INSERT INTO [ReceiveAddressData] ([Id], [CustomerId], [Name], [Province], [City], [Area], [Address], [Consignee], [Phone],
    [IsDefault], [Release], [CreateTime])
VALUES (714001, 'c1400000-0000-0000-0000-000000000001', N'门店', 11, 1101, 110101, N'北京市东城区十四号', N'吴地址', '13900001401', 1, 1, '2019-01-01'),
       (714002, 'c1400000-0000-0000-0000-000000000001', N'仓库', 11, 1101, 110102, N'北京市西城区仓库路', N'吴仓库', '13900001411', 0, 1, '2019-01-02'),
       (714003, 'c1400000-0000-0000-0000-000000000001', N'旧址', 11, 1101, 110105, N'北京市朝阳区旧址', N'吴旧址', '13900001421', 0, 0, '2019-01-03'),
       (714011, 'c1400000-0000-0000-0000-000000000002', N'门店', 11, 1101, 110101, N'北京市东城区十四号之二', N'吴新址', '13900001402', 1, 1, '2019-01-01'),
       (714021, 'c1400000-0000-0000-0000-000000000003', N'门店', 11, 1101, 110101, N'北京市东城区十四号之三', N'吴默认', '13900001403', 1, 1, '2019-01-01'),
       (714022, 'c1400000-0000-0000-0000-000000000003', N'仓库', 11, 1101, 110108, N'北京市海淀区仓库路', N'吴默认', '13900001403', 0, 1, '2019-01-02'),
       (714031, 'c1400000-0000-0000-0000-000000000004', N'门店', 11, 1101, 110101, N'北京市东城区十四号之四', N'吴删址', '13900001404', 1, 1, '2019-01-01')
GO

INSERT INTO [OrderData] ([Id], [ManufacturersId], [CustomerId], [OrderNo], [OldSumPrice], [PrivilegePrice], [NewSumPrice],
    [PaymentState], [OrderState], [CreateTime], [Creater], [Remark], [ReceiveTime], [ReceiveAddressId], [Release], [SalesName],
    [SalesId], [OrderSource], [IsSpecial], [SpecialPrice], [IsSalesPresell])
VALUES (714000001, '11111111-1111-1111-1111-111111111111', 'c1400000-0000-0000-0000-000000000001', 'DD14000001', 90, 0, 90,
        1, 1, '2019-08-01 10:00:00', N'地址客户', N'', '2019-08-10', 714001, 1, N'李四', '22222222-2222-2222-2222-222222222222', 1, 0, 0, 0)
GO

INSERT INTO [Order_product_mid] ([Id], [OrderId], [ProductId], [Price], [OldPrice], [OrderCount], [Remark], [IsGift], [Release],
    [OrderIndex], [UnitId], [UnitCount], [Conversion], [SalesPresellId], [ActivityTpye])
VALUES (714000101, 714000001, 1001, 90, 90, 1, N'', 0, 1, 1, 301, 1, 1, 0, 0)
GO
