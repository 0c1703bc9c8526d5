-- job 29 (ERP docking): a checked order with a gift line (rows of its own; customer K2901, address 629001 of
-- 29_erpdocking.sql). The seed manufacturer has no AllowOrderUpdateProm setting, so an ERP change keeps its promotions.
--   OrderData 629000006 DD29000006 checked (OrderState 3): line 629000601 P1002 x2 at 50 with OutputData 629305, and the
--   gift line 629000602 P1001 x1 at 0 (IsGift 1) with OutputData 629306 (nothing out yet).

INSERT INTO [OrderData] ([Id], [ManufacturersId], [CustomerId], [OrderNo], [OldSumPrice], [PrivilegePrice], [NewSumPrice],
    [PaymentState], [OrderState], [CreateTime], [Creater], [Remark], [ReceiveTime], [ReceiveAddressId], [Release], [SalesName],
    [SalesId], [OrderSource], [IsSpecial], [SpecialPrice], [IsSalesPresell], [IsErpOrder])
VALUES (629000006, '11111111-1111-1111-1111-111111111111', 'c2900000-0000-0000-0000-000000000004', 'DD29000006', 100, 0, 100,
        1, 3, '2019-06-06 10:00:00', N'ERP指定价客户', N'', '2019-06-10', 629001, 1, N'李四', '22222222-2222-2222-2222-222222222222', 1, 0, 0, 0, 1)
GO

INSERT INTO [Order_product_mid] ([Id], [OrderId], [ProductId], [Price], [OldPrice], [OrderCount], [Remark], [IsGift], [Release],
    [OrderIndex], [UnitId], [UnitCount], [Conversion], [SalesPresellId], [ActivityTpye])
VALUES (629000601, 629000006, 1002, 50, 50, 2, N'', 0, 1, 1, 301, 2, 1, 0, 0),
       (629000602, 629000006, 1001, 0, 100, 1, N'', 1, 1, 2, 301, 1, 1, 0, 0)
GO

INSERT INTO [OutputData] ([Id], [OrderId], [ProductId], [OrderCount], [OutputCount], [IsAllOutput], [Release], [IsGift], [OrderIndex], [CustomSpecs])
VALUES (629305, 629000006, 1002, 2, 0, 0, 1, 0, 1, N''),
       (629306, 629000006, 1001, 1, 0, 0, 1, 1, 2, N'')
GO
