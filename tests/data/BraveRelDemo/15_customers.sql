-- job 15 (customers for a manufacturer): rows of its own in BraveRelDemo (all direct customers of the seed
-- manufacturer, level 1 普通客户, staff 李四).
--   c1500000-...-0001 丙十五甲 (created 2019-02-01), c1500000-...-0002 丙十五乙 (created 2019-03-01): the list searched by 丙十五
--   c1500000-...-0003 改资料十五: UpdateCustomer changes its linkman/address (its phone may not take another customer's)
--   c1500000-...-0004 待删十五: DeleteCustomer removes it (first refused for a staff without the power)
-- BindStaffTime / BindDisMemberTime are set as the program sets them (CustomerDataBll: the staff binding time, SqlMinTime for
-- no distribution member): CustomerData.Update sends every datetime and NULL would be DateTime.MinValue.

INSERT INTO [CustomerData] ([Id], [ManufacturersId], [CustomerName], [CustomeCode], [Province], [City], [Area], [Address],
    [SignedBeginTime], [SignedEndTime], [LinkmanName], [LinkmanPhone], [Account], [Password], [CreateTime], [Release], [IsBan],
    [LevelId], [Deposit], [StaffId], [IsMultiLevel], [LevelNum], [ParentId], [AccountType], [Source], [BindStaffTime], [BindDisMemberTime])
VALUES ('c1500000-0000-0000-0000-000000000001', '11111111-1111-1111-1111-111111111111', N'丙十五甲', 'C1501', 11, 1101, 110101,
        N'北京市东城区十五号', '2019-01-01', '2030-12-31', N'郑甲', '13900001501', 'cust1501', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        '2019-02-01', 1, 0, 1, 0, '22222222-2222-2222-2222-222222222222', 0, 1, '11111111-1111-1111-1111-111111111111', 1, 0, '2019-01-01', '1753-01-01'),
       ('c1500000-0000-0000-0000-000000000002', '11111111-1111-1111-1111-111111111111', N'丙十五乙', 'C1502', 31, 3101, 310101,
        N'上海市黄浦区十五号', '2019-01-01', '2030-12-31', N'郑乙', '13900001502', 'cust1502', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        '2019-03-01', 1, 0, 1, 0, '22222222-2222-2222-2222-222222222222', 0, 1, '11111111-1111-1111-1111-111111111111', 1, 0, '2019-01-01', '1753-01-01'),
       ('c1500000-0000-0000-0000-000000000003', '11111111-1111-1111-1111-111111111111', N'改资料十五', 'C1503', 11, 1101, 110101,
        N'北京市东城区十五号之三', '2019-01-01', '2030-12-31', N'郑丙', '13900001503', 'cust1503', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        '2019-01-01', 1, 0, 1, 0, '22222222-2222-2222-2222-222222222222', 0, 1, '11111111-1111-1111-1111-111111111111', 1, 0, '2019-01-01', '1753-01-01'),
       ('c1500000-0000-0000-0000-000000000004', '11111111-1111-1111-1111-111111111111', N'待删十五', 'C1504', 11, 1101, 110101,
        N'北京市东城区十五号之四', '2019-01-01', '2030-12-31', N'郑丁', '13900001504', 'cust1504', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        '2019-01-01', 1, 0, 1, 0, '22222222-2222-2222-2222-222222222222', 0, 1, '11111111-1111-1111-1111-111111111111', 1, 0, '2019-01-01', '1753-01-01')
GO

-- job 15: a second seller c1500000-...-00f1 in the demo database with distribution commission switched on
-- (DistributionCommission 715901) and two levels: 715901 普通十五 and 715902 分销十五 (LevelCode distribution).
-- GetProductLevelInfo without a level lists the distribution level too.
INSERT INTO [LevelData] ([Id], [LevelCode], [ManufacturersId], [Name], [Discount], [Discount1], [OrderIndex], [IsDefault], [IsBan],
    [Release], [DiscountRatio], [Multiple])
VALUES (715901, 'L1', 'c1500000-0000-0000-0000-0000000000f1', N'普通十五', 100, 100, 1, 1, 0, 1, 100, 1),
       (715902, 'distribution', 'c1500000-0000-0000-0000-0000000000f1', N'分销十五', 100, 100, 2, 0, 0, 1, 100, 1)
GO

INSERT INTO [DistributionCommission] ([Id], [LevelOne], [LevelTwo], [ManufacturersId], [CustomerId], [Switch], [Title], [DistributionLevel], [Type], [Release])
VALUES (715901, 5, 2, '11111111-1111-1111-1111-111111111111', 'c1500000-0000-0000-0000-0000000000f1', 1, 'c15', 2, 0, 1)
GO

-- c1500000-...-0005 编辑十五 (edited by UpdateCustomer, which files its sign-in row: a customer's, without powers)
-- and c1500000-...-0006 留存十五, which that customer may not delete (BathDelete).
INSERT INTO [CustomerData] ([Id], [ManufacturersId], [CustomerName], [CustomeCode], [Province], [City], [Area], [Address],
    [SignedBeginTime], [SignedEndTime], [LinkmanName], [LinkmanPhone], [Account], [Password], [CreateTime], [Release], [IsBan],
    [LevelId], [Deposit], [StaffId], [IsMultiLevel], [LevelNum], [ParentId], [AccountType], [Source], [BindStaffTime], [BindDisMemberTime])
VALUES ('c1500000-0000-0000-0000-000000000005', '11111111-1111-1111-1111-111111111111', N'编辑十五', 'C1505', 11, 1101, 110101,
        N'北京市东城区十五号之五', '2019-01-01', '2030-12-31', N'郑戊', '13900001505', 'cust1505', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        '2019-01-01', 1, 0, 1, 0, '22222222-2222-2222-2222-222222222222', 0, 1, '11111111-1111-1111-1111-111111111111', 1, 0, '2019-01-01', '1753-01-01'),
       ('c1500000-0000-0000-0000-000000000006', '11111111-1111-1111-1111-111111111111', N'留存十五', 'C1506', 11, 1101, 110101,
        N'北京市东城区十五号之六', '2019-01-01', '2030-12-31', N'郑己', '13900001506', 'cust1506', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        '2019-01-01', 1, 0, 1, 0, '22222222-2222-2222-2222-222222222222', 0, 1, '11111111-1111-1111-1111-111111111111', 1, 0, '2019-01-01', '1753-01-01')
GO
