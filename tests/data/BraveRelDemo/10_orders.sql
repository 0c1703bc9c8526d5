-- job 10 (orders): rows of its own in BraveRelDemo.
--   CustomerData ba000000-...-0001 订单客户 (direct customer of the seed manufacturer, level 608 of 08_cart.sql), address ReceiveAddressData 610001.
--   OrderData 610000001 DD10000001  2019-05-01  new, unpaid (OrderState 1, PaymentState 1)   lines: 608003 x2 @80, 608004 x4 @40 = 320.00
--   OrderData 610000002 DD10000002  2019-05-02  paid, shipped (OrderState 5, PaymentState 3)  line:  608003 x1 @80          =  80.00
--   BillOperationLog: two steps of order 610000001 (提交订单 2019-05-01 10:00, 订单审核 2019-05-01 11:00).
--   CustomerData ba000000-...-0002 改单客户, address 610002, OrderData 610000003 DD10000003 new, unpaid, remark 原备注,
--   line 608004 x2 @40 = 80.00 (UpdateOrder changes it; kept apart so the other order's log and list stay as seeded).

INSERT INTO [CustomerData] ([Id], [ManufacturersId], [CustomerName], [CustomeCode], [Province], [City], [Area], [Address],
    [SignedBeginTime], [SignedEndTime], [LinkmanName], [LinkmanPhone], [Account], [Password], [CreateTime], [Release], [IsBan],
    [LevelId], [Deposit], [StaffId], [IsMultiLevel], [LevelNum], [ParentId], [AccountType], [Source])
VALUES ('ba000000-0000-0000-0000-000000000001', '11111111-1111-1111-1111-111111111111', N'订单客户', 'C1001', 11, 1101, 110101,
        N'北京市东城区十号', '2019-01-01', '2030-12-31', N'王十', '13900001001', 'order1001', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        '2019-01-01', 1, 0, 608, 0, '22222222-2222-2222-2222-222222222222', 0, 1, '11111111-1111-1111-1111-111111111111', 1, 0),
       ('ba000000-0000-0000-0000-000000000002', '11111111-1111-1111-1111-111111111111', N'改单客户', 'C1002', 11, 1101, 110101,
        N'北京市东城区十一号', '2019-01-01', '2030-12-31', N'冯十', '13900001002', 'order1002', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        '2019-01-01', 1, 0, 608, 0, '22222222-2222-2222-2222-222222222222', 0, 1, '11111111-1111-1111-1111-111111111111', 1, 0)
GO

INSERT INTO [ReceiveAddressData] ([Id], [CustomerId], [Name], [Province], [City], [Area], [Address], [Consignee], [Phone],
    [IsDefault], [Release], [CreateTime])
VALUES (610001, 'ba000000-0000-0000-0000-000000000001', N'门店', 11, 1101, 110101, N'北京市东城区十号', N'王十', '13900001001', 1, 1, '2019-01-01'),
       (610002, 'ba000000-0000-0000-0000-000000000002', N'门店', 11, 1101, 110101, N'北京市东城区十一号', N'冯十', '13900001002', 1, 1, '2019-01-01')
GO

INSERT INTO [OrderData] ([Id], [ManufacturersId], [CustomerId], [OrderNo], [OldSumPrice], [PrivilegePrice], [NewSumPrice],
    [PaymentState], [OrderState], [CreateTime], [Creater], [Remark], [ReceiveTime], [ReceiveAddressId], [Release], [SalesName],
    [SalesId], [OrderSource], [IsSpecial], [SpecialPrice], [IsSalesPresell])
VALUES (610000001, '11111111-1111-1111-1111-111111111111', 'ba000000-0000-0000-0000-000000000001', 'DD10000001', 320, 0, 320,
        1, 1, '2019-05-01 10:00:00', N'订单客户', N'原备注', '2019-05-10', 610001, 1, N'李四', '22222222-2222-2222-2222-222222222222', 1, 0, 0, 0),
       (610000002, '11111111-1111-1111-1111-111111111111', 'ba000000-0000-0000-0000-000000000001', 'DD10000002', 80, 0, 80,
        3, 5, '2019-05-02 10:00:00', N'订单客户', N'', '2019-05-12', 610001, 1, N'李四', '22222222-2222-2222-2222-222222222222', 1, 0, 0, 0),
       (610000003, '11111111-1111-1111-1111-111111111111', 'ba000000-0000-0000-0000-000000000002', 'DD10000003', 80, 0, 80,
        1, 1, '2019-05-03 10:00:00', N'改单客户', N'原备注', '2019-05-13', 610002, 1, N'李四', '22222222-2222-2222-2222-222222222222', 1, 0, 0, 0)
GO

INSERT INTO [Order_product_mid] ([Id], [OrderId], [ProductId], [Price], [OldPrice], [OrderCount], [Remark], [IsGift], [Release],
    [OrderIndex], [UnitId], [UnitCount], [Conversion], [SalesPresellId], [ActivityTpye])
VALUES (610000101, 610000001, 608003, 80, 80, 2, N'', 0, 1, 1, 301, 2, 1, 0, 0),
       (610000102, 610000001, 608004, 40, 40, 4, N'', 0, 1, 2, 301, 4, 1, 0, 0),
       (610000201, 610000002, 608003, 80, 80, 1, N'', 0, 1, 1, 301, 1, 1, 0, 0),
       (610000301, 610000003, 608004, 40, 40, 2, N'', 0, 1, 1, 301, 2, 1, 0, 0)
GO

INSERT INTO [BillOperationLog] ([Id], [ManufacturersId], [CustomerId], [OrderId], [ActionName], [BillType], [OpType], [OpTypeName],
    [Message], [CreateTime], [Creater])
VALUES ('ba000000-0000-0000-0000-0000000000b1', '11111111-1111-1111-1111-111111111111', 'ba000000-0000-0000-0000-000000000001',
        610000001, N'提交订单', 1, 1, N'提交订单', N'订单客户提交了订单', '2019-05-01 10:00:00', N'订单客户'),
       ('ba000000-0000-0000-0000-0000000000b2', '11111111-1111-1111-1111-111111111111', 'ba000000-0000-0000-0000-000000000001',
        610000001, N'订单审核', 1, 2, N'订单审核', N'李四审核了订单', '2019-05-01 11:00:00', N'李四')
GO
