-- Schema of SupplyDB, the supply-chain database: shops, supply products, supplier orders.
-- Derived from the code: tables and columns from the Model classes and the DAL's SqlParameter
-- definitions and SQL text; views, functions and procedures from their callers.
-- Order: tables, functions, views, procedures. Batches are separated by GO.

-- ===================== Tables =====================

CREATE TABLE [dbo].[AttachmentData] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [SaveName] nvarchar(200) NULL,
    [OldName] nvarchar(200) NULL,
    [Size] bigint NULL,
    [Category] int NULL,
    [ItemId] bigint NULL,
    [OrderIndex] int NULL,
    [Release] bit NULL DEFAULT 0,
    [ManufacturersId] uniqueidentifier NULL,
    [IsDefault] bit NULL DEFAULT 0,
    [IsWaterMark] bit NULL DEFAULT 0,
    [IsMatch] bit NULL DEFAULT 0,
    [RelativePath] nvarchar(500) NULL,
    [Remark] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[BrandData] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [Name] nvarchar(50) NULL,
    [OrderIndex] int NULL,
    [Release] bit NULL,
    [CustomerId] uniqueidentifier NULL,
    [IsAgency] bit NULL,
    [ItemId] nvarchar(50) NULL,
    [BrandImg] nvarchar(200) NULL
)
GO

CREATE TABLE [dbo].[DropShipCustomer] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [OriginalAccountId] uniqueidentifier NULL,
    [CustomerName] nvarchar(100) NULL,
    [LinkmanName] nvarchar(100) NULL,
    [LinkmanPhone] nvarchar(20) NULL,
    [LevelId] bigint NULL,
    [PayMethod] uniqueidentifier NULL,
    [PaymentMethod] int NULL,
    [State] int NULL,
    [BanRemark] nvarchar(200) NULL,
    [IsBanByThird] bit NULL,
    [ApplyRemark] nvarchar(200) NULL,
    [Remark] nvarchar(200) NULL,
    [CreateTime] datetime NULL,
    [UpdateTime] datetime NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[LevelData] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [LevelCode] varchar(50) NULL,
    [ManufacturersId] uniqueidentifier NULL,
    [Name] nvarchar(50) NULL,
    [Discount] decimal(18,2) NULL,
    [Discount1] decimal(18,2) NULL,
    [OrderIndex] int NULL,
    [IsDefault] bit NULL,
    [IsBan] bit NULL,
    [Release] bit NULL,
    [DiscountRatio] decimal(18,2) NULL,
    [Multiple] decimal(18,2) NULL
)
GO

CREATE TABLE [dbo].[LogisticsData] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [OrderId] bigint NULL,
    [WarehouseId] bigint NULL,
    [OutputNo] nvarchar(50) NULL,
    [LogisticsCompany] bigint NULL,
    [LogisticsNo] nvarchar(50) NULL,
    [Remark] nvarchar(1000) NULL,
    [State] int NULL,
    [OutputTime] datetime NULL,
    [ShipmentsTime] datetime NULL,
    [Release] bit NULL,
    [StockRoomId] uniqueidentifier NULL,
    [Volume] decimal(18,2) NULL,
    [PrintCount] int NULL,
    [MergeOutputId] uniqueidentifier NULL,
    [BatchNumberId] bigint NULL,
    [PackageCount] decimal(18,2) NULL,
    [ReceiveTime] datetime NULL,
    [SupplierOrderId] bigint NULL,
    [ShipmentVoucherImg] nvarchar(200) NULL
)
GO

CREATE TABLE [dbo].[ProceedsData] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [OrderId] bigint NULL,
    [OrderNo] nvarchar(50) NULL,
    [CustomerId] uniqueidentifier NULL,
    [ManufacturersId] uniqueidentifier NULL,
    [BankAccountId] bigint NULL,
    [PaymentNo] nvarchar(50) NULL,
    [Money] money NULL,
    [PaymentType] int NULL,
    [ProceedsType] int NULL,
    [LogTime] datetime NULL,
    [CheckTime] datetime NULL,
    [CreateTime] datetime NULL,
    [State] int NULL,
    [ProceedsInfo] int NULL,
    [Remark] nvarchar(1000) NULL,
    [Balance] money NULL,
    [Release] bit NULL,
    [CreaterId] uniqueidentifier NULL,
    [CreaterName] nvarchar(50) NULL,
    [CheckerId] uniqueidentifier NULL,
    [CheckerName] nvarchar(50) NULL,
    [PointRule] nvarchar(50) NULL,
    [Transaction_id] nvarchar(50) NULL,
    [CancelRemark] nvarchar(1000) NULL,
    [DeliverOrderId] bigint NULL DEFAULT 0
)
GO

