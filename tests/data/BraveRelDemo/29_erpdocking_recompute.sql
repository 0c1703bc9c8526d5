-- job 29 (ERP docking): a checked order that keeps a privilege from before (rows of its own; customer K2901, address 629001
-- of 29_erpdocking.sql). Its product has no promotion; the test switches the seed manufacturer's AllowOrderUpdateProm on.
--   OrderData 629000005 DD29000005 checked (OrderState 3): OldSumPrice 100, PrivilegePrice 20, NewSumPrice 80;
--   line 629000501 P1002 x2 at 50 with OutputData 629304 (nothing out yet).

INSERT INTO [OrderData] ([Id], [ManufacturersId], [CustomerId], [OrderNo], [OldSumPrice], [PrivilegePrice], [NewSumPrice],
    [PaymentState], [OrderState], [CreateTime], [Creater], [Remark], [ReceiveTime], [ReceiveAddressId], [Release], [SalesName],
    [SalesId], [OrderSource], [IsSpecial], [SpecialPrice], [IsSalesPresell], [IsErpOrder])
VALUES (629000005, '11111111-1111-1111-1111-111111111111', 'c2900000-0000-0000-0000-000000000004', 'DD29000005', 100, 20, 80,
        1, 3, '2019-06-05 10:00:00', N'ERP指定价客户', N'', '2019-06-10', 629001, 1, N'李四', '22222222-2222-2222-2222-222222222222', 1, 0, 0, 0, 1)
GO

INSERT INTO [Order_product_mid] ([Id], [OrderId], [ProductId], [Price], [OldPrice], [OrderCount], [Remark], [IsGift], [Release],
    [OrderIndex], [UnitId], [UnitCount], [Conversion], [SalesPresellId], [ActivityTpye])
VALUES (629000501, 629000005, 1002, 50, 50, 2, N'', 0, 1, 1, 301, 2, 1, 0, 0)
GO

INSERT INTO [OutputData] ([Id], [OrderId], [ProductId], [OrderCount], [OutputCount], [IsAllOutput], [Release], [IsGift], [OrderIndex], [CustomSpecs])
VALUES (629304, 629000005, 1002, 2, 0, 0, 1, 0, 1, N'')
GO
