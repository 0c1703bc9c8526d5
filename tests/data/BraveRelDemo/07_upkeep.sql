-- job 7 (product upkeep for suppliers): rows of its own in BraveRelDemo.
--   ProductData 607001 维护商品甲 P607001 MarketPrice 300.00 (no level price yet: SaveProduct_LevelMidData gives it one)
--   ProductData 607002 维护商品乙 P607002 MarketPrice 20.00 (in no order, no cart: DeleteProduct removes it)
--   BrandData 607201 维护旧品牌 (used by nothing) and UnitData 607301 维护旧单位 (used by no product: DeleteUnitData removes it)
-- Both products: category 101, brand 201, unit 301 of the base seed (so that brand and unit can't be deleted);
-- CustomerData b7000000-...-0001 维护客户 (level 1, direct customer of the seed manufacturer): the buyer of this job's tests;
-- ProductVisible 607401/607402 make both products visible to it (visibility isolation, MePower 2000515, is on for every
-- manufacturer: a buyer sees only the manufacturer's products that a visibility rule names).

INSERT INTO [ProductData] ([Id], [ManufacturersId], [CustomerId], [ProductCode], [Barcode], [MarketPrice], [CostPrice], [IsPutaway], [Name],
    [ModelNum], [CategoryId], [UnitId], [BrandId], [OrderIndex], [Description], [CreateTime], [Release], [IsUnit], [IsUnit1],
    [IsUnit2], [Weight], [IsSurpassSale], [IsAutoSoldout], [MultipleCategoryId], [AuditState], [CustomType], [IsPointProduct])
VALUES (607001, '11111111-1111-1111-1111-111111111111', '11111111-1111-1111-1111-111111111111', 'P607001', '6900000607001', 300, 200, 1, N'维护商品甲', 'WH-1', 101, 301, 201, 71,
        N'维护商品甲的描述', '2019-03-01', 1, 1, 0, 0, 1, 0, 0, '101', 0, 0, 0),
       (607002, '11111111-1111-1111-1111-111111111111', '11111111-1111-1111-1111-111111111111', 'P607002', '6900000607002', 20, 10, 1, N'维护商品乙', 'WH-2', 101, 301, 201, 72,
        N'维护商品乙的描述', '2019-03-01', 1, 1, 0, 0, 1, 0, 0, '101', 0, 0, 0)
GO

INSERT INTO [Product_Category_mid] ([ProductId], [CategoryId])
VALUES (607001, 101), (607002, 101)
GO

INSERT INTO [BrandData] ([Id], [ManufacturersId], [CustomerId], [Name], [OrderIndex], [Release], [IsAgency])
VALUES (607201, '11111111-1111-1111-1111-111111111111', '11111111-1111-1111-1111-111111111111', N'维护旧品牌', 71, 1, 0)
GO

SET IDENTITY_INSERT [UnitData] ON
INSERT INTO [UnitData] ([Id], [ManufacturersId], [CustomerId], [Name], [OrderIndex], [Release], [IsAgency])
VALUES (607301, '11111111-1111-1111-1111-111111111111', '11111111-1111-1111-1111-111111111111', N'维护旧单位', 71, 1, 0)
SET IDENTITY_INSERT [UnitData] OFF
GO

INSERT INTO [CustomerData] ([Id], [ManufacturersId], [CustomerName], [CustomeCode], [Province], [City], [Area], [Address],
    [SignedBeginTime], [SignedEndTime], [LinkmanName], [LinkmanPhone], [Account], [Password], [CreateTime], [Release], [IsBan],
    [LevelId], [Deposit], [StaffId], [IsMultiLevel], [LevelNum], [ParentId], [AccountType], [Source])
VALUES ('b7000000-0000-0000-0000-000000000001', '11111111-1111-1111-1111-111111111111', N'维护客户', 'C0701', 11, 1101, 110101,
        N'北京市东城区七号', '2019-01-01', '2030-12-31', N'周七', '13900000701', 'upkp0701', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        '2019-01-01', 1, 0, 1, 0, '22222222-2222-2222-2222-222222222222', 0, 1, '11111111-1111-1111-1111-111111111111', 1, 0)
GO

INSERT INTO [ProductVisible] ([Id], [ManufacturersId], [CustomerId], [LevelId], [AreaId], [Type], [ItemId], [VisibleType], [Release])
VALUES (607401, '11111111-1111-1111-1111-111111111111', 'b7000000-0000-0000-0000-000000000001', 0, 0, 0, 607001, 2, 1),
       (607402, '11111111-1111-1111-1111-111111111111', 'b7000000-0000-0000-0000-000000000001', 0, 0, 0, 607002, 2, 1)
GO

-- Each product is its own SPU (the program gives every product an AffiliationId; the SPU lists group by it)
UPDATE [ProductData] SET [AffiliationId] = 'spu607001' WHERE [Id] = 607001
UPDATE [ProductData] SET [AffiliationId] = 'spu607002' WHERE [Id] = 607002
GO