CREATE TABLE [dbo].[Product_level_mid] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [ProductId] bigint NULL,
    [LevelId] bigint NULL,
    [IsOrder] bit NULL,
    [OrderPrice] money NULL,
    [MinOrderCount] decimal(18,2) NULL,
    [MaxOrderCount] decimal(18,2) NULL,
    [Release] bit NULL,
    [IsAllowPriceName] bit NULL,
    [CustomAllowPriceName] bit NULL
)
GO

CREATE TABLE [dbo].[Product_logistics_mid] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ProductId] bigint NULL,
    [LogisticsId] bigint NULL,
    [OutputCount] decimal(18,2) NULL,
    [Release] bit NULL,
    [IsGift] bit NULL,
    [OrderIndex] int NULL,
    [ProductVolume] decimal(18,2) NULL,
    [StockRoomId] uniqueidentifier NULL,
    [ReceiveAddressCustomerId] uniqueidentifier NULL,
    [StockInDetailId] uniqueidentifier NULL,
    [CustomSpecs] nvarchar(4000) NULL
)
GO

CREATE TABLE [dbo].[ProductCategoryData] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [Name] nvarchar(50) NULL,
    [Parent] bigint NULL,
    [OrderIndex] int NULL,
    [LevelNum] int NULL,
    [Release] bit NULL,
    [AttributionTemplateId] bigint NULL,
    [ImgPath] varchar(50) NULL,
    [IsPcProductListShow] bit NULL,
    [CategoryImg] nvarchar(50) NULL,
    [CustomerId] uniqueidentifier NULL,
    [IsAgency] bit NULL,
    [OriginalCategoryImg] nvarchar(50) NULL,
    [CategoryPosterImg] nvarchar(50) NULL
)
GO

CREATE TABLE [dbo].[ProductCategoryDiscount] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [LevelId] bigint NULL,
    [CategoryId] bigint NULL,
    [DiscountRatio] decimal(18,2) NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[ProductData] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [AffiliationId] nvarchar(50) NULL,
    [ProductCode] nvarchar(50) NULL,
    [Barcode] nvarchar(50) NULL,
    [MarketPrice] money NULL,
    [CostPrice] money NULL,
    [IsPutaway] bit NULL,
    [Name] nvarchar(200) NULL,
    [ModelNum] nvarchar(50) NULL,
    [CategoryId] bigint NULL,
    [UnitId] bigint NULL,
    [BrandId] bigint NULL,
    [LabelId] bigint NULL,
    [Keyword] nvarchar(50) NULL,
    [OrderIndex] int NULL,
    [Description] nvarchar(max) NULL,
    [CreateTime] datetime NULL,
    [Release] bit NULL,
    [IsHomeShow] bit NULL,
    [HomeOrderIndex] int NULL,
    [ImgName] nvarchar(50) NULL,
    [ImgHash] varchar(100) NULL,
    [IsUnit] bit NULL,
    [IsUnit1] bit NULL,
    [Unit1Id] bigint NULL,
    [Conversion1] decimal(18,2) NULL,
    [IsUnit2] bit NULL,
    [Unit2Id] bigint NULL,
    [Conversion2] decimal(18,2) NULL,
    [PackingId] bigint NULL,
    [Weight] decimal(18,2) NULL,
    [IsSurpassSale] bit NULL,
    [IsAutoSoldout] bit NULL,
    [IsMatch] bit NULL,
    [IsSalesPresell] bit NULL,
    [AttributionTemplateId] bigint NULL,
    [Keyword2] nvarchar(500) NULL,
    [CustomerId] uniqueidentifier NULL,
    [MultipleCategoryId] nvarchar(4000) NULL,
    [AuditState] int NULL,
    [Auditor] nvarchar(50) NULL,
    [AuditTime] datetime NULL,
    [AuditRemark] nvarchar(max) NULL,
    [SupplierId] uniqueidentifier NULL,
    [CustomType] int NULL,
    [IsPointProduct] bit NULL,
    [PointLabelId] nvarchar(max) NULL,
    [PointValue] int NULL,
    [PointStockQty] int NULL,
    [IsPointAgency] bit NULL,
    [IsPointNormal] bit NULL,
    [IsPointRegister] bit NULL,
    [IsPointDistribution] bit NULL,
    [PointCustomerId] uniqueidentifier NULL,
    [LoadingFee] money NULL,
    [LoadingFee1] money NULL,
    [LoadingFee2] money NULL,
    [IsToDropship] bit NULL,
    [IsFromSupply] bit NULL,
    [IsSupplyPutawayDown] bit NULL,
    [IsWarranty] bit NULL,
    [WarrantyType] int NULL,
    [WarrantyTime] decimal(18,2) NULL,
    [IsSpot] bit NULL,
    [SpotTime] decimal(18,2) NULL,
    [IsLead] bit NULL,
    [LeadTime] decimal(18,2) NULL,
    [VRUrl] nvarchar(500) NULL,
    [SupplyPutawayDownFlag] bit NULL,
    [SupplyPutawayDownTime] datetime NULL,
    [SupplyPutawayDownIsRead] bit NULL,
    [ShopCategoryId] nvarchar(4000) NULL,
    [CommissionPercent] decimal(18,2) NULL,
    [CommissionAmount] decimal(18,2) NULL,
    [DeliverSaleQty] decimal(18,2) NULL,
    [DeliverStockQty] decimal(18,2) NULL,
    [DeliverVirtualSaleQty] decimal(18,2) NULL,
    [MarketPriceCalType] int NULL,
    [PriceProfit] decimal(18,2) NULL,
    [PriceMultiple] decimal(18,2) NULL
)
GO

