-- job 24 (sharing and QR codes): rows of its own in BraveRelDemo.
--   ProductQR 624001: product 1001 (演示商品A) of the seed manufacturer, for dealer c2400000-...-0001
--   SystemSetting c2400000-...-0011: the share page background (ShopShareBgImg = share24.png) of dealer c2400000-...-0001

SET IDENTITY_INSERT [ProductQR] ON
INSERT INTO [ProductQR] ([Id], [ManufacturersId], [AffiliationId], [ProductId], [CreateTime], [Remark])
VALUES (624001, '11111111-1111-1111-1111-111111111111', 'c2400000-0000-0000-0000-000000000001', 1001, '2021-07-01', N'分享二维码')
SET IDENTITY_INSERT [ProductQR] OFF
GO

INSERT INTO [SystemSetting] ([Id], [Code], [Name], [Caption], [Value], [ValueType], [SortNumber], [IsDefault], [State],
    [ManufacturersId], [CustomerId], [Creater], [CreatedDate], [Type])
VALUES ('c2400000-0000-0000-0000-000000000011', 'ShopShareBgImg', 'ShopShareBgImg', 'ShopShareBgImg', 'share24.png', 'string', 1, 0, 1,
        '11111111-1111-1111-1111-111111111111', 'c2400000-0000-0000-0000-000000000001', 'demo', '2021-07-01', 0)
GO

-- A label of the seed manufacturer for the share label list (GetLabelShareList).
INSERT INTO [ProductLabelData] ([Id], [ManufacturersId], [CustomerId], [Name], [OrderIndex], [Release], [IsAgency])
VALUES (624001, '11111111-1111-1111-1111-111111111111', '11111111-1111-1111-1111-111111111111', N'分享标签', 62, 1, 0)
GO

-- A shared cart of 购物车客户一 (b8000000-...-0001, 08_cart.sql; no distribution member, no staff account):
-- ShoppingCartShareRecord 624101 with product 608003 x2, opened by 购物车客户二 (GetShoppingCardShareProduct).
INSERT INTO [ShoppingCartShareRecord] ([Id], [ManufacturersId], [AccountId], [ProductJsonStr], [Type], [CreateTime])
VALUES (624101, '11111111-1111-1111-1111-111111111111', 'b8000000-0000-0000-0000-000000000001',
        N'[{"salesPresid":"","pid":"608003","unitId":"301","buycount":"2","customSpecs":""}]', 0, '2019-06-01')
GO
