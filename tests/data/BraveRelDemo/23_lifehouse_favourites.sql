-- job 23 (whole-house decoration), a buyer's favourite products (GetFacoritesProductList): rows of their own in BraveRelDemo.
--   CustomerData c2300000-...-0011 收藏客户 (level 1, direct customer of the seed manufacturer)
--   ProductData 623101 收藏商品甲, 623102 收藏商品乙 (category 101, brand 201, unit 301, put away, each its own SPU),
--   shown to the buyer by ProductVisible 623401/623402

INSERT INTO [CustomerData] ([Id], [ManufacturersId], [CustomerName], [CustomeCode], [Province], [City], [Area], [Address],
    [SignedBeginTime], [SignedEndTime], [LinkmanName], [LinkmanPhone], [Account], [Password], [CreateTime], [Release], [IsBan],
    [LevelId], [Deposit], [StaffId], [IsMultiLevel], [LevelNum], [ParentId], [AccountType], [Source])
VALUES ('c2300000-0000-0000-0000-000000000011', '11111111-1111-1111-1111-111111111111', N'收藏客户', 'C2311', 11, 1101, 110101,
        N'北京市东城区廿三号', '2019-01-01', '2030-12-31', N'郑收藏', '13900002311', 'c23fav', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        '2019-01-01', 1, 0, 1, 0, '22222222-2222-2222-2222-222222222222', 0, 1, '11111111-1111-1111-1111-111111111111', 1, 0)
GO

INSERT INTO [ProductData] ([Id], [ManufacturersId], [CustomerId], [ProductCode], [Barcode], [MarketPrice], [CostPrice], [IsPutaway], [Name],
    [ModelNum], [CategoryId], [UnitId], [BrandId], [OrderIndex], [Description], [CreateTime], [Release], [IsUnit], [IsUnit1],
    [IsUnit2], [Weight], [IsSurpassSale], [IsAutoSoldout], [MultipleCategoryId], [AuditState], [CustomType], [IsPointProduct], [AffiliationId])
VALUES (623101, '11111111-1111-1111-1111-111111111111', '11111111-1111-1111-1111-111111111111', 'P623101', '6900000623101', 30, 10, 1, N'收藏商品甲', 'SC-1', 101, 301, 201, 231,
        N'', '2019-04-01', 1, 1, 0, 0, 1, 0, 0, '101', 0, 0, 0, 'spu623101'),
       (623102, '11111111-1111-1111-1111-111111111111', '11111111-1111-1111-1111-111111111111', 'P623102', '6900000623102', 40, 10, 1, N'收藏商品乙', 'SC-2', 101, 301, 201, 232,
        N'', '2019-04-01', 1, 1, 0, 0, 1, 0, 0, '101', 0, 0, 0, 'spu623102')
GO

INSERT INTO [Product_Category_mid] ([ProductId], [CategoryId])
VALUES (623101, 101), (623102, 101)
GO

INSERT INTO [ProductVisible] ([Id], [ManufacturersId], [CustomerId], [LevelId], [AreaId], [Type], [ItemId], [VisibleType], [Release])
VALUES (623401, '11111111-1111-1111-1111-111111111111', 'c2300000-0000-0000-0000-000000000011', 0, 0, 0, 623101, 2, 1),
       (623402, '11111111-1111-1111-1111-111111111111', 'c2300000-0000-0000-0000-000000000011', 0, 0, 0, 623102, 2, 1)
GO