CREATE TABLE [dbo].[ProductDistribution] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [ProductId] bigint NULL,
    [CustomerId] uniqueidentifier NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[ProductLabelData] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [Name] nvarchar(50) NULL,
    [OrderIndex] int NULL,
    [Release] bit NULL,
    [CustomerId] uniqueidentifier NULL,
    [IsAgency] bit NULL
)
GO

CREATE TABLE [dbo].[ProductSpecData] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ProductId] bigint NULL,
    [AffiliationId] nvarchar(50) NULL,
    [Name] nvarchar(50) NULL,
    [Value] nvarchar(200) NULL,
    [Release] bit NULL,
    [NameOrderIndex] int NULL,
    [ValueOrderIndex] int NULL,
    [SpecNameId] bigint NULL,
    [SpecValueId] bigint NULL
)
GO

CREATE TABLE [dbo].[ProductSpecName] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [AffiliationId] nvarchar(50) NULL,
    [Name] nvarchar(50) NULL,
    [OrderIndex] int NULL,
    [Release] bit NULL,
    [IsAllowCustom] bit NULL,
    [CustomSpecId] nvarchar(4000) NULL,
    [MinCustomPrice] money NULL,
    [MaxCustomPrice] money NULL
)
GO

CREATE TABLE [dbo].[ProductSpecValue] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [AffiliationId] varchar(50) NULL,
    [Value] nvarchar(200) NULL,
    [OrderIndex] int NULL,
    [Release] bit NULL,
    [IsCustom] bit NULL
)
GO

CREATE TABLE [dbo].[Shop_Category_mid] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ShopId] bigint NULL,
    [CategoryId] bigint NULL
)
GO

CREATE TABLE [dbo].[ShopAuditInfo] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ShopId] bigint NULL,
    [ManufacturersId] uniqueidentifier NULL,
    [Title] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [ImgName1] nvarchar(max) NULL,
    [ImgName2] nvarchar(max) NULL,
    [ImgName3] nvarchar(max) NULL,
    [ImgName4] nvarchar(max) NULL,
    [ImgName5] nvarchar(max) NULL,
    [Remark] nvarchar(max) NULL,
    [CreateTime] datetime NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[ShopCategoryWeight] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [IsValid] bit NULL,
    [ShopId] bigint NULL,
    [CategoryId] bigint NULL,
    [Weight] int NULL,
    [BeginTime] datetime NULL,
    [EndTime] datetime NULL
)
GO

CREATE TABLE [dbo].[ShopCustomData] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ShopId] bigint NULL,
    [Name] nvarchar(max) NULL,
    [Value] nvarchar(max) NULL,
    [OrderIndex] int NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[ShopInfo] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [ShopName] nvarchar(max) NULL,
    [MainBusiness] nvarchar(max) NULL,
    [CategoryIds] nvarchar(max) NULL,
    [StyleIds] nvarchar(max) NULL,
    [ShopAddress] nvarchar(max) NULL,
    [Longitude] decimal(18,2) NULL,
    [Latitude] decimal(18,2) NULL,
    [Linkman] nvarchar(max) NULL,
    [LinkPhone] nvarchar(max) NULL,
    [IsShowPrice] bit NULL,
    [Module1] nvarchar(max) NULL,
    [Module2] nvarchar(max) NULL,
    [Module3] nvarchar(max) NULL,
    [ImgName] nvarchar(max) NULL,
    [LogoName] nvarchar(max) NULL,
    [VideoName] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [ShopCode] nvarchar(max) NULL,
    [OrderIndex] int NULL,
    [CreateTime] datetime NULL,
    [UpdateTime] datetime NULL,
    [Release] bit NULL,
    [ShipType] nvarchar(max) NULL,
    [ReturnType] int NULL,
    [PackingType] int NULL,
    [OperationPeriod] nvarchar(max) NULL,
    [StaffQtyRange] int NULL,
    [Province] int NULL,
    [City] int NULL,
    [Area] int NULL,
    [QYBBeginTime] datetime NULL,
    [QYBEndTime] datetime NULL
)
GO

