-- BASE seed of BraveRelDemo, the seed manufacturer's database (other seed files may
-- rely on these rows; ids never change). The manufacturer and sign-in accounts are in tests/data/WelleLixDB_Sys/00_base.sql.
--
--   Manufacturer (ManufacturersId)  11111111-1111-1111-1111-111111111111  account demo / demo123
--   Staff (StaffData.Id)            22222222-2222-2222-2222-222222222222  account demostaff / staff123, DepartmentData 1
--   Customer (CustomerData.Id)      33333333-3333-3333-3333-333333333333  account democust / cust123, phone 13800000003,
--                                   ParentId = the manufacturer, LevelId 1, StaffId = the staff, region 11/1101/110101
--   CompanyData 1 = the manufacturer's company (ManufacturersId = 1111...), 2 = the customer's shop (ManufacturersId = 3333...)
--   LevelData 1  普通客户 (LevelCode L1, default, Discount 100 = no discount)
--   ProductCategoryData 101 演示分类 (root, LevelNum 1)     BrandData 201 演示品牌     UnitData 301 件
--   ProductData 1001 演示商品A  P1001  MarketPrice 100.00  level-1 price (Product_level_mid 1)  90.00
--   ProductData 1002 演示商品B  P1002  MarketPrice  50.00  level-1 price (Product_level_mid 2)  45.00
--   both: put away, released, category 101, brand 201, unit 301, not multi-unit.
--   Catalogue rows (products, category, brand, unit) are owned by the manufacturer: CustomerId = 1111..., IsAgency 0.

INSERT INTO [CompanyData] ([Id], [ManufacturersId], [Name], [ShortName], [Province], [City], [Area], [Address], [CompanyPhone],
    [Linkman], [Linkphone], [ServerPhone], [CreateTime], [Release])
VALUES (1, '11111111-1111-1111-1111-111111111111', N'演示厂家有限公司', N'演示厂家', 11, 1101, 110101, N'北京市东城区一号', '010-80000001',
        N'王经理', '13800000001', '400-800-0001', '2019-01-01', 1),
       (2, '33333333-3333-3333-3333-333333333333', N'演示客户门店', N'演示客户', 11, 1101, 110101, N'北京市东城区二号', '010-80000003',
        N'张三', '13800000003', '13800000003', '2019-01-01', 1)
GO

INSERT INTO [LevelData] ([Id], [LevelCode], [ManufacturersId], [Name], [Discount], [Discount1], [OrderIndex], [IsDefault], [IsBan],
    [Release], [DiscountRatio], [Multiple])
VALUES (1, 'L1', '11111111-1111-1111-1111-111111111111', N'普通客户', 100, 100, 1, 1, 0, 1, 100, 1)
GO

INSERT INTO [DepartmentData] ([Id], [ManufacturersId], [Name], [Parent], [OrderIndex], [LevelNum], [Release])
VALUES (1, '11111111-1111-1111-1111-111111111111', N'销售部', 0, 1, 1, 1)
GO

INSERT INTO [StaffData] ([Id], [ManufacturersId], [Account], [Password], [Name], [DepartmentId], [Position], [Phone], [Isban],
    [CreateTime], [Release], [ParentId], [AccountType], [LevelNum], [DepartmentIds], [IsCustomerService])
VALUES ('22222222-2222-2222-2222-222222222222', '11111111-1111-1111-1111-111111111111', 'demostaff', '3pv1ZD6r+A9KVv2ju7hEgw==',
        N'李四', 1, N'业务员', '13800000002', 0, '2019-01-01', 1, '11111111-1111-1111-1111-111111111111', 3, 1, '1', 0)
GO

