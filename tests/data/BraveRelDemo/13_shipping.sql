-- job 13 (shipping and stock out): rows of its own in BraveRelDemo.
--   CustomerData c1300000-...-0001 收货客户 (direct customer of the seed manufacturer, level 1, not multi-level)
--   OrderData 713000001 DD13000001 paid, shipped (OrderState 5): line 1001 x2 @90
--     LogisticsData 713001 FH13000001 shipped (State 3) with 1001 x2 (Product_logistics_mid 713101), company 713201:
--     the customer confirms its receipt (State 4), a second confirmation is refused.
--   OrderData 713000002 DD13000002 paid, shipped: LogisticsData 713002 FH13000002 (State 3), 1001 x1; its carrier is corrected by a test.
--   Not yet received deliveries hold ReceiveTime 1753-01-01 (TimeHelper.SqlMinTime), as the program writes them.
--   StockRoom c1300000-...-00a1 R13-1 丙一号仓 (default), c1300000-...-00a2 R13-2 丙二号仓 of the seed manufacturer.
--   LogisticsCompanyData 713201 顺丰速运, 713202 中通快递, 713203 停用快递 (Release 0) of the seed manufacturer.
--   OutputData 713301 / 713302: the lines of the two orders, all shipped.

INSERT INTO [CustomerData] ([Id], [ManufacturersId], [CustomerName], [CustomeCode], [Province], [City], [Area], [Address],
    [SignedBeginTime], [SignedEndTime], [LinkmanName], [LinkmanPhone], [Account], [Password], [CreateTime], [Release], [IsBan],
    [LevelId], [Deposit], [StaffId], [IsMultiLevel], [LevelNum], [ParentId], [AccountType], [Source])
VALUES ('c1300000-0000-0000-0000-000000000001', '11111111-1111-1111-1111-111111111111', N'收货客户', 'C1301', 11, 1101, 110101,
        N'北京市东城区十三号', '2019-01-01', '2030-12-31', N'周收货', '13900001301', 'ship1301', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        '2019-01-01', 1, 0, 1, 0, '22222222-2222-2222-2222-222222222222', 0, 1, '11111111-1111-1111-1111-111111111111', 1, 0)
GO

INSERT INTO [OrderData] ([Id], [ManufacturersId], [CustomerId], [OrderNo], [OldSumPrice], [PrivilegePrice], [NewSumPrice],
    [PaymentState], [OrderState], [CreateTime], [Creater], [Remark], [ReceiveTime], [ReceiveAddressId], [Release], [SalesName],
    [SalesId], [OrderSource], [IsSpecial], [SpecialPrice], [IsSalesPresell])
VALUES (713000001, '11111111-1111-1111-1111-111111111111', 'c1300000-0000-0000-0000-000000000001', 'DD13000001', 180, 0, 180,
        3, 5, '2019-07-01 10:00:00', N'收货客户', N'', '2019-07-10', 0, 1, N'李四', '22222222-2222-2222-2222-222222222222', 1, 0, 0, 0),
       (713000002, '11111111-1111-1111-1111-111111111111', 'c1300000-0000-0000-0000-000000000001', 'DD13000002', 90, 0, 90,
        3, 5, '2019-07-02 10:00:00', N'收货客户', N'', '2019-07-10', 0, 1, N'李四', '22222222-2222-2222-2222-222222222222', 1, 0, 0, 0)
GO

INSERT INTO [Order_product_mid] ([Id], [OrderId], [ProductId], [Price], [OldPrice], [OrderCount], [Remark], [IsGift], [Release],
    [OrderIndex], [UnitId], [UnitCount], [Conversion], [SalesPresellId], [ActivityTpye])
VALUES (713000101, 713000001, 1001, 90, 90, 2, N'', 0, 1, 1, 301, 2, 1, 0, 0),
       (713000201, 713000002, 1001, 90, 90, 1, N'', 0, 1, 1, 301, 1, 1, 0, 0)