CREATE TABLE [dbo].[ShopProduct] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ShopId] bigint NULL,
    [ManufacturersId] uniqueidentifier NULL,
    [ProductId] bigint NULL,
    [OrderIndex] int NULL,
    [CreateTime] datetime NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[ShopReturnPolicy] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ShopId] bigint NULL,
    [Value] nvarchar(100) NULL,
    [OrderIndex] int NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[SupplierOrder] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [SupplierId] uniqueidentifier NULL,
    [OrderId] nvarchar(max) NULL,
    [ReceiveAddressId] bigint NULL,
    [SupplierOrderNo] nvarchar(50) NULL,
    [NewSumPrice] money NULL,
    [PurchaseType] int NULL,
    [FeedbackState] int NULL,
    [EstimatedTime] datetime NULL,
    [Remark] nvarchar(1000) NULL,
    [Release] bit NULL,
    [CreateTime] datetime NULL,
    [Creater] varchar(50) NULL,
    [OrderState] int NULL,
    [PaymentState] int NULL,
    [RoomId] uniqueidentifier NULL,
    [IsSupplyOrder] bit NULL DEFAULT 0,
    [PurchaseShipmentId] bigint NULL,
    [OriginalSumPrice] money NULL DEFAULT 0,
    [IsDeliverOrder] bit NULL DEFAULT 0,
    [DeliverPackageQty] int NULL DEFAULT 0,
    [DeliverLogisticState] int NULL DEFAULT 0,
    [DeliverPrintCount] int NULL DEFAULT 0
)
GO

CREATE TABLE [dbo].[SupplierOrderConnectInfo] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [SupplierOrderId] bigint NULL,
    [ManuOrderNo] nvarchar(1000) NULL,
    [CustomerName] nvarchar(100) NULL,
    [ReceiveConsignee] nvarchar(50) NULL,
    [ReceiveAddress] nvarchar(500) NULL,
    [ReceivePhone] nvarchar(20) NULL,
    [ReceiveTelephone] nvarchar(20) NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[SupplierOrderDetail] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [SupplierOrderId] bigint NULL,
    [OrderId] bigint NULL,
    [ProductId] bigint NULL,
    [Price] money NULL,
    [OrderCount] decimal(18,2) NULL,
    [OrderIndex] int NULL,
    [UnitId] bigint NULL,
    [UnitCount] decimal(18,2) NULL,
    [Conversion] decimal(18,2) NULL,
    [State] int NULL,
    [Remark] nvarchar(1000) NULL,
    [Release] bit NULL,
    [ProCommissionPercent] decimal(18,2) NULL
)
GO

CREATE TABLE [dbo].[SupplyCategory] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [Name] nvarchar(50) NULL,
    [Parent] bigint NULL,
    [LevelNum] int NULL,
    [ImgName] nvarchar(50) NULL,
    [OrderIndex] int NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[SupplyStyle] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [Name] nvarchar(50) NULL,
    [Parent] bigint NULL,
    [LevelNum] int NULL,
    [ImgName] nvarchar(50) NULL,
    [OrderIndex] int NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[SynDataUpdate] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [SourceId] uniqueidentifier NULL,
    [TargetId] uniqueidentifier NULL,
    [ItemId] nvarchar(50) NULL,
    [Category] int NULL,
    [OperationType] int NULL,
    [CreateTime] datetime NULL,
    [Remark] nvarchar(500) NULL
)
GO

CREATE TABLE [dbo].[SystemParameter] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [Code] varchar(50) NULL,
    [Name] varchar(250) NULL,
    [Caption] varchar(50) NULL,
    [ParentId] uniqueidentifier NULL,
    [Value] varchar(400) NULL,
    [Value2] varchar(1000) NULL,
    [ValueType] varchar(20) NULL,
    [SortNumber] int NULL,
    [IsDefault] bit NULL,
    [State] int NULL,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [Creater] varchar(50) NULL,
    [CreatedDate] datetime NULL,
    [Modifier] varchar(50) NULL,
    [ModifierDate] datetime NULL,
    [Type] int NULL
)
GO

