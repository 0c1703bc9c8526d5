-- job 9 (placing an order): rows of its own in BraveRelDemo.
--   CustomerData b9000000-...-0001 下单客户 (direct customer of the seed manufacturer, level 608 of 08_cart.sql, staff 李四) with its delivery
--   address ReceiveAddressData 609001; CustomerData b9000000-...-0002 禁用客户 (IsBan 1) with address 609002.
--   They order products 608003 (level-608 price 80.00) and 608004 (40.00) of 08_cart.sql; Stock b9000000-...-00a1/00a2:
--   100000 of each held by the manufacturer (no AllowSurpass setting: an order above the stock is refused).

INSERT INTO [CustomerData] ([Id], [ManufacturersId], [CustomerName], [CustomeCode], [Province], [City], [Area], [Address],
    [SignedBeginTime], [SignedEndTime], [LinkmanName], [LinkmanPhone], [Account], [Password], [CreateTime], [Release], [IsBan],
    [LevelId], [Deposit], [StaffId], [IsMultiLevel], [LevelNum], [ParentId], [AccountType], [Source])
VALUES ('b9000000-0000-0000-0000-000000000001', '11111111-1111-1111-1111-111111111111', N'下单客户', 'C0901', 11, 1101, 110101,
        N'北京市东城区九号', '2019-01-01', '2030-12-31', N'吴九', '13900000901', 'order0901', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        '2019-01-01', 1, 0, 608, 0, '22222222-2222-2222-2222-222222222222', 0, 1, '11111111-1111-1111-1111-111111111111', 1, 0),
       ('b9000000-0000-0000-0000-000000000002', '11111111-1111-1111-1111-111111111111', N'禁用客户', 'C0902', 11, 1101, 110101,
        N'北京市东城区九号', '2019-01-01', '2030-12-31', N'郑九', '13900000902', 'order0902', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        '2019-01-01', 1, 1, 608, 0, '22222222-2222-2222-2222-222222222222', 0, 1, '11111111-1111-1111-1111-111111111111', 1, 0)
GO

INSERT INTO [ReceiveAddressData] ([Id], [CustomerId], [Name], [Province], [City], [Area], [Address], [Consignee], [Phone],
    [IsDefault], [Release], [CreateTime])
VALUES (609001, 'b9000000-0000-0000-0000-000000000001', N'门店', 11, 1101, 110101, N'北京市东城区九号', N'吴九', '13900000901', 1, 1, '2019-01-01'),
       (609002, 'b9000000-0000-0000-0000-000000000002', N'门店', 11, 1101, 110101, N'北京市东城区九号', N'郑九', '13900000902', 1, 1, '2019-01-01')
GO

-- stock of the manufacturer for the ordered products (the manufacturer does not allow selling beyond stock: no
-- SystemSetting AllowSurpass), kept in no stock room
INSERT INTO [Stock] ([Id], [ManufacturersId], [CustomerId], [RoomId], [ProductId], [StockQty], [FactQty], [State], [Remark],
    [UpdateTime], [CreateTime], [Release])
VALUES ('b9000000-0000-0000-0000-0000000000a1', '11111111-1111-1111-1111-111111111111', '11111111-1111-1111-1111-111111111111',
        NULL, 608003, 100000, 100000, 1, N'', '2019-01-01', '2019-01-01', 1),
       ('b9000000-0000-0000-0000-0000000000a2', '11111111-1111-1111-1111-111111111111', '11111111-1111-1111-1111-111111111111',
        NULL, 608004, 100000, 100000, 1, N'', '2019-01-01', '2019-01-01', 1)
GO