INSERT INTO [CustomerData] ([Id], [ManufacturersId], [CustomerName], [CustomeCode], [Province], [City], [Area], [Address],
    [CompanyPhone], [SignedBeginTime], [SignedEndTime], [LinkmanName], [LinkmanPhone], [Account], [Password], [CreateTime],
    [Release], [IsBan], [LevelId], [Deposit], [StaffId], [IsMultiLevel], [LevelNum], [ParentId], [AccountType], [Source],
    [IsCooperation])
VALUES ('33333333-3333-3333-3333-333333333333', '11111111-1111-1111-1111-111111111111', N'演示客户', 'C001', 11, 1101, 110101,
        N'北京市东城区二号', '010-80000003', '2019-01-01', '2030-12-31', N'张三', '13800000003', 'democust', 'GiG7bFH7QZ0WNhKKQwoyHA==',
        '2019-01-01', 1, 0, 1, 0, '22222222-2222-2222-2222-222222222222', 0, 1, '11111111-1111-1111-1111-111111111111', 1, 0,
        1)
GO

INSERT INTO [ProductCategoryData] ([Id], [ManufacturersId], [Name], [Parent], [OrderIndex], [LevelNum], [Release],
    [IsPcProductListShow], [IsAgency], [CustomerId])
VALUES (101, '11111111-1111-1111-1111-111111111111', N'演示分类', 0, 1, 1, 1, 1, 0, '11111111-1111-1111-1111-111111111111')
GO

INSERT INTO [BrandData] ([Id], [ManufacturersId], [Name], [OrderIndex], [Release], [IsAgency], [CustomerId])
VALUES (201, '11111111-1111-1111-1111-111111111111', N'演示品牌', 1, 1, 0, '11111111-1111-1111-1111-111111111111')
GO

SET IDENTITY_INSERT [UnitData] ON
INSERT INTO [UnitData] ([Id], [ManufacturersId], [Name], [OrderIndex], [Release], [IsAgency], [CustomerId])
VALUES (301, '11111111-1111-1111-1111-111111111111', N'件', 1, 1, 0, '11111111-1111-1111-1111-111111111111')
SET IDENTITY_INSERT [UnitData] OFF
GO

INSERT INTO [ProductData] ([Id], [ManufacturersId], [ProductCode], [Barcode], [MarketPrice], [CostPrice], [IsPutaway], [Name],
    [ModelNum], [CategoryId], [UnitId], [BrandId], [OrderIndex], [Description], [CreateTime], [Release], [IsUnit], [IsUnit1],
    [IsUnit2], [Weight], [IsSurpassSale], [IsAutoSoldout], [MultipleCategoryId], [AuditState], [CustomType], [IsPointProduct], [CustomerId])
VALUES (1001, '11111111-1111-1111-1111-111111111111', 'P1001', '6900000010012', 100, 60, 1, N'演示商品A', 'A-1', 101, 301, 201, 1,
        N'演示商品A的描述', '2019-01-01', 1, 1, 0, 0, 1, 0, 0, '101', 0, 0, 0, '11111111-1111-1111-1111-111111111111'),
       (1002, '11111111-1111-1111-1111-111111111111', 'P1002', '6900000010029', 50, 30, 1, N'演示商品B', 'B-1', 101, 301, 201, 2,
        N'演示商品B的描述', '2019-01-01', 1, 1, 0, 0, 1, 0, 0, '101', 0, 0, 0, '11111111-1111-1111-1111-111111111111')
GO

INSERT INTO [Product_Category_mid] ([ProductId], [CategoryId])
VALUES (1001, 101), (1002, 101)
GO

INSERT INTO [Product_level_mid] ([Id], [ManufacturersId], [ProductId], [LevelId], [IsOrder], [OrderPrice], [MinOrderCount],
    [MaxOrderCount], [Release], [IsAllowPriceName])
VALUES (1, '11111111-1111-1111-1111-111111111111', 1001, 1, 1, 90, 0, 0, 1, 0),
       (2, '11111111-1111-1111-1111-111111111111', 1002, 1, 1, 45, 0, 0, 1, 0)
GO
