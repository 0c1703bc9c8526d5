-- job 18 (promotions, activities): one running activity of the seed manufacturer for level 1 (the base
-- customer 3333...'s level) with one order promotion (Category 2 = order promotion, State 1 = running, 2019..2099),
-- and one activity that has ended (State 3) which no customer is shown.
--   PromotionMainData d1800000-0000-0000-0000-000000000001 演示满减活动 (State 1)
--   PromotionMainData d1800000-0000-0000-0000-000000000002 已结束活动 (State 3)
--   PromotionData 1800001 演示订单满减 -> activity ...0001, LevelIds ',1,', AttributionAreaIds ',0,'

INSERT INTO [PromotionMainData] ([Id], [ManufacturersId], [Name], [BeginTime], [EndTime], [State], [CreateTime], [UpdateTime],
    [Rlease], [Content])
VALUES ('d1800000-0000-0000-0000-000000000001', '11111111-1111-1111-1111-111111111111', N'演示满减活动', '2019-01-01', '2099-12-31',
        1, '2019-01-02', '2019-01-02', 1, N'满100减10'),
       ('d1800000-0000-0000-0000-000000000002', '11111111-1111-1111-1111-111111111111', N'已结束活动', '2019-01-01', '2019-02-01',
        3, '2019-01-01', '2019-01-01', 1, N'已结束')
GO

INSERT INTO [PromotionData] ([Id], [ManufacturersId], [SalesType], [ProductId], [UnitId], [Name], [BeginTime], [EndTime], [State],
    [LevelIds], [AttributionAreaIds], [CustomerIds], [Category], [IsLadder], [CreateTime], [UpdateTime], [Release], [IsFirstSingle],
    [PromotionMainId])
VALUES (1800001, '11111111-1111-1111-1111-111111111111', 0, 0, 0, N'演示订单满减', '2019-01-01', '2099-12-31', 1,
        ',1,', ',0,', '', 2, 0, '2019-01-02', '2019-01-02', 1, 0, 'd1800000-0000-0000-0000-000000000001'),
       (1800002, '11111111-1111-1111-1111-111111111111', 0, 0, 0, N'已结束满减', '2019-01-01', '2019-02-01', 3,
        ',1,', ',0,', '', 2, 0, '2019-01-01', '2019-01-01', 1, 0, 'd1800000-0000-0000-0000-000000000002')
GO

-- a product promotion of the running activity: product 1001 (演示商品A) for level 1
INSERT INTO [PromotionData] ([Id], [ManufacturersId], [SalesType], [ProductId], [UnitId], [Name], [BeginTime], [EndTime], [State],
    [LevelIds], [AttributionAreaIds], [CustomerIds], [Category], [IsLadder], [CreateTime], [UpdateTime], [Release], [IsFirstSingle],
    [PromotionMainId])
VALUES (1800003, '11111111-1111-1111-1111-111111111111', 0, 1001, 301, N'演示商品A特价', '2019-01-01', '2099-12-31', 1,
        ',1,', ',0,', '', 1, 0, '2019-01-02', '2019-01-02', 1, 0, 'd1800000-0000-0000-0000-000000000001')
GO

-- its rule (every promotion the program saves has at least one): 满降 (PromotionRule 2), 5 off from 1 piece
INSERT INTO [PromotionRuleData] ([Id], [PromotionId], [PromotionRule], [Condition], [Privilege], [Gifts], [Release], [SpeciesCount])
VALUES (1800003, 1800003, 2, 1, 5, N'', 1, 0)
GO

-- The order promotion's rule, 金额满减 (PromotionRule 5): 10 off from 100000.00 (no seeded order reaches it).
-- Without a rule the buyer's activity page (WelleLixWebService.asmx/GetActivityInfo) fails at the rule lookup.
INSERT INTO [PromotionRuleData] ([Id], [PromotionId], [PromotionRule], [Condition], [Privilege], [Gifts], [Release], [SpeciesCount])
VALUES (1800001, 1800001, 5, 100000, 10, N'', 1, 0)
GO

-- the visibility rule (VisibleType 2 = one product) that shows product 1001 to the base customer 3333...: product
-- promotions list only products a visibility rule names (PromotionService.GetCustomerProductPromotion, power 332)
INSERT INTO [ProductVisible] ([Id], [ManufacturersId], [CustomerId], [LevelId], [AreaId], [Type], [ItemId], [VisibleType], [Release])
VALUES (1800001, '11111111-1111-1111-1111-111111111111', '33333333-3333-3333-3333-333333333333', 0, 0, 0, 1001, 2, 1)
GO
