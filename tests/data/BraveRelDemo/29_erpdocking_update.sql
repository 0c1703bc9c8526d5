-- job 29 (ERP docking): a checked order whose quantity the ERP lowers before it ships it (rows of its own; customer K2901,
-- address 629001 and room R2903 of 29_erpdocking.sql).
--   OrderData 629000004 DD29000004 checked (OrderState 3), line 629000401 P1002 x3 at 50 with OutputData 629303 (nothing out yet).

INSERT INTO [OrderData] ([Id], [ManufacturersId], [CustomerId], [OrderNo], [OldSumPrice], [PrivilegePrice], [NewSumPrice],
    [PaymentState], [OrderState], [CreateTime], [Creater], [Remark], [ReceiveTime], [ReceiveAddressId], [Release], [SalesName],
    [SalesId], [OrderSource], [IsSpecial], [SpecialPrice], [IsSalesPresell], [IsErpOrder])
VALUES (629000004, '11111111-1111-1111-1111-111111111111', 'c2900000-0000-0000-0000-000000000004', 'DD29000004', 150, 0, 150,
        1, 3, '2019-06-04 10:00:00', N'ERP指定价客户', N'', '2019-06-10', 629001, 1, N'李四', '22222222-2222-2222-2222-222222222222', 1, 0, 0, 0, 1)
GO

INSERT INTO [Order_product_mid] ([Id], [OrderId], [ProductId], [Price], [OldPrice], [OrderCount], [Remark], [IsGift], [Release],
    [OrderIndex], [UnitId], [UnitCount], [Conversion], [SalesPresellId], [ActivityTpye])
VALUES (629000401, 629000004, 1002, 50, 50, 3, N'', 0, 1, 1, 301, 3, 1, 0, 0)
GO

INSERT INTO [OutputData] ([Id], [OrderId], [ProductId], [OrderCount], [OutputCount], [IsAllOutput], [Release], [IsGift], [OrderIndex], [CustomSpecs])
VALUES (629303, 629000004, 1002, 3, 0, 0, 1, 0, 1, N'')
GO