CREATE TABLE [dbo].[UnitData] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [Name] nvarchar(max) NULL,
    [OrderIndex] int NULL,
    [Release] bit NULL,
    [CustomerId] uniqueidentifier NULL,
    [IsAgency] bit NULL,
    [IsFromSupply] bit NULL,
    [ProductId] nvarchar(max) NULL,
    [IsEnableUnit] bit NULL,
    [ConversionUnitName] nvarchar(max) NULL,
    [Conversion] decimal(18,2) NULL,
    [IsMinUnitName] bit NULL,
    [MinUnitName] nvarchar(max) NULL,
    [Markprice] decimal(18,2) NULL,
    [Price] decimal(18,2) NULL,
    [CusPrice] decimal(18,2) NULL,
    [LoadingFee] decimal(18,2) NULL,
    [SharePrice] decimal(18,2) NULL,
    [MinOrderCount] decimal(18,2) NULL,
    [MaxOrderCount] decimal(18,2) NULL,
    [QuarazoDataId] uniqueidentifier NULL,
    [SupplierName] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[VisitProductRecord] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ProductId] bigint NULL,
    [AffiliationId] nvarchar(50) NULL,
    [VisitorId] uniqueidentifier NULL,
    [Source] int NULL,
    [Remark] nvarchar(200) NULL,
    [CreateTime] datetime NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[VisitShopRecord] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ShopId] bigint NULL,
    [VisitorId] uniqueidentifier NULL,
    [Linkman] nvarchar(max) NULL,
    [LinkPhone] nvarchar(max) NULL,
    [LogoName] nvarchar(max) NULL,
    [Source] int NULL,
    [Remark] nvarchar(max) NULL,
    [CreateTime] datetime NULL,
    [Release] bit NULL,
    [VisitSKUQty] int NULL
)
GO


-- ===================== Functions =====================

-- dbo.split: splits @str at @sep; one row per piece, column items (used as "select * from dbo.split(..)" and ".items").
CREATE FUNCTION [dbo].[split](@str nvarchar(max), @sep nvarchar(10))
RETURNS @t TABLE (items nvarchar(max))
AS
BEGIN
    DECLARE @pos int, @piece nvarchar(max)
    IF @str IS NULL RETURN
    SET @str = @str + @sep
    SET @pos = CHARINDEX(@sep, @str)
    WHILE @pos > 0
    BEGIN
        SET @piece = LTRIM(RTRIM(SUBSTRING(@str, 1, @pos - 1)))
        IF @piece <> '' INSERT INTO @t (items) VALUES (@piece)
        SET @str = SUBSTRING(@str, @pos + LEN(@sep), LEN(@str))
        SET @pos = CHARINDEX(@sep, @str)
    END
    RETURN
END
GO

