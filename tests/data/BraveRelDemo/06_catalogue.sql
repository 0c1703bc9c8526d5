-- job 6 (product catalogue for buyers): rows of its own in BraveRelDemo, seen by its own buyer
--   CustomerData b6000000-...-0001 目录客户 (level 1, direct customer of the seed manufacturer, like the base customer).
--   ProductCategoryData 606101 目录大类 (root) > 606102 目录小类; 60610 目录空类 (root, no products; its id is a part of 606102)     BrandData 606201 目录品牌     ProductLabelData 606301 目录热销
--   ProductData 606001 目录商品甲 P606001 MarketPrice 200.00, level-1 price 180.00, put away, category 606102, brand 606201,
--               label 606301;   606002 目录商品乙 P606002, same category, NOT put away (never shown to buyers).
-- Category/brand/label/product rows name their owner in CustomerId (= the manufacturer), as the upkeep methods write them.
-- ProductVisible 606401: category 606102 (the products' own category) is visible to the buyer; its parent 606101 is listed
-- with it. Visibility isolation is on for the seed manufacturer, so the buyer sees no other category or product of it.

INSERT INTO [CustomerData] ([Id], [ManufacturersId], [CustomerName], [CustomeCode], [Province], [City], [Area], [Address],
    [SignedBeginTime], [SignedEndTime], [LinkmanName], [LinkmanPhone], [Account], [Password], [CreateTime], [Release], [IsBan],
    [LevelId], [Deposit], [StaffId], [IsMultiLevel], [LevelNum], [ParentId], [AccountType], [Source])
VALUES ('b6000000-0000-0000-0000-000000000001', '11111111-1111-1111-1111-111111111111', N'目录客户', 'C0601', 11, 1101, 110101,
        N'北京市东城区六号', '2019-01-01', '2030-12-31', N'陈六', '13900000601', 'cata0601', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        '2019-01-01', 1, 0, 1, 0, '22222222-2222-2222-2222-222222222222', 0, 1, '11111111-1111-1111-1111-111111111111', 1, 0)
GO

INSERT INTO [ProductVisible] ([Id], [ManufacturersId], [CustomerId], [LevelId], [AreaId], [Type], [ItemId], [VisibleType], [Release])
VALUES (606401, '11111111-1111-1111-1111-111111111111', 'b6000000-0000-0000-0000-000000000001', 0, 0, 0, 606102, 1, 1)
GO

INSERT INTO [ProductCategoryData] ([Id], [ManufacturersId], [CustomerId], [Name], [Parent], [OrderIndex], [LevelNum],
    [Release], [IsPcProductListShow], [IsAgency])
VALUES (606101, '11111111-1111-1111-1111-111111111111', '11111111-1111-1111-1111-111111111111', N'目录大类', 0, 61, 1, 1, 1, 0),
       (606102, '11111111-1111-1111-1111-111111111111', '11111111-1111-1111-1111-111111111111', N'目录小类', 606101, 1, 2, 1, 1, 0),
       (60610, '11111111-1111-1111-1111-111111111111', '11111111-1111-1111-1111-111111111111', N'目录空类', 0, 62, 1, 1, 1, 0)
GO

INSERT INTO [BrandData] ([Id], [ManufacturersId], [CustomerId], [Name], [OrderIndex], [Release], [IsAgency])
VALUES (606201, '11111111-1111-1111-1111-111111111111', '11111111-1111-1111-1111-111111111111', N'目录品牌', 61, 1, 0)
GO

INSERT INTO [ProductLabelData] ([Id], [ManufacturersId], [CustomerId], [Name], [OrderIndex], [Release], [IsAgency])
VALUES (606301, '11111111-1111-1111-1111-111111111111', '11111111-1111-1111-1111-111111111111', N'目录热销', 61, 1, 0)
GO

INSERT INTO [ProductData] ([Id], [ManufacturersId], [CustomerId], [ProductCode], [Barcode], [MarketPrice], [CostPrice], [IsPutaway], [Name],
    [ModelNum], [CategoryId], [UnitId], [BrandId], [LabelId], [OrderIndex], [Description], [CreateTime], [Release], [IsUnit],
    [IsUnit1], [IsUnit2], [Weight], [IsSurpassSale], [IsAutoSoldout], [MultipleCategoryId], [AuditState], [CustomType], [IsPointProduct])
VALUES (606001, '11111111-1111-1111-1111-111111111111', '11111111-1111-1111-1111-111111111111', 'P606001', '6900000606001', 200, 120, 1, N'目录商品甲', 'ML-1', 606102, 301,
        606201, 606301, 61, N'目录商品甲的描述', '2019-02-01', 1, 1, 0, 0, 1, 0, 0, '606102', 0, 0, 0),
       (606002, '11111111-1111-1111-1111-111111111111', '11111111-1111-1111-1111-111111111111', 'P606002', '6900000606002', 80, 50, 0, N'目录商品乙', 'ML-2', 606102, 301,
        606201, 606301, 62, N'目录商品乙的描述', '2019-02-01', 1, 1, 0, 0, 1, 0, 0, '606102', 0, 0, 0)
GO

INSERT INTO [Product_Category_mid] ([ProductId], [CategoryId])
VALUES (606001, 606102), (606002, 606102)
GO

INSERT INTO [Product_level_mid] ([Id], [ManufacturersId], [ProductId], [LevelId], [IsOrder], [OrderPrice], [MinOrderCount],
    [MaxOrderCount], [Release], [IsAllowPriceName])
VALUES (606001, '11111111-1111-1111-1111-111111111111', 606001, 1, 1, 180, 0, 0, 1, 0),
       (606002, '11111111-1111-1111-1111-111111111111', 606002, 1, 1, 70, 0, 0, 1, 0)
GO

-- Each product is its own SPU (the program gives every product an AffiliationId; the SPU lists group by it)
UPDATE [ProductData] SET [AffiliationId] = 'spu606001' WHERE [Id] = 606001
UPDATE [ProductData] SET [AffiliationId] = 'spu606002' WHERE [Id] = 606002
GO

-- Scenes of the seed manufacturer (its own, ManufacturersId = AffiliationId = the manufacturer): 目录场景 (root)
-- > 目录客厅; one scene image (AttachmentOtherData Category 18) of 目录客厅, the default one.
INSERT INTO [Scene] ([Id], [ManufacturersId], [AffiliationId], [IsSystem], [IsDefault], [Name], [Parent], [OrderIndex], [LevelNum],
    [CreaTime], [IsTop], [IsHide])
VALUES ('c6000000-0000-0000-0000-0000000000a1', '11111111-1111-1111-1111-111111111111', '11111111-1111-1111-1111-111111111111', 0, 0,
        N'目录场景', '00000000-0000-0000-0000-000000000000', 61, 1, '2019-02-01', 0, 0),
       ('c6000000-0000-0000-0000-0000000000a2', '11111111-1111-1111-1111-111111111111', '11111111-1111-1111-1111-111111111111', 0, 0,
        N'目录客厅', 'c6000000-0000-0000-0000-0000000000a1', 1, 2, '2019-02-01', 0, 0)
GO

INSERT INTO [AttachmentOtherData] ([Id], [SaveName], [OldName], [Size], [Category], [ItemId], [OrderIndex], [ManufacturersId], [IsDefault], [CreateTime])
VALUES (606701, 'scene606701.jpg', N'目录客厅.jpg', 1024, 18, 'c6000000-0000-0000-0000-0000000000a2', 1,
        '11111111-1111-1111-1111-111111111111', 1, '2019-02-01')
GO

-- A custom spec of 606001 (GetCustomProductData answers for a spec name that allows custom values):
--   ProductSpecName 606501 尺寸 (IsAllowCustom, custom values 606601 600mm and 606602 800mm).
INSERT INTO [ProductSpecName] ([Id], [AffiliationId], [Name], [OrderIndex], [Release], [IsAllowCustom], [CustomSpecId], [MinCustomPrice], [MaxCustomPrice])
VALUES (606501, 'spu606001', N'尺寸', 1, 1, 1, '606601,606602,', 10, 50)
GO

SET IDENTITY_INSERT [ProductSpecCustomData] ON
INSERT INTO [ProductSpecCustomData] ([Id], [CategoryId], [Value], [Code], [OrderIndex], [IsShow], [SpecImg], [Release], [ManufacturersId], [CustomerId])
VALUES (606601, 0, N'600mm', 'S600', 1, 1, '', 1, '11111111-1111-1111-1111-111111111111', '11111111-1111-1111-1111-111111111111'),
       (606602, 0, N'800mm', 'S800', 2, 1, '', 1, '11111111-1111-1111-1111-111111111111', '11111111-1111-1111-1111-111111111111')
SET IDENTITY_INSERT [ProductSpecCustomData] OFF
GO

-- Product 606002 recommends 606001 (RecommandMatch; GetRecommandProductList needs the power 335 of WelleLixDB_Sys/06_catalogue.sql).
SET IDENTITY_INSERT [RecommandMatch] ON
INSERT INTO [RecommandMatch] ([Id], [ManufacturersId], [ProductId], [RecommandProductId], [UnitId], [OrderIndex], [Release])
VALUES (606901, '11111111-1111-1111-1111-111111111111', 606002, 606001, 301, 1, 1)
SET IDENTITY_INSERT [RecommandMatch] OFF
GO
