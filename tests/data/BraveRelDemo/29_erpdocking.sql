-- job 29 (ERP docking, ERPDocking/ZalreRelService.asmx; utility.config ZalreRelApi points at this database and the
-- seed manufacturer, key "zalrerel-key", at most 2 customer prices a call): rows of its own.
--   StockRoom c2900000-...-0001 R2901 ERP总仓 of the seed manufacturer; Stock of product 1002 (P1002) there: 5.
--   CustomerData c2900000-...-0002 ERP经销商 (code D2901, a distributor under the seed manufacturer) with StockRoom
--   c2900000-...-0003 R2902 holding 1 of product 1002.
--   ProductCategoryData 629101 ERP分类 (a leaf) for the products the ERP pushes (ProductInserOrUpdate).
--   CustomerData c2900000-...-0004 ERP指定价客户 (code K2901), no customer prices yet (CustomerPriceInserOrUpdate gives it some).

INSERT INTO [CustomerData] ([Id], [ManufacturersId], [CustomerName], [CustomeCode], [Province], [City], [Area], [Address],
    [SignedBeginTime], [SignedEndTime], [LinkmanName], [LinkmanPhone], [Account], [Password], [CreateTime], [Release], [IsBan],
    [LevelId], [Deposit], [StaffId], [IsMultiLevel], [LevelNum], [ParentId], [AccountType], [Source])
VALUES ('c2900000-0000-0000-0000-000000000002', '11111111-1111-1111-1111-111111111111', N'ERP经销商', 'D2901', 11, 1101, 110101,
        N'北京市东城区二十九号', '2019-01-01', '2030-12-31', N'周二九', '13900002901', 'erp2901', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        '2019-01-01', 1, 0, 1, 0, '22222222-2222-2222-2222-222222222222', 1, 1, '11111111-1111-1111-1111-111111111111', 1, 0),
       ('c2900000-0000-0000-0000-000000000004', '11111111-1111-1111-1111-111111111111', N'ERP指定价客户', 'K2901', 11, 1101, 110101,
        N'北京市东城区二十九号', '2019-01-01', '2030-12-31', N'吴二九', '13900002902', 'erp2902', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        '2019-01-01', 1, 0, 1, 0, '22222222-2222-2222-2222-222222222222', 0, 1, '11111111-1111-1111-1111-111111111111', 1, 0)
GO

INSERT INTO [ProductCategoryData] ([Id], [ManufacturersId], [CustomerId], [Name], [Parent], [OrderIndex], [LevelNum],
    [Release], [IsPcProductListShow], [IsAgency])
VALUES (629101, '11111111-1111-1111-1111-111111111111', '11111111-1111-1111-1111-111111111111', N'ERP分类', 0, 29, 1, 1, 1, 0)
GO

INSERT INTO [StockRoom] ([Id], [ManufacturersId], [CustomerId], [RoomNo], [RoomName], [RoomSize], [Address], [StoreManager],
    [Remark], [Release], [IsDefault])
VALUES ('c2900000-0000-0000-0000-000000000001', '11111111-1111-1111-1111-111111111111', '11111111-1111-1111-1111-111111111111',
        'R2901', N'ERP总仓', 100, N'', N'', N'', 1, 0),
       ('c2900000-0000-0000-0000-000000000003', '11111111-1111-1111-1111-111111111111', 'c2900000-0000-0000-0000-000000000002',
        'R2902', N'ERP经销商仓', 10, N'', N'', N'', 1, 0)
GO

INSERT INTO [Stock] ([Id], [ManufacturersId], [CustomerId], [RoomId], [ProductId], [StockQty], [FactQty], [State], [Remark],
    [UpdateTime], [CreateTime], [Release])
VALUES ('c2900000-0000-0000-0000-000000000011', '11111111-1111-1111-1111-111111111111', '11111111-1111-1111-1111-111111111111',
        'c2900000-0000-0000-0000-000000000001', 1002, 5, 5, 1, N'', '2019-01-01', '2019-01-01', 1),
       ('c2900000-0000-0000-0000-000000000012', '11111111-1111-1111-1111-111111111111', 'c2900000-0000-0000-0000-000000000002',
        'c2900000-0000-0000-0000-000000000003', 1002, 1, 1, 1, N'', '2019-01-01', '2019-01-01', 1)
GO

-- Orders of ERP指定价客户 (K2901, address 629001) that the ERP ships: 629000001 DD29000001 only submitted (OrderState 2: not yet
-- shippable), 629000002 DD29000002 checked (OrderState 3), one line P1002 x2 (OutputData 629301: nothing out yet); StockRoom c2900000-...-0005 R2903 holds 10 of P1002.
-- 629000003 DD29000003 checked (OrderState 3), one line P1002 x2 at 50 (OutputData 629302): the ERP changes it (OrderUpdate).
INSERT INTO [ReceiveAddressData] ([Id], [CustomerId], [Name], [Province], [City], [Area], [Address], [Consignee], [Phone],
    [IsDefault], [Release], [CreateTime])
