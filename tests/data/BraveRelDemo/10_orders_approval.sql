-- job 10 (orders), approval from the app (UpdateSuOrder isAppover=true): rows of its own in BraveRelDemo.
--   CustomerData ba000000-...-0003 核准客户 (direct customer of the seed manufacturer, level 608, orders checked as usual),
--   address ReceiveAddressData 610003, OrderData 610000004 DD10000004 new, unpaid (OrderState 1), line 610000401
--   608004 x2 @40 = 80.00 with its OutputData 610000491 (nothing out yet).

INSERT INTO [CustomerData] ([Id], [ManufacturersId], [CustomerName], [CustomeCode], [Province], [City], [Area], [Address],
    [SignedBeginTime], [SignedEndTime], [LinkmanName], [LinkmanPhone], [Account], [Password], [CreateTime], [Release], [IsBan],
    [LevelId], [Deposit], [StaffId], [IsMultiLevel], [LevelNum], [ParentId], [AccountType], [Source], [IsOrderNoAudit])
VALUES ('ba000000-0000-0000-0000-000000000003', '11111111-1111-1111-1111-111111111111', N'核准客户', 'C1003', 11, 1101, 110101,
        N'北京市东城区十二号', '2019-01-01', '2030-12-31', N'陈十', '13900001003', 'order1003', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        '2019-01-01', 1, 0, 608, 0, '22222222-2222-2222-2222-222222222222', 0, 1, '11111111-1111-1111-1111-111111111111', 1, 0, 0)
GO

INSERT INTO [ReceiveAddressData] ([Id], [CustomerId], [Name], [Province], [City], [Area], [Address], [Consignee], [Phone],
    [IsDefault], [Release], [CreateTime])
VALUES (610003, 'ba000000-0000-0000-0000-000000000003', N'门店', 11, 1101, 110101, N'北京市东城区十二号', N'陈十', '13900001003', 1, 1, '2019-01-01')
GO

INSERT INTO [OrderData] ([Id], [ManufacturersId], [CustomerId], [OrderNo], [OldSumPrice], [PrivilegePrice], [NewSumPrice],
    [PaymentState], [OrderState], [CreateTime], [Creater], [Remark], [Communication], [ReceiveTime], [ReceiveAddressId], [Release],
    [SalesName], [SalesId], [OrderSource], [IsSpecial], [SpecialPrice], [IsSalesPresell])
VALUES (610000004, '11111111-1111-1111-1111-111111111111', 'ba000000-0000-0000-0000-000000000003', 'DD10000004', 80, 0, 80,
        1, 1, '2019-05-04 10:00:00', N'核准客户', N'', N'', '2019-05-14', 610003, 1, N'李四', '22222222-2222-2222-2222-222222222222', 1, 0, 0, 0)
GO

INSERT INTO [Order_product_mid] ([Id], [OrderId], [ProductId], [Price], [OldPrice], [OrderCount], [Remark], [IsGift], [Release],
    [OrderIndex], [UnitId], [UnitCount], [Conversion], [SalesPresellId], [ActivityTpye])
VALUES (610000401, 610000004, 608004, 40, 40, 2, N'', 0, 1, 1, 301, 2, 1, 0, 0)
GO

INSERT INTO [OutputData] ([Id], [OrderId], [ProductId], [OrderCount], [OutputCount], [IsAllOutput], [Release], [IsGift], [OrderIndex], [CustomSpecs])
VALUES (610000491, 610000004, 608004, 2, 0, 0, 1, 0, 1, N'')
GO
