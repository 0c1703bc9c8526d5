-- job 8 (shopping cart), one-click buy of a product's matches (BatchAddCartMatch): rows of their own in BraveRelDemo.
--   CustomerData b8000000-...-0003 搭配客户 (level 608 of 08_cart.sql); ProductVisible 608411/608412 show it the matched products
--   UnitData 608302 箱; ProductData (unit 301 件, put away, each its own SPU):
--     608101 搭配主商品 recommends (RecommandMatch 608901) 608102 搭配商品甲 in 件 and (608902) 608103 搭配商品乙 in 箱,
--     608103 also sold in 箱 of 6 件 (Unit1 608302, Conversion1 6)

INSERT INTO [CustomerData] ([Id], [ManufacturersId], [CustomerName], [CustomeCode], [Province], [City], [Area], [Address],
    [SignedBeginTime], [SignedEndTime], [LinkmanName], [LinkmanPhone], [Account], [Password], [CreateTime], [Release], [IsBan],
    [LevelId], [Deposit], [StaffId], [IsMultiLevel], [LevelNum], [ParentId], [AccountType], [Source])
VALUES ('b8000000-0000-0000-0000-000000000003', '11111111-1111-1111-1111-111111111111', N'搭配客户', 'C0803', 11, 1101, 110101,
        N'北京市东城区八号', '2019-01-01', '2030-12-31', N'周三', '13900000803', 'cart0803', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        '2019-01-01', 1, 0, 608, 0, '22222222-2222-2222-2222-222222222222', 0, 1, '11111111-1111-1111-1111-111111111111', 1, 0)
GO

SET IDENTITY_INSERT [UnitData] ON
INSERT INTO [UnitData] ([Id], [ManufacturersId], [Name], [OrderIndex], [Release], [IsAgency], [CustomerId])
VALUES (608302, '11111111-1111-1111-1111-111111111111', N'箱', 2, 1, 0, '11111111-1111-1111-1111-111111111111')
SET IDENTITY_INSERT [UnitData] OFF
GO

INSERT INTO [ProductData] ([Id], [ManufacturersId], [CustomerId], [ProductCode], [Barcode], [MarketPrice], [CostPrice], [IsPutaway], [Name],
    [ModelNum], [CategoryId], [UnitId], [BrandId], [OrderIndex], [Description], [CreateTime], [Release], [IsUnit], [IsUnit1],
    [IsUnit2], [Weight], [IsSurpassSale], [IsAutoSoldout], [MultipleCategoryId], [AuditState], [CustomType], [IsPointProduct],
    [Unit1Id], [Conversion1], [AffiliationId])
VALUES (608101, '11111111-1111-1111-1111-111111111111', '11111111-1111-1111-1111-111111111111', 'P608101', '6900000608101', 100, 60, 1, N'搭配主商品', 'DP-1', 101, 301, 201, 85,
        N'', '2019-04-01', 1, 1, 0, 0, 1, 0, 0, '101', 0, 0, 0, 0, 0, 'spu608101'),
       (608102, '11111111-1111-1111-1111-111111111111', '11111111-1111-1111-1111-111111111111', 'P608102', '6900000608102', 30, 10, 1, N'搭配商品甲', 'DP-2', 101, 301, 201, 86,
        N'', '2019-04-01', 1, 1, 0, 0, 1, 0, 0, '101', 0, 0, 0, 0, 0, 'spu608102'),
       (608103, '11111111-1111-1111-1111-111111111111', '11111111-1111-1111-1111-111111111111', 'P608103', '6900000608103', 20, 10, 1, N'搭配商品乙', 'DP-3', 101, 301, 201, 87,
        N'', '2019-04-01', 1, 1, 1, 0, 1, 0, 0, '101', 0, 0, 0, 608302, 6, 'spu608103')
GO

INSERT INTO [Product_Category_mid] ([ProductId], [CategoryId])
VALUES (608101, 101), (608102, 101), (608103, 101)
GO

INSERT INTO [ProductVisible] ([Id], [ManufacturersId], [CustomerId], [LevelId], [AreaId], [Type], [ItemId], [VisibleType], [Release])
VALUES (608411, '11111111-1111-1111-1111-111111111111', 'b8000000-0000-0000-0000-000000000003', 0, 0, 0, 608102, 2, 1),
       (608412, '11111111-1111-1111-1111-111111111111', 'b8000000-0000-0000-0000-000000000003', 0, 0, 0, 608103, 2, 1)
GO

SET IDENTITY_INSERT [RecommandMatch] ON
INSERT INTO [RecommandMatch] ([Id], [ManufacturersId], [ProductId], [RecommandProductId], [UnitId], [OrderIndex], [Release])
VALUES (608901, '11111111-1111-1111-1111-111111111111', 608101, 608102, 301, 1, 1),
       (608902, '11111111-1111-1111-1111-111111111111', 608101, 608103, 608302, 2, 1)
SET IDENTITY_INSERT [RecommandMatch] OFF
GO