VALUES (629001, 'c2900000-0000-0000-0000-000000000004', N'二九门店', 11, 1101, 110101, N'北京市东城区二十九号', N'吴二九', '13900002902', 1, 1, '2019-01-01')
GO

INSERT INTO [OrderData] ([Id], [ManufacturersId], [CustomerId], [OrderNo], [OldSumPrice], [PrivilegePrice], [NewSumPrice],
    [PaymentState], [OrderState], [CreateTime], [Creater], [Remark], [ReceiveTime], [ReceiveAddressId], [Release], [SalesName],
    [SalesId], [OrderSource], [IsSpecial], [SpecialPrice], [IsSalesPresell], [IsErpOrder])
VALUES (629000001, '11111111-1111-1111-1111-111111111111', 'c2900000-0000-0000-0000-000000000004', 'DD29000001', 100, 0, 100,
        1, 2, '2019-06-01 10:00:00', N'ERP指定价客户', N'', '2019-06-10', 629001, 1, N'李四', '22222222-2222-2222-2222-222222222222', 1, 0, 0, 0, 1),
       (629000002, '11111111-1111-1111-1111-111111111111', 'c2900000-0000-0000-0000-000000000004', 'DD29000002', 100, 0, 100,
        3, 3, '2019-06-02 10:00:00', N'ERP指定价客户', N'', '2019-06-10', 629001, 1, N'李四', '22222222-2222-2222-2222-222222222222', 1, 0, 0, 0, 1),
       (629000003, '11111111-1111-1111-1111-111111111111', 'c2900000-0000-0000-0000-000000000004', 'DD29000003', 100, 0, 100,
        1, 3, '2019-06-03 10:00:00', N'ERP指定价客户', N'', '2019-06-10', 629001, 1, N'李四', '22222222-2222-2222-2222-222222222222', 1, 0, 0, 0, 1)
GO

INSERT INTO [Order_product_mid] ([Id], [OrderId], [ProductId], [Price], [OldPrice], [OrderCount], [Remark], [IsGift], [Release],
    [OrderIndex], [UnitId], [UnitCount], [Conversion], [SalesPresellId], [ActivityTpye])
VALUES (629000101, 629000001, 1002, 50, 50, 2, N'', 0, 1, 1, 301, 2, 1, 0, 0),
       (629000201, 629000002, 1002, 50, 50, 2, N'', 0, 1, 1, 301, 2, 1, 0, 0),
       (629000301, 629000003, 1002, 50, 50, 2, N'', 0, 1, 1, 301, 2, 1, 0, 0)
GO

INSERT INTO [OutputData] ([Id], [OrderId], [ProductId], [OrderCount], [OutputCount], [IsAllOutput], [Release], [IsGift], [OrderIndex], [CustomSpecs])
VALUES (629301, 629000002, 1002, 2, 0, 0, 1, 0, 1, N''),
       (629302, 629000003, 1002, 2, 0, 0, 1, 0, 1, N'')
GO

INSERT INTO [StockRoom] ([Id], [ManufacturersId], [CustomerId], [RoomNo], [RoomName], [RoomSize], [Address], [StoreManager],
    [Remark], [Release], [IsDefault])
VALUES ('c2900000-0000-0000-0000-000000000005', '11111111-1111-1111-1111-111111111111', '11111111-1111-1111-1111-111111111111',
        'R2903', N'ERP发货仓', 100, N'', N'', N'', 1, 0)
GO

INSERT INTO [Stock] ([Id], [ManufacturersId], [CustomerId], [RoomId], [ProductId], [StockQty], [FactQty], [State], [Remark],
    [UpdateTime], [CreateTime], [Release])
VALUES ('c2900000-0000-0000-0000-000000000015', '11111111-1111-1111-1111-111111111111', '11111111-1111-1111-1111-111111111111',
        'c2900000-0000-0000-0000-000000000005', 1002, 10, 10, 1, N'', '2019-01-01', '2019-01-01', 1)
GO

-- A customer price of the distributor D2901 with an id as the app makes them (19 digits, above int): the ERP's
-- Proc_InsertUpdateProductCustomerPrice takes MAX(Id) of Product_customer_mid and must not overflow on it.
INSERT INTO [Product_customer_mid] ([Id], [ManufacturersId], [ProductId], [CustomerId], [IsOrder], [OrderPrice], [Release])
VALUES (6290000000000000001, '11111111-1111-1111-1111-111111111111', 1002, 'c2900000-0000-0000-0000-000000000002', 1, 40, 1)
GO