GO

INSERT INTO [StockRoom] ([Id], [ManufacturersId], [CustomerId], [RoomNo], [RoomName], [RoomSize], [AreaId], [Address], [StoreManager],
    [Remark], [Release], [IsDefault])
VALUES ('c1300000-0000-0000-0000-0000000000a1', '11111111-1111-1111-1111-111111111111', '11111111-1111-1111-1111-111111111111',
        'R13-1', N'丙一号仓', 100, 0, N'北京市东城区仓库一号', N'吴仓管', N'', 1, 1),
       ('c1300000-0000-0000-0000-0000000000a2', '11111111-1111-1111-1111-111111111111', '11111111-1111-1111-1111-111111111111',
        'R13-2', N'丙二号仓', 100, 0, N'北京市东城区仓库二号', N'吴仓管', N'', 1, 0)
GO

INSERT INTO [LogisticsCompanyData] ([Id], [ManufacturersId], [Name], [Code], [Linkman], [Linkphone], [Address], [OrderIndex], [Release])
VALUES (713201, '11111111-1111-1111-1111-111111111111', N'顺丰速运', 'SF', N'郑快递', '95338', N'', 1, 1),
       (713202, '11111111-1111-1111-1111-111111111111', N'中通快递', 'ZTO', N'王快递', '95311', N'', 2, 1),
       (713203, '11111111-1111-1111-1111-111111111111', N'停用快递', 'TY', N'', '', N'', 3, 0)
GO

INSERT INTO [LogisticsData] ([Id], [OrderId], [WarehouseId], [OutputNo], [LogisticsCompany], [LogisticsNo], [Remark], [State],
    [OutputTime], [ShipmentsTime], [Release], [StockRoomId], [Volume], [PrintCount], [BatchNumberId], [PackageCount], [SupplierOrderId],
    [ShipmentVoucherImg], [ReceiveTime])
VALUES (713001, 713000001, 0, 'FH13000001', 713201, 'SF1300000001', N'', 3, '2019-07-02 09:00:00', '2019-07-02 10:00:00', 1,
        'c1300000-0000-0000-0000-0000000000a1', 0, 0, 0, 1, 0, N'', '1753-01-01'),
       (713002, 713000002, 0, 'FH13000002', 713202, 'ZT1300000002', N'', 3, '2019-07-03 09:00:00', '2019-07-03 10:00:00', 1,
        'c1300000-0000-0000-0000-0000000000a1', 0, 0, 0, 1, 0, N'', '1753-01-01')
GO

INSERT INTO [Product_logistics_mid] ([Id], [ProductId], [LogisticsId], [OutputCount], [Release], [IsGift], [OrderIndex], [ProductVolume],
    [StockRoomId], [CustomSpecs])
VALUES (713101, 1001, 713001, 2, 1, 0, 1, 0, 'c1300000-0000-0000-0000-0000000000a1', N''),
       (713102, 1001, 713002, 1, 1, 0, 1, 0, 'c1300000-0000-0000-0000-0000000000a1', N'')
GO

INSERT INTO [OutputData] ([Id], [OrderId], [ProductId], [OrderCount], [OutputCount], [IsAllOutput], [Release], [IsGift], [OrderIndex], [CustomSpecs])
VALUES (713301, 713000001, 1001, 2, 2, 1, 1, 0, 1, N''),
       (713302, 713000002, 1001, 1, 1, 1, 1, 0, 1, N'')
GO

-- OrderData 713000003 DD13000003 new, still waiting for its order check (OrderState 1), line 1001 x1 @90:
-- OutStock refuses it (订单未审核不能出库).
INSERT INTO [OrderData] ([Id], [ManufacturersId], [CustomerId], [OrderNo], [OldSumPrice], [PrivilegePrice], [NewSumPrice],
    [PaymentState], [OrderState], [CreateTime], [Creater], [Remark], [ReceiveTime], [ReceiveAddressId], [Release], [SalesName],
    [SalesId], [OrderSource], [IsSpecial], [SpecialPrice], [IsSalesPresell])