-- dbo.func_splitid: splits a list of ids at @sep; column Id (callers join it to bigint, code or Guid columns).
CREATE FUNCTION [dbo].[func_splitid](@str nvarchar(max), @sep nvarchar(10))
RETURNS @t TABLE (Id nvarchar(100))
AS
BEGIN
    DECLARE @pos int, @piece nvarchar(max)
    IF @str IS NULL RETURN
    SET @str = @str + @sep
    SET @pos = CHARINDEX(@sep, @str)
    WHILE @pos > 0
    BEGIN
        SET @piece = LTRIM(RTRIM(REPLACE(SUBSTRING(@str, 1, @pos - 1), '''', '')))
        IF @piece <> '' INSERT INTO @t (Id) VALUES (@piece)
        SET @str = SUBSTRING(@str, @pos + LEN(@sep), LEN(@str))
        SET @pos = CHARINDEX(@sep, @str)
    END
    RETURN
END
GO

-- fun_QuoteSql: a value as a quoted T-SQL string literal (for the dynamic SQL of the list procedures).
CREATE FUNCTION [dbo].[fun_QuoteSql](@v nvarchar(max))
RETURNS nvarchar(max)
AS
BEGIN
    RETURN N'''' + REPLACE(ISNULL(@v, N''), N'''', N'''''') + N''''
END
GO


-- ===================== Views =====================

-- View_ProductSpec: spec rows of products (name/value) with the product code, barcode and putaway flag
CREATE VIEW [dbo].[View_ProductSpec]
AS
SELECT sd.[Id],
       sd.[ProductId],
       sd.[AffiliationId],
       sd.[Name],
       sd.[Value],
       sd.[Release],
       sd.[NameOrderIndex],
       sd.[ValueOrderIndex],
       sd.[SpecNameId],
       sd.[SpecValueId],
       sd.Name AS [SpecName],
       sd.Value AS [SpecValue],
       ISNULL(sn.IsAllowCustom, 0) AS [IsAllowCustom],
       ISNULL(sv.IsCustom, 0) AS [IsCustom],
       sn.CustomSpecId AS [CustomSpecId],
       sn.MinCustomPrice AS [MinCustomPrice],
       sn.MaxCustomPrice AS [MaxCustomPrice],
       p.ProductCode AS [ProductCode],
       p.Barcode AS [Barcode],
       p.ModelNum AS [ModelNum],
       p.IsPutaway AS [IsPutaway],
       p.CreateTime AS [CreateTime],
       p.OrderIndex AS [OrderIndex],
       p.ImgName AS [ImgName],
       p.CustomerId AS [CustomerId]
FROM [dbo].[ProductSpecData] sd
    LEFT JOIN ProductData p ON p.Id = sd.ProductId
    LEFT JOIN ProductSpecName sn ON sn.Id = sd.SpecNameId
    LEFT JOIN ProductSpecValue sv ON sv.Id = sd.SpecValueId
GO

-- View_SProceedList: supply-chain proceeds
CREATE VIEW [dbo].[View_SProceedList]
AS
SELECT pd.[Id],
       pd.[OrderId],
       pd.[OrderNo],
       pd.[CustomerId],
       pd.[ManufacturersId],
       pd.[BankAccountId],
       pd.[PaymentNo],
       pd.[Money],
       pd.[PaymentType],
       pd.[ProceedsType],
       pd.[LogTime],
       pd.[CheckTime],
       pd.[CreateTime],
       pd.[State],
       pd.[ProceedsInfo],
       pd.[Remark],
       pd.[Balance],
       pd.[Release],
       pd.[CreaterId],
       pd.[CreaterName],
       pd.[CheckerId],
       pd.[CheckerName],
       pd.[PointRule],
       pd.[Transaction_id],
       pd.[CancelRemark],
       pd.[DeliverOrderId]
FROM [dbo].[ProceedsData] pd
GO

-- View_SOrderList: supply-chain supplier orders with the money still to check and paid
CREATE VIEW [dbo].[View_SOrderList]
AS
SELECT so.[Id],
       so.[ManufacturersId],
       so.[SupplierId],
       so.[OrderId],
       so.[ReceiveAddressId],
       so.[SupplierOrderNo],
       so.[NewSumPrice],
       so.[PurchaseType],
       so.[FeedbackState],
       so.[EstimatedTime],
       so.[Remark],
       so.[Release],
       so.[CreateTime],
       so.[Creater],
       so.[OrderState],
       so.[PaymentState],
       so.[RoomId],
       so.[IsSupplyOrder],
       so.[PurchaseShipmentId],
       so.[OriginalSumPrice],
       so.[IsDeliverOrder],
       so.[DeliverPackageQty],
       so.[DeliverLogisticState],
       so.[DeliverPrintCount],
       ISNULL((SELECT SUM(pd.Money) FROM ProceedsData pd WHERE pd.DeliverOrderId = so.Id AND pd.State = 1), 0) AS [WaitCheckMoney],
       ISNULL((SELECT SUM(pd.Money) FROM ProceedsData pd WHERE pd.DeliverOrderId = so.Id AND pd.State = 2), 0) AS [PayMoney]
FROM [dbo].[SupplierOrder] so
GO

-- View_DropShipCustomerList: drop-shipping customers
CREATE VIEW [dbo].[View_DropShipCustomerList]
AS
SELECT d.[Id],
       d.[ManufacturersId],
       d.[OriginalAccountId],
       d.[CustomerName],
       d.[LinkmanName],
       d.[LinkmanPhone],
       d.[LevelId],
       d.[PayMethod],
       d.[PaymentMethod],
       d.[State],
       d.[BanRemark],
       d.[IsBanByThird],
       d.[ApplyRemark],
       d.[Remark],
       d.[CreateTime],
       d.[UpdateTime],
       d.[Release]
FROM [dbo].[DropShipCustomer] d
GO


-- ===================== Procedures =====================

-- Proc_PageQuery: pages any table, view or "(subquery) t": one result set of the page, @Counts the number of matching rows (helper of the list procedures)
CREATE PROCEDURE [dbo].[Proc_PageQuery]
    @Source nvarchar(max) = NULL,
    @Fields nvarchar(max) = NULL,
    @Where nvarchar(max) = NULL,
    @Filter nvarchar(max) = NULL,
    @OrderBy nvarchar(max) = NULL,
    @PageSize int = NULL,
    @PageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @w nvarchar(max), @o nvarchar(max), @sql nvarchar(max), @start int, @end int
    SET @w = LTRIM(RTRIM(ISNULL(@Where, '')))
    IF LOWER(LEFT(@w, 6)) = 'where ' SET @w = SUBSTRING(@w, 7, LEN(@w))
    IF LOWER(LEFT(@w, 4)) = 'and ' SET @w = SUBSTRING(@w, 5, LEN(@w))
    IF @w = '' SET @w = '1=1'
    IF LTRIM(RTRIM(ISNULL(@Filter, ''))) <> '' SET @w = '(' + @w + ') AND (' + @Filter + ')'
    SET @o = LTRIM(RTRIM(ISNULL(@OrderBy, '')))
    IF LOWER(LEFT(@o, 9)) = 'order by ' SET @o = LTRIM(SUBSTRING(@o, 10, LEN(@o)))
    IF @o = '' SET @o = '(SELECT 0)'
    IF LTRIM(RTRIM(ISNULL(@Fields, ''))) = '' SET @Fields = '*'
    SET @sql = N'SELECT @c = COUNT(1) FROM ' + @Source + N' WHERE ' + @w
    EXEC sp_executesql @sql, N'@c int OUTPUT', @c = @Counts OUTPUT
    IF ISNULL(@PageSize, 0) <= 0
    BEGIN
        SET @sql = N'SELECT ' + @Fields + N' FROM ' + @Source + N' WHERE ' + @w + N' ORDER BY ' + @o
        EXEC (@sql)
        RETURN 0
    END
    IF ISNULL(@PageIndex, 0) < 1 SET @PageIndex = 1
    SET @start = (@PageIndex - 1) * @PageSize + 1
    SET @end = @PageIndex * @PageSize
    SET @sql = N'SELECT * FROM (SELECT ROW_NUMBER() OVER (ORDER BY ' + @o + N') AS RowNumber, ' + @Fields + N' FROM ' + @Source + N' WHERE ' + @w
             + N') AS PageTable WHERE RowNumber BETWEEN ' + CONVERT(nvarchar(20), @start) + N' AND ' + CONVERT(nvarchar(20), @end) + N' ORDER BY RowNumber'
    EXEC (@sql)
    RETURN 0
END
GO

-- Proc_AllProductInfoList: all supply-center products by SKU or SPU
CREATE PROCEDURE [dbo].[Proc_AllProductInfoList]
    @ManufacturersId nvarchar(max) = NULL,
    @CustomerId nvarchar(max) = NULL,
    @IsShowSKU bit = NULL,
    @ProWhereJson nvarchar(max) = NULL,
    @PorOrderByJson nvarchar(max) = NULL,
    @pageIndex int = NULL,
    @pageSize int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @src nvarchar(max)
    SET @src = CASE WHEN ISNULL(@IsShowSKU, 0) = 1 THEN N'ProductData' ELSE N'(SELECT p.* FROM ProductData p WHERE p.Id = (SELECT MIN(x.Id) FROM ProductData x WHERE x.AffiliationId = p.AffiliationId)) t' END
    EXEC [dbo].[Proc_PageQuery] @Source = @src, @Fields = N'*', @Where = @ProWhereJson, @Filter = N'ISNULL(Release, 1) = 1', @OrderBy = @PorOrderByJson, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_GetRecordByPage: pages table @tblName (fields @fldName, condition @strWhere, order @OrderByFld)
CREATE PROCEDURE [dbo].[Proc_GetRecordByPage]
    @tblName nvarchar(max) = NULL,
    @fldName nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    EXEC [dbo].[Proc_PageQuery] @Source = @tblName, @Fields = @fldName, @Where = @strWhere, @Filter = N'', @OrderBy = @OrderByFld, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_ProductInfoList: product list (supply center) by SKU or SPU
CREATE PROCEDURE [dbo].[Proc_ProductInfoList]
    @ManufacturersId nvarchar(max) = NULL,
    @CustomerId nvarchar(max) = NULL,
    @IsShowSKU bit = NULL,
    @GuestLevelId bigint = NULL,
    @ProWhereJson nvarchar(max) = NULL,
    @PorOrderByJson nvarchar(max) = NULL,
    @pageIndex int = NULL,
    @pageSize int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @src nvarchar(max)
    SET @src = CASE WHEN ISNULL(@IsShowSKU, 0) = 1 THEN N'ProductData' ELSE N'(SELECT p.* FROM ProductData p WHERE p.Id = (SELECT MIN(x.Id) FROM ProductData x WHERE x.AffiliationId = p.AffiliationId)) t' END
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = N'ManufacturersId = ' + dbo.fun_QuoteSql(@ManufacturersId) + N' AND ISNULL(Release, 1) = 1'
    EXEC [dbo].[Proc_PageQuery] @Source = @src, @Fields = N'*', @Where = @ProWhereJson, @Filter = @arg1, @OrderBy = @PorOrderByJson, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_ShopBusiness: shop visitors of the last @Day days and the products they viewed (two result sets)
CREATE PROCEDURE [dbo].[Proc_ShopBusiness]
    @Day int = NULL,
    @ManufacturersId nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT v.ShopId, v.VisitorId, v.Linkman AS VisitorName, v.LinkPhone AS VisitorPhone, v.CreateTime AS VisiteTime, CONVERT(nvarchar(10), v.CreateTime, 120) AS VisitDate, v.VisitSKUQty,
           (SELECT COUNT(1) FROM VisitProductRecord r WHERE r.VisitorId = v.VisitorId) AS VisitProductCount
    FROM VisitShopRecord v INNER JOIN ShopInfo s ON s.Id = v.ShopId
    WHERE CONVERT(nvarchar(50), s.ManufacturersId) = @ManufacturersId AND DATEDIFF(day, v.CreateTime, GETDATE()) < ISNULL(@Day, 1)
    ORDER BY v.CreateTime DESC
    SELECT r.ProductId, r.VisitorId, r.CreateTime AS VisitTime, CONVERT(nvarchar(10), r.CreateTime, 120) AS VisitDate
    FROM VisitProductRecord r
    WHERE DATEDIFF(day, r.CreateTime, GETDATE()) < ISNULL(@Day, 1)
END
GO

-- Proc_ShopBusinessHistory: shop visits of the last @Day days (page, then the viewed products)
CREATE PROCEDURE [dbo].[Proc_ShopBusinessHistory]
    @Day int = NULL,
    @ManufacturersId nvarchar(max) = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @pageIndex int = NULL,
    @pageSize int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @src nvarchar(max)
    SET @src = N'(SELECT v.*, CONVERT(nvarchar(10), v.CreateTime, 120) AS VisitDate FROM VisitShopRecord v INNER JOIN ShopInfo s ON s.Id = v.ShopId WHERE CONVERT(nvarchar(50), s.ManufacturersId) = ' + dbo.fun_QuoteSql(@ManufacturersId)
             + N' AND DATEDIFF(day, v.CreateTime, GETDATE()) < ' + CONVERT(nvarchar(10), ISNULL(@Day, 30)) + N') t'
    EXEC [dbo].[Proc_PageQuery] @Source = @src, @Fields = N'*', @Where = N'', @Filter = N'', @OrderBy = @OrderByFld, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
    SELECT r.ProductId, r.VisitorId, r.CreateTime AS VisitTime FROM VisitProductRecord r WHERE DATEDIFF(day, r.CreateTime, GETDATE()) < ISNULL(@Day, 30)
END
GO

-- Proc_ShopBusinessVisitor: one visitor's visits per day and the products viewed
CREATE PROCEDURE [dbo].[Proc_ShopBusinessVisitor]
    @VisitorId nvarchar(max) = NULL,
    @ManufacturersId nvarchar(max) = NULL,
    @pageIndex int = NULL,
    @pageSize int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @src nvarchar(max)
    SET @src = N'(SELECT CONVERT(nvarchar(10), v.CreateTime, 120) AS VisitDate, SUM(ISNULL(v.VisitSKUQty, 0)) AS VisitSKUQty FROM VisitShopRecord v WHERE CONVERT(nvarchar(50), v.VisitorId) = ' + dbo.fun_QuoteSql(@VisitorId)
             + N' GROUP BY CONVERT(nvarchar(10), v.CreateTime, 120)) t'
    EXEC [dbo].[Proc_PageQuery] @Source = @src, @Fields = N'*', @Where = N'', @Filter = N'', @OrderBy = N'VisitDate DESC', @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
    SELECT r.ProductId, r.VisitorId, r.CreateTime AS VisitTime, CONVERT(nvarchar(10), r.CreateTime, 120) AS VisitDate FROM VisitProductRecord r WHERE CONVERT(nvarchar(50), r.VisitorId) = @VisitorId
END
GO

-- Proc_ShopList: shops of the supply center (search text, category, style)
CREATE PROCEDURE [dbo].[Proc_ShopList]
    @Type int = NULL,
    @CustomerId nvarchar(max) = NULL,
    @SearchContent nvarchar(max) = NULL,
    @CategoryId nvarchar(max) = NULL,
    @StyleId nvarchar(max) = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @pageIndex int = NULL,
    @pageSize int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @f nvarchar(max)
    SET @f = N'ISNULL(Release, 1) = 1'
    IF ISNULL(@SearchContent, '') <> '' SET @f = @f + N' AND (ShopName LIKE ' + dbo.fun_QuoteSql(N'%' + @SearchContent + N'%') + N' OR MainBusiness LIKE ' + dbo.fun_QuoteSql(N'%' + @SearchContent + N'%') + N')'
    IF ISNULL(@CategoryId, '') <> '' SET @f = @f + N' AND CHARINDEX('','' + ' + dbo.fun_QuoteSql(@CategoryId) + N' + '','', '','' + ISNULL(CategoryIds, '''') + '','') > 0'
    IF ISNULL(@StyleId, '') <> '' SET @f = @f + N' AND CHARINDEX('','' + ' + dbo.fun_QuoteSql(@StyleId) + N' + '','', '','' + ISNULL(StyleIds, '''') + '','') > 0'
    EXEC [dbo].[Proc_PageQuery] @Source = N'ShopInfo', @Fields = N'*', @Where = N'', @Filter = @f, @OrderBy = @OrderByFld, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

