-- job 8 (shopping cart): rows of its own in BraveRelDemo; jobs 9 and 10 (09_order.sql, 10_orders.sql) use them too.
--   LevelData 608 购物车等级: the price level of the cart/order customers of jobs 8-10, apart from level 1 so that the
--   promotions other seeds give level 1 do not change their prices. Release 0 keeps it out of the level lists that
--   other jobs count (a customer's price follows its LevelId, Product_level_mid).
--   CustomerData b8000000-...-0001 购物车客户一 (the cart flow), b8000000-...-0002 购物车客户二 (refusals), level 608.
--   ProductData (owner = the manufacturer, category 101, brand 201, unit 301, put away unless said):
--     608001 下架商品 NOT put away          608002 不可订商品 level 608 may not order it (Product_level_mid IsOrder 0)
--     608003 购物车商品甲 MarketPrice 100.00, level-608 price 80.00
--     608004 购物车商品乙 MarketPrice  50.00, level-608 price 40.00

INSERT INTO [LevelData] ([Id], [LevelCode], [ManufacturersId], [Name], [Discount], [Discount1], [OrderIndex], [IsDefault], [IsBan],
    [Release], [DiscountRatio], [Multiple])
VALUES (608, 'L608', '11111111-1111-1111-1111-111111111111', N'购物车等级', 100, 100, 608, 0, 0, 0, 100, 1)
GO

INSERT INTO [CustomerData] ([Id], [ManufacturersId], [CustomerName], [CustomeCode], [Province], [City], [Area], [Address],
    [SignedBeginTime], [SignedEndTime], [LinkmanName], [LinkmanPhone], [Account], [Password], [CreateTime], [Release], [IsBan],
    [LevelId], [Deposit], [StaffId], [IsMultiLevel], [LevelNum], [ParentId], [AccountType], [Source])
VALUES ('b8000000-0000-0000-0000-000000000001', '11111111-1111-1111-1111-111111111111', N'购物车客户一', 'C0801', 11, 1101, 110101,
        N'北京市东城区八号', '2019-01-01', '2030-12-31', N'周一', '13900000801', 'cart0801', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        '2019-01-01', 1, 0, 608, 0, '22222222-2222-2222-2222-222222222222', 0, 1, '11111111-1111-1111-1111-111111111111', 1, 0),
       ('b8000000-0000-0000-0000-000000000002', '11111111-1111-1111-1111-111111111111', N'购物车客户二', 'C0802', 11, 1101, 110101,
        N'北京市东城区八号', '2019-01-01', '2030-12-31', N'周二', '13900000802', 'cart0802', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        '2019-01-01', 1, 0, 608, 0, '22222222-2222-2222-2222-222222222222', 0, 1, '11111111-1111-1111-1111-111111111111', 1, 0)
GO

INSERT INTO [ProductData] ([Id], [ManufacturersId], [CustomerId], [ProductCode], [Barcode], [MarketPrice], [CostPrice], [IsPutaway], [Name],
    [ModelNum], [CategoryId], [UnitId], [BrandId], [OrderIndex], [Description], [CreateTime], [Release], [IsUnit], [IsUnit1],
    [IsUnit2], [Weight], [IsSurpassSale], [IsAutoSoldout], [MultipleCategoryId], [AuditState], [CustomType], [IsPointProduct])
VALUES (608001, '11111111-1111-1111-1111-111111111111', '11111111-1111-1111-1111-111111111111', 'P608001', '6900000608001', 30, 10, 0, N'下架商品', 'GW-1', 101, 301, 201, 81,
        N'已下架', '2019-04-01', 1, 1, 0, 0, 1, 0, 0, '101', 0, 0, 0),
       (608002, '11111111-1111-1111-1111-111111111111', '11111111-1111-1111-1111-111111111111', 'P608002', '6900000608002', 40, 10, 1, N'不可订商品', 'GW-2', 101, 301, 201, 82,
        N'等级不可订', '2019-04-01', 1, 1, 0, 0, 1, 0, 0, '101', 0, 0, 0),
       (608003, '11111111-1111-1111-1111-111111111111', '11111111-1111-1111-1111-111111111111', 'P608003', '6900000608003', 100, 60, 1, N'购物车商品甲', 'GW-3', 101, 301, 201, 83,
        N'购物车商品甲的描述', '2019-04-01', 1, 1, 0, 0, 1, 0, 0, '101', 0, 0, 0),
       (608004, '11111111-1111-1111-1111-111111111111', '11111111-1111-1111-1111-111111111111', 'P608004', '6900000608004', 50, 30, 1, N'购物车商品乙', 'GW-4', 101, 301, 201, 84,
        N'购物车商品乙的描述', '2019-04-01', 1, 1, 0, 0, 1, 0, 0, '101', 0, 0, 0)
GO

INSERT INTO [Product_Category_mid] ([ProductId], [CategoryId])
VALUES (608001, 101), (608002, 101), (608003, 101), (608004, 101)
GO

INSERT INTO [Product_level_mid] ([Id], [ManufacturersId], [ProductId], [LevelId], [IsOrder], [OrderPrice], [MinOrderCount],
    [MaxOrderCount], [Release], [IsAllowPriceName])
VALUES (608001, '11111111-1111-1111-1111-111111111111', 608001, 608, 1, 25, 0, 0, 1, 0),
       (608002, '11111111-1111-1111-1111-111111111111', 608002, 608, 0, 35, 0, 0, 1, 0),
       (608003, '11111111-1111-1111-1111-111111111111', 608003, 608, 1, 80, 0, 0, 1, 0),
       (608004, '11111111-1111-1111-1111-111111111111', 608004, 608, 1, 40, 0, 0, 1, 0)
GO

-- Each product is its own SPU (the program gives every product an AffiliationId; the SPU lists group by it)
UPDATE [ProductData] SET [AffiliationId] = 'spu608001' WHERE [Id] = 608001
UPDATE [ProductData] SET [AffiliationId] = 'spu608002' WHERE [Id] = 608002
UPDATE [ProductData] SET [AffiliationId] = 'spu608003' WHERE [Id] = 608003
UPDATE [ProductData] SET [AffiliationId] = 'spu608004' WHERE [Id] = 608004
GO

-- Level 608 sees the cart products 608003/608004 (visibility isolation is on: the cart and order checks,
-- CheckProductMaxOrMinCount and the confirm-order list, answer "商品...已下架" for a product that no rule shows the buyer).
INSERT INTO [ProductVisible] ([Id], [ManufacturersId], [CustomerId], [LevelId], [AreaId], [Type], [ItemId], [VisibleType], [Release])
VALUES (608401, '11111111-1111-1111-1111-111111111111', '00000000-0000-0000-0000-000000000000', 608, 0, 1, 608003, 2, 1),
       (608402, '11111111-1111-1111-1111-111111111111', '00000000-0000-0000-0000-000000000000', 608, 0, 1, 608004, 2, 1)
GO

-- A decoration case of its own with the cart product 608004 (BatchAddCartLife puts a case's products in the cart;
-- it does not look at Release: Release 0 keeps the case out of job 23's decoration lists).
INSERT INTO [LifeDecorate] ([Id], [ManufacturersId], [Title], [SubTitle], [CoverImg], [StyleId], [SpaceId], [VirtualQty], [Release],
    [Creater], [CreateTime], [UpdateTime], [Remark], [Describe], [VRUrl])
VALUES (608501, '11111111-1111-1111-1111-111111111111', N'购物车案例', N'一键加购', '', 0, 0, 0, 0, N'王经理',
        '2019-04-01', '2019-04-01', N'', '', N'')
GO

INSERT INTO [LifeDecorateProduct] ([Id], [DecorateId], [ProductId], [UnitId], [Remark], [IsTop], [OrderIndex])
VALUES (608501, 608501, 608004, 0, N'', 0, 1)
GO