VALUES (713000003, '11111111-1111-1111-1111-111111111111', 'c1300000-0000-0000-0000-000000000001', 'DD13000003', 90, 0, 90,
        1, 1, '2019-07-05 10:00:00', N'收货客户', N'', '2019-07-10', 0, 1, N'李四', '22222222-2222-2222-2222-222222222222', 1, 0, 0, 0)
GO

INSERT INTO [Order_product_mid] ([Id], [OrderId], [ProductId], [Price], [OldPrice], [OrderCount], [Remark], [IsGift], [Release],
    [OrderIndex], [UnitId], [UnitCount], [Conversion], [SalesPresellId], [ActivityTpye])
VALUES (713000301, 713000003, 1001, 90, 90, 1, N'', 0, 1, 1, 301, 1, 1, 0, 0)
GO

-- ERP stock out with payment (WelleLixForeignWebService.asmx OutStock_OrderDetailPayment): CustomerData c1300000-...-0002 预存客户 with a deposit
-- of 1000; OrderData 713000004 DD13000004 checked, waiting for its stock out (OrderState 3): line 713000401 1001 x5 @90,
-- OutputData 713304 (5 ordered, none out yet). The ERP ships part of it.
INSERT INTO [CustomerData] ([Id], [ManufacturersId], [CustomerName], [CustomeCode], [Province], [City], [Area], [Address],
    [SignedBeginTime], [SignedEndTime], [LinkmanName], [LinkmanPhone], [Account], [Password], [CreateTime], [Release], [IsBan],
    [LevelId], [Deposit], [StaffId], [IsMultiLevel], [LevelNum], [ParentId], [AccountType], [Source])
VALUES ('c1300000-0000-0000-0000-000000000002', '11111111-1111-1111-1111-111111111111', N'预存客户', 'C1302', 11, 1101, 110101,
        N'北京市东城区十三号', '2019-01-01', '2030-12-31', N'钱预存', '13900001302', 'ship1302', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        '2019-01-01', 1, 0, 1, 1000, '22222222-2222-2222-2222-222222222222', 0, 1, '11111111-1111-1111-1111-111111111111', 1, 0)
GO

INSERT INTO [OrderData] ([Id], [ManufacturersId], [CustomerId], [OrderNo], [OldSumPrice], [PrivilegePrice], [NewSumPrice],
    [PaymentState], [OrderState], [CreateTime], [Creater], [Remark], [ReceiveTime], [ReceiveAddressId], [Release], [SalesName],
    [SalesId], [OrderSource], [IsSpecial], [SpecialPrice], [IsSalesPresell])
VALUES (713000004, '11111111-1111-1111-1111-111111111111', 'c1300000-0000-0000-0000-000000000002', 'DD13000004', 450, 0, 450,
        1, 3, '2019-07-06 10:00:00', N'预存客户', N'', '2019-07-10', 0, 1, N'李四', '22222222-2222-2222-2222-222222222222', 1, 0, 0, 0)
GO

INSERT INTO [Order_product_mid] ([Id], [OrderId], [ProductId], [Price], [OldPrice], [OrderCount], [Remark], [IsGift], [Release],
    [OrderIndex], [UnitId], [UnitCount], [Conversion], [SalesPresellId], [ActivityTpye])
VALUES (713000401, 713000004, 1001, 90, 90, 5, N'', 0, 1, 1, 301, 5, 1, 0, 0)
GO

INSERT INTO [OutputData] ([Id], [OrderId], [ProductId], [OrderCount], [OutputCount], [IsAllOutput], [Release], [IsGift], [OrderIndex], [CustomSpecs])
VALUES (713304, 713000004, 1001, 5, 0, 0, 1, 0, 1, N'')
GO
