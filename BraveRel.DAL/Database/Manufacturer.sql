-- Schema of the manufacturer database, created once for each DBName named in WelleLixDB_Sys.dbo.sys_dbManager.
-- Derived from the code: tables and columns from the Model classes and the DAL's SqlParameter
-- definitions and SQL text; views, functions and procedures from their callers.
-- Order: tables, functions, views, procedures. Batches are separated by GO.

-- ===================== Tables =====================

CREATE TABLE [dbo].[AdvertisementData] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [Title] nvarchar(50) NULL,
    [Url] nvarchar(100) NULL,
    [CreateTime] datetime NULL,
    [OrderIndex] int NULL,
    [ItemId] bigint NULL,
    [Category] int NULL,
    [ImgName] nvarchar(50) NULL,
    [Release] bit NULL,
    [Item2Id] uniqueidentifier NULL
)
GO

CREATE TABLE [dbo].[AgencyCustomer] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [CreateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[AIOFile] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [ModuleCode] varchar(50) NULL,
    [FileName] varchar(50) NULL,
    [LinkUrl] varchar(500) NULL,
    [ImgPath] varchar(500) NULL,
    [IsFirstImgPath] bit NULL,
    [Remark] varchar(500) NULL,
    [Release] bit NULL,
    [CreateTime] datetime NULL,
    [SortNumber] int NULL,
    [Type] int NULL,
    [IsUpdate] bit NULL
)
GO

CREATE TABLE [dbo].[AIOFileRecord] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [SerialNumber] nvarchar(max) NULL,
    [AIOFileId] bigint NULL,
    [FileName] nvarchar(max) NULL,
    [IsUpdate] bit NULL,
    [CreateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[AIOFloor] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Id2] nvarchar(max) NULL,
    [FileUploadKey] nvarchar(max) NULL,
    [ManufacturersId] uniqueidentifier NULL,
    [IsMainPage] bit NULL,
    [Type] int NULL,
    [Name] nvarchar(max) NULL,
    [TemplateId] int NULL,
    [SortNumber] int NULL,
    [CreateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[AIOFloorDetail] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [FloorId] bigint NULL,
    [ItemId] varchar(50) NULL,
    [ImgName] varchar(100) NULL,
    [LinkUrl] varchar(1000) NULL,
    [Type] int NULL,
    [ImgText] varchar(100) NULL,
    [IsLogo] bit NULL,
    [SortNumber] int NULL
)
GO

CREATE TABLE [dbo].[AIOPageBackGround] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [Type] int NULL,
    [ImgName] varchar(100) NULL,
    [ImgText] varchar(100) NULL
)
GO

CREATE TABLE [dbo].[AlipayConfig] (
    [AlipayConfigId] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [Pid] nvarchar(500) NULL,
    [AppId] varchar(50) NULL,
    [Seller_id] nvarchar(500) NULL,
    [Private_key] nvarchar(max) NULL,
    [Alipay_public_key] nvarchar(max) NULL,
    [MD5_key] nvarchar(max) NULL,
    [Sign_type] nvarchar(10) NULL,
    [Anti_phishing_key] nvarchar(500) NULL,
    [Exter_invoke_ip] nvarchar(50) NULL,
    [Remark] nvarchar(500) NULL,
    [CreateDate] datetime NULL,
    [Creater] nvarchar(50) NULL,
    [Iseffective] int NULL,
    [Type] int NULL
)
GO

CREATE TABLE [dbo].[AlipayLog] (
    [AlipayLogId] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [Buyer_email] nvarchar(50) NULL,
    [OrderId] bigint NULL,
    [ProceedsId] bigint NULL,
    [CustomerId] uniqueidentifier NULL,
    [Buyer_pay_amount] decimal(18,2) NULL,
    [Out_trade_no] nvarchar(50) NULL,
    [Total_amount] decimal(18,2) NULL,
    [Trade_no] nvarchar(200) NULL,
    [LogDate] datetime NULL,
    [Msg] nvarchar(500) NULL,
    [Code] varchar(30) NULL,
    [Total_fee] varchar(50) NULL
)
GO

CREATE TABLE [dbo].[Area] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [AreaValue] int NULL,
    [AreaName] nvarchar(max) NULL
)
GO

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

CREATE TABLE [dbo].[AttachmentDataTemp] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [SaveName] varchar(200) NULL,
    [OldName] varchar(200) NULL,
    [Size] bigint NULL,
    [Category] bigint NULL,
    [ItemId] varchar(50) NULL,
    [OrderIndex] bigint NULL,
    [Release] bigint NULL
)
GO

CREATE TABLE [dbo].[AttachmentOtherData] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [SaveName] nvarchar(50) NULL,
    [OldName] nvarchar(50) NULL,
    [Size] bigint NULL,
    [Category] int NULL,
    [ItemId] uniqueidentifier NULL,
    [OrderIndex] int NULL,
    [ManufacturersId] uniqueidentifier NULL,
    [IsDefault] bit NULL,
    [CreateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[AttributionAreaData] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [Name] nvarchar(max) NULL,
    [Parent] bigint NULL,
    [OrderIndex] int NULL,
    [LevelNum] int NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[AuthorizedInfo] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [StaffId] uniqueidentifier NULL,
    [Type] int NULL,
    [OpenId] nvarchar(50) NULL,
    [UnionId] nvarchar(50) NULL,
    [IsWXConcern] bigint NULL,
    [WXPubNum] varchar(50) NULL,
    [NickName] nvarchar(50) NULL,
    [Mobile] varchar(50) NULL,
    [CreateTime] datetime NULL,
    [Photo] nvarchar(100) NULL,
    [SupplierId] uniqueidentifier NULL
)
GO

CREATE TABLE [dbo].[AutoSoldoutProduct] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [AffiliationId] uniqueidentifier NULL,
    [ProductId] bigint NULL,
    [CreateTime] datetime NULL,
    [Remark] varchar(200) NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[BankAccountData] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [Name] nvarchar(max) NULL,
    [BankName] nvarchar(max) NULL,
    [BankAccount] nvarchar(max) NULL,
    [OrderIndex] int NULL,
    [IsDefault] bit NULL,
    [IsBan] bit NULL,
    [Release] bit NULL,
    [CreateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[BillNoFormulate] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [QuarazoDataId] uniqueidentifier NULL,
    [BillType] int NULL,
    [Prefix] nvarchar(10) NULL,
    [DateType] int NULL,
    [SerialDigit] int NULL,
    [SerialInitValue] int NULL,
    [SerialIndex] bigint NULL,
    [SerialDate] datetime NULL,
    [SerialType] int NULL,
    [Split] nvarchar(10) NULL,
    [CreateTime] datetime NULL,
    [UpdateTime] datetime NULL,
    [release] bit NULL
)
GO

CREATE TABLE [dbo].[BillNotice] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [QuarazoDataId] uniqueidentifier NULL,
    [Title] nvarchar(max) NULL,
    [Content] nvarchar(max) NULL,
    [CreateTime] datetime NULL,
    [AccountType] int NULL,
    [TargetUserId] uniqueidentifier NULL,
    [SendUserId] uniqueidentifier NULL,
    [OrderId] bigint NULL,
    [IsRead] bit NULL,
    [Remark] nvarchar(max) NULL,
    [ActionCode] nvarchar(max) NULL,
    [ActionName] nvarchar(max) NULL,
    [IsCustomerMs] bit NULL,
    [CreateTimeStr] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[BillOperationLog] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [OrderId] bigint NULL,
    [Position] nvarchar(max) NULL,
    [ActionName] nvarchar(max) NULL,
    [ControllersName] nvarchar(max) NULL,
    [BillType] int NULL,
    [OpType] int NULL,
    [OpTypeName] nvarchar(max) NULL,
    [Message] nvarchar(max) NULL,
    [CreateTime] datetime NULL,
    [Creater] nvarchar(max) NULL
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

CREATE TABLE [dbo].[Carousel] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [SlideImg] nvarchar(max) NULL,
    [SlideImgMobile] nvarchar(max) NULL,
    [IsLink] bit NULL,
    [ItemId] nvarchar(max) NULL,
    [Type] int NULL,
    [Creater] nvarchar(max) NULL,
    [CreateTime] datetime NULL,
    [UpdateTime] datetime NULL,
    [Release] bit NULL,
    [OrderIndex] int NULL,
    [Remark] nvarchar(max) NULL,
    [BeginTime] datetime NULL,
    [EndTime] datetime NULL,
    [SlideImgUrl] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[ChangeOrderExpand] (
    [OrderId] bigint NOT NULL PRIMARY KEY,
    [OrderCustomerId] uniqueidentifier NULL,
    [OrderReceiveAddressId] bigint NULL,
    [ShopId] nvarchar(50) NULL,
    [ShopName] nvarchar(50) NULL,
    [ShopAddress] nvarchar(200) NULL,
    [ShopPrincipal] nvarchar(50) NULL,
    [PrincipalPhone] nvarchar(20) NULL,
    [ShopGuideId] nvarchar(50) NULL,
    [ShopGuideName] nvarchar(50) NULL,
    [CreateTime] datetime NULL,
    [Creater] nvarchar(50) NULL,
    [UpdateTime] datetime NULL,
    [Modifier] nvarchar(50) NULL
)
GO

CREATE TABLE [dbo].[CompanyData] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [Name] nvarchar(50) NULL,
    [IndustryType] nvarchar(50) NULL,
    [Province] int NULL,
    [City] int NULL,
    [Area] int NULL,
    [Address] nvarchar(50) NULL,
    [Zipcode] nvarchar(50) NULL,
    [CompanyPhone] nvarchar(50) NULL,
    [Fax] nvarchar(50) NULL,
    [Linkman] nvarchar(50) NULL,
    [Linkphone] nvarchar(50) NULL,
    [ServerPhone] nvarchar(50) NULL,
    [CompanyWebsite] nvarchar(200) NULL,
    [CompanyDescription] nvarchar(1000) NULL,
    [TaxpayerCode] nvarchar(50) NULL,
    [InvoiceTitle] nvarchar(200) NULL,
    [CreateTime] datetime NULL,
    [Qq] nvarchar(50) NULL,
    [Email] nvarchar(100) NULL,
    [Release] bit NULL,
    [PcLogoImg] nvarchar(50) NULL,
    [AppLogoImg] nvarchar(50) NULL,
    [LoginLogoImg] nvarchar(50) NULL,
    [LoginName] nvarchar(50) NULL,
    [LoginBackImg] nvarchar(50) NULL,
    [FocusImg] nvarchar(50) NULL,
    [FocusBackImg] nvarchar(50) NULL,
    [LoginDomain] nvarchar(500) NULL,
    [LogoUrl] nvarchar(200) NULL,
    [WXQRCode] nvarchar(50) NULL,
    [APPQRCode] nvarchar(50) NULL,
    [ShortName] nvarchar(50) NULL,
    [Longitude] nvarchar(50) NULL,
    [Latitude] nvarchar(50) NULL,
    [Sender] nvarchar(50) NULL,
    [SenderPhone] nvarchar(50) NULL,
    [QualificationsUrl] nvarchar(500) NULL,
    [SEOTitle] nvarchar(500) NULL,
    [SEOKeyWords] nvarchar(500) NULL
)
GO

CREATE TABLE [dbo].[CompetingGoodsBrand] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [Name] nvarchar(50) NULL,
    [OrderIndex] int NULL,
    [Release] bit NULL,
    [CustomerId] uniqueidentifier NULL,
    [IsAgency] bit NULL
)
GO

CREATE TABLE [dbo].[CompetingGoodsCategoryData] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [Name] nvarchar(50) NULL,
    [Parent] bigint NULL,
    [OrderIndex] int NULL,
    [LevelNum] int NULL,
    [Release] bit NULL,
    [AttributionTemplateId] bigint NULL,
    [ImgPath] varchar(50) NULL,
    [CustomerId] uniqueidentifier NULL,
    [IsAgency] bit NULL,
    [IsPcProductListShow] bit NULL DEFAULT 0,
    [CategoryImg] nvarchar(50) NULL,
    [OriginalCategoryImg] nvarchar(50) NULL
)
GO

CREATE TABLE [dbo].[CompetingGoodsRecords] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [QuarazoDataId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [Creater] uniqueidentifier NULL,
    [CreateTime] datetime NULL,
    [Modifier] uniqueidentifier NULL,
    [UpdateTime] datetime NULL,
    [Release] bit NULL,
    [BrandId] bigint NULL,
    [CategoryId] bigint NULL,
    [ShowType] int NULL,
    [ProductName] nvarchar(max) NULL,
    [PurchasePrice] decimal(18,2) NULL,
    [RetailPrice] decimal(18,2) NULL,
    [ProductDescript] nvarchar(max) NULL,
    [ProductSellingPoint] nvarchar(max) NULL,
    [ProductActivity] nvarchar(max) NULL,
    [Remark] nvarchar(max) NULL,
    [VisitRecordId] uniqueidentifier NULL,
    [VisitCustomerId] uniqueidentifier NULL,
    [State] int NULL
)
GO

CREATE TABLE [dbo].[CompetingGoodsSpec] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [Name] nvarchar(max) NULL,
    [Parent] bigint NULL,
    [LevelNum] int NULL,
    [OrderIndex] int NULL,
    [IsAgency] bit NULL,
    [Release] bit NULL,
    [CategoryId] bigint NULL
)
GO

CREATE TABLE [dbo].[CompetingGoodsSpecData] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CategoryId] bigint NULL,
    [Value] nvarchar(max) NULL,
    [Code] nvarchar(max) NULL,
    [OrderIndex] int NULL,
    [IsShow] bit NULL,
    [SpecImg] nvarchar(max) NULL,
    [Release] bit NULL,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [Parent] bigint NULL,
    [CategoryOneId] bigint NULL,
    [CategoryOneName] nvarchar(max) NULL,
    [CategoryTwoId] bigint NULL,
    [CategoryTwoName] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[CompetingGoodsSpecRecords] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [RecordId] uniqueidentifier NULL,
    [ParentId] bigint NULL,
    [SpecId] bigint NULL
)
GO

CREATE TABLE [dbo].[Coupon] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CouponCode] varchar(50) NULL,
    [CouponName] varchar(50) NULL,
    [NominalValue] decimal(18,2) NULL,
    [Discount] decimal(18,2) NULL,
    [Threshold] decimal(18,2) NULL,
    [EffectiveTimeBegin] datetime NULL,
    [EffectiveTimeEnd] datetime NULL,
    [IsAllowOverlayCoupon] bit NULL,
    [IsAllowOverlaySales] bit NULL,
    [IsAllowNewUser] bit NULL,
    [TotalQty] int NULL,
    [TotalLeadQty] int NULL,
    [MaxQty] int NULL,
    [PutTimeBegin] datetime NULL,
    [PutTimeEnd] datetime NULL,
    [PutType] int NULL,
    [IsPopup] bit NULL,
    [Creater] varchar(50) NULL,
    [CreateTime] datetime NULL,
    [Modifier] varchar(50) NULL,
    [UpdateTime] datetime NULL,
    [IsCusOpen] bit NULL,
    [LevelIds] nvarchar(max) NULL,
    [AttributionAreaIds] nvarchar(max) NULL,
    [CustomerIds] nvarchar(max) NULL,
    [IsProductOpen] bit NULL,
    [CategoryIds] nvarchar(max) NULL,
    [BrandIds] nvarchar(max) NULL,
    [LabelIds] nvarchar(max) NULL,
    [ProductIds] nvarchar(max) NULL,
    [Type] int NULL,
    [ApplyTo] int NULL,
    [State] int NULL,
    [Release] bit NULL,
    [AgencyIds] nvarchar(max) NULL,
    [IsAcross] bit NULL,
    [IsOnlinePayment] bit NULL,
    [IsAcrossAllowOverlaySales] bit NULL,
    [CustomerScope] nvarchar(10) NULL
)
GO

CREATE TABLE [dbo].[CouponPopupRecord] (
    [ID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [CouponId] bigint NULL,
    [PopupTime] datetime NULL,
    [PopupSource] int NULL
)
GO

CREATE TABLE [dbo].[CouponRecord] (
    [ID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [CouponId] bigint NULL,
    [State] int NULL,
    [OrderId] bigint NULL,
    [CreateTime] datetime NULL,
    [UseTime] datetime NULL,
    [Remark] varchar(500) NULL
)
GO

CREATE TABLE [dbo].[CustomerAssignmentRecord] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ParentId] uniqueidentifier NULL,
    [Account] nvarchar(max) NULL,
    [OldCuId] uniqueidentifier NULL,
    [OldParentId] uniqueidentifier NULL,
    [OldAccount] nvarchar(max) NULL,
    [IsRead] bit NULL,
    [CreateTime] datetime NULL,
    [Creater] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[CustomerConcernRecord] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [QuarazoDataId] uniqueidentifier NULL,
    [ShopId] bigint NULL,
    [QuarazoType] int NULL,
    [CustomerId] uniqueidentifier NULL,
    [Remark] nvarchar(max) NULL,
    [CreateTime] datetime NULL,
    [Release] bit NULL,
    [AffidataId] AS ([QuarazoDataId])
)
GO

CREATE TABLE [dbo].[CustomerData] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerName] nvarchar(50) NULL,
    [CustomeCode] nvarchar(50) NULL,
    [Province] int NULL,
    [City] int NULL,
    [Area] int NULL,
    [Address] nvarchar(200) NULL,
    [Zipcode] nvarchar(50) NULL,
    [CompanyPhone] nvarchar(50) NULL,
    [Fax] nvarchar(50) NULL,
    [SignedBeginTime] datetime NULL,
    [SignedEndTime] datetime NULL,
    [LinkmanName] nvarchar(50) NULL,
    [Position] nvarchar(50) NULL,
    [LinkmanPhone] nvarchar(50) NULL,
    [Email] nvarchar(100) NULL,
    [Qq] nvarchar(50) NULL,
    [Remark] nvarchar(500) NULL,
    [Account] nvarchar(50) NULL,
    [Password] nvarchar(50) NULL,
    [BankAccountName] nvarchar(50) NULL,
    [BankName] nvarchar(50) NULL,
    [BankAccount] nvarchar(50) NULL,
    [InvoiceTitle] nvarchar(200) NULL,
    [TaxpayerCode] nvarchar(50) NULL,
    [CreateTime] datetime NULL,
    [Release] bit NULL,
    [IsBan] bit NULL,
    [AttributionAreaId] bigint NULL,
    [LevelId] bigint NULL,
    [WarehouseId] bigint NULL,
    [Deposit] money NULL,
    [StaffId] uniqueidentifier NULL,
    [StaffCommissionerId] uniqueidentifier NULL,
    [IsMultiLevel] bit NULL,
    [LevelNum] int NULL,
    [ParentId] uniqueidentifier NULL,
    [Parent] bigint NULL,
    [AccountType] int NULL,
    [LogisticsCompanys] nvarchar(max) NULL,
    [PaymentMethod] int NULL,
    [PayMethod] uniqueidentifier NULL,
    [DistributionMemberId] bigint NULL,
    [HeadImg] nvarchar(50) NULL,
    [OldStaffId] uniqueidentifier NULL,
    [BindStaffTime] datetime NULL,
    [BindDisMemberTime] datetime NULL,
    [IsStaffRead] bit NULL,
    [StaffAccount] uniqueidentifier NULL,
    [TotalPoint] int NULL,
    [SurplusPoint] int NULL,
    [IsReadAgreement] bit NULL,
    [MainBusiness] nvarchar(200) NULL,
    [IsCooperation] bit NULL,
    [Source] int NULL,
    [PersonalId] nvarchar(50) NULL,
    [HouseId] nvarchar(50) NULL,
    [SubName] nvarchar(50) NULL,
    [CustomerNo] nvarchar(50) NULL,
    [IsConnectSupplier] bit NULL,
    [IsOrderNoAudit] bit NULL,
    [IsProductNoAudit] bit NULL
)
GO

CREATE TABLE [dbo].[customerLog] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [AffidataId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [behavior] varchar(50) NULL,
    [CreateTime] datetime NULL,
    [Creater] nvarchar(50) NULL,
    [Remark] nvarchar(500) NULL,
    [release] bit NULL
)
GO

CREATE TABLE [dbo].[CustomerServiceConnect] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [StaffId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [State] bit NULL,
    [CreateTime] datetime NULL,
    [LastContent] nvarchar(max) NULL,
    [CloseTime] datetime NULL,
    [Remark] nvarchar(1000) NULL
)
GO

CREATE TABLE [dbo].[CustomerServiceData] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [QuarazoDataId] uniqueidentifier NULL,
    [Name] nvarchar(50) NULL,
    [ServiceType] int NULL,
    [ServiceNo] nvarchar(100) NULL,
    [OrderIndex] int NULL,
    [WXImg] nvarchar(50) NULL,
    [Release] bit NULL,
    [CreateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[CustomerServiceOnlineUser] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [QuarazoDataId] uniqueidentifier NULL,
    [UserId] uniqueidentifier NULL,
    [ConnectionId] uniqueidentifier NULL,
    [UserName] nvarchar(50) NULL,
    [Role] nvarchar(20) NULL,
    [Time] datetime NULL
)
GO

CREATE TABLE [dbo].[CustomerServiceRecord] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [SenderUserId] uniqueidentifier NULL,
    [TargetUserId] uniqueidentifier NULL,
    [SendContent] nvarchar(max) NULL,
    [SendTime] datetime NULL,
    [ReceiptTime] datetime NULL,
    [IsRead] bit NULL,
    [Remark] nvarchar(max) NULL,
    [Release] bit NULL DEFAULT 0
)
GO

CREATE TABLE [dbo].[CustomerSuggestion] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CustomerId] uniqueidentifier NULL,
    [Suggestion] nvarchar(max) NULL,
    [Phone] nvarchar(max) NULL,
    [Remark] nvarchar(max) NULL,
    [CreateTime] datetime NULL,
    [Release] bit NULL,
    [Account] nvarchar(max) NULL,
    [CustomerName] nvarchar(max) NULL,
    [AgencyId] uniqueidentifier NULL,
    [AgencyName] nvarchar(max) NULL,
    [LevelName] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[CustomerWxInfo] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [WXSmallOpenId] nvarchar(max) NULL,
    [Nickname] nvarchar(max) NULL,
    [WXPhoto] nvarchar(max) NULL,
    [avatarUrl] nvarchar(max) NULL,
    [UpdateTime] datetime NULL,
    [CreateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[DeliverShopInfo] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [QuarazoDataId] uniqueidentifier NULL,
    [QuarazoType] int NULL,
    [ShopName] nvarchar(max) NULL,
    [ShopLogo] nvarchar(max) NULL,
    [Province] int NULL,
    [City] int NULL,
    [Area] int NULL,
    [Address] nvarchar(max) NULL,
    [ShopLabelId] nvarchar(max) NULL,
    [ShopCategoryId] nvarchar(max) NULL,
    [ShopDescription] nvarchar(max) NULL,
    [OtherInfo] nvarchar(max) NULL,
    [ConcernQty] int NULL,
    [VirtualQty] int NULL,
    [IsChange] bit NULL,
    [Remark] nvarchar(max) NULL,
    [CreateTime] datetime NULL,
    [Release] bit NULL,
    [SlideImgKey] nvarchar(max) NULL,
    [QuaImgKey] nvarchar(max) NULL,
    [SupShopId] bigint NULL,
    [AuditState] int NULL,
    [AuditRemark] nvarchar(max) NULL,
    [ProductQty] int NULL,
    [AffidataId] AS ([QuarazoDataId])
)
GO

CREATE TABLE [dbo].[DeliverShopInfoSup] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [QuarazoDataId] uniqueidentifier NULL,
    [QuarazoType] int NULL,
    [ShopName] nvarchar(max) NULL,
    [ShopLogo] nvarchar(max) NULL,
    [Province] int NULL,
    [City] int NULL,
    [Area] int NULL,
    [Address] nvarchar(max) NULL,
    [ShopLabelId] nvarchar(max) NULL,
    [ShopCategoryId] nvarchar(max) NULL,
    [ShopDescription] nvarchar(max) NULL,
    [OtherInfo] nvarchar(max) NULL,
    [AuditState] int NULL,
    [AuditRemark] nvarchar(max) NULL,
    [IsChange] bit NULL,
    [Remark] nvarchar(max) NULL,
    [CreateTime] datetime NULL,
    [Release] bit NULL,
    [SlideImgKey] nvarchar(max) NULL,
    [QuaImgKey] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[DepartmentData] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [Name] nvarchar(50) NULL,
    [Parent] bigint NULL,
    [OrderIndex] int NULL,
    [LevelNum] int NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[DistributionCommission] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [LevelOne] decimal(18,2) NULL,
    [LevelTwo] decimal(18,2) NULL,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [Switch] bit NULL,
    [Title] varchar(50) NULL,
    [DistributionLevel] int NULL,
    [Type] int NULL,
    [OrderAmount] decimal(18,2) NULL,
    [OneRecruitState] int NULL,
    [TwoRecruitState] int NULL,
    [IsOneself] bit NULL,
    [IsCheck] bit NULL,
    [CheckDays] int NULL,
    [IsTiming] bit NULL,
    [TimingDays] int NULL,
    [Remark] varchar(50) NULL,
    [Release] bit NULL,
    [Creater] varchar(50) NULL,
    [CreateTime] datetime NULL,
    [Modifier] varchar(50) NULL,
    [UpdateTime] datetime NULL,
    [IsSumAll] bit NULL,
    [IsUpgradeCondition] bit NULL,
    [IsUpgradePay] bit NULL,
    [IsPayOne] bit NULL,
    [PayOnePercent] decimal(18,2) NULL,
    [CustomerLevelRatio] decimal(18,2) NULL DEFAULT 0,
    [CustomerLevelId] bigint NULL DEFAULT 0,
    [LevelItem] nvarchar(max) NULL,
    [UpgradeItem] nvarchar(max) NULL,
    [IsDisabledAllTwoLevel] bit NULL DEFAULT 0
)
GO

CREATE TABLE [dbo].[DistributionCommissionGrant] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [OrderId] bigint NULL,
    [OrderAmount] decimal(18,2) NULL,
    [SettlementStatus] int NULL,
    [GrantType] int NULL,
    [IsOneself] bit NULL,
    [IsCheck] bit NULL,
    [CheckDays] int NULL,
    [IsTimingType] smallint NULL,
    [TimingDays] int NULL,
    [SalesOneId] bigint NULL,
    [SalesOneAmount] decimal(18,2) NULL,
    [SalesTwoId] bigint NULL,
    [SalesTwoAmount] decimal(18,2) NULL,
    [SettlementTime] datetime NULL,
    [UpdateTime] datetime NULL,
    [SettlementRemark] varchar(500) NULL,
    [RuleDetail] varchar(100) NULL,
    [RuleDescription] varchar(500) NULL,
    [IsChange] bit NULL,
    [Release] bit NULL,
    [CreateTime] datetime NULL,
    [SelfType] int NULL,
    [SalesOneIncome] money NULL,
    [SalesTwoIncome] money NULL,
    [FinishProfitState] int NULL
)
GO

CREATE TABLE [dbo].[DistributionCommissionGrantLog] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [OrderId] bigint NULL,
    [CommissionGrantId] bigint NULL,
    [PaymentNo] nvarchar(50) NULL,
    [Money] money NULL,
    [PaymentType] int NULL,
    [IsTiming] bit NULL,
    [DistributorId] bigint NULL,
    [DistributorLevel] int NULL,
    [State] int NULL,
    [IsReceived] bit NULL,
    [Remark] nvarchar(200) NULL,
    [Release] bit NULL,
    [Creater] nvarchar(50) NULL,
    [CreateTime] datetime NULL,
    [UpdateTime] datetime NULL,
    [PayWay] int NULL
)
GO

CREATE TABLE [dbo].[DistributionInviteRecord] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [QuarazoDataId] uniqueidentifier NULL,
    [ScanTime] datetime NULL,
    [WXOpenId] varchar(200) NULL,
    [CodeToStaffId] varchar(50) NULL,
    [CodeToDistributionId] bigint NULL,
    [StaffId] uniqueidentifier NULL,
    [Release] bit NULL,
    [Creater] varchar(50) NULL
)
GO

CREATE TABLE [dbo].[DistributionLevel] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [QuarazoDataId] uniqueidentifier NULL,
    [LevelName] varchar(50) NULL,
    [Alias] varchar(50) NULL,
    [LevelNum] int NULL,
    [Discount] decimal(18,2) NULL,
    [IsDefault] bit NULL,
    [SortIndex] int NULL,
    [Remark] varchar(50) NULL,
    [Release] bit NULL,
    [Creater] varchar(50) NULL,
    [CreateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[DistributionLibrary] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [QuarazoDataId] uniqueidentifier NULL,
    [DistributionType] int NULL,
    [ImgSource] int NULL,
    [ImgPath] varchar(50) NULL,
    [QRCodePath] varchar(50) NULL,
    [PosterModule] bigint NULL,
    [PosterContent] nvarchar(2000) NULL,
    [CompositePath] varchar(50) NULL,
    [IsAudit] bit NULL,
    [GatherInfo] varchar(255) NULL,
    [Release] bit NULL,
    [Creater] varchar(50) NULL,
    [CreateTime] datetime NULL,
    [Modifier] varchar(50) NULL,
    [UpdateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[DistributionMember] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [QuarazoDataId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [Name] nvarchar(20) NULL,
    [Nickname] nvarchar(30) NULL,
    [Photo] varchar(100) NULL,
    [BirthDate] date NULL,
    [IdentityNumber] varchar(30) NULL,
    [WXOpenId] varchar(200) NULL,
    [WXName] nvarchar(30) NULL,
    [WXNumber] varchar(50) NULL,
    [PhoneNumber] varchar(20) NULL,
    [Email] varchar(50) NULL,
    [QQ] varchar(50) NULL,
    [Remark] nvarchar(500) NULL,
    [DistributionLevelId] bigint NULL,
    [DistributionLevel] int NULL,
    [AuditState] int NULL,
    [UseState] int NULL,
    [Release] bit NULL,
    [InviterId] uniqueidentifier NULL,
    [FirstStaffid] uniqueidentifier NULL,
    [CreateTime] datetime NULL,
    [Modifier] varchar(50) NULL,
    [UpdateTime] datetime NULL,
    [AuthOpenId] varchar(200) NULL,
    [Account] nvarchar(100) NULL,
    [PassWord] nvarchar(100) NULL,
    [AccumulationAmount] money NULL,
    [IsPayUpgrade] bit NULL,
    [IsOpenSelfShopSetting] bit NULL,
    [SelfShopName] nvarchar(100) NULL,
    [SelfShopLogo] nvarchar(100) NULL,
    [SelfShopLinkmanName] nvarchar(100) NULL,
    [SelfShopLinkmanPhone] nvarchar(30) NULL,
    [WXSmallOpenId] nvarchar(200) NULL,
    [WXSmallAppId] nvarchar(50) NULL,
    [IsWxReceiver] bit NULL
)
GO

CREATE TABLE [dbo].[DistributionMemberLog] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [QuarazoDataId] uniqueidentifier NULL,
    [DistributionId] bigint NULL,
    [LogType] int NULL,
    [LogName] nvarchar(50) NULL,
    [OldName] nvarchar(500) NULL,
    [OldValue] varchar(50) NULL,
    [NewName] nvarchar(500) NULL,
    [NewValue] varchar(50) NULL,
    [CreateTime] datetime NULL,
    [Creater] varchar(50) NULL,
    [SortIndex] int NULL
)
GO

CREATE TABLE [dbo].[DistributionOperationLog] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [Type] int NULL,
    [GrouId] bigint NULL,
    [OpName] varchar(50) NULL,
    [OldName] nvarchar(500) NULL,
    [OldValue] varchar(50) NULL,
    [NewName] nvarchar(500) NULL,
    [NewValue] varchar(50) NULL,
    [CreateTime] datetime NULL,
    [Creater] varchar(50) NULL
)
GO

CREATE TABLE [dbo].[DistributionOrderProduct] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [QuarazoDataId] uniqueidentifier NULL,
    [OrderId] bigint NULL,
    [OpmId] bigint NULL,
    [ProductId] bigint NULL,
    [DistributionMemberId] bigint NULL,
    [DistributionLevelId] bigint NULL,
    [IsAssign] bit NULL,
    [Type] int NULL,
    [Discount] decimal(18,2) NULL,
    [DistributionAmount] decimal(18,2) NULL,
    [Remark] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[DistributionProduct] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [QuarazoDataId] uniqueidentifier NULL,
    [ProductId] bigint NULL,
    [DistributionLevelId] bigint NULL,
    [LevelNum] int NULL,
    [Type] int NULL,
    [Discount] decimal(18,2) NULL,
    [OrderIndex] int NULL,
    [Remark] nvarchar(max) NULL,
    [Release] bit NULL,
    [Creater] nvarchar(max) NULL,
    [CreateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[DistributionRuleDescription] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [Title] nvarchar(max) NULL,
    [ImgSource] int NULL,
    [ImgPath] nvarchar(max) NULL,
    [DescriptionContent] nvarchar(max) NULL,
    [Release] bit NULL,
    [Creater] nvarchar(max) NULL,
    [CreateTime] datetime NULL,
    [Modifier] nvarchar(max) NULL,
    [UpdateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[DistributionShareData] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [AccountId] uniqueidentifier NULL,
    [DisLibraryId] bigint NULL,
    [CreateTime] datetime NULL,
    [Source] int NULL,
    [Type] int NULL,
    [ItemId] bigint NULL
)
GO

CREATE TABLE [dbo].[DistributionUpgrade] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [QuarazoDataId] uniqueidentifier NULL,
    [LevelId] bigint NULL,
    [Type] int NULL,
    [Amount] decimal(18,2) NULL,
    [OrderIndex] int NULL,
    [Remark] nvarchar(max) NULL,
    [Release] bit NULL,
    [Creater] nvarchar(max) NULL,
    [CreateTime] datetime NULL,
    [DistributionLevelDiscount] decimal(18,2) NULL
)
GO

CREATE TABLE [dbo].[DistributionUpgradeLog] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [QuarazoDataId] uniqueidentifier NULL,
    [DistributionId] bigint NULL,
    [Type] int NULL,
    [OldLevelId] bigint NULL,
    [NewLevelId] bigint NULL,
    [PaymentType] int NULL,
    [UpgradeAmount] decimal(18,2) NULL,
    [Remark] nvarchar(max) NULL,
    [CreateTime] datetime NULL,
    [Creater] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[District] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [AreaName] varchar(50) NULL,
    [Parent] bigint NULL,
    [Type] int NULL
)
GO

CREATE TABLE [dbo].[EDLog] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [QuarazoDataId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [PrintTime] datetime NULL,
    [OrderNo] varchar(50) NULL,
    [OrderId] varchar(50) NULL,
    [StockNo] varchar(50) NULL,
    [LogisticsCompany] varchar(50) NULL,
    [Description] varchar(50) NULL,
    [MarkDestination] varchar(50) NULL,
    [LogisticCode] varchar(50) NULL,
    [OrderCode] varchar(50) NULL,
    [KDNOrderCode] varchar(50) NULL,
    [PayType] int NULL,
    [SubOrderCodes] nvarchar(max) NULL,
    [PrintType] int NULL
)
GO

CREATE TABLE [dbo].[Facorites] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [ItemId] bigint NULL,
    [Type] int NULL,
    [CreateTime] datetime NULL,
    [Remark] nvarchar(200) NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[Floor] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [FloorName] varchar(50) NULL,
    [IsShowFloorName] bit NULL,
    [Alignment] varchar(50) NULL,
    [IsShowFloor] bit NULL,
    [TemplateId] int NULL,
    [ImgUrl] varchar(100) NULL,
    [LinkUrl] varchar(1000) NULL,
    [ApplyTo] int NULL,
    [SortNumber] int NULL,
    [CreateTime] datetime NULL,
    [FloorClass] int NULL,
    [DisplayNum] int NULL,
    [Type] int NULL,
    [ParameterFloorId] bigint NULL,
    [IsSameManuShopTemplate] bit NULL
)
GO

CREATE TABLE [dbo].[FloorArticle] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [Title] nvarchar(100) NULL,
    [CoverImg] nvarchar(100) NULL,
    [Description] nvarchar(max) NULL,
    [CreateTime] datetime NULL,
    [Release] bit NULL,
    [TypeId] bigint NULL,
    [OrderIndex] int NULL
)
GO

CREATE TABLE [dbo].[FloorArticleType] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [Name] nvarchar(50) NULL,
    [OrderIndex] int NULL,
    [CreateTime] datetime NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[FloorArticleVisitRecord] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [ItemId] bigint NULL,
    [VisitDate] datetime NULL,
    [VisitTime] datetime NULL,
    [Source] int NULL,
    [CreateTime] datetime NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[FloorDetail] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [FloorClass] int NULL,
    [FloorName] nvarchar(max) NULL,
    [ProductId] bigint NULL,
    [PromotionMainId] uniqueidentifier NULL,
    [IsNoLinkProduct] bit NULL,
    [IsNoLink] bit NULL,
    [ManufacturersId] uniqueidentifier NULL,
    [AffidataId] uniqueidentifier NULL,
    [LivingStyle] int NULL,
    [FloorId] bigint NULL,
    [ItemId] nvarchar(max) NULL,
    [ImgUrl] nvarchar(max) NULL,
    [LinkUrl] nvarchar(max) NULL,
    [SortNumber] int NULL,
    [Type] int NULL,
    [Flag] int NULL,
    [ImgText] nvarchar(max) NULL,
    [ParameterFloorId] bigint NULL,
    [Value1] nvarchar(max) NULL,
    [Value2] nvarchar(max) NULL,
    [Value3] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[FloorDetailDraft] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [FloorId] bigint NULL,
    [ItemId] varchar(50) NULL,
    [ImgUrl] varchar(100) NULL,
    [LinkUrl] varchar(1000) NULL,
    [SortNumber] int NULL,
    [Type] int NULL,
    [Flag] int NULL,
    [ImgText] varchar(100) NULL,
    [ParameterFloorId] bigint NULL,
    [Value1] nvarchar(200) NULL,
    [Value2] nvarchar(200) NULL,
    [Value3] nvarchar(200) NULL
)
GO

CREATE TABLE [dbo].[FloorDraft] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [FloorName] varchar(50) NULL,
    [IsShowFloorName] bit NULL,
    [Alignment] varchar(50) NULL,
    [IsShowFloor] bit NULL,
    [TemplateId] int NULL,
    [ImgUrl] varchar(100) NULL,
    [LinkUrl] varchar(1000) NULL,
    [ApplyTo] int NULL,
    [SortNumber] int NULL,
    [CreateTime] datetime NULL,
    [FloorClass] int NULL,
    [DisplayNum] int NULL,
    [Type] int NULL,
    [ParameterFloorId] bigint NULL,
    [IsSameManuShopTemplate] bit NULL
)
GO

CREATE TABLE [dbo].[FloorMaterial] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [Title] nvarchar(100) NULL,
    [Description] nvarchar(max) NULL,
    [CreateTime] datetime NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[FloorMaterialVisitRecord] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [ItemId] bigint NULL,
    [VisitDate] datetime NULL,
    [VisitTime] datetime NULL,
    [Source] int NULL,
    [CreateTime] datetime NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[GetuiConfig] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [Token] nvarchar(50) NULL,
    [Clientid] nvarchar(50) NULL,
    [Appid] nvarchar(50) NULL,
    [Appkey] nvarchar(50) NULL,
    [LoginUserId] uniqueidentifier NULL,
    [OS] int NULL,
    [CreateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[ImageSearchLog] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [UserAccount] nvarchar(100) NULL,
    [Type] int NULL,
    [Qty] int NULL,
    [Source] int NULL,
    [UsedTime] datetime NULL,
    [CreateTime] datetime NULL,
    [Remark] nvarchar(100) NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[JoinInfo] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [ProposerId] uniqueidentifier NULL,
    [Mobile] bigint NULL,
    [Phone] varchar(50) NULL,
    [CompanyName] varchar(50) NULL,
    [Email] varchar(50) NULL,
    [Linkman] varchar(50) NULL,
    [Job] varchar(50) NULL,
    [Address] varchar(100) NULL,
    [JoinCause] varchar(50) NULL,
    [Remark] varchar(500) NULL,
    [CompanyWebsite] varchar(200) NULL,
    [Referrer] varchar(50) NULL,
    [CreateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[JoinIntroduce] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ParentManufacturersId] uniqueidentifier NULL,
    [ManufacturersId] uniqueidentifier NULL,
    [JoinContent] nvarchar(max) NULL,
    [CreateTime] datetime NULL,
    [Creator] varchar(50) NULL
)
GO

CREATE TABLE [dbo].[KdLogisticsCompany] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [QuarazoDataId] uniqueidentifier NULL,
    [Account] nvarchar(50) NULL,
    [Name] nvarchar(50) NULL,
    [CompanyName] nvarchar(max) NULL,
    [CompanyCode] nvarchar(max) NULL,
    [CustomerName] nvarchar(50) NULL,
    [CustomerPwd] nvarchar(50) NULL,
    [MonthCode] nvarchar(50) NULL,
    [SendSite] nvarchar(50) NULL,
    [ExpType] nvarchar(max) NULL,
    [PayType] int NULL,
    [LogisticId] bigint NULL,
    [IsDefault] bit NULL,
    [IsNotice] int NULL,
    [StartTime] nvarchar(max) NULL,
    [EndTime] nvarchar(max) NULL,
    [SpecType] nvarchar(max) NULL,
    [IsSonMother] bit NULL
)
GO

CREATE TABLE [dbo].[Language] (
    [Code] bigint NOT NULL PRIMARY KEY,
    [TitleCN] varchar(500) NULL,
    [TitleEN] varchar(500) NULL,
    [PageId] int NULL,
    [Remark] varchar(50) NULL,
    [Type] int NULL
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

CREATE TABLE [dbo].[LifeDecorate] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [Title] nvarchar(50) NULL,
    [SubTitle] nvarchar(50) NULL,
    [CoverImg] nvarchar(100) NULL,
    [StyleId] bigint NULL,
    [SpaceId] bigint NULL,
    [VirtualQty] int NULL,
    [Release] bit NULL,
    [Creater] nvarchar(50) NULL,
    [CreateTime] datetime NULL,
    [UpdateTime] datetime NULL,
    [Remark] nvarchar(100) NULL,
    [Describe] varchar(1000) NULL,
    [VRUrl] nvarchar(500) NULL
)
GO

CREATE TABLE [dbo].[LifeDecorateImage] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [DecorateId] bigint NULL,
    [SaveName] nvarchar(100) NULL,
    [OldName] nvarchar(100) NULL,
    [Remark] nvarchar(100) NULL,
    [IsTop] bit NULL,
    [OrderIndex] int NULL
)
GO

CREATE TABLE [dbo].[LifeDecorateImageLabel] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [DecorateId] bigint NULL,
    [DecorateImageId] bigint NULL,
    [ProductId] bigint NULL,
    [LabelX] decimal(18,2) NULL,
    [LabelY] decimal(18,2) NULL,
    [TextPosition] int NULL,
    [OrderIndex] int NULL
)
GO

CREATE TABLE [dbo].[LifeDecorateProduct] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [DecorateId] bigint NULL,
    [ProductId] bigint NULL,
    [UnitId] bigint NULL,
    [Remark] nvarchar(100) NULL,
    [IsTop] bit NULL,
    [OrderIndex] int NULL
)
GO

CREATE TABLE [dbo].[LifeDecorateVisitRecord] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [DecorateId] bigint NULL,
    [CustomerId] uniqueidentifier NULL,
    [Account] nvarchar(50) NULL,
    [Remark] nvarchar(100) NULL,
    [VisitSource] int NULL,
    [VisitTime] datetime NULL
)
GO

CREATE TABLE [dbo].[LifeSlideShow] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [SlideImg] nvarchar(100) NULL,
    [IsLink] bit NULL,
    [MaterialTitle] nvarchar(50) NULL,
    [MaterialDescription] nvarchar(max) NULL,
    [Creater] nvarchar(50) NULL,
    [CreateTime] datetime NULL,
    [UpdateTime] datetime NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[LinkmanData] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [CompanyInfoId] bigint NULL,
    [Name] nvarchar(50) NULL,
    [Qq] nvarchar(50) NULL,
    [Phone] nvarchar(50) NULL,
    [Email] nvarchar(50) NULL,
    [Release] bit NULL,
    [WeiXin] nvarchar(50) NULL,
    [WeiXinImgName] nvarchar(50) NULL,
    [IsOnlineMan] bit NULL,
    [OrderIndex] int NULL,
    [StaffId] uniqueidentifier NULL
)
GO

CREATE TABLE [dbo].[LiveBroadcast] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [Title] nvarchar(100) NULL,
    [ShortTile] nvarchar(100) NULL,
    [IsMainAccountLive] bit NULL,
    [StaffId] uniqueidentifier NULL,
    [BeginDate] datetime NULL,
    [EndDate] datetime NULL,
    [CoverImg] varchar(500) NULL,
    [SharePosterImg] varchar(500) NULL,
    [IsComment] bit NULL,
    [IsCoupon] bit NULL,
    [State] int NULL,
    [FictitiousNumber] int NULL,
    [FabulousNumber] int NULL,
    [CreateTime] datetime NULL,
    [Release] bit NULL,
    [LiveLengthTime] int NULL,
    [StopLengthTime] int NULL,
    [LastStopDate] datetime NULL,
    [LiveFlow] int NULL,
    [LastStartDate] datetime NULL,
    [LastPushFlowDate] datetime NULL,
    [IsExpiredShow] bit NULL,
    [LivingType] int NULL,
    [IsCusOpen] bit NULL,
    [LevelIds] nvarchar(max) NULL,
    [AttributionAreaIds] nvarchar(max) NULL,
    [IsAgencyOpen] int NULL,
    [LiveAgencyIds] nvarchar(max) NULL,
    [IsDiversionLive] bit NULL,
    [IsNoGuestCustomer] bit NULL,
    [IsNoDistributionCustomer] bit NULL,
    [BackGroupImg] varchar(500) NULL,
    [ViewMode] int NULL,
    [Password] nvarchar(30) NULL,
    [WxRoomId] nvarchar(100) NULL,
    [WxRoomName] nvarchar(100) NULL,
    [LivingStyle] int NULL
)
GO

CREATE TABLE [dbo].[LiveComment] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [LiveId] bigint NULL,
    [CustomerId] uniqueidentifier NULL,
    [Content] nvarchar(max) NULL,
    [CreateTime] datetime NULL,
    [CusWXHeadUrl] nvarchar(max) NULL,
    [CusHeadImg] nvarchar(max) NULL,
    [CusWXName] nvarchar(max) NULL,
    [CusMobile] nvarchar(max) NULL,
    [OrderSum] decimal(18,2) NULL,
    [IsCurCustComment] bit NULL
)
GO

CREATE TABLE [dbo].[LiveCoupon] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [LiveId] bigint NULL,
    [CouponId] bigint NULL
)
GO

CREATE TABLE [dbo].[LiveCustomer] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [LiveId] bigint NULL,
    [CustomerId] uniqueidentifier NULL,
    [IsOnLine] bit NULL,
    [FabulousNumber] int NULL,
    [LastBeginTime] datetime NULL,
    [WatchLengthTime] int NULL,
    [CreateTime] datetime NULL,
    [Index] int NULL,
    [CusWXHeadUrl] nvarchar(max) NULL,
    [CusWXHeadUrl2] nvarchar(max) NULL,
    [CusHeadImg] nvarchar(max) NULL,
    [CusWXName] nvarchar(max) NULL,
    [CusMobile] nvarchar(max) NULL,
    [OrderSum] decimal(18,2) NULL,
    [WatchLengthTimeStr] nvarchar(max) NULL,
    [AffidataId] uniqueidentifier NULL,
    [AffidataName] nvarchar(max) NULL,
    [Messages] nvarchar(max) NULL,
    [AttributionAreaName] nvarchar(max) NULL,
    [LevelName] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[LivePassword] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [LiveId] bigint NULL,
    [CustomerId] uniqueidentifier NULL,
    [Password] nvarchar(max) NULL,
    [CreateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[LiveProduct] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [LiveId] bigint NULL,
    [ProductId] bigint NULL,
    [UnitId] bigint NULL,
    [IsUpperWall] bit NULL,
    [IsTop] bit NULL,
    [Remark] nvarchar(500) NULL,
    [OrderIndex] int NULL,
    [IsPutaway] bit NULL,
    [LivePrice] money NULL,
    [LiveCount] decimal(18,2) NULL,
    [MaxCount] decimal(18,2) NULL,
    [PutawayTime] datetime NULL
)
GO

CREATE TABLE [dbo].[LiveProductWX] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ProductId] bigint NULL,
    [GoodsId] int NULL,
    [AuditId] int NULL,
    [AuditState] int NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[LiveShareCustomer] (
    [LiveId] bigint NULL,
    [ShareUserId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [Type] int NULL,
    [CreateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[LiveSubscribe] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [LiveId] bigint NULL,
    [CustomerId] uniqueidentifier NULL,
    [OpenId] nvarchar(50) NULL,
    [IsSubscribe] bit NULL,
    [IsSubMsgSendSuccess] bit NULL,
    [SendResult] nvarchar(max) NULL,
    [CreateTime] datetime NULL,
    [AppId] nvarchar(50) NULL
)
GO

CREATE TABLE [dbo].[LogisticsCompanyData] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [Name] nvarchar(50) NULL,
    [Code] nvarchar(50) NULL,
    [Linkman] nvarchar(50) NULL,
    [Linkphone] nvarchar(50) NULL,
    [Address] nvarchar(100) NULL,
    [OrderIndex] int NULL,
    [Release] bit NULL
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

CREATE TABLE [dbo].[ManuAuthorizationInfo] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [authorizer_appid] nvarchar(50) NULL,
    [authorizer_access_token] nvarchar(200) NULL,
    [access_token_expires_in] nvarchar(50) NULL,
    [authorizer_refresh_token] nvarchar(200) NULL,
    [func_info] nvarchar(500) NULL
)
GO

CREATE TABLE [dbo].[MatchShareRecord] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [MatchShareCustomerId] uniqueidentifier NULL,
    [MatchShareCustomerWxName] nvarchar(50) NULL,
    [MatchShareImageId] bigint NULL,
    [MatchProductIds] nvarchar(max) NULL,
    [CreateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[MaterialLibrary] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [Name] varchar(20) NULL,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [ImgSource] int NULL,
    [ImgPath] varchar(500) NULL,
    [QRCodePath] varchar(50) NULL,
    [MaterialContent] varchar(2000) NULL,
    [MaterialContent2] varchar(2000) NULL,
    [Creater] varchar(50) NULL,
    [CreateTime] datetime NULL,
    [Modifier] varchar(50) NULL,
    [UpdateTime] datetime NULL,
    [QRSource] int NULL,
    [QRItemId] varchar(50) NULL,
    [CompositePath] varchar(50) NULL,
    [State] int NULL,
    [Release] bit NULL,
    [OrderIndex] int NULL
)
GO

CREATE TABLE [dbo].[MaterialLibraryDetail] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [MaterialLibraryId] bigint NULL,
    [ImgPath] varchar(200) NULL,
    [ImgDescription] varchar(200) NULL,
    [SortNumber] int NULL
)
GO

CREATE TABLE [dbo].[MaterialPoster] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [AffidataId] uniqueidentifier NULL,
    [Type] int NULL,
    [ImgName] nvarchar(200) NULL,
    [UseState] int NULL,
    [IsOnlyQRCode] bit NULL,
    [OrderIndex] int NULL,
    [CreateTime] datetime NULL,
    [Creater] nvarchar(50) NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[MemberPointCustomerLog] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [ItemId] bigint NULL,
    [Point] int NULL,
    [Type] int NULL,
    [IsShow] bit NULL,
    [CreateTime] datetime NULL,
    [Release] bit NULL,
    [Remark] nvarchar(100) NULL,
    [CustomerPoint] int NULL,
    [OrderPrice] money NULL
)
GO

CREATE TABLE [dbo].[MemberPointOrderData] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [OrderNo] nvarchar(50) NULL,
    [OrderState] int NULL,
    [OrderPoint] decimal(18,2) NULL,
    [ReceiveAddressId] bigint NULL,
    [OrderSource] int NULL,
    [Release] bit NULL,
    [Creater] varchar(50) NULL,
    [CreateTime] datetime NULL,
    [Remark] nvarchar(1000) NULL
)
GO

CREATE TABLE [dbo].[MemberPointOrderDetail] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [OrderId] bigint NULL,
    [ProductId] bigint NULL,
    [Point] int NULL,
    [OrderCount] decimal(18,2) NULL,
    [IsGift] bit NULL,
    [OldPoint] int NULL,
    [UnitId] bigint NULL,
    [UnitCount] decimal(18,2) NULL,
    [Conversion] decimal(18,2) NULL,
    [OrderIndex] int NULL,
    [State] int NULL,
    [Remark] nvarchar(1000) NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[MemberPointProductLabel] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [IsAgency] bit NULL,
    [Name] nvarchar(50) NULL,
    [OrderIndex] int NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[MemberPointRule] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [IsRegister] bit NULL,
    [RegisterPoint] int NULL,
    [IsShopping] bit NULL,
    [ShoppingPoint] int NULL,
    [IsPullnew] bit NULL,
    [PullnewPoint] int NULL,
    [IsDeposit] bit NULL,
    [DepositPoint] int NULL,
    [IsDistribution] bit NULL,
    [DistributionPoint] int NULL,
    [MaxPointPerDay] int NULL,
    [FlashSaleThreshold] int NULL,
    [FlashSaleAgencyTwo] bit NULL,
    [FlashSaleAgencyThree] bit NULL,
    [CrowdfundingThreshold] int NULL,
    [CrowdfundingTwo] bit NULL,
    [CrowdfundingThree] bit NULL,
    [RuleDescription] nvarchar(max) NULL,
    [Remark] nvarchar(100) NULL,
    [Release] bit NULL,
    [Creater] nvarchar(50) NULL,
    [CreateTime] datetime NULL,
    [Modifier] nvarchar(50) NULL,
    [UpdateTime] datetime NULL,
    [IsDistributionRecommend] bit NULL,
    [DistributionRecommendPoint] int NULL,
    [RuleRange] int NULL
)
GO

CREATE TABLE [dbo].[MemberPointSlideShow] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [IsLink] bit NULL,
    [ProductId] bigint NULL,
    [ImgName] nvarchar(100) NULL,
    [OrderIndex] int NULL,
    [CreateTime] datetime NULL,
    [Creater] nvarchar(100) NULL,
    [Release] bit NULL,
    [Remark] nvarchar(100) NULL
)
GO

CREATE TABLE [dbo].[MergeOutput] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [MergeOutputNo] nvarchar(50) NULL,
    [ReceiveAddressId] bigint NULL,
    [LogisticsCompanyId] bigint NULL,
    [MergeOutputSource] int NULL,
    [IsMergeOutput] bit NULL,
    [CreateTime] datetime NULL,
    [Creater] varchar(50) NULL,
    [Remark] nvarchar(max) NULL,
    [Release] bit NULL,
    [Communication] nvarchar(max) NULL,
    [PrintCount] int NULL
)
GO

CREATE TABLE [dbo].[MergeOutputOperationLog] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [MergeOutputId] uniqueidentifier NULL,
    [Position] varchar(1024) NULL,
    [ActionName] varchar(1024) NULL,
    [ControllersName] varchar(100) NULL,
    [BillType] int NULL,
    [OpType] int NULL,
    [OpTypeName] varchar(50) NULL,
    [Message] varchar(max) NULL,
    [CreateTime] datetime NULL,
    [Creater] varchar(50) NULL
)
GO

CREATE TABLE [dbo].[MergePayRecord] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Transaction_id] nvarchar(50) NULL,
    [Money] money NULL,
    [CustomerId] uniqueidentifier NULL,
    [ManufacturersId] uniqueidentifier NULL,
    [CreateTime] datetime NULL,
    [PaymentNo] nvarchar(50) NULL,
    [Remark] nvarchar(500) NULL,
    [OrderId] nvarchar(max) NULL,
    [OrderNo] nvarchar(max) NULL,
    [PaymentType] int NULL,
    [BankAccountId] bigint NULL
)
GO

CREATE TABLE [dbo].[MergePayRequestRecord] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [OrderIds] nvarchar(max) NULL,
    [CustomerId] uniqueidentifier NULL,
    [Money] money NULL,
    [Remarks] nvarchar(max) NULL,
    [CreateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[MultiLevelBrand] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManuBrandId] bigint NULL,
    [CustomerId] uniqueidentifier NULL,
    [OrderIndex] int NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[MultiLevelLabel] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManuLabelId] bigint NULL,
    [CustomerId] uniqueidentifier NULL,
    [OrderIndex] int NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[MultiLevelPacking] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManuPackingId] bigint NULL,
    [CustomerId] uniqueidentifier NULL,
    [OrderIndex] int NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[MultiLevelProduct] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManuProductId] bigint NULL,
    [CustomerId] uniqueidentifier NULL,
    [InventoryCount] decimal(18,2) NULL,
    [MarketPrice] money NULL,
    [CostPrice] money NULL,
    [IsHomeShow] bit NULL,
    [HomeOrderIndex] int NULL,
    [Release] bit NULL,
    [State] int NULL,
    [OrderIndex] int NULL,
    [IsPutaway] bit NULL,
    [IsSurpassSale] bit NULL,
    [IsAutoSoldout] bit NULL
)
GO

CREATE TABLE [dbo].[MultiLevelProductAutoSoldout] (
    [CustomerId] uniqueidentifier NULL,
    [ManuProductId] bigint NULL,
    [IsAutoSoldout] bit NULL
)
GO

CREATE TABLE [dbo].[MultiLevelProductCategory] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManuCategoryId] bigint NULL,
    [CustomerId] uniqueidentifier NULL,
    [OrderIndex] int NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[MultiLevelProductNoPutaway] (
    [CustomerId] uniqueidentifier NULL,
    [ManuProductId] bigint NULL,
    [IsPutaway] bit NULL
)
GO

CREATE TABLE [dbo].[MultiLevelProductSurpassSale] (
    [CustomerId] uniqueidentifier NULL,
    [ManuProductId] bigint NULL,
    [IsSurpassSale] bit NULL
)
GO

CREATE TABLE [dbo].[MultiLevelUnit] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManuUnitId] bigint NULL,
    [CustomerId] uniqueidentifier NULL,
    [OrderIndex] int NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[Notice_Sys] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [Title] nvarchar(50) NULL,
    [Content] nvarchar(max) NULL,
    [Type] int NULL,
    [CreateTime] datetime NULL,
    [Creater] nvarchar(50) NULL,
    [Remark] nvarchar(100) NULL,
    [UpdateTime] datetime NULL,
    [Release] bit NULL,
    [IsPopup] bit NULL DEFAULT 0,
    [IsOnlyManu] bit NULL DEFAULT 0
)
GO

CREATE TABLE [dbo].[Order_product_mid] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [OrderId] bigint NULL,
    [ProductId] bigint NULL,
    [Price] money NULL,
    [OrderCount] decimal(18,2) NULL,
    [Remark] nvarchar(1000) NULL,
    [IsGift] bit NULL,
    [Release] bit NULL,
    [OrderIndex] int NULL,
    [OldPrice] money NULL,
    [UnitId] bigint NULL,
    [UnitCount] decimal(18,2) NULL,
    [Conversion] decimal(18,2) NULL,
    [SalesPresellId] bigint NULL,
    [ActivityTpye] int NULL,
    [State] int NULL,
    [UpdatePrice] money NULL,
    [PromotionId] bigint NULL,
    [ProductPrice] money NULL,
    [CombinedPrice] money NULL,
    [PromotionOrderPrice] money NULL,
    [ReceiveAddressCustomerId] uniqueidentifier NULL,
    [CouponPrice] money NULL,
    [CustomSpecs] nvarchar(4000) NULL,
    [DistributionPrice] money NULL,
    [IsPromotionedChangePrice] bit NULL,
    [LiveId] bigint NULL,
    [UnitLoadingFee] money NULL,
    [WId] bigint NULL,
    [OrderCostPrice] money NULL,
    [ProCommissionPercent] decimal(18,2) NULL
)
GO

CREATE TABLE [dbo].[OrderConnectData] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [CustomerOrderId] bigint NULL,
    [ConnectOrderId] bigint NULL,
    [QuarazoDataId] uniqueidentifier NULL,
    [QuarazoType] int NULL,
    [OrderIndex] int NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[OrderData] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [OrderNo] nvarchar(50) NULL,
    [OldSumPrice] money NULL,
    [PrivilegePrice] money NULL,
    [NewSumPrice] money NULL,
    [PaymentState] int NULL,
    [OrderState] int NULL,
    [CreateTime] datetime NULL,
    [Creater] varchar(50) NULL,
    [Remark] nvarchar(1000) NULL,
    [ReceiveTime] datetime NULL,
    [ReceiveAddressId] bigint NULL,
    [Release] bit NULL,
    [SalesName] varchar(50) NULL,
    [SalesId] uniqueidentifier NULL,
    [OrderSource] int NULL,
    [Communication] varchar(500) NULL,
    [IsSpecial] bit NULL,
    [SpecialPrice] money NULL,
    [SpecialCause] nvarchar(500) NULL,
    [SpecialDiscount] money NULL,
    [IsSalesPresell] bit NULL,
    [CouponPrice] money NULL,
    [ActivityTpye] int NULL,
    [IsZeroOrder] bit NULL,
    [MerchandiserId] uniqueidentifier NULL,
    [BusinessClose] int NULL,
    [IsChangeOrder] bit NULL,
    [PromotionPrice] money NULL,
    [IsAssistDelivery] bit NULL,
    [ParentOrderId] bigint NULL,
    [SupplyPointRadio] decimal(18,2) NULL,
    [SupplyPaymentState] int NULL,
    [IsAgencyOrder] bit NULL,
    [IsCustomSpec] bit NULL,
    [PromotionOrderPrice] money NULL,
    [DistributionPrice] money NULL,
    [LiveIds] nvarchar(1000) NULL,
    [IsErpOrder] bit NULL,
    [ChangeOrderQty] int NULL,
    [LoadingFeePrice] money NULL,
    [IsChangeLoadingFee] bit NULL,
    [CompleteTime] datetime NULL,
    [ProtectionType] int NULL,
    [IsWholeHouseOrder] bit NULL,
    [IsDeliverOrder] bit NULL,
    [DeliverAffidataId] uniqueidentifier NULL,
    [DeliverQuarazoType] int NULL,
    [DeliverPackageQty] int NULL,
    [DeliverLogisticState] int NULL,
    [DeliverJuniorOrderId] bigint NULL,
    [DeliverSeniorOrderId] bigint NULL,
    [DeliverSeniorOrderState] int NULL,
    [DeliverCommission] money NULL,
    [DeliverPaymentState] int NULL,
    [DeliverPrintCount] int NULL,
    [OriginalOrderIds] varchar(max) NULL,
    [OriginalCustomerIds] varchar(max) NULL
)
GO

CREATE TABLE [dbo].[OrderLog] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [OrderId] bigint NULL,
    [ManufacturersId] bigint NULL,
    [CreateTime] datetime NULL,
    [Behavior] nvarchar(max) NULL,
    [LogContent] nvarchar(max) NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[OrderPackage] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [PackageKey] bigint NULL,
    [OrderId] bigint NULL,
    [OrderIndex] int NULL,
    [State] int NULL,
    [RoomId] uniqueidentifier NULL,
    [Remark] nvarchar(100) NULL,
    [Creater] nvarchar(50) NULL,
    [CreateTime] datetime NULL,
    [Updater] nvarchar(50) NULL,
    [UpdateTime] datetime NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[OrderPackageLog] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [OrderId] bigint NULL,
    [ConnectOrderId] bigint NULL,
    [BillType] int NULL,
    [OpType] int NULL,
    [OpTypeName] nvarchar(max) NULL,
    [Message] nvarchar(max) NULL,
    [CreateTime] datetime NULL,
    [CreaterType] int NULL,
    [Creater] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[OrderReceiveAddressData] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [OrderId] bigint NULL,
    [ReceiveAddressCustomerId] uniqueidentifier NULL,
    [Name] nvarchar(max) NULL,
    [Province] int NULL,
    [ProvinceName] nvarchar(max) NULL,
    [City] int NULL,
    [CityName] nvarchar(max) NULL,
    [Area] int NULL,
    [AreaName] nvarchar(max) NULL,
    [Address] nvarchar(max) NULL,
    [Consignee] nvarchar(max) NULL,
    [Phone] nvarchar(max) NULL,
    [Telephone] nvarchar(max) NULL,
    [CreateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[OrderRecord] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [OrderId] bigint NULL,
    [ProductId] bigint NULL,
    [UpdateState] int NULL,
    [OldQty] decimal(18,2) NULL,
    [NewQty] decimal(18,2) NULL,
    [OldPrice] decimal(18,2) NULL,
    [NewPrice] decimal(18,2) NULL,
    [UnitName] nvarchar(max) NULL,
    [CreateTime] datetime NULL,
    [Creater] nvarchar(max) NULL,
    [Modifier] nvarchar(max) NULL,
    [ModifierDate] datetime NULL,
    [Remark] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[OrderTemplate] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [AffiliationId] uniqueidentifier NULL,
    [TemplateName] varchar(100) NULL,
    [FileName] varchar(200) NULL,
    [Category] int NULL,
    [Size] bigint NULL,
    [IsPrintTitleOfPage] bit NULL,
    [SheetSize] varchar(50) NULL,
    [SheetDirection] int NULL,
    [SheetSize_W] float NULL,
    [SheetSize_H] float NULL,
    [IsDefault] bit NULL,
    [SortNumber] int NULL,
    [Creater] varchar(50) NULL,
    [CreateTime] datetime NULL,
    [Remark] varchar(100) NULL
)
GO

CREATE TABLE [dbo].[OutputData] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [OrderId] bigint NULL,
    [ProductId] bigint NULL,
    [OrderCount] decimal(18,2) NULL,
    [OutputCount] decimal(18,2) NULL,
    [IsAllOutput] bit NULL,
    [Release] bit NULL,
    [IsGift] bit NULL,
    [OrderIndex] int NULL,
    [ReceiveAddressCustomerId] uniqueidentifier NULL,
    [StockInDetailId] uniqueidentifier NULL,
    [CustomSpecs] nvarchar(4000) NULL
)
GO

CREATE TABLE [dbo].[ParticipateInfo] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [Mobile] bigint NULL,
    [CompanyName] varchar(50) NULL,
    [Email] varchar(50) NULL,
    [Linkman] varchar(50) NULL,
    [Job] varchar(50) NULL,
    [Address] varchar(100) NULL,
    [JoinCause] varchar(50) NULL,
    [Remark] varchar(500) NULL,
    [CompanyWebsite] varchar(200) NULL,
    [CreateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[PowerData] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [PowerRoleId] bigint NULL,
    [PowerNo] bigint NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[PowerRoleData] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [Name] nvarchar(50) NULL,
    [UpdateTime] datetime NULL,
    [Release] bit NULL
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

CREATE TABLE [dbo].[Product_Category_mid] (
    [ProductId] bigint NULL,
    [CategoryId] bigint NULL
)
GO

CREATE TABLE [dbo].[Product_CategoryShop_mid] (
    [ProductId] bigint NULL,
    [CategoryId] bigint NULL
)
GO

CREATE TABLE [dbo].[Product_customer_mid] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [ProductId] bigint NULL,
    [CustomerId] uniqueidentifier NULL,
    [IsOrder] bit NULL,
    [OrderPrice] money NULL,
    [MinOrderCount] decimal(18,2) NULL,
    [MaxOrderCount] decimal(18,2) NULL,
    [Release] bit NULL,
    [IsAllowPriceName] bit NULL
)
GO

CREATE TABLE [dbo].[Product_customer_mid_Wait] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [ProductId] bigint NULL,
    [CustomerId] uniqueidentifier NULL,
    [IsOrder] bit NULL,
    [OrderPrice] money NULL,
    [MinOrderCount] decimal(18,2) NULL,
    [MaxOrderCount] decimal(18,2) NULL,
    [Release] bit NULL,
    [IsAllowPriceName] bit NULL,
    [ProductPriceRecordId] uniqueidentifier NULL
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

CREATE TABLE [dbo].[Product_level_mid_Wait] (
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
    [CustomAllowPriceName] bit NULL,
    [ProductPriceRecordId] uniqueidentifier NULL
)
GO

CREATE TABLE [dbo].[Product_level_wholehouse_mid] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [WId] bigint NULL,
    [ProductId] bigint NULL,
    [LevelId] bigint NULL,
    [DiscountRatio] decimal(18,2) NULL,
    [OrderPrice] money NULL,
    [Release] bit NULL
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

CREATE TABLE [dbo].[Product_ProductLabel] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ProductId] bigint NULL,
    [ProductLabelId] bigint NULL
)
GO

CREATE TABLE [dbo].[ProductAgencyErrorGain] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [ProductId] bigint NULL,
    [CreateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[ProductAllPushCustomer] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [QuarazoDataId] uniqueidentifier NULL,
    [PushCustomerId] nvarchar(max) NULL,
    [CustomerCount] int NULL,
    [pushCustomerCount] int NULL,
    [PushState] int NULL,
    [CreateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[ProductAttribution] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ProductId] bigint NULL,
    [AttributionId] bigint NULL
)
GO

CREATE TABLE [dbo].[ProductAttributionCategory] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [TemplateId] bigint NULL,
    [CategoryName] nvarchar(max) NULL,
    [SortNumber] int NULL
)
GO

CREATE TABLE [dbo].[ProductAttributionTemplate] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [TemplateName] nvarchar(max) NULL,
    [IsDefault] bit NULL,
    [SortNumber] int NULL
)
GO

CREATE TABLE [dbo].[ProductAttributionValue] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [CategoryId] bigint NULL,
    [AttributionName] nvarchar(50) NULL,
    [Remark] varchar(50) NULL,
    [SortNumber] int NULL
)
GO

CREATE TABLE [dbo].[ProductCategoryBrand] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [CategoryId] bigint NULL,
    [BrandId] bigint NULL,
    [ManufacturersId] uniqueidentifier NULL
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

CREATE TABLE [dbo].[ProductCategoryJumpLink] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [Type] int NULL,
    [ItemId] nvarchar(50) NULL,
    [Value1] nvarchar(200) NULL
)
GO

CREATE TABLE [dbo].[ProductCategoryShopData] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [QuarazoType] int NULL,
    [Name] nvarchar(50) NULL,
    [Parent] bigint NULL,
    [LevelNum] int NULL,
    [CategoryImg] nvarchar(50) NULL,
    [OriginalCategoryImg] nvarchar(50) NULL,
    [CategoryPosterImg] nvarchar(50) NULL,
    [OrderIndex] int NULL,
    [CreateTime] datetime NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[ProductCustomerMid_Erp] (
    [TempId] bigint NULL,
    [DistributorCode] nvarchar(50) NULL,
    [ProductCode] nvarchar(50) NULL,
    [CustomerCode] nvarchar(50) NULL,
    [Price] decimal(18,2) NULL
)
GO

CREATE TABLE [dbo].[ProductCustomItemData] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ProductId] bigint NULL,
    [Name] nvarchar(50) NULL,
    [Value] nvarchar(50) NULL,
    [OrderIndex] int NULL,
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

CREATE TABLE [dbo].[ProductEditRecord] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [ProductId] bigint NULL,
    [Type] int NULL,
    [OldContent] nvarchar(max) NULL,
    [NewContent] nvarchar(max) NULL,
    [Remark] nvarchar(100) NULL,
    [CreateTime] datetime NULL,
    [Creater] nvarchar(50) NULL,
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

CREATE TABLE [dbo].[ProductPackingData] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [QuarazoDataId] uniqueidentifier NULL,
    [ManufacturersId] uniqueidentifier NULL,
    [Name] nvarchar(max) NULL,
    [Long] decimal(18,2) NULL,
    [Width] decimal(18,2) NULL,
    [Height] decimal(18,2) NULL,
    [OrderIndex] int NULL,
    [Release] bit NULL,
    [CustomerId] uniqueidentifier NULL,
    [IsAgency] bit NULL
)
GO

CREATE TABLE [dbo].[ProductParentChangeNotice] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [QuarazoDataId] uniqueidentifier NULL,
    [Type] int NULL,
    [ProductId] bigint NULL,
    [OldMarketPrice] decimal(18,2) NULL,
    [MarketPrice] decimal(18,2) NULL,
    [OldCostPrice] decimal(18,2) NULL,
    [CostPrice] decimal(18,2) NULL,
    [IsRead] bit NULL,
    [CreateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[ProductPermission] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [AreaId] bigint NULL,
    [LevelId] bigint NULL,
    [ProductId] bigint NULL,
    [Type] int NULL
)
GO

CREATE TABLE [dbo].[ProductPermissionOther] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [AreaId] bigint NULL,
    [LevelId] bigint NULL,
    [ItemId] bigint NULL,
    [Type] int NULL,
    [PermissionType] int NULL,
    [AreaName] nvarchar(max) NULL,
    [LevelName] nvarchar(max) NULL,
    [CustomerName] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[ProductPriceParentChange] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [CustomerId] uniqueidentifier NULL,
    [ProductId] bigint NULL,
    [Type] int NULL,
    [OldPrice] decimal(18,2) NULL,
    [NewPrice] decimal(18,2) NULL,
    [IsUpdate] bit NULL,
    [CreateTime] datetime NULL,
    [Creater] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[ProductPriceRecord] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [ProductId] bigint NULL,
    [Type] int NULL,
    [OperationType] int NULL,
    [UpdateType] int NULL,
    [PriceLevelId] bigint NULL,
    [PriceCustomerId] uniqueidentifier NULL,
    [OldPrice] decimal(18,2) NULL,
    [NewPrice] decimal(18,2) NULL,
    [CreateTime] datetime NULL,
    [Creater] nvarchar(max) NULL,
    [Source] int NULL,
    [IsRead] bit NULL,
    [EffectTime] datetime NULL,
    [EffectState] int NULL,
    [TypeName] nvarchar(max) NULL,
    [OperationTypeName] nvarchar(max) NULL,
    [UpdateTypeName] nvarchar(max) NULL,
    [ProductName] nvarchar(max) NULL,
    [ProductCode] nvarchar(max) NULL,
    [ProductImg] nvarchar(max) NULL,
    [PriceLevelName] nvarchar(max) NULL,
    [PriceCustomerName] nvarchar(max) NULL,
    [CreateTimeStr] nvarchar(max) NULL,
    [ProductCustomerId] uniqueidentifier NULL,
    [IsFromSupply] bit NULL,
    [SupplierId] uniqueidentifier NULL,
    [SupplierName] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[ProductQR] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [AffiliationId] uniqueidentifier NULL,
    [ProductId] bigint NULL,
    [CreateTime] datetime NULL,
    [Remark] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[ProductSpecCustomCategory] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [Name] nvarchar(max) NULL,
    [Parent] bigint NULL,
    [LevelNum] int NULL,
    [OrderIndex] int NULL,
    [IsAgency] bit NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[ProductSpecCustomData] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CategoryId] bigint NULL,
    [Value] nvarchar(max) NULL,
    [Code] nvarchar(max) NULL,
    [OrderIndex] int NULL,
    [IsShow] bit NULL,
    [SpecImg] nvarchar(max) NULL,
    [Release] bit NULL,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [CategoryOneId] bigint NULL,
    [CategoryOneName] nvarchar(max) NULL,
    [CategoryTwoId] bigint NULL,
    [CategoryTwoName] nvarchar(max) NULL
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

CREATE TABLE [dbo].[ProductVisible] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [LevelId] bigint NULL,
    [AreaId] bigint NULL,
    [Type] int NULL,
    [ItemId] bigint NULL,
    [VisibleType] int NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[ProductVisitRecord] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [AffiliationId] nvarchar(50) NULL,
    [ProductId] bigint NULL,
    [VisitDate] date NULL,
    [VisiteTime] datetime NULL,
    [Source] int NULL,
    [CreateTime] datetime NULL,
    [Release] bit NULL,
    [Remark] nvarchar(100) NULL
)
GO

CREATE TABLE [dbo].[PromotionData] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [ActivityId] uniqueidentifier NULL,
    [SalesType] int NULL,
    [ProductId] bigint NULL,
    [UnitId] bigint NULL,
    [Name] nvarchar(50) NULL,
    [BeginTime] datetime NULL,
    [EndTime] datetime NULL,
    [State] int NULL,
    [LevelIds] nvarchar(max) NULL,
    [AttributionAreaIds] nvarchar(max) NULL,
    [CustomerIds] nvarchar(max) NULL,
    [Category] int NULL,
    [IsLadder] bit NULL,
    [CreateTime] datetime NULL,
    [UpdateTime] datetime NULL,
    [Release] bit NULL,
    [IsFirstSingle] bit NULL,
    [PromotionMainId] uniqueidentifier NULL
)
GO

CREATE TABLE [dbo].[PromotionMainData] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [Name] nvarchar(max) NULL,
    [BeginTime] datetime NULL,
    [EndTime] datetime NULL,
    [State] int NULL,
    [CreateTime] datetime NULL,
    [UpdateTime] datetime NULL,
    [Rlease] bit NULL,
    [TitleImg] nvarchar(max) NULL,
    [Content] nvarchar(max) NULL,
    [StateName] nvarchar(max) NULL,
    [ActivityTimeStr] nvarchar(max) NULL,
    [BeginTimeStr] nvarchar(max) NULL,
    [EndTimeStr] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[PromotionRuleData] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [PromotionId] bigint NULL,
    [PromotionRule] int NULL,
    [Condition] decimal(18,2) NULL,
    [Privilege] decimal(18,2) NULL,
    [Gifts] nvarchar(max) NULL,
    [Release] bit NULL,
    [SpeciesCount] decimal(18,2) NULL
)
GO

CREATE TABLE [dbo].[PurchaseOrders] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [SupplierId] uniqueidentifier NULL,
    [PONo] nvarchar(50) NULL,
    [PODate] datetime NULL,
    [Buyer] varchar(50) NULL,
    [Release] bit NULL,
    [Remark] varchar(500) NULL,
    [OrderState] int NULL,
    [DeliveryDate] datetime NULL,
    [Creater] varchar(50) NULL,
    [CreaterId] uniqueidentifier NULL,
    [CreateTime] datetime NULL,
    [Modifier] varchar(50) NULL,
    [ModifierDate] datetime NULL
)
GO

CREATE TABLE [dbo].[PurchaseOrdersDetail] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [POId] bigint NULL,
    [OrderNo] bigint NULL,
    [ProductId] bigint NULL,
    [Qty] decimal(18,2) NULL,
    [UnitId] bigint NULL,
    [UnitName] nvarchar(max) NULL,
    [Price] decimal(18,2) NULL,
    [CostPrice] decimal(18,2) NULL,
    [MarketPrice] decimal(18,2) NULL,
    [MinUnitQty] decimal(18,2) NULL,
    [MinUnitID] bigint NULL,
    [MinUnitName] nvarchar(max) NULL,
    [MinUnitPrice] decimal(18,2) NULL,
    [MultiUnitConversion] decimal(18,2) NULL,
    [Remark] nvarchar(max) NULL,
    [PONo] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[PurchaseOrdersRecord] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [OrderId] bigint NULL,
    [ProductId] bigint NULL,
    [UpdateState] int NULL,
    [OldQty] decimal(18,2) NULL,
    [NewQty] decimal(18,2) NULL,
    [OldPrice] decimal(18,2) NULL,
    [NewPrice] decimal(18,2) NULL,
    [OldUnitName] nvarchar(max) NULL,
    [NewUnitName] nvarchar(max) NULL,
    [Modifier] nvarchar(max) NULL,
    [ModifierDate] datetime NULL,
    [Remark] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[ReceiveAddressData] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [CustomerId] uniqueidentifier NULL,
    [Name] nvarchar(50) NULL,
    [Province] int NULL,
    [City] int NULL,
    [Area] int NULL,
    [Address] nvarchar(200) NULL,
    [Consignee] nvarchar(50) NULL,
    [Phone] nvarchar(50) NULL,
    [Telephone] nvarchar(50) NULL,
    [IsDefault] bit NULL,
    [Release] bit NULL,
    [CreateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[RecommandMatch] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [ProductId] bigint NULL,
    [RecommandProductId] bigint NULL,
    [UnitId] bigint NULL,
    [OrderIndex] int NULL,
    [Release] bit NULL,
    [Remark] nvarchar(max) NULL,
    [ProductName] nvarchar(max) NULL,
    [ModelNum] nvarchar(max) NULL,
    [ImgName] nvarchar(max) NULL,
    [SpecName] nvarchar(max) NULL,
    [ProductManufacturersId] uniqueidentifier NULL,
    [ProductCustomerId] uniqueidentifier NULL,
    [OrderPrice] decimal(18,2) NULL,
    [ProductImgUrl] nvarchar(max) NULL,
    [IsAllUnit] bit NULL,
    [UnitName] nvarchar(max) NULL,
    [Conversion] decimal(18,2) NULL,
    [IsSalesPresell] bit NULL,
    [PromotionName] nvarchar(max) NULL,
    [IsAllowPriceName] bit NULL,
    [PresellEndTime] datetime NULL,
    [SoldPercent] decimal(18,2) NULL
)
GO

CREATE TABLE [dbo].[ReconciliationData] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ERPId] nvarchar(50) NULL,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [CustomeCode] nvarchar(50) NULL,
    [CustomerName] nvarchar(50) NULL,
    [CustomerAddress] nvarchar(200) NULL,
    [LinkmanName] nvarchar(50) NULL,
    [CheckDate] nvarchar(50) NULL,
    [BeginBalance] money NULL,
    [EndBalance] money NULL,
    [SendTime] datetime NULL,
    [State] int NULL,
    [ConfirmMan] nvarchar(50) NULL,
    [ConfirmTime] datetime NULL,
    [Type] int NULL,
    [CancelTime] datetime NULL,
    [IPAddress] nvarchar(20) NULL,
    [Remark] nvarchar(100) NULL,
    [CreateTime] datetime NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[ReconciliationDetail] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ReconciliationId] bigint NULL,
    [BillDate] datetime NULL,
    [BusinessType] nvarchar(20) NULL,
    [BeforeAmount] money NULL,
    [AfterAmount] money NULL,
    [BackAmount] money NULL,
    [ReceiveAmount] money NULL,
    [Summary] nvarchar(200) NULL
)
GO

CREATE TABLE [dbo].[ReturnBill] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ReturnNo] varchar(50) NULL,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [AddType] int NULL,
    [IsRelevanceOrder] bit NULL,
    [IsBack] bit NULL,
    [ApprovedPriceTotal] decimal(18,2) NULL,
    [InStockOperId] uniqueidentifier NULL,
    [InStockOperName] varchar(100) NULL,
    [ExternalNote] nvarchar(200) NULL,
    [InternalNote] nvarchar(200) NULL,
    [SendCargoDate] datetime NULL,
    [LogisticsCompany] nvarchar(50) NULL,
    [LogisticsNo] nvarchar(50) NULL,
    [ReturnLinkman] nvarchar(50) NULL,
    [ReturnPhone] nvarchar(30) NULL,
    [ReturnAddress] nvarchar(100) NULL,
    [DataState] int NULL,
    [RefundState] int NULL,
    [FlowState] int NULL,
    [CreateDate] datetime NULL,
    [CreateId] uniqueidentifier NULL,
    [CreateName] varchar(100) NULL,
    [LastUpdateDate] datetime NULL,
    [LastUpdateId] uniqueidentifier NULL,
    [LastUpdateName] varchar(100) NULL,
    [CustomerStaffId] uniqueidentifier NULL
)
GO

CREATE TABLE [dbo].[ReturnBillDetail] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ReturnBillId] bigint NULL,
    [RelevanceOutPutId] bigint NULL,
    [ProductId] bigint NULL,
    [InStockId] uniqueidentifier NULL,
    [InStockRoomId] uniqueidentifier NULL,
    [Qty] decimal(18,2) NULL,
    [Conversion] decimal(18,2) NULL,
    [UnitPrice] decimal(18,2) NULL,
    [BaseUnitId] bigint NULL,
    [BaseUnitName] nvarchar(30) NULL,
    [ApprovedPrice] decimal(18,2) NULL,
    [Description] nvarchar(50) NULL,
    [Sort] int NULL,
    [DataState] int NULL
)
GO

CREATE TABLE [dbo].[ReturnBillOperateLog] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ReturnBillId] bigint NULL,
    [OperateId] uniqueidentifier NULL,
    [OperateName] nvarchar(100) NULL,
    [OperateDate] datetime NULL,
    [Category] int NULL,
    [LogNote] nvarchar(max) NULL,
    [DataState] int NULL
)
GO

CREATE TABLE [dbo].[ReturnBillRefundRecord] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ReturnBillId] bigint NULL,
    [ProceedsId] bigint NULL,
    [PaymentNo] nvarchar(50) NULL,
    [RefundType] int NULL,
    [BankName] nvarchar(50) NULL,
    [BankAccountName] nvarchar(100) NULL,
    [BankAccount] varchar(50) NULL,
    [LinkmanName] nvarchar(50) NULL,
    [LinkmanPhone] nvarchar(30) NULL,
    [RefundPrice] decimal(18,2) NULL,
    [RefundDate] datetime NULL,
    [Remark] nvarchar(200) NULL,
    [PaymentState] int NULL,
    [CreateId] uniqueidentifier NULL,
    [CreateName] varchar(100) NULL,
    [CreateDate] datetime NULL,
    [InvalidId] uniqueidentifier NULL,
    [InvalidName] varchar(100) NULL,
    [InvalidDate] datetime NULL
)
GO

CREATE TABLE [dbo].[ReturnOrderData] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [OrderId] bigint NULL,
    [State] int NULL,
    [Remark] nvarchar(1000) NULL,
    [ReturnInformation] nvarchar(200) NULL,
    [ReturnTime] datetime NULL,
    [CreateTime] datetime NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[ReturnOrderLog] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ReturnOrderId] bigint NULL,
    [ManufacturersId] bigint NULL,
    [CreateTime] datetime NULL,
    [Behavior] nvarchar(50) NULL,
    [LogContent] nvarchar(100) NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[ReturnPurchaseOrders] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [SupplierId] uniqueidentifier NULL,
    [ReturnDate] datetime NULL,
    [ReturnNo] nvarchar(50) NULL,
    [Agent] nvarchar(50) NULL,
    [IsRelevanceOrder] bit NULL,
    [ApprovedPriceTotal] decimal(18,2) NULL,
    [OrderState] int NULL,
    [Release] bit NULL,
    [Remark] varchar(500) NULL,
    [Creater] nvarchar(50) NULL,
    [CreaterId] uniqueidentifier NULL,
    [CreateTime] datetime NULL,
    [Modifier] nvarchar(50) NULL,
    [ModifierDate] datetime NULL
)
GO

CREATE TABLE [dbo].[ReturnPurchaseOrdersDetail] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ReturnId] bigint NULL,
    [POId] bigint NULL,
    [OrderNo] int NULL,
    [ProductId] bigint NULL,
    [RoomId] uniqueidentifier NULL,
    [Qty] decimal(18,2) NULL,
    [MarketPrice] decimal(18,2) NULL,
    [Price] decimal(18,2) NULL,
    [ApprovedPrice] decimal(18,2) NULL,
    [UnitId] bigint NULL,
    [MinUnitID] bigint NULL,
    [MinUnitName] nvarchar(10) NULL,
    [MultiUnitConversion] decimal(18,2) NULL,
    [MinUnitQty] decimal(18,2) NULL,
    [MinUnitPrice] decimal(18,2) NULL,
    [Remark] varchar(500) NULL
)
GO

CREATE TABLE [dbo].[SalesPresell] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [Title] varchar(20) NULL,
    [ProductId] bigint NULL,
    [UnitId] bigint NULL,
    [Conversion] decimal(18,2) NULL,
    [StartTime] datetime NULL,
    [EndTime] datetime NULL,
    [PresellPrice] decimal(18,2) NULL,
    [OpenType] int NULL,
    [IsOpen] bit NULL,
    [LevelIds] nvarchar(max) NULL,
    [AttributionAreaIds] nvarchar(max) NULL,
    [CustomerIds] nvarchar(max) NULL,
    [PrevueTime] datetime NULL,
    [TotalNumber] decimal(18,2) NULL,
    [SoldQty] decimal(18,2) NULL,
    [BrushesQty] decimal(18,2) NULL,
    [VirtualQty] decimal(18,2) NULL,
    [MinOrderCount] decimal(18,2) NULL,
    [MaxOrderCount] decimal(18,2) NULL,
    [PaymentMethod] int NULL,
    [EarnestMoney] decimal(18,2) NULL,
    [TailingPeriod] int NULL,
    [IsRefundable] bit NULL,
    [DeliveryDays] int NULL,
    [State] int NULL,
    [ApplyTo] int NULL,
    [Type] int NULL,
    [CreateTime] datetime NULL,
    [Creator] varchar(50) NULL,
    [UpdateTime] datetime NULL,
    [Verifier] varchar(50) NULL,
    [VerifierDate] datetime NULL,
    [ShipmentsStartTime] datetime NULL,
    [ShipmentsEndTime] datetime NULL,
    [OrderIndex] int NULL,
    [AutoCancelType] int NULL,
    [IsAcross] bit NULL,
    [IsAgencyOpen] int NULL,
    [AgencyIds] varchar(max) NULL,
    [PointThreshold] int NULL,
    [CustomerScope] nvarchar(10) NULL
)
GO

CREATE TABLE [dbo].[SalesRecord] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [SalesType] int NULL,
    [ProductId] bigint NULL,
    [OrderId] bigint NULL,
    [CreaTime] datetime NULL,
    [Source] int NULL
)
GO

CREATE TABLE [dbo].[Scene] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [AffiliationId] uniqueidentifier NULL,
    [IsSystem] bit NULL,
    [IsDefault] bit NULL,
    [Name] nvarchar(max) NULL,
    [Parent] uniqueidentifier NULL,
    [OrderIndex] int NULL,
    [LevelNum] int NULL,
    [CreaTime] datetime NULL,
    [IsTop] bit NULL,
    [IsHide] bit NULL
)
GO

CREATE TABLE [dbo].[SceneDefaultImage] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [Category] int NULL,
    [ImageId] bigint NULL,
    [IsSystem] bit NULL
)
GO

CREATE TABLE [dbo].[SceneRename] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [SceneId] uniqueidentifier NULL,
    [Rename] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[SceneTop] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [SceneId] uniqueidentifier NULL,
    [Parent] uniqueidentifier NULL,
    [UpdateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[SecondPageActivity] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [Title] nvarchar(max) NULL,
    [ShortTile] nvarchar(max) NULL,
    [BeginTime] datetime NULL,
    [EndTime] datetime NULL,
    [State] int NULL,
    [CreateTime] datetime NULL,
    [UpdateTime] datetime NULL,
    [Release] bit NULL,
    [Color] nvarchar(max) NULL,
    [ShareBgImg] nvarchar(max) NULL,
    [PageBgImg] nvarchar(max) NULL,
    [IsAcross] bit NULL,
    [IsAgencyOpen] int NULL,
    [AgencyIds] nvarchar(max) NULL,
    [CustomerScope] nvarchar(max) NULL,
    [ShareQRCodeUrl] nvarchar(max) NULL,
    [ShareBgImgKey] nvarchar(max) NULL,
    [ShareBgImgUrl] nvarchar(max) NULL,
    [ShareBgImgOldName] nvarchar(max) NULL,
    [PageBgImgKey] nvarchar(max) NULL,
    [PageBgImgUrl] nvarchar(max) NULL,
    [PageBgImgOldName] nvarchar(max) NULL,
    [SmallQRCodeUrl] nvarchar(max) NULL,
    [SmallQRCodeName] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[SecondPageFloor] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [FloorClass] int NULL,
    [FloorName] varchar(50) NULL,
    [FloorNameImg] varchar(100) NULL,
    [IsShowFloorName] bit NULL,
    [Alignment] varchar(50) NULL,
    [IsShowFloor] bit NULL,
    [TemplateId] int NULL,
    [ImgUrl] varchar(100) NULL,
    [LinkUrl] varchar(1000) NULL,
    [ApplyTo] int NULL,
    [SortNumber] int NULL,
    [CreateTime] datetime NULL,
    [DisplayNum] int NULL,
    [Type] int NULL,
    [ActivityId] bigint NULL
)
GO

CREATE TABLE [dbo].[SecondPageFloorDetail] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [FloorId] bigint NULL,
    [ItemId] varchar(50) NULL,
    [ImgUrl] varchar(100) NULL,
    [LinkUrl] varchar(1000) NULL,
    [SortNumber] int NULL,
    [Type] int NULL,
    [Flag] int NULL,
    [ImgText] varchar(100) NULL
)
GO

CREATE TABLE [dbo].[SecondPageFloorDetailDraft] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [FloorId] bigint NULL,
    [ItemId] varchar(50) NULL,
    [ImgUrl] varchar(100) NULL,
    [LinkUrl] varchar(1000) NULL,
    [SortNumber] int NULL,
    [Type] int NULL,
    [Flag] int NULL,
    [ImgText] varchar(100) NULL
)
GO

CREATE TABLE [dbo].[SecondPageFloorDraft] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [FloorClass] int NULL,
    [FloorName] varchar(50) NULL,
    [FloorNameImg] varchar(100) NULL,
    [IsShowFloorName] bit NULL,
    [Alignment] varchar(50) NULL,
    [IsShowFloor] bit NULL,
    [TemplateId] int NULL,
    [ImgUrl] varchar(100) NULL,
    [LinkUrl] varchar(1000) NULL,
    [Color] varchar(50) NULL,
    [ApplyTo] int NULL,
    [SortNumber] int NULL,
    [CreateTime] datetime NULL,
    [DisplayNum] int NULL,
    [Type] int NULL,
    [ActivityId] bigint NULL
)
GO

CREATE TABLE [dbo].[ShareData] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [AccountId] uniqueidentifier NULL,
    [ProductId] bigint NULL,
    [CreateTime] datetime NULL,
    [Source] int NULL,
    [SalesType] int NULL,
    [ItemId] bigint NULL
)
GO

CREATE TABLE [dbo].[ShareOtherData] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [AccountId] uniqueidentifier NULL,
    [ItemId] nvarchar(max) NULL,
    [Source] int NULL,
    [Type] int NULL,
    [Remark] nvarchar(max) NULL,
    [CreateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[ShopAddress] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [ShopName] nvarchar(max) NULL,
    [Address] nvarchar(max) NULL,
    [Longitude] nvarchar(max) NULL,
    [Latitude] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[ShopCategory] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [Name] nvarchar(max) NULL,
    [ProductCategoryId] nvarchar(max) NULL,
    [OrderIndex] int NULL,
    [Release] bit NULL,
    [ProductCategoryName] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[ShopLabel] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [Name] nvarchar(50) NULL,
    [LabelColor] nvarchar(50) NULL,
    [LabelOpacity] nvarchar(50) NULL,
    [OrderIndex] int NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[ShoppingCartData] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ProductCustomerId] uniqueidentifier NULL,
    [CouponPrice] decimal(18,2) NULL,
    [SalesPresellId] bigint NULL,
    [IsParticipatePromotion] bit NULL,
    [MinUnitConvertValue] nvarchar(max) NULL,
    [IsMinUnit] bit NULL,
    [IsSelect] bit NULL,
    [IsOneMore] bit NULL,
    [IsSelectGift] bit NULL,
    [PromotionCheck] nvarchar(max) NULL,
    [ProductPromotionflag] nvarchar(max) NULL,
    [CategoryName] nvarchar(max) NULL,
    [PName] nvarchar(max) NULL,
    [MarkPrice] decimal(18,2) NULL,
    [LabelContent] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [UnitName] nvarchar(max) NULL,
    [BrandName] nvarchar(max) NULL,
    [CustomerName] nvarchar(max) NULL,
    [SaveImgName] nvarchar(max) NULL,
    [ImgNameUrl] nvarchar(max) NULL,
    [RuleName] nvarchar(max) NULL,
    [SpeName] nvarchar(max) NULL,
    [OldPrice] decimal(18,2) NULL,
    [TotalDiscountPrice] decimal(18,2) NULL,
    [IsPromotionedChangePrice] bit NULL,
    [ProductPriceChangePrice] decimal(18,2) NULL,
    [ProductPrice] decimal(18,2) NULL,
    [ProductCombinedPrice] decimal(18,2) NULL,
    [CombinedPrice] decimal(18,2) NULL,
    [DistributionPrice] decimal(18,2) NULL,
    [OldSumPrice] decimal(18,2) NULL,
    [NewSumPrice] decimal(18,2) NULL,
    [IsOrderParticipatePromotion] bit NULL,
    [ProductPromotionOrderPrice] decimal(18,2) NULL,
    [PromotionOrderPrice] decimal(18,2) NULL,
    [OrderProName] nvarchar(max) NULL,
    [ProductCode] nvarchar(max) NULL,
    [IsGift] bit NULL,
    [ModleNum] nvarchar(max) NULL,
    [IsAllowReceiveTime] bit NULL,
    [SpecsName] nvarchar(max) NULL,
    [IsReplaceSpec] bit NULL,
    [IsUnEnable] bit NULL,
    [LoadingFee] decimal(18,2) NULL,
    [TotalLoadingFee] decimal(18,2) NULL,
    [ShopAffidataId] uniqueidentifier NULL,
    [ShopName] nvarchar(max) NULL,
    [IsSalesPresell] bit NULL,
    [IsSoldOut] bit NULL,
    [PresellEndTime] datetime NULL,
    [PresellStartTime] datetime NULL,
    [PresellState] int NULL,
    [PresellType] int NULL,
    [SecondKillPointWarning] nvarchar(max) NULL,
    [IsAcross] bit NULL,
    [CustomerId] uniqueidentifier NULL,
    [ProductId] bigint NULL,
    [Count] decimal(18,2) NULL,
    [CreateTime] datetime NULL,
    [Release] bit NULL,
    [SortNumber] int NULL,
    [UnitId] bigint NULL,
    [UnitCount] decimal(18,2) NULL,
    [Conversion] decimal(18,2) NULL,
    [Remark] nvarchar(max) NULL,
    [CustomSpecs] nvarchar(max) NULL,
    [LiveId] bigint NULL
)
GO

CREATE TABLE [dbo].[ShoppingCartShareRecord] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [AccountId] uniqueidentifier NULL,
    [ProductJsonStr] nvarchar(max) NULL,
    [Type] int NULL,
    [CreateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[ShortUrl] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Url] nvarchar(max) NULL,
    [Type] int NULL,
    [CreateTime] datetime NULL,
    [ExpiringTime] datetime NULL
)
GO

CREATE TABLE [dbo].[SMSLog] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [SendTime] datetime NULL,
    [SendContent] varchar(500) NULL,
    [Received] varchar(50) NULL,
    [Result] varchar(50) NULL,
    [State] int NULL,
    [Times] int NULL,
    [Description] varchar(50) NULL,
    [ActionCode] varchar(50) NULL,
    [ActionName] varchar(50) NULL
)
GO

CREATE TABLE [dbo].[SMSTemplate] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [TemplateCode] varchar(50) NULL,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [Title] varchar(100) NULL,
    [MsgContent] varchar(200) NULL,
    [Creater] varchar(200) NULL,
    [CreateTime] datetime NULL,
    [Modifier] varchar(200) NULL,
    [UpdateTime] datetime NULL,
    [Release] bit NULL,
    [Description] varchar(500) NULL
)
GO

CREATE TABLE [dbo].[SpaceData] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [Name] nvarchar(max) NULL,
    [OrderIndex] int NULL,
    [IsAgency] bit NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[Staff_role_mid] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PowerNo] bigint NULL,
    [StaffId] uniqueidentifier NULL,
    [PowerRoleId] bigint NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[StaffData] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [Account] nvarchar(50) NULL,
    [Password] nvarchar(50) NULL,
    [Name] nvarchar(50) NULL,
    [DepartmentId] bigint NULL,
    [Position] nvarchar(50) NULL,
    [Phone] nvarchar(50) NULL,
    [Email] nvarchar(100) NULL,
    [QQ] nvarchar(50) NULL,
    [Isban] bit NULL,
    [CreateTime] datetime NULL,
    [CustomerIds] nvarchar(max) NULL,
    [Release] bit NULL,
    [ParentId] uniqueidentifier NULL,
    [Parent] bigint NULL,
    [AccountType] int NULL,
    [LevelNum] int NULL,
    [DepartmentIds] nvarchar(max) NULL,
    [LevelIds] nvarchar(max) NULL,
    [HeadImg] nvarchar(500) NULL,
    [IsCustomerService] bit NULL,
    [CustomerServiceName] nvarchar(50) NULL,
    [WxCardQR] nvarchar(200) NULL,
    [KFUrl] nvarchar(200) NULL
)
GO

CREATE TABLE [dbo].[Stock] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [RoomName] nvarchar(max) NULL,
    [StockInDetailId] uniqueidentifier NULL,
    [CustomContent] nvarchar(max) NULL,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [RoomId] uniqueidentifier NULL,
    [ProductId] bigint NULL,
    [StockQty] decimal(18,2) NULL DEFAULT 0,
    [FactQty] decimal(18,2) NULL DEFAULT 0,
    [SafeQty] decimal(18,2) NULL DEFAULT 0,
    [HighQty] decimal(18,2) NULL DEFAULT 0,
    [LowQty] decimal(18,2) NULL DEFAULT 0,
    [InTransitQty] decimal(18,2) NULL DEFAULT 0,
    [Price] decimal(18,2) NULL DEFAULT 0,
    [State] int NULL,
    [Remark] nvarchar(max) NULL,
    [UpdateTime] datetime NULL DEFAULT getdate(),
    [CreateTime] datetime NULL DEFAULT getdate(),
    [Release] bit NULL,
    [CustomSafeQty] decimal(18,2) NULL DEFAULT 0
)
GO

CREATE TABLE [dbo].[StockIn] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [BillId] uniqueidentifier NULL,
    [BillNo] nvarchar(50) NULL,
    [BillDate] datetime NULL,
    [BillTypeId] int NULL,
    [BillStatusId] int NULL,
    [RoomId] uniqueidentifier NULL,
    [SupplierId] uniqueidentifier NULL,
    [OrderId] bigint NULL,
    [Remark] varchar(400) NULL,
    [CreateMan] varchar(20) NULL,
    [CreateTime] datetime NULL,
    [Release] bit NULL,
    [IsSupplierOrder] bit NULL,
    [SupplierLogisticId] bigint NULL
)
GO

CREATE TABLE [dbo].[StockInCustomSpec] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [OpmId] bigint NULL,
    [StockInQty] decimal(18,2) NULL,
    [StockInState] int NULL,
    [RoomId] uniqueidentifier NULL,
    [Remark] nvarchar(max) NULL,
    [CreateTime] datetime NULL,
    [Release] bit NULL,
    [OrderId] bigint NULL,
    [OrderNo] nvarchar(max) NULL,
    [ProductId] bigint NULL,
    [OrderCount] decimal(18,2) NULL,
    [UnitCount] decimal(18,2) NULL,
    [UnitId] bigint NULL,
    [UnitName] nvarchar(max) NULL,
    [Conversion] decimal(18,2) NULL,
    [Price] decimal(18,2) NULL,
    [CustomSpecs] nvarchar(max) NULL,
    [ProductCode] nvarchar(max) NULL,
    [ProductName] nvarchar(max) NULL,
    [ProductCustomerId] uniqueidentifier NULL,
    [AffiliationId] nvarchar(max) NULL,
    [ModelNum] nvarchar(max) NULL,
    [ImgName] nvarchar(max) NULL,
    [CustomerName] nvarchar(max) NULL,
    [StockOutState] int NULL,
    [StockUnitId] bigint NULL,
    [StockUnitName] nvarchar(max) NULL,
    [RoomName] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[StockInDetail] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [BillId] uniqueidentifier NULL,
    [RowNo] int NULL,
    [RoomId] uniqueidentifier NULL,
    [ProductId] bigint NULL,
    [OrderId] bigint NULL,
    [Qty] decimal(18,2) NULL,
    [Price] decimal(18,2) NULL,
    [Remark] varchar(400) NULL,
    [IsCustomized] bit NULL,
    [CustomContent] varchar(500) NULL,
    [CustomeOutQty] decimal(18,2) NULL
)
GO

CREATE TABLE [dbo].[StockInventory] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [BillId] uniqueidentifier NULL,
    [BillNo] nvarchar(50) NULL,
    [BillDate] datetime NULL,
    [BillName] varchar(90) NULL,
    [BillTypeId] int NULL,
    [BillStatusId] int NULL,
    [RoomId] uniqueidentifier NULL,
    [Remark] varchar(400) NULL,
    [InventoryMan] varchar(20) NULL,
    [CreateMan] varchar(20) NULL,
    [CreateTime] datetime NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[StockInventoryDetail] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [BillId] uniqueidentifier NULL,
    [RowNo] int NULL,
    [RoomId] uniqueidentifier NULL,
    [ProductId] bigint NULL,
    [OldQty] decimal(18,2) NULL,
    [NewQty] decimal(18,2) NULL,
    [ModifyQty] decimal(18,2) NULL,
    [Remark] varchar(400) NULL,
    [SpectId] bigint NULL DEFAULT 0
)
GO

CREATE TABLE [dbo].[stockOrder] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [CustomerId] uniqueidentifier NULL,
    [OrderId] bigint NULL,
    [ProductId] bigint NULL,
    [RoomId] uniqueidentifier NULL,
    [StockQty] decimal(18,2) NULL
)
GO

CREATE TABLE [dbo].[StockOut] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [BillId] uniqueidentifier NULL,
    [BillNo] varchar(20) NULL,
    [BillDate] datetime NULL,
    [BillTypeId] int NULL,
    [BillStatusId] int NULL,
    [RoomId] uniqueidentifier NULL,
    [SupplierId] uniqueidentifier NULL,
    [OrderId] bigint NULL,
    [LogisticsId] bigint NULL,
    [ErpOutOrderNo] nvarchar(50) NULL,
    [Remark] varchar(400) NULL,
    [CreateMan] varchar(20) NULL,
    [CreateTime] datetime NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[StockOutDetail] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [BillId] uniqueidentifier NULL,
    [RowNo] int NULL,
    [RoomId] uniqueidentifier NULL,
    [OrderId] bigint NULL,
    [ProductId] bigint NULL,
    [Qty] decimal(18,2) NULL,
    [Price] decimal(18,2) NULL,
    [Remark] nvarchar(max) NULL,
    [StockInDetailId] uniqueidentifier NULL
)
GO

CREATE TABLE [dbo].[StockRecord] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [CreateTime] datetime NULL,
    [ProductId] bigint NULL,
    [StockRoomId] uniqueidentifier NULL,
    [StockQty] decimal(18,2) NULL,
    [OldStockQty] decimal(18,2) NULL,
    [Type] int NULL,
    [Remark] nvarchar(max) NULL,
    [Source] int NULL,
    [Creater] nvarchar(max) NULL,
    [OrderNo] nvarchar(max) NULL,
    [ProductName] nvarchar(max) NULL,
    [CustomerName] nvarchar(max) NULL,
    [ProductCode] nvarchar(max) NULL,
    [ModelNum] nvarchar(max) NULL,
    [ImgName] nvarchar(max) NULL,
    [ProductCustomerId] uniqueidentifier NULL,
    [CustomType] int NULL DEFAULT 0,
    [IsFromSupply] bit NULL DEFAULT 0,
    [SupplierId] uniqueidentifier NULL
)
GO

CREATE TABLE [dbo].[StockRoom] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [RoomNo] nvarchar(max) NULL,
    [RoomName] nvarchar(max) NULL,
    [RoomSize] int NULL,
    [AreaId] bigint NULL,
    [Address] nvarchar(max) NULL,
    [StoreManager] nvarchar(max) NULL,
    [Remark] nvarchar(max) NULL,
    [Release] bit NULL,
    [IsDefault] bit NULL
)
GO

CREATE TABLE [dbo].[StockSetting] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [ProductId] bigint NULL,
    [Lower] decimal(18,2) NULL,
    [Upper] decimal(18,2) NULL,
    [Safe] decimal(18,2) NULL,
    [CreateTime] datetime NULL,
    [UpdateTime] datetime NULL,
    [Remark] varchar(50) NULL,
    [Creater] varchar(50) NULL,
    [Modifier] varchar(50) NULL,
    [Type] int NULL,
    [Release] bit NULL,
    [StockQty] decimal(18,2) NULL,
    [PurchaseIntransitQty] decimal(18,2) NULL DEFAULT 0,
    [SafeType] int NULL DEFAULT 0,
    [SafeLatestDay] int NULL DEFAULT 0,
    [SafeWeight] decimal(18,2) NULL DEFAULT 0,
    [SafeCalTime] datetime NULL,
    [FactQty] decimal(18,2) NULL DEFAULT 0
)
GO

CREATE TABLE [dbo].[StockTransfer] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [StockTransferNo] varchar(50) NULL,
    [OutStockRoomId] uniqueidentifier NULL,
    [InStockRoomId] uniqueidentifier NULL,
    [OutDateTime] datetime NULL,
    [Creater] varchar(50) NULL,
    [Operator] varchar(50) NULL,
    [Description] varchar(500) NULL,
    [CreateTime] datetime NULL,
    [State] int NULL,
    [Verifier] varchar(50) NULL,
    [VerifierDateTime] datetime NULL,
    [OutStockNo] varchar(50) NULL,
    [InStockNo] varchar(50) NULL
)
GO

CREATE TABLE [dbo].[StockTransferDetail] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [StockTransferId] bigint NULL,
    [ProductId] bigint NULL,
    [Qty] decimal(18,2) NULL,
    [Description] varchar(50) NULL
)
GO

CREATE TABLE [dbo].[StockVirtual] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [ProductId] bigint NULL,
    [InventoryQty] decimal(18,2) NULL,
    [StockRoomId] uniqueidentifier NULL,
    [CreateTime] datetime NULL,
    [UpdateTime] datetime NULL,
    [Remark] nvarchar(max) NULL,
    [Creater] nvarchar(max) NULL,
    [Modifier] nvarchar(max) NULL,
    [Release] bit NULL,
    [VirtualQty] decimal(18,2) NULL
)
GO

CREATE TABLE [dbo].[StyleData] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [Name] nvarchar(max) NULL,
    [OrderIndex] int NULL,
    [IsAgency] bit NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[Supplier] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [RePassword] nvarchar(max) NULL,
    [SupplierProductCount] int NULL,
    [SupplyProductCount] int NULL,
    [ShopName] nvarchar(max) NULL,
    [ShopCategoryId] nvarchar(max) NULL,
    [ShopCategoryName] nvarchar(max) NULL,
    [ShopLabelId] nvarchar(max) NULL,
    [ShopLabelName] nvarchar(max) NULL,
    [ShopLogo] nvarchar(max) NULL,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [SupplierCode] nvarchar(max) NULL,
    [SupplierName] nvarchar(max) NULL,
    [Province] int NULL,
    [City] int NULL,
    [Area] int NULL,
    [Address] nvarchar(max) NULL,
    [Zipcode] nvarchar(max) NULL,
    [Release] bit NULL,
    [LinkmanName] nvarchar(max) NULL,
    [LinkmanPhone] nvarchar(max) NULL,
    [Mobile] nvarchar(max) NULL,
    [Email] nvarchar(max) NULL,
    [Remark] nvarchar(max) NULL,
    [Account] nvarchar(max) NULL,
    [Password] nvarchar(max) NULL,
    [IsBan] bit NULL,
    [HeadImg] nvarchar(max) NULL,
    [CustomerServiceName] nvarchar(max) NULL,
    [IsFromSupply] bit NULL,
    [BanRemark] nvarchar(max) NULL,
    [PayMethodName] nvarchar(max) NULL,
    [IsBanByThird] bit NULL,
    [CommissionPercent] decimal(18,2) NULL,
    [ConcernQty] int NULL,
    [VirtualQty] int NULL,
    [IsProductNoAudit] bit NULL,
    [IsShopNoAudit] bit NULL,
    [IsChange] bit NULL,
    [CreateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[SupplierDataUpdate] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [AgencyId] uniqueidentifier NULL,
    [ItemId] nvarchar(50) NULL,
    [Category] int NULL,
    [OperationType] int NULL,
    [CreateTime] datetime NULL,
    [Remark] nvarchar(100) NULL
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

CREATE TABLE [dbo].[SupplierOrderOutput] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [OrderId] bigint NULL,
    [ProductId] bigint NULL,
    [RoomId] uniqueidentifier NULL,
    [OutputCount] decimal(18,2) NULL,
    [OrderIndex] int NULL,
    [IsGift] bit NULL,
    [Remark] nvarchar(100) NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[SupplierProduct] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [AffiliationId] nvarchar(50) NULL,
    [ProductCode] nvarchar(50) NULL,
    [Barcode] nvarchar(50) NULL,
    [MarketPrice] money NULL,
    [CostPrice] money NULL,
    [IsPutaway] bit NULL,
    [Name] nvarchar(50) NULL,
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
    [ImgName] nvarchar(50) NULL,
    [ImgHash] varchar(1000) NULL,
    [IsUnit] bit NULL,
    [IsUnit1] bit NULL,
    [Unit1Id] bigint NULL,
    [Conversion1] decimal(18,2) NULL,
    [IsUnit2] bit NULL,
    [Unit2Id] bigint NULL,
    [Conversion2] decimal(18,2) NULL,
    [PackingId] bigint NULL,
    [Weight] decimal(18,2) NULL,
    [IsMatch] bit NULL,
    [AttributionTemplateId] bigint NULL,
    [Keyword2] nvarchar(500) NULL,
    [CustomerId] uniqueidentifier NULL,
    [MultipleCategoryId] nvarchar(4000) NULL,
    [NotifyState] int NULL,
    [Notifier] nvarchar(50) NULL,
    [NotifyTime] datetime NULL,
    [NotifyType] int NULL,
    [AuditState] int NULL,
    [Auditor] nvarchar(50) NULL,
    [AuditTime] datetime NULL,
    [StockQty] decimal(18,2) NULL,
    [IsOwn] bit NULL,
    [AuditRemark] nvarchar(1000) NULL,
    [ShopCategoryId] nvarchar(4000) NULL,
    [CommissionPercent] decimal(18,2) NULL,
    [DeliverSaleQty] decimal(18,2) NULL,
    [DeliverStockQty] decimal(18,2) NULL,
    [DeliverVirtualSaleQty] decimal(18,2) NULL
)
GO

CREATE TABLE [dbo].[SupplierProductCustomItemData] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ProductId] bigint NULL,
    [AttributeId] bigint NULL,
    [Name] nvarchar(max) NULL,
    [Value] nvarchar(max) NULL,
    [Release] bit NULL,
    [OrderIndex] int NULL
)
GO

CREATE TABLE [dbo].[SupplierProductRecord] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [SupplierId] uniqueidentifier NULL,
    [ItemId] nvarchar(max) NULL,
    [Category] int NULL,
    [OperationType] int NULL,
    [CreateTime] datetime NULL,
    [Remark] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[SupplierStock] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [RoomId] uniqueidentifier NULL,
    [ProductId] bigint NULL,
    [StockQty] decimal(18,2) NULL,
    [FactQty] decimal(18,2) NULL,
    [SafeQty] decimal(18,2) NULL,
    [HighQty] decimal(18,2) NULL,
    [LowQty] decimal(18,2) NULL,
    [Price] decimal(18,2) NULL,
    [State] int NULL,
    [Remark] varchar(400) NULL,
    [UpdateTime] datetime NULL,
    [CreateTime] datetime NULL,
    [Release] bit NULL,
    [InTransitQty] decimal(18,2) NULL,
    [CustomSafeQty] decimal(18,2) NULL
)
GO

CREATE TABLE [dbo].[SupplierStockIn] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [BillId] uniqueidentifier NULL,
    [BillNo] nvarchar(50) NULL,
    [BillDate] datetime NULL,
    [BillTypeId] int NULL,
    [BillStatusId] int NULL,
    [RoomId] uniqueidentifier NULL,
    [SupplierId] uniqueidentifier NULL,
    [Remark] varchar(400) NULL,
    [CreateMan] varchar(20) NULL,
    [CreateTime] datetime NULL,
    [Release] bit NULL,
    [OrderId] bigint NULL,
    [IsSupplierOrder] bit NULL,
    [SupplierLogisticId] bigint NULL
)
GO

CREATE TABLE [dbo].[SupplierStockInDetail] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [BillId] uniqueidentifier NULL,
    [RowNo] int NULL,
    [RoomId] uniqueidentifier NULL,
    [ProductId] bigint NULL,
    [SpectId] bigint NULL,
    [Qty] decimal(18,2) NULL,
    [Price] decimal(18,2) NULL,
    [Remark] varchar(400) NULL,
    [OrderId] bigint NULL,
    [IsCustomized] bit NULL,
    [CustomContent] varchar(500) NULL,
    [CustomeOutQty] decimal(18,2) NULL
)
GO

CREATE TABLE [dbo].[SupplierStockInventory] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [BillId] uniqueidentifier NULL,
    [BillNo] nvarchar(50) NULL,
    [BillDate] datetime NULL,
    [BillName] varchar(90) NULL,
    [BillTypeId] int NULL,
    [BillStatusId] int NULL,
    [RoomId] uniqueidentifier NULL,
    [Remark] varchar(400) NULL,
    [InventoryMan] varchar(20) NULL,
    [CreateMan] varchar(20) NULL,
    [CreateTime] datetime NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[SupplierStockInventoryDetail] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [BillId] uniqueidentifier NULL,
    [RowNo] int NULL,
    [RoomId] uniqueidentifier NULL,
    [ProductId] bigint NULL,
    [OldQty] decimal(18,2) NULL,
    [NewQty] decimal(18,2) NULL,
    [ModifyQty] decimal(18,2) NULL,
    [Remark] varchar(400) NULL
)
GO

CREATE TABLE [dbo].[SupplierStockOut] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [BillId] uniqueidentifier NULL,
    [BillNo] varchar(20) NULL,
    [BillDate] datetime NULL,
    [BillTypeId] int NULL,
    [BillStatusId] int NULL,
    [RoomId] uniqueidentifier NULL,
    [SupplierId] uniqueidentifier NULL,
    [OrderId] bigint NULL,
    [Remark] varchar(400) NULL,
    [CreateMan] varchar(20) NULL,
    [CreateTime] datetime NULL,
    [Release] bit NULL,
    [LogisticsId] bigint NULL,
    [ErpOutOrderNo] nvarchar(50) NULL
)
GO

CREATE TABLE [dbo].[SupplierStockOutDetail] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [BillId] uniqueidentifier NULL,
    [RowNo] int NULL,
    [RoomId] uniqueidentifier NULL,
    [OrderId] bigint NULL,
    [ProductId] bigint NULL,
    [SpectId] bigint NULL,
    [Qty] decimal(18,2) NULL,
    [Price] decimal(18,2) NULL,
    [Remark] nvarchar(max) NULL,
    [StockInDetailId] uniqueidentifier NULL
)
GO

CREATE TABLE [dbo].[SupplierStockRecord] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [CreateTime] datetime NULL,
    [ProductId] bigint NULL,
    [StockRoomId] uniqueidentifier NULL,
    [StockQty] decimal(18,2) NULL,
    [OldStockQty] decimal(18,2) NULL,
    [Type] int NULL,
    [Remark] nvarchar(max) NULL,
    [Source] int NULL,
    [Creater] nvarchar(max) NULL,
    [OrderNo] nvarchar(max) NULL,
    [ProductName] nvarchar(max) NULL,
    [ProductCode] nvarchar(max) NULL,
    [ModelNum] nvarchar(max) NULL,
    [ImgName] nvarchar(max) NULL,
    [ProductCustomerId] uniqueidentifier NULL,
    [RoomName] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[SupplierStockRoom] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [RoomNo] nvarchar(max) NULL,
    [RoomName] nvarchar(max) NULL,
    [RoomSize] int NULL,
    [AreaId] bigint NULL,
    [Address] nvarchar(max) NULL,
    [StoreManager] nvarchar(max) NULL,
    [Remark] nvarchar(max) NULL,
    [Release] bit NULL,
    [IsDefault] bit NULL,
    [CreateTime] datetime NULL,
    [Creater] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[SurpassSaleProduct] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [AffiliationId] uniqueidentifier NULL,
    [ProductId] bigint NULL,
    [CreateTime] datetime NULL,
    [Remark] nvarchar(max) NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[SysFlowStep] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [CustomerId] uniqueidentifier NULL,
    [StepValue] nvarchar(20) NULL,
    [StepName] nvarchar(50) NULL,
    [StepIndex] int NULL,
    [StepDesc] nvarchar(50) NULL,
    [FlowType] nvarchar(50) NULL,
    [IsEnabled] bit NULL,
    [DataState] int NULL,
    [CreateTime] datetime NULL,
    [CreateId] uniqueidentifier NULL,
    [CreateName] varchar(100) NULL,
    [LastUpdateDate] datetime NULL,
    [LastUpdateId] uniqueidentifier NULL,
    [LastUpdateName] varchar(100) NULL
)
GO

CREATE TABLE [dbo].[SysNotice] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [QuarazoDataId] uniqueidentifier NULL,
    [Title] nvarchar(max) NULL,
    [Content] nvarchar(max) NULL,
    [CreateTime] datetime NULL,
    [Creater] nvarchar(max) NULL,
    [Type] bigint NULL,
    [CreateTimeStr] nvarchar(max) NULL,
    [TargetUserId] nvarchar(max) NULL,
    [SendUserId] uniqueidentifier NULL,
    [Remark] nvarchar(max) NULL,
    [UpdateTime] datetime NULL,
    [Release] bit NULL,
    [IsPopup] bit NULL,
    [TypeName] nvarchar(max) NULL,
    [IsReadCount] int NULL
)
GO

CREATE TABLE [dbo].[SysNoticeRead] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [SysNoticeId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [CreateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[SysNoticeType] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [QuarazoDataId] uniqueidentifier NULL,
    [Name] nvarchar(50) NULL,
    [OrderIndex] int NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[SystemNoticeRead] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [SysNoticeId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [CreateTime] datetime NULL,
    [Type] int NULL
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

CREATE TABLE [dbo].[SystemSetting] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [Code] varchar(50) NULL,
    [Name] varchar(250) NULL,
    [Caption] varchar(50) NULL,
    [ParentId] uniqueidentifier NULL,
    [Value] varchar(400) NULL,
    [Value2] varchar(1000) NULL,
    [Value3] varchar(400) NULL,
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

CREATE TABLE [dbo].[TableColumn] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [TableId] bigint NULL,
    [TableName] varchar(50) NULL,
    [FieldName] varchar(50) NULL,
    [FieldCaption] varchar(50) NULL,
    [FieldCaptionEN] varchar(50) NULL,
    [ColumnWidth] int NULL,
    [IsSortable] bit NULL,
    [IsOptional] bit NULL,
    [IsShow] bit NULL,
    [SortNumber] int NULL
)
GO

CREATE TABLE [dbo].[TableColumnUse] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [AccountId] uniqueidentifier NULL,
    [TableId] bigint NULL,
    [TableName] varchar(50) NULL,
    [FieldName] varchar(50) NULL,
    [FieldCaption] varchar(50) NULL,
    [FieldCaptionEN] varchar(50) NULL,
    [ColumnWidth] int NULL,
    [IsShow] bit NULL,
    [IsSortable] bit NULL,
    [IsOptional] bit NULL,
    [SortNumber] int NULL,
    [Remark] varchar(50) NULL
)
GO

CREATE TABLE [dbo].[TransactionRequestRecord] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [QuarazoDataId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [OrderId] bigint NULL,
    [PayMemtNo] varchar(50) NULL,
    [CreateTime] datetime NULL,
    [PayId] varchar(50) NULL,
    [PayType] int NULL,
    [Remark] nvarchar(50) NULL,
    [PayDes] nvarchar(50) NULL,
    [Sence] int NULL,
    [PayAmount] decimal(18,2) NULL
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

CREATE TABLE [dbo].[VisitConclusion] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [QuarazoDataId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [NextVisitTime] datetime NULL,
    [Conclusion] nvarchar(150) NULL,
    [IsRemind] bit NULL,
    [RemindTime] datetime NULL,
    [RemindInterval] int NULL,
    [IntervalUnit] int NULL,
    [VisitCustomerId] uniqueidentifier NULL,
    [Creater] uniqueidentifier NULL,
    [CreateTime] datetime NULL,
    [Modifier] uniqueidentifier NULL,
    [UpdateTime] datetime NULL,
    [Release] bit NULL,
    [LastRemindTime] datetime NULL,
    [CooperationIntention] int NULL,
    [VisitRecordId] uniqueidentifier NULL
)
GO

CREATE TABLE [dbo].[VisitorLoginRecord] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [Account] nvarchar(max) NULL,
    [Remark] nvarchar(max) NULL,
    [LoginSource] int NULL,
    [LoginTime] datetime NULL,
    [BindDisMemeberId] bigint NULL,
    [CustomerRole] int NULL
)
GO

CREATE TABLE [dbo].[VisitorRecord] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [ManuId] uniqueidentifier NULL,
    [ProductId] bigint NULL,
    [ProductCode] nvarchar(max) NULL,
    [MarketPrice] decimal(18,2) NULL,
    [UnitName] nvarchar(max) NULL,
    [ModelNum] nvarchar(max) NULL,
    [ImgName] nvarchar(max) NULL,
    [ProductName] nvarchar(max) NULL,
    [LastVisitTime] datetime NULL,
    [ProductCustomerId] uniqueidentifier NULL,
    [IsReturn] bit NULL,
    [VisitDate] datetime NULL,
    [VisitTime] datetime NULL,
    [Source] int NULL,
    [CreateTime] datetime NULL,
    [SupplierId] uniqueidentifier NULL,
    [IsFromSupply] bit NULL,
    [ImgNameUrl] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[VisitorReturnRecord] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [ProductId] bigint NULL,
    [CreateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[VisitPlan] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [QuarazoDataId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [VisitTime] datetime NULL,
    [PlanContent] nvarchar(150) NULL,
    [IsRemind] bit NULL,
    [RemindTime] datetime NULL,
    [RemindInterval] int NULL,
    [IntervalUnit] int NULL,
    [VisitCustomerId] uniqueidentifier NULL,
    [Creater] uniqueidentifier NULL,
    [CreateTime] datetime NULL,
    [Modifier] uniqueidentifier NULL,
    [UpdateTime] datetime NULL,
    [Release] bit NULL,
    [IsVisit] int NULL,
    [LastRemindTime] datetime NULL
)
GO

CREATE TABLE [dbo].[VisitRecords] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [QuarazoDataId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [VisitTime] datetime NULL,
    [VisitAddress] nvarchar(150) NULL,
    [VisitImg] nvarchar(150) NULL,
    [VisitState] int NULL,
    [SignbackTime] datetime NULL,
    [PlanId] bigint NULL,
    [VisitCustomerId] uniqueidentifier NULL,
    [Creater] uniqueidentifier NULL,
    [CreateTime] datetime NULL,
    [Modifier] uniqueidentifier NULL,
    [UpdateTime] datetime NULL,
    [Release] bit NULL,
    [PlanTime] datetime NULL,
    [Remark] nvarchar(200) NULL
)
GO

CREATE TABLE [dbo].[WarehouseData] (
    [id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [manufacturersId] bigint NULL,
    [name] nvarchar(max) NULL,
    [warehouseNo] nvarchar(max) NULL,
    [address] nvarchar(max) NULL,
    [isDefault] bit NULL,
    [release] bit NULL
)
GO

CREATE TABLE [dbo].[WeixPayLog] (
    [WeixPayLogId] uniqueidentifier NOT NULL PRIMARY KEY,
    [OrderId] bigint NULL,
    [Buyer_code] nvarchar(100) NULL,
    [CustomerId] uniqueidentifier NULL,
    [Buyer_Pay_amount] decimal(18,2) NULL,
    [Total_amount] decimal(18,2) NULL,
    [Trade_no] nvarchar(50) NULL,
    [LogDate] datetime NULL,
    [Msg] nvarchar(500) NULL,
    [Code] varchar(50) NULL,
    [ProceedsId] bigint NULL,
    [Transaction_id] nvarchar(50) NULL,
    [ManufacturersId] uniqueidentifier NULL
)
GO

CREATE TABLE [dbo].[WeixPlayConfig] (
    [WeixPayConfigId] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [AppId] nvarchar(100) NULL,
    [MCHID] nvarchar(50) NULL,
    [Wkey] nvarchar(200) NULL,
    [Appsecret] nvarchar(500) NULL,
    [SSLCERT_PATH] nvarchar(50) NULL,
    [SSLCERT_PASSWORD] nvarchar(50) NULL,
    [CreateDate] datetime NULL,
    [Creater] nvarchar(10) NULL,
    [Iseffective] int NULL,
    [Sub_mch_id] nvarchar(50) NULL,
    [MchType] int NULL
)
GO

CREATE TABLE [dbo].[WeixPublicNum] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [PublicName] varchar(50) NULL,
    [AppId] nvarchar(100) NULL,
    [Uin] nvarchar(50) NULL,
    [Appsecret] nvarchar(500) NULL,
    [CreateDate] datetime NULL,
    [AccessToken] nvarchar(max) NULL,
    [JSTicket] nvarchar(max) NULL,
    [AccessExpires] nvarchar(max) NULL,
    [JSAccessExpires] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[WholeHouse] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [Title] nvarchar(max) NULL,
    [StyleId] bigint NULL,
    [DesignerName] nvarchar(max) NULL,
    [DesignerImg] nvarchar(max) NULL,
    [Describe] nvarchar(max) NULL,
    [Release] bit NULL,
    [Creater] nvarchar(max) NULL,
    [CreateTime] datetime NULL,
    [Modifier] nvarchar(max) NULL,
    [UpdateTime] datetime NULL,
    [VRUrl] nvarchar(max) NULL,
    [OrderIndex] int NULL,
    [StyleName] nvarchar(max) NULL,
    [ProgrammeCount] int NULL,
    [WholeHousePrice] decimal(18,2) NULL
)
GO

CREATE TABLE [dbo].[WholeHouseImage] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [WId] bigint NULL,
    [SaveName] nvarchar(max) NULL,
    [OldName] nvarchar(max) NULL,
    [OrderIndex] int NULL,
    [CreateTime] datetime NULL,
    [ImgUrl] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[WholeHousePackage] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ProductAreaId] bigint NULL,
    [Name] nvarchar(max) NULL,
    [OrderIndex] int NULL,
    [IsShowOriginalPrice] bit NULL,
    [ProductStr] nvarchar(max) NULL,
    [CreateTime] datetime NULL,
    [IsUnEnable] bit NULL,
    [OldPackagePrice] decimal(18,2) NULL,
    [PackagePrice] decimal(18,2) NULL,
    [IsNew] bit NULL
)
GO

CREATE TABLE [dbo].[WholeHouseProduct] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [WId] bigint NULL,
    [ProductId] bigint NULL,
    [UnitId] bigint NULL,
    [OrderIndex] int NULL,
    [CreateTime] datetime NULL,
    [Creater] nvarchar(max) NULL,
    [IsOther] bit NULL,
    [ProductName] nvarchar(max) NULL,
    [ProductCode] nvarchar(max) NULL,
    [MarketPrice] decimal(18,2) NULL,
    [OldOrderPrice] decimal(18,2) NULL,
    [OrderPrice] decimal(18,2) NULL,
    [ModelNum] nvarchar(max) NULL,
    [SpecNameValue] nvarchar(max) NULL,
    [SpecCount] decimal(18,2) NULL,
    [OrderCount] int NULL,
    [IsAllUnit] bit NULL,
    [UnitName] nvarchar(max) NULL,
    [Conversion] decimal(18,2) NULL,
    [LoadingFee] decimal(18,2) NULL,
    [IsOrder] bit NULL,
    [IsAllowPriceName] bit NULL,
    [CustomType] int NULL,
    [IsPutaway] bit NULL,
    [PriceName] nvarchar(max) NULL,
    [CustomerId] uniqueidentifier NULL,
    [ImgName] nvarchar(max) NULL,
    [IsCanBuy] bit NULL,
    [SupplierId] uniqueidentifier NULL,
    [IsFromSupply] bit NULL
)
GO

CREATE TABLE [dbo].[WholeHouseProductArea] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [WId] bigint NULL,
    [Name] nvarchar(max) NULL,
    [PackageType] int NULL,
    [OrderIndex] int NULL,
    [CreateTime] datetime NULL,
    [IsNew] bit NULL
)
GO

CREATE TABLE [dbo].[WholeHouseSlideShow] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [SlideImg] nvarchar(max) NULL,
    [Creater] nvarchar(max) NULL,
    [CreateTime] datetime NULL,
    [UpdateTime] datetime NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[WholeHouseStyle] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [Name] nvarchar(50) NULL,
    [OrderIndex] int NULL,
    [Release] bit NULL,
    [CreateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[WXProfitReceiver] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [MchId] nvarchar(50) NULL,
    [AppId] nvarchar(100) NULL,
    [Account] nvarchar(200) NULL,
    [ItemId] nvarchar(100) NULL,
    [Type] int NULL,
    [CreateTime] datetime NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[WXSmallAttachment] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [SaveName] nvarchar(max) NULL,
    [OldName] nvarchar(max) NULL,
    [Size] bigint NULL,
    [Type] int NULL,
    [Category] int NULL,
    [ItemId] bigint NULL,
    [SortNumber] int NULL,
    [CreateTime] datetime NULL,
    [LinkUrl] nvarchar(max) NULL,
    [Describe] nvarchar(max) NULL,
    [DetailId] nvarchar(max) NULL,
    [DetailType] int NULL,
    [PicUrl] nvarchar(max) NULL,
    [DetailName] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[WXSmallCompanyInfo] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [Title] nvarchar(max) NULL,
    [IsShowTitle] bit NULL,
    [Content] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [Type] int NULL,
    [SortNumber] int NULL,
    [CreateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[WxSmallPayConfig] (
    [WxPayId] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [AppId] nvarchar(50) NULL,
    [MCHID] nvarchar(50) NULL,
    [Appkey] nvarchar(50) NULL,
    [AppSecret] nvarchar(50) NULL,
    [Sub_mch_id] nvarchar(50) NULL,
    [Sub_appid] nvarchar(50) NULL,
    [Sub_appsecret] nvarchar(50) NULL,
    [CreateDate] datetime NULL,
    [Creater] nvarchar(50) NULL,
    [UpdateDate] datetime NULL,
    [Updater] nvarchar(50) NULL,
    [State] int NULL,
    [MchType] int NULL,
    [Type] int NULL
)
GO

CREATE TABLE [dbo].[WXSmallShopInfo] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [ShopName] varchar(50) NULL,
    [ShopAddress] varchar(200) NULL,
    [Longitude] varchar(50) NULL,
    [Latitude] varchar(50) NULL,
    [BusinessHours] varchar(50) NULL,
    [Phone] varchar(20) NULL,
    [Linkman] varchar(100) NULL,
    [Other] varchar(500) NULL,
    [Description] nvarchar(max) NULL,
    [SortNumber] int NULL,
    [CreateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[WXSmallShopInfoApply] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [ShopName] nvarchar(max) NULL,
    [ShopAddress] nvarchar(max) NULL,
    [Longitude] nvarchar(max) NULL,
    [Latitude] nvarchar(max) NULL,
    [BusinessHours] nvarchar(max) NULL,
    [Phone] nvarchar(max) NULL,
    [Linkman] nvarchar(max) NULL,
    [CreateTime] datetime NULL,
    [Auditor] nvarchar(max) NULL,
    [AuditState] int NULL,
    [AuditTime] datetime NULL,
    [Reason] nvarchar(max) NULL,
    [AgencyName] nvarchar(max) NULL,
    [AgencyLevelNum] int NULL,
    [AgencyLevelNumName] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[WXSmallShopVisitRecent] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ShopId] bigint NULL,
    [ManufacturersId] uniqueidentifier NULL,
    [AccountId] uniqueidentifier NULL,
    [WxOpenId] nvarchar(max) NULL,
    [Type] int NULL,
    [Remark] nvarchar(max) NULL,
    [CreateTime] datetime NULL,
    [UpdateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[WXTemplate] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [AppId] varchar(50) NULL,
    [Template_id] varchar(50) NULL,
    [Template_id_short] varchar(50) NULL,
    [Template_type] int NULL,
    [TemplateContent] varchar(max) NULL,
    [Remark] varchar(200) NULL,
    [CreateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[YilianyunPrintRecord] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [OrderId] bigint NULL,
    [OrderNo] nvarchar(50) NULL,
    [QuarazoDataId] uniqueidentifier NULL,
    [PrintConent] nvarchar(max) NULL,
    [CreateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[YilianyunPrintSetting] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [QuarazoDataId] uniqueidentifier NULL,
    [Machine_Code] nvarchar(50) NULL,
    [IsDefault] bit NULL,
    [PrintName] nvarchar(50) NULL,
    [CreateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[YopConfig] (
    [YopId] uniqueidentifier NOT NULL DEFAULT newid() PRIMARY KEY,
    [ManufacturesId] uniqueidentifier NULL,
    [ParentMerchantNo] nvarchar(max) NULL,
    [Appkey] nvarchar(max) NULL,
    [MerchantNo] nvarchar(max) NULL,
    [Yop_public_key] nvarchar(max) NULL,
    [Private_key] nvarchar(max) NULL,
    [Serviceinterface] nvarchar(max) NULL,
    [Remark] nvarchar(max) NULL,
    [CreateDate] datetime NULL,
    [Creater] nvarchar(max) NULL,
    [Iseffective] int NULL
)
GO

CREATE TABLE [dbo].[YopEnterpriseRegister] (
    [YopId] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturesId] uniqueidentifier NULL,
    [RequestNo] nvarchar(64) NULL,
    [ParentMerchantNo] nvarchar(64) NULL,
    [MerFullName] nvarchar(256) NULL,
    [MerShortName] nvarchar(256) NULL,
    [MerCertType] nvarchar(64) NULL,
    [MerCertNo] nvarchar(128) NULL,
    [LegalName] nvarchar(128) NULL,
    [LegalIdCard] nvarchar(128) NULL,
    [MerLegalPhone] nvarchar(128) NULL,
    [MerLegalEmail] nvarchar(128) NULL,
    [MerLevel1No] nvarchar(32) NULL,
    [MerLevel2No] nvarchar(32) NULL,
    [MerProvince] nvarchar(32) NULL,
    [MerCity] nvarchar(32) NULL,
    [MerDistrict] nvarchar(32) NULL,
    [MerAddress] nvarchar(512) NULL,
    [MerContactName] nvarchar(64) NULL,
    [MerContactPhone] nvarchar(128) NULL,
    [MerContactEmail] nvarchar(128) NULL,
    [TaxRegistCert] nvarchar(256) NULL,
    [AccountLicense] nvarchar(64) NULL,
    [OrgCode] nvarchar(256) NULL,
    [IsOrgCodeLong] nvarchar(10) NULL,
    [OrgCodeExpiry] date NULL,
    [MerScope] nvarchar(50) NULL,
    [CardNo] nvarchar(128) NULL,
    [HeadBankCode] nvarchar(256) NULL,
    [BankCode] nvarchar(256) NULL,
    [BankProvince] nvarchar(32) NULL,
    [BankCity] nvarchar(32) NULL,
    [ProductInfo] nvarchar(2048) NULL,
    [FileInfo] nvarchar(4000) NULL,
    [BusinessFunction] nvarchar(1000) NULL,
    [NotifyUrl] nvarchar(128) NULL,
    [MerAuthorizeType] nvarchar(32) NULL,
    [RegisterType] bigint NULL,
    [Sf_OneKeyPay] bit NULL,
    [Sf_BankPay] bit NULL
)
GO

CREATE TABLE [dbo].[YopEnterpriseRegisterResult] (
    [YopId] uniqueidentifier NOT NULL PRIMARY KEY,
    [ReturnCode] nvarchar(64) NULL,
    [ReturnMsg] nvarchar(max) NULL,
    [ParentMerchantNo] nvarchar(64) NULL,
    [MerchantNo] nvarchar(64) NULL,
    [Requestno] nvarchar(64) NULL,
    [ExternalId] nvarchar(128) NULL,
    [State] bit NULL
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

-- fun_JsonStr: the string value of one member of a flat JSON object ({"FieldName":"x","Value1":"y",...}); NULL when absent or null.
CREATE FUNCTION [dbo].[fun_JsonStr](@obj nvarchar(max), @name nvarchar(100))
RETURNS nvarchar(max)
AS
BEGIN
    DECLARE @k nvarchar(200), @i int, @j int
    SET @k = N'"' + @name + N'":"'
    SET @i = CHARINDEX(@k, @obj)
    IF @i = 0 RETURN NULL
    SET @i = @i + LEN(@k)
    SET @j = CHARINDEX(N'"', @obj, @i)
    IF @j = 0 RETURN NULL
    RETURN SUBSTRING(@obj, @i, @j - @i)
END
GO

-- fun_ProWhereJsonToSql: the product list condition that the code sends as a ProcParamJSON list ([{"FieldName":..,"Value1":..},...])
-- as a T-SQL condition on the product views (Id, IsPutaway, Release, AffiliationId, BrandId, LabelId, Name, ProductCode, ModelNum, CustomType).
-- IsOrderWhere = 1 keeps orderable rows (IsOrder); IsPermission is met by the procs' buyer rows (fun_isCanSee); other flags
-- (IsVisible, ...) add no condition. A text that is not a JSON list is returned as it is.
CREATE FUNCTION [dbo].[fun_ProWhereJsonToSql](@json nvarchar(max))
RETURNS nvarchar(max)
AS
BEGIN
    DECLARE @w nvarchar(max), @c nvarchar(max), @obj nvarchar(max), @f nvarchar(100), @v nvarchar(max), @p int, @e int
    IF LTRIM(RTRIM(ISNULL(@json, N''))) = N'' RETURN N''
    IF LEFT(LTRIM(@json), 1) <> N'[' RETURN @json
    SET @w = N''
    SET @p = CHARINDEX(N'{', @json)
    WHILE @p > 0
    BEGIN
        SET @e = CHARINDEX(N'}', @json, @p)
        IF @e = 0 BREAK
        SET @obj = SUBSTRING(@json, @p, @e - @p + 1)
        SET @f = ISNULL(dbo.fun_JsonStr(@obj, N'FieldName'), N'')
        SET @v = ISNULL(dbo.fun_JsonStr(@obj, N'Value1'), N'')
        SET @c = N''
        IF @v <> N''
        BEGIN
            IF @f = N'InProductId' SET @c = N'Id IN (SELECT CONVERT(bigint, Id) FROM dbo.func_splitid(' + dbo.fun_QuoteSql(@v) + N', '',''))'
            IF @f = N'NoProductId' SET @c = N'Id NOT IN (SELECT CONVERT(bigint, Id) FROM dbo.func_splitid(' + dbo.fun_QuoteSql(@v) + N', '',''))'
            IF @f IN (N'IsPutaway', N'Release') AND @v = N'1' SET @c = @f + N' = 1'
            IF @f IN (N'IsPutaway', N'Release') AND @v = N'0' SET @c = N'ISNULL(' + @f + N', 0) = 0'
            IF @f = N'AffiliationId' SET @c = N'AffiliationId = ' + dbo.fun_QuoteSql(@v)
            IF @f IN (N'InBrandId', N'BrandId') SET @c = N'BrandId IN (SELECT CONVERT(bigint, Id) FROM dbo.func_splitid(' + dbo.fun_QuoteSql(@v) + N', '',''))'
            IF @f IN (N'InLabelId', N'LabelId') SET @c = N'LabelId IN (SELECT CONVERT(bigint, Id) FROM dbo.func_splitid(' + dbo.fun_QuoteSql(@v) + N', '',''))'
            IF @f IN (N'ProCategoryIds', N'AndProCategoryIds') SET @c = N'Id IN (SELECT m.ProductId FROM Product_Category_mid m WHERE m.CategoryId IN (SELECT CONVERT(bigint, Id) FROM dbo.func_splitid(' + dbo.fun_QuoteSql(@v) + N', '','')))'
            IF @f = N'SearchContent' SET @c = N'(Name LIKE ' + dbo.fun_QuoteSql(N'%' + @v + N'%') + N' OR ProductCode LIKE ' + dbo.fun_QuoteSql(N'%' + @v + N'%') + N' OR ModelNum LIKE ' + dbo.fun_QuoteSql(N'%' + @v + N'%') + N')'
            IF @f = N'CustomType' AND @v IN (N'0', N'1') SET @c = N'ISNULL(CustomType, 0) = ' + @v
            IF @f = N'IsOrderWhere' AND @v = N'1' SET @c = N'ISNULL(IsOrder, 1) = 1'
        END
        IF @c <> N'' SET @w = @w + CASE WHEN @w = N'' THEN N'' ELSE N' AND ' END + @c
        SET @p = CHARINDEX(N'{', @json, @e)
    END
    RETURN @w
END
GO

-- fun_ProOrderByJsonToSql: the order that the code sends as a ProcParamJSON list (FieldName, Value1 asc/desc, Value3 the ImgId order of ids)
-- as a T-SQL ORDER BY list on the product views; fields the views lack add nothing. A text that is not a JSON list is returned as it is.
CREATE FUNCTION [dbo].[fun_ProOrderByJsonToSql](@json nvarchar(max))
RETURNS nvarchar(max)
AS
BEGIN
    DECLARE @o nvarchar(max), @c nvarchar(max), @obj nvarchar(max), @f nvarchar(100), @d nvarchar(10), @v3 nvarchar(max), @p int, @e int
    IF LTRIM(RTRIM(ISNULL(@json, N''))) = N'' RETURN N''
    IF LEFT(LTRIM(@json), 1) <> N'[' RETURN @json
    SET @o = N''
    SET @p = CHARINDEX(N'{', @json)
    WHILE @p > 0
    BEGIN
        SET @e = CHARINDEX(N'}', @json, @p)
        IF @e = 0 BREAK
        SET @obj = SUBSTRING(@json, @p, @e - @p + 1)
        SET @f = ISNULL(dbo.fun_JsonStr(@obj, N'FieldName'), N'')
        SET @d = CASE WHEN LOWER(ISNULL(dbo.fun_JsonStr(@obj, N'Value1'), N'')) = N'desc' THEN N' DESC' ELSE N' ASC' END
        SET @v3 = ISNULL(dbo.fun_JsonStr(@obj, N'Value3'), N'')
        SET @c = N''
        IF @f IN (N'CreateTime', N'OrderIndex', N'Id') SET @c = @f + @d
        IF @f = N'ImgId' AND @v3 <> N'' SET @c = N'CHARINDEX('','' + CONVERT(nvarchar(20), Id) + '','', ' + dbo.fun_QuoteSql(N',' + @v3 + N',') + N')' + @d
        IF @c <> N'' SET @o = @o + CASE WHEN @o = N'' THEN N'' ELSE N', ' END + @c
        SET @p = CHARINDEX(N'{', @json, @e)
    END
    RETURN @o
END
GO

-- fun_GetMultiLevelId: quoted, comma separated ids of a customer and its multi-level parents ('id','parent',...).
CREATE FUNCTION [dbo].[fun_GetMultiLevelId](@CustomerId uniqueidentifier)
RETURNS nvarchar(max)
AS
BEGIN
    DECLARE @ids nvarchar(max), @cur uniqueidentifier, @parent uniqueidentifier, @n int
    SET @ids = ''
    SET @cur = @CustomerId
    SET @n = 0
    WHILE @cur IS NOT NULL AND @n < 30
    BEGIN
        IF NOT EXISTS (SELECT 1 FROM CustomerData WHERE Id = @cur) BREAK
        SET @ids = @ids + CASE WHEN @ids = '' THEN '' ELSE ',' END + '''' + CONVERT(nvarchar(36), @cur) + ''''
        SET @parent = NULL
        SELECT @parent = ParentId FROM CustomerData WHERE Id = @cur
        IF @parent IS NULL OR @parent = @cur BREAK
        SET @cur = @parent
        SET @n = @n + 1
    END
    RETURN @ids
END
GO

-- fun_GetLowerMultiLevelId: quoted, comma separated ids of all customers below a customer (children, their children, ...).
CREATE FUNCTION [dbo].[fun_GetLowerMultiLevelId](@CustomerId uniqueidentifier)
RETURNS nvarchar(max)
AS
BEGIN
    DECLARE @ids nvarchar(max), @lv int, @id uniqueidentifier
    DECLARE @t TABLE (Id uniqueidentifier, Lv int, Done bit)
    INSERT INTO @t (Id, Lv, Done) SELECT Id, 1, 0 FROM CustomerData WHERE ParentId = @CustomerId AND Id <> @CustomerId
    SET @lv = 1
    WHILE @lv < 30 AND EXISTS (SELECT 1 FROM @t WHERE Lv = @lv)
    BEGIN
        INSERT INTO @t (Id, Lv, Done)
        SELECT c.Id, @lv + 1, 0 FROM CustomerData c
        WHERE c.ParentId IN (SELECT Id FROM @t WHERE Lv = @lv) AND c.Id NOT IN (SELECT Id FROM @t) AND c.Id <> @CustomerId
        SET @lv = @lv + 1
    END
    SET @ids = ''
    WHILE EXISTS (SELECT 1 FROM @t WHERE Done = 0)
    BEGIN
        SELECT TOP 1 @id = Id FROM @t WHERE Done = 0
        SET @ids = @ids + CASE WHEN @ids = '' THEN '' ELSE ',' END + '''' + CONVERT(nvarchar(36), @id) + ''''
        UPDATE @t SET Done = 1 WHERE Id = @id
    END
    RETURN @ids
END
GO

-- fun_isCanSee: 1 when no business block (ProductPermission) of the manufacturer hides the product from the customer
-- (a block names the customer, the customer's level (Type 1) or the customer's area (Type 2)).
CREATE FUNCTION [dbo].[fun_isCanSee](@ManufacturersId uniqueidentifier, @ProductId bigint, @CustomerId uniqueidentifier)
RETURNS bit
AS
BEGIN
    DECLARE @levelId bigint, @areaId bigint
    SELECT @levelId = LevelId, @areaId = AttributionAreaId FROM CustomerData WHERE Id = @CustomerId
    IF EXISTS (SELECT 1 FROM ProductPermission
               WHERE ManufacturersId = @ManufacturersId AND ProductId = @ProductId
                 AND (CustomerId = @CustomerId
                      OR (Type = 1 AND LevelId = @levelId AND @levelId IS NOT NULL AND @levelId <> 0)
                      OR (Type = 2 AND AreaId = @areaId AND @areaId IS NOT NULL AND @areaId > 0)))
        RETURN 0
    RETURN 1
END
GO

-- fun_isCanSeeByLevelId: 1 when neither the customer nor the given level is blocked from the product.
CREATE FUNCTION [dbo].[fun_isCanSeeByLevelId](@CustomerId uniqueidentifier, @LevelId bigint, @ProductId bigint)
RETURNS bit
AS
BEGIN
    IF EXISTS (SELECT 1 FROM ProductPermission
               WHERE ProductId = @ProductId
                 AND (CustomerId = @CustomerId OR (Type = 1 AND LevelId = @LevelId AND @LevelId <> 0)))
        RETURN 0
    RETURN 1
END
GO

-- fun_isCanOrder: 1 unless the customer's own price row or its level's price row says the product can't be ordered.
CREATE FUNCTION [dbo].[fun_isCanOrder](@ProductId bigint, @ManufacturersId uniqueidentifier, @CustomerId uniqueidentifier)
RETURNS bit
AS
BEGIN
    DECLARE @levelId bigint
    SELECT @levelId = LevelId FROM CustomerData WHERE Id = @CustomerId
    IF EXISTS (SELECT 1 FROM Product_customer_mid WHERE ProductId = @ProductId AND CustomerId = @CustomerId AND IsOrder = 0 AND ISNULL(Release, 1) = 1)
        RETURN 0
    IF EXISTS (SELECT 1 FROM Product_level_mid WHERE ProductId = @ProductId AND LevelId = @levelId AND IsOrder = 0 AND ISNULL(Release, 1) = 1)
        RETURN 0
    RETURN 1
END
GO

-- fun_isProductVisible: 1 when the product has no visibility rules, or a rule names the customer, its level or its area.
CREATE FUNCTION [dbo].[fun_isProductVisible](@ManufacturersId uniqueidentifier, @CustomerId uniqueidentifier, @ProductId bigint)
RETURNS bit
AS
BEGIN
    DECLARE @levelId bigint, @areaId bigint
    IF NOT EXISTS (SELECT 1 FROM ProductVisible WHERE ManufacturersId = @ManufacturersId AND ItemId = @ProductId AND ISNULL(Release, 1) = 1)
        RETURN 1
    SELECT @levelId = LevelId, @areaId = AttributionAreaId FROM CustomerData WHERE Id = @CustomerId
    IF EXISTS (SELECT 1 FROM ProductVisible
               WHERE ManufacturersId = @ManufacturersId AND ItemId = @ProductId AND ISNULL(Release, 1) = 1
                 AND (CustomerId = @CustomerId OR (LevelId = @levelId AND LevelId <> 0) OR (AreaId = @areaId AND AreaId <> 0)))
        RETURN 1
    RETURN 0
END
GO

-- fun_getVisibleData: the visibility rules of a manufacturer that concern a customer (its id, level or area).
CREATE FUNCTION [dbo].[fun_getVisibleData](@ManufacturersId uniqueidentifier, @CustomerId uniqueidentifier)
RETURNS TABLE
AS
RETURN (
    SELECT v.* FROM ProductVisible v
    WHERE v.ManufacturersId = @ManufacturersId AND ISNULL(v.Release, 1) = 1
      AND (v.CustomerId = @CustomerId
           OR v.LevelId = (SELECT TOP 1 c.LevelId FROM CustomerData c WHERE c.Id = @CustomerId)
           OR v.AreaId = (SELECT TOP 1 c.AttributionAreaId FROM CustomerData c WHERE c.Id = @CustomerId))
)
GO

-- fun_getPermissionProduct: the blocks that hide items from a customer: PermissionType 0 product, 1 brand, 2 label,
-- 3 category; PermissionItemId the blocked item (from ProductPermission and ProductPermissionOther).
CREATE FUNCTION [dbo].[fun_getPermissionProduct](@ManufacturersId uniqueidentifier, @CustomerId uniqueidentifier, @LevelId bigint = NULL, @AreaId bigint = NULL)
RETURNS TABLE
AS
RETURN (
    SELECT 0 AS PermissionType, p.ProductId AS PermissionItemId
    FROM ProductPermission p
    WHERE p.ManufacturersId = @ManufacturersId
      AND (p.CustomerId = @CustomerId
           OR (p.Type = 1 AND p.LevelId <> 0 AND p.LevelId = ISNULL(@LevelId, (SELECT TOP 1 c.LevelId FROM CustomerData c WHERE c.Id = @CustomerId)))
           OR (p.Type = 2 AND p.AreaId > 0 AND p.AreaId = ISNULL(@AreaId, (SELECT TOP 1 c.AttributionAreaId FROM CustomerData c WHERE c.Id = @CustomerId))))
    UNION
    SELECT o.PermissionType AS PermissionType, o.ItemId AS PermissionItemId
    FROM ProductPermissionOther o
    WHERE o.ManufacturersId = @ManufacturersId
      AND (o.CustomerId = @CustomerId
           OR (o.Type = 1 AND o.LevelId <> 0 AND o.LevelId = ISNULL(@LevelId, (SELECT TOP 1 c.LevelId FROM CustomerData c WHERE c.Id = @CustomerId)))
           OR (o.Type = 2 AND o.AreaId > 0 AND o.AreaId = ISNULL(@AreaId, (SELECT TOP 1 c.AttributionAreaId FROM CustomerData c WHERE c.Id = @CustomerId))))
)
GO

-- fun_getPermissionProduct_bak: the product blocks only (older form of fun_getPermissionProduct).
CREATE FUNCTION [dbo].[fun_getPermissionProduct_bak](@ManufacturersId uniqueidentifier, @CustomerId uniqueidentifier, @LevelId bigint = NULL, @AreaId bigint = NULL)
RETURNS TABLE
AS
RETURN (
    SELECT 0 AS PermissionType, p.ProductId AS PermissionItemId
    FROM ProductPermission p
    WHERE p.ManufacturersId = @ManufacturersId
      AND (p.CustomerId = @CustomerId
           OR (p.Type = 1 AND p.LevelId <> 0 AND p.LevelId = ISNULL(@LevelId, (SELECT TOP 1 c.LevelId FROM CustomerData c WHERE c.Id = @CustomerId))))
)
GO

-- fun_GetStaffCustomer: the customers a staff member looks after.
CREATE FUNCTION [dbo].[fun_GetStaffCustomer](@StaffId uniqueidentifier)
RETURNS TABLE
AS
RETURN (
    SELECT c.Id AS CustomerId FROM CustomerData c
    WHERE c.StaffId = @StaffId OR c.StaffCommissionerId = @StaffId
)
GO

-- func_subCustomer: the released customer accounts directly under an account (single level).
CREATE FUNCTION [dbo].[func_subCustomer](@QuarazoID uniqueidentifier)
RETURNS TABLE
AS
RETURN (
    SELECT c.Id, c.CustomerName, c.ParentId, c.LevelNum, c.IsMultiLevel, c.AccountType, c.CreateTime
    FROM CustomerData c
    WHERE c.ParentId = @QuarazoID AND ISNULL(c.Release, 1) = 1 AND ISNULL(c.IsMultiLevel, 0) = 0
)
GO

-- func_subMultiCustomer: the released multi-level customer accounts directly under an account.
CREATE FUNCTION [dbo].[func_subMultiCustomer](@QuarazoID uniqueidentifier)
RETURNS TABLE
AS
RETURN (
    SELECT c.Id, c.CustomerName, c.ParentId, c.LevelNum, c.IsMultiLevel, c.AccountType, c.CreateTime
    FROM CustomerData c
    WHERE c.ParentId = @QuarazoID AND ISNULL(c.Release, 1) = 1 AND c.IsMultiLevel = 1
)
GO

-- fun_CheckPower: 1 when one of the staff member's roles holds the power number.
CREATE FUNCTION [dbo].[fun_CheckPower](@StaffId uniqueidentifier, @PowerNo bigint)
RETURNS bit
AS
BEGIN
    IF EXISTS (SELECT 1 FROM Staff_role_mid s INNER JOIN PowerData p ON p.PowerRoleId = s.PowerRoleId
               WHERE s.StaffId = @StaffId AND p.PowerNo = @PowerNo AND ISNULL(s.Release, 1) = 1 AND ISNULL(p.Release, 1) = 1)
        RETURN 1
    IF EXISTS (SELECT 1 FROM Staff_role_mid WHERE StaffId = @StaffId AND PowerNo = @PowerNo AND ISNULL(Release, 1) = 1)
        RETURN 1
    RETURN 0
END
GO

-- fun_GetProductCategoryName: the category's path of names from the root, joined by @Sep (e.g. 'Sofas/Leather').
CREATE FUNCTION [dbo].[fun_GetProductCategoryName](@Type int, @CategoryId bigint, @Sep nvarchar(10))
RETURNS nvarchar(max)
AS
BEGIN
    DECLARE @name nvarchar(max), @cur bigint, @parent bigint, @n int, @piece nvarchar(200)
    SET @name = ''
    SET @cur = @CategoryId
    SET @n = 0
    WHILE @cur IS NOT NULL AND @cur <> 0 AND @n < 20
    BEGIN
        SET @piece = NULL
        SET @parent = NULL
        SELECT @piece = Name, @parent = Parent FROM ProductCategoryData WHERE Id = @cur
        IF @piece IS NULL BREAK
        SET @name = CASE WHEN @name = '' THEN @piece ELSE @piece + @Sep + @name END
        IF @parent = @cur BREAK
        SET @cur = @parent
        SET @n = @n + 1
    END
    RETURN @name
END
GO

-- fun_isSameAttributionArea: 1 when the customer's area is the given area or lies under it.
CREATE FUNCTION [dbo].[fun_isSameAttributionArea](@AreaId bigint, @CustomerAreaId bigint)
RETURNS bit
AS
BEGIN
    DECLARE @cur bigint, @n int
    SET @cur = @CustomerAreaId
    SET @n = 0
    WHILE @cur IS NOT NULL AND @cur <> 0 AND @n < 20
    BEGIN
        IF @cur = @AreaId RETURN 1
        SELECT @cur = Parent FROM AttributionAreaData WHERE Id = @cur
        SET @n = @n + 1
    END
    RETURN 0
END
GO

-- fun_isStaffOrder: 1 when the order was taken by the staff member or its customer is looked after by that staff member.
CREATE FUNCTION [dbo].[fun_isStaffOrder](@StaffAccount uniqueidentifier, @CustomerId uniqueidentifier, @StaffId uniqueidentifier)
RETURNS bit
AS
BEGIN
    IF @StaffId = @StaffAccount RETURN 1
    IF EXISTS (SELECT 1 FROM CustomerData WHERE Id = @CustomerId AND (StaffId = @StaffAccount OR StaffAccount = @StaffAccount))
        RETURN 1
    RETURN 0
END
GO

-- fun_getInventoryStock: the stock on hand (FactQty) of a product held by @CustomerId, in one room or all rooms.
CREATE FUNCTION [dbo].[fun_getInventoryStock](@ManufacturersId uniqueidentifier, @CustomerId uniqueidentifier, @ProductId bigint, @RoomId uniqueidentifier)
RETURNS decimal(18,2)
AS
BEGIN
    DECLARE @qty decimal(18,2)
    SELECT @qty = SUM(ISNULL(FactQty, 0)) FROM Stock
    WHERE CustomerId = @CustomerId AND ProductId = @ProductId AND (@RoomId IS NULL OR RoomId = @RoomId) AND ISNULL(Release, 1) = 1
    RETURN ISNULL(@qty, 0)
END
GO

-- fun_getStockQtyForSale: the stock that may still be sold (StockQty) of a product held by @CustomerId.
CREATE FUNCTION [dbo].[fun_getStockQtyForSale](@ManufacturersId uniqueidentifier, @CustomerId uniqueidentifier, @ProductId bigint, @RoomId uniqueidentifier)
RETURNS decimal(18,2)
AS
BEGIN
    DECLARE @qty decimal(18,2)
    SELECT @qty = SUM(ISNULL(StockQty, 0)) FROM Stock
    WHERE CustomerId = @CustomerId AND ProductId = @ProductId AND (@RoomId IS NULL OR RoomId = @RoomId) AND ISNULL(Release, 1) = 1
    RETURN ISNULL(@qty, 0)
END
GO

-- fun_getStock: the stock on hand as text ('' when the holder keeps no stock row for the product).
CREATE FUNCTION [dbo].[fun_getStock](@ManufacturersId uniqueidentifier, @CustomerId uniqueidentifier, @ProductId bigint, @RoomId uniqueidentifier, @Type int)
RETURNS nvarchar(50)
AS
BEGIN
    IF NOT EXISTS (SELECT 1 FROM Stock WHERE CustomerId = @CustomerId AND ProductId = @ProductId AND (@RoomId IS NULL OR RoomId = @RoomId))
        RETURN ''
    RETURN CONVERT(nvarchar(50), CONVERT(float, dbo.fun_getInventoryStock(@ManufacturersId, @CustomerId, @ProductId, @RoomId)))
END
GO

-- fun_getStockForSale: the stock that may be sold as text ('' when the holder keeps no stock row for the product).
CREATE FUNCTION [dbo].[fun_getStockForSale](@ManufacturersId uniqueidentifier, @CustomerId uniqueidentifier, @ProductId bigint, @RoomId uniqueidentifier, @Type int)
RETURNS nvarchar(50)
AS
BEGIN
    IF NOT EXISTS (SELECT 1 FROM Stock WHERE CustomerId = @CustomerId AND ProductId = @ProductId AND (@RoomId IS NULL OR RoomId = @RoomId))
        RETURN ''
    RETURN CONVERT(nvarchar(50), CONVERT(float, dbo.fun_getStockQtyForSale(@ManufacturersId, @CustomerId, @ProductId, @RoomId)))
END
GO

-- fun_getStockForSale_Supplier: the suppliers' stock of a product as text ('' when no supplier keeps it).
CREATE FUNCTION [dbo].[fun_getStockForSale_Supplier](@ManufacturersId uniqueidentifier, @ProductId bigint, @Type int)
RETURNS nvarchar(50)
AS
BEGIN
    DECLARE @qty decimal(18,2)
    IF NOT EXISTS (SELECT 1 FROM SupplierStock WHERE ManufacturersId = @ManufacturersId AND ProductId = @ProductId)
        RETURN ''
    SELECT @qty = SUM(ISNULL(StockQty, 0)) FROM SupplierStock WHERE ManufacturersId = @ManufacturersId AND ProductId = @ProductId AND ISNULL(Release, 1) = 1
    RETURN CONVERT(nvarchar(50), CONVERT(float, ISNULL(@qty, 0)))
END
GO

-- fun_CheckSupplierOrderStatePart: N'部分' + state name when only some of an order's supplier orders reached the state
-- (4 delivered, 8 accepted); '' otherwise.
CREATE FUNCTION [dbo].[fun_CheckSupplierOrderStatePart](@OrderId bigint, @OrderState int)
RETURNS nvarchar(50)
AS
BEGIN
    DECLARE @all int, @done int, @key nvarchar(50)
    SET @key = CONVERT(nvarchar(50), @OrderId)
    SELECT @all = COUNT(1) FROM SupplierOrder WHERE ISNULL(Release, 1) = 1 AND CHARINDEX(',' + @key + ',', ',' + ISNULL(OrderId, '') + ',') > 0
    SELECT @done = COUNT(1) FROM SupplierOrder WHERE ISNULL(Release, 1) = 1 AND OrderState >= @OrderState AND CHARINDEX(',' + @key + ',', ',' + ISNULL(OrderId, '') + ',') > 0
    IF @done > 0 AND @done < @all
        RETURN N'部分' + CASE WHEN @OrderState = 4 THEN N'送达' WHEN @OrderState = 8 THEN N'验收' ELSE N'' END
    RETURN ''
END
GO

-- func_GetDistributionAmount: commission figures of a manufacturer's distribution (optionally of one staff member's
-- customers): order amount, settled and waiting commission, today's amount and the amount not yet confirmed.
CREATE FUNCTION [dbo].[func_GetDistributionAmount](@QuarazoDataId nvarchar(50), @CustomerId nvarchar(50), @StaffId nvarchar(50), @Other nvarchar(50))
RETURNS TABLE
AS
RETURN (
    SELECT ISNULL(SUM(g.OrderAmount), 0) AS OrderAmount,
           ISNULL(SUM(CASE WHEN g.SettlementStatus = 2 THEN ISNULL(g.SalesOneAmount, 0) + ISNULL(g.SalesTwoAmount, 0) ELSE 0 END), 0) AS SettledCommission,
           ISNULL(SUM(CASE WHEN g.SettlementStatus IN (1, 5, 6) THEN ISNULL(g.SalesOneAmount, 0) + ISNULL(g.SalesTwoAmount, 0) ELSE 0 END), 0) AS WaitSettledCommission,
           ISNULL(SUM(CASE WHEN DATEDIFF(day, g.CreateTime, GETDATE()) = 0 THEN ISNULL(g.SalesOneAmount, 0) + ISNULL(g.SalesTwoAmount, 0) ELSE 0 END), 0) AS TodayAmount,
           ISNULL(SUM(CASE WHEN g.SettlementStatus = 1 AND ISNULL(g.IsCheck, 0) = 0 THEN ISNULL(g.SalesOneAmount, 0) + ISNULL(g.SalesTwoAmount, 0) ELSE 0 END), 0) AS UnconfirmAmount
    FROM DistributionCommissionGrant g
    WHERE CONVERT(nvarchar(50), g.ManufacturersId) = @QuarazoDataId AND ISNULL(g.Release, 1) = 1 AND ISNULL(g.SettlementStatus, 0) <> 4
      AND (ISNULL(@StaffId, '') = '' OR EXISTS (SELECT 1 FROM CustomerData c WHERE c.Id = g.CustomerId AND CONVERT(nvarchar(50), c.StaffId) = @StaffId))
)
GO


-- ===================== Views =====================

-- View_ProductInfo: products with unit, brand, category and label names and the number of SKUs of the same SPU (AffiliationId)
CREATE VIEW [dbo].[View_ProductInfo]
AS
SELECT p.[Id],
       p.[ManufacturersId],
       p.[AffiliationId],
       p.[ProductCode],
       p.[Barcode],
       p.[MarketPrice],
       p.[CostPrice],
       p.[IsPutaway],
       p.[Name],
       p.[ModelNum],
       p.[CategoryId],
       p.[UnitId],
       p.[BrandId],
       p.[LabelId],
       p.[Keyword],
       p.[OrderIndex],
       p.[Description],
       p.[CreateTime],
       p.[Release],
       p.[IsHomeShow],
       p.[HomeOrderIndex],
       p.[ImgName],
       p.[ImgHash],
       p.[IsUnit],
       p.[IsUnit1],
       p.[Unit1Id],
       p.[Conversion1],
       p.[IsUnit2],
       p.[Unit2Id],
       p.[Conversion2],
       p.[PackingId],
       p.[Weight],
       p.[IsSurpassSale],
       p.[IsAutoSoldout],
       p.[IsMatch],
       p.[IsSalesPresell],
       p.[AttributionTemplateId],
       p.[Keyword2],
       p.[CustomerId],
       p.[CustomerId] AS [ProductCustomerId],
       p.[MultipleCategoryId],
       p.[AuditState],
       p.[Auditor],
       p.[AuditTime],
       p.[AuditRemark],
       p.[SupplierId],
       p.[CustomType],
       p.[IsPointProduct],
       p.[PointLabelId],
       p.[PointValue],
       p.[PointStockQty],
       p.[IsPointAgency],
       p.[IsPointNormal],
       p.[IsPointRegister],
       p.[IsPointDistribution],
       p.[PointCustomerId],
       p.[LoadingFee],
       p.[LoadingFee1],
       p.[LoadingFee2],
       p.[IsToDropship],
       p.[IsFromSupply],
       p.[IsSupplyPutawayDown],
       p.[IsWarranty],
       p.[WarrantyType],
       p.[WarrantyTime],
       p.[IsSpot],
       p.[SpotTime],
       p.[IsLead],
       p.[LeadTime],
       p.[VRUrl],
       p.[SupplyPutawayDownFlag],
       p.[SupplyPutawayDownTime],
       p.[SupplyPutawayDownIsRead],
       p.[ShopCategoryId],
       p.[CommissionPercent],
       p.[CommissionAmount],
       p.[DeliverSaleQty],
       p.[DeliverStockQty],
       p.[DeliverVirtualSaleQty],
       p.[MarketPriceCalType],
       p.[PriceProfit],
       p.[PriceMultiple],
       pu.Name AS [UnitName],
       pu1.Name AS [Unit1Name],
       pu2.Name AS [Unit2Name],
       pb.Name AS [BrandName],
       pc.Name AS [CategoryName],
       pl.Name AS [LabelName],
       (SELECT COUNT(1) FROM ProductData sp WHERE sp.AffiliationId = p.AffiliationId AND ISNULL(sp.Release, 1) = 1) AS [SpecCount]
FROM [dbo].[ProductData] p
    LEFT JOIN UnitData pu ON pu.Id = p.UnitId
    LEFT JOIN UnitData pu1 ON pu1.Id = p.Unit1Id
    LEFT JOIN UnitData pu2 ON pu2.Id = p.Unit2Id
    LEFT JOIN BrandData pb ON pb.Id = p.BrandId
    LEFT JOIN ProductCategoryData pc ON pc.Id = p.CategoryId
    LEFT JOIN ProductLabelData pl ON pl.Id = p.LabelId
GO

-- View_Product_MultiLevel_OrderPrice: products that multi-level agencies (MultiLevelProduct.CustomerId) resell, with their own putaway flag
CREATE VIEW [dbo].[View_Product_MultiLevel_OrderPrice]
AS
SELECT p.[Id],
       p.[ManufacturersId],
       p.[AffiliationId],
       p.[ProductCode],
       p.[Barcode],
       p.[MarketPrice],
       p.[CostPrice],
       m.IsPutaway AS [IsPutaway],
       p.[Name],
       p.[ModelNum],
       p.[CategoryId],
       p.[UnitId],
       p.[BrandId],
       p.[LabelId],
       p.[Keyword],
       ISNULL(m.OrderIndex, p.OrderIndex) AS [OrderIndex],
       p.[Description],
       p.[CreateTime],
       p.[Release],
       p.[IsHomeShow],
       p.[HomeOrderIndex],
       p.[ImgName],
       p.[ImgHash],
       p.[IsUnit],
       p.[IsUnit1],
       p.[Unit1Id],
       p.[Conversion1],
       p.[IsUnit2],
       p.[Unit2Id],
       p.[Conversion2],
       p.[PackingId],
       p.[Weight],
       p.[IsSurpassSale],
       p.[IsAutoSoldout],
       p.[IsMatch],
       p.[IsSalesPresell],
       p.[AttributionTemplateId],
       p.[Keyword2],
       m.CustomerId AS [CustomerId],
       p.[MultipleCategoryId],
       p.[AuditState],
       p.[Auditor],
       p.[AuditTime],
       p.[AuditRemark],
       p.[SupplierId],
       p.[CustomType],
       p.[IsPointProduct],
       p.[PointLabelId],
       p.[PointValue],
       p.[PointStockQty],
       p.[IsPointAgency],
       p.[IsPointNormal],
       p.[IsPointRegister],
       p.[IsPointDistribution],
       p.[PointCustomerId],
       p.[LoadingFee],
       p.[LoadingFee1],
       p.[LoadingFee2],
       p.[IsToDropship],
       p.[IsFromSupply],
       p.[IsSupplyPutawayDown],
       p.[IsWarranty],
       p.[WarrantyType],
       p.[WarrantyTime],
       p.[IsSpot],
       p.[SpotTime],
       p.[IsLead],
       p.[LeadTime],
       p.[VRUrl],
       p.[SupplyPutawayDownFlag],
       p.[SupplyPutawayDownTime],
       p.[SupplyPutawayDownIsRead],
       p.[ShopCategoryId],
       p.[CommissionPercent],
       p.[CommissionAmount],
       p.[DeliverSaleQty],
       p.[DeliverStockQty],
       p.[DeliverVirtualSaleQty],
       p.[MarketPriceCalType],
       p.[PriceProfit],
       p.[PriceMultiple],
       pu.Name AS [UnitName],
       pu1.Name AS [Unit1Name],
       pu2.Name AS [Unit2Name],
       pb.Name AS [BrandName],
       pc.Name AS [CategoryName],
       pl.Name AS [LabelName]
FROM [dbo].[ProductData] p
    LEFT JOIN UnitData pu ON pu.Id = p.UnitId
    LEFT JOIN UnitData pu1 ON pu1.Id = p.Unit1Id
    LEFT JOIN UnitData pu2 ON pu2.Id = p.Unit2Id
    LEFT JOIN BrandData pb ON pb.Id = p.BrandId
    LEFT JOIN ProductCategoryData pc ON pc.Id = p.CategoryId
    LEFT JOIN ProductLabelData pl ON pl.Id = p.LabelId
    INNER JOIN MultiLevelProduct m ON m.ManuProductId = p.Id
GO

-- View_OrderDetail_Product: order lines with product fields and names of unit, brand, category, label
CREATE VIEW [dbo].[View_OrderDetail_Product]
AS
SELECT op.[Id],
       op.[OrderId],
       op.[ProductId],
       op.[Price],
       op.[OrderCount],
       op.[Remark],
       op.[IsGift],
       op.[Release],
       op.[OrderIndex],
       op.[OldPrice],
       op.[UnitId],
       op.[UnitCount],
       op.[Conversion],
       op.[SalesPresellId],
       op.[ActivityTpye],
       op.[State],
       op.[UpdatePrice],
       op.[PromotionId],
       op.[ProductPrice],
       op.[CombinedPrice],
       op.[PromotionOrderPrice],
       op.[ReceiveAddressCustomerId],
       op.[CouponPrice],
       op.[CustomSpecs],
       op.[DistributionPrice],
       op.[IsPromotionedChangePrice],
       op.[LiveId],
       op.[UnitLoadingFee],
       op.[WId],
       op.[OrderCostPrice],
       op.[ProCommissionPercent],
       p.Name AS [Name],
       p.ProductCode AS [ProductCode],
       p.ModelNum AS [ModelNum],
       p.ImgName AS [ImgName],
       p.AffiliationId AS [AffiliationId],
       p.MarketPrice AS [MarketPrice],
       p.CostPrice AS [CostPrice],
       p.Barcode AS [Barcode],
       pu.Name AS [UnitName],
       pb.Name AS [BrandName],
       pc.Name AS [CategoryName],
       pl.Name AS [LabelName],
       p.CustomerId AS [ProductCustomerId],
       p.IsFromSupply AS [IsFromSupply],
       p.SupplierId AS [SupplierId]
FROM [dbo].[Order_product_mid] op
    LEFT JOIN ProductData p ON p.Id = op.ProductId
    LEFT JOIN UnitData pu ON pu.Id = op.UnitId
    LEFT JOIN BrandData pb ON pb.Id = p.BrandId
    LEFT JOIN ProductCategoryData pc ON pc.Id = p.CategoryId
    LEFT JOIN ProductLabelData pl ON pl.Id = p.LabelId
GO

-- View_ProduceDetail: product detail rows (queried by AffiliationId)
CREATE VIEW [dbo].[View_ProduceDetail]
AS
SELECT p.[Id],
       p.[ManufacturersId],
       p.[AffiliationId],
       p.[ProductCode],
       p.[Barcode],
       p.[MarketPrice],
       p.[CostPrice],
       p.[IsPutaway],
       p.[Name],
       p.[ModelNum],
       p.[CategoryId],
       p.[UnitId],
       p.[BrandId],
       p.[LabelId],
       p.[Keyword],
       p.[OrderIndex],
       p.[Description],
       p.[CreateTime],
       p.[Release],
       p.[IsHomeShow],
       p.[HomeOrderIndex],
       p.[ImgName],
       p.[ImgHash],
       p.[IsUnit],
       p.[IsUnit1],
       p.[Unit1Id],
       p.[Conversion1],
       p.[IsUnit2],
       p.[Unit2Id],
       p.[Conversion2],
       p.[PackingId],
       p.[Weight],
       p.[IsSurpassSale],
       p.[IsAutoSoldout],
       p.[IsMatch],
       p.[IsSalesPresell],
       p.[AttributionTemplateId],
       p.[Keyword2],
       p.[CustomerId],
       p.[MultipleCategoryId],
       p.[AuditState],
       p.[Auditor],
       p.[AuditTime],
       p.[AuditRemark],
       p.[SupplierId],
       p.[CustomType],
       p.[IsPointProduct],
       p.[PointLabelId],
       p.[PointValue],
       p.[PointStockQty],
       p.[IsPointAgency],
       p.[IsPointNormal],
       p.[IsPointRegister],
       p.[IsPointDistribution],
       p.[PointCustomerId],
       p.[LoadingFee],
       p.[LoadingFee1],
       p.[LoadingFee2],
       p.[IsToDropship],
       p.[IsFromSupply],
       p.[IsSupplyPutawayDown],
       p.[IsWarranty],
       p.[WarrantyType],
       p.[WarrantyTime],
       p.[IsSpot],
       p.[SpotTime],
       p.[IsLead],
       p.[LeadTime],
       p.[VRUrl],
       p.[SupplyPutawayDownFlag],
       p.[SupplyPutawayDownTime],
       p.[SupplyPutawayDownIsRead],
       p.[ShopCategoryId],
       p.[CommissionPercent],
       p.[CommissionAmount],
       p.[DeliverSaleQty],
       p.[DeliverStockQty],
       p.[DeliverVirtualSaleQty],
       p.[MarketPriceCalType],
       p.[PriceProfit],
       p.[PriceMultiple],
       pu.Name AS [UnitName],
       pu1.Name AS [Unit1Name],
       pu2.Name AS [Unit2Name],
       pb.Name AS [BrandName],
       pc.Name AS [CategoryName],
       pl.Name AS [LabelName]
FROM [dbo].[ProductData] p
    LEFT JOIN UnitData pu ON pu.Id = p.UnitId
    LEFT JOIN UnitData pu1 ON pu1.Id = p.Unit1Id
    LEFT JOIN UnitData pu2 ON pu2.Id = p.Unit2Id
    LEFT JOIN BrandData pb ON pb.Id = p.BrandId
    LEFT JOIN ProductCategoryData pc ON pc.Id = p.CategoryId
    LEFT JOIN ProductLabelData pl ON pl.Id = p.LabelId
GO

-- View_Product_Output: products of an order output (OutputData)
CREATE VIEW [dbo].[View_Product_Output]
AS
SELECT p.[Id],
       p.[ManufacturersId],
       p.[AffiliationId],
       p.[ProductCode],
       p.[Barcode],
       p.[MarketPrice],
       p.[CostPrice],
       p.[IsPutaway],
       p.[Name],
       p.[ModelNum],
       p.[CategoryId],
       p.[UnitId],
       p.[BrandId],
       p.[LabelId],
       p.[Keyword],
       p.[OrderIndex],
       p.[Description],
       p.[CreateTime],
       p.[Release],
       p.[IsHomeShow],
       p.[HomeOrderIndex],
       p.[ImgName],
       p.[ImgHash],
       p.[IsUnit],
       p.[IsUnit1],
       p.[Unit1Id],
       p.[Conversion1],
       p.[IsUnit2],
       p.[Unit2Id],
       p.[Conversion2],
       p.[PackingId],
       p.[Weight],
       p.[IsSurpassSale],
       p.[IsAutoSoldout],
       p.[IsMatch],
       p.[IsSalesPresell],
       p.[AttributionTemplateId],
       p.[Keyword2],
       p.[CustomerId],
       p.[MultipleCategoryId],
       p.[AuditState],
       p.[Auditor],
       p.[AuditTime],
       p.[AuditRemark],
       p.[SupplierId],
       p.[CustomType],
       p.[IsPointProduct],
       p.[PointLabelId],
       p.[PointValue],
       p.[PointStockQty],
       p.[IsPointAgency],
       p.[IsPointNormal],
       p.[IsPointRegister],
       p.[IsPointDistribution],
       p.[PointCustomerId],
       p.[LoadingFee],
       p.[LoadingFee1],
       p.[LoadingFee2],
       p.[IsToDropship],
       p.[IsFromSupply],
       p.[IsSupplyPutawayDown],
       p.[IsWarranty],
       p.[WarrantyType],
       p.[WarrantyTime],
       p.[IsSpot],
       p.[SpotTime],
       p.[IsLead],
       p.[LeadTime],
       p.[VRUrl],
       p.[SupplyPutawayDownFlag],
       p.[SupplyPutawayDownTime],
       p.[SupplyPutawayDownIsRead],
       p.[ShopCategoryId],
       p.[CommissionPercent],
       p.[CommissionAmount],
       p.[DeliverSaleQty],
       p.[DeliverStockQty],
       p.[DeliverVirtualSaleQty],
       p.[MarketPriceCalType],
       p.[PriceProfit],
       p.[PriceMultiple],
       pu.Name AS [UnitName],
       pu1.Name AS [Unit1Name],
       pu2.Name AS [Unit2Name],
       pb.Name AS [BrandName],
       pc.Name AS [CategoryName],
       pl.Name AS [LabelName],
       od.OrderId AS [OrderId],
       od.OutputCount AS [OutputCount],
       od.Id AS [OutPutId],
       od.OrderCount AS [OrderCount],
       od.IsGift AS [IsGift],
       od.ProductId AS [ProductId],
       od.IsAllOutput AS [isAllOutput],
       p.ImgName AS [SaveName],
       ISNULL(pk.[Long] * pk.[Width] * pk.[Height], 0) AS [PackingVolume]
FROM [dbo].[ProductData] p
    LEFT JOIN UnitData pu ON pu.Id = p.UnitId
    LEFT JOIN UnitData pu1 ON pu1.Id = p.Unit1Id
    LEFT JOIN UnitData pu2 ON pu2.Id = p.Unit2Id
    LEFT JOIN BrandData pb ON pb.Id = p.BrandId
    LEFT JOIN ProductCategoryData pc ON pc.Id = p.CategoryId
    LEFT JOIN ProductLabelData pl ON pl.Id = p.LabelId
    INNER JOIN OutputData od ON od.ProductId = p.Id
    LEFT JOIN ProductPackingData pk ON pk.Id = p.PackingId
GO

-- View_Supplier_Product_Output: output products that came from supplier orders
CREATE VIEW [dbo].[View_Supplier_Product_Output]
AS
SELECT p.[Id],
       p.[ManufacturersId],
       p.[AffiliationId],
       p.[ProductCode],
       p.[Barcode],
       p.[MarketPrice],
       p.[CostPrice],
       p.[IsPutaway],
       p.[Name],
       p.[ModelNum],
       p.[CategoryId],
       p.[UnitId],
       p.[BrandId],
       p.[LabelId],
       p.[Keyword],
       p.[OrderIndex],
       p.[Description],
       p.[CreateTime],
       p.[Release],
       p.[IsHomeShow],
       p.[HomeOrderIndex],
       p.[ImgName],
       p.[ImgHash],
       p.[IsUnit],
       p.[IsUnit1],
       p.[Unit1Id],
       p.[Conversion1],
       p.[IsUnit2],
       p.[Unit2Id],
       p.[Conversion2],
       p.[PackingId],
       p.[Weight],
       p.[IsSurpassSale],
       p.[IsAutoSoldout],
       p.[IsMatch],
       p.[IsSalesPresell],
       p.[AttributionTemplateId],
       p.[Keyword2],
       p.[CustomerId],
       p.[MultipleCategoryId],
       p.[AuditState],
       p.[Auditor],
       p.[AuditTime],
       p.[AuditRemark],
       so.SupplierId AS [SupplierId],
       p.[CustomType],
       p.[IsPointProduct],
       p.[PointLabelId],
       p.[PointValue],
       p.[PointStockQty],
       p.[IsPointAgency],
       p.[IsPointNormal],
       p.[IsPointRegister],
       p.[IsPointDistribution],
       p.[PointCustomerId],
       p.[LoadingFee],
       p.[LoadingFee1],
       p.[LoadingFee2],
       p.[IsToDropship],
       p.[IsFromSupply],
       p.[IsSupplyPutawayDown],
       p.[IsWarranty],
       p.[WarrantyType],
       p.[WarrantyTime],
       p.[IsSpot],
       p.[SpotTime],
       p.[IsLead],
       p.[LeadTime],
       p.[VRUrl],
       p.[SupplyPutawayDownFlag],
       p.[SupplyPutawayDownTime],
       p.[SupplyPutawayDownIsRead],
       p.[ShopCategoryId],
       p.[CommissionPercent],
       p.[CommissionAmount],
       p.[DeliverSaleQty],
       p.[DeliverStockQty],
       p.[DeliverVirtualSaleQty],
       p.[MarketPriceCalType],
       p.[PriceProfit],
       p.[PriceMultiple],
       pu.Name AS [UnitName],
       pu1.Name AS [Unit1Name],
       pu2.Name AS [Unit2Name],
       pb.Name AS [BrandName],
       pc.Name AS [CategoryName],
       pl.Name AS [LabelName],
       od.OrderId AS [OrderId],
       od.OutputCount AS [OutputCount],
       od.Id AS [OutPutId],
       od.OrderCount AS [OrderCount]
FROM [dbo].[ProductData] p
    LEFT JOIN UnitData pu ON pu.Id = p.UnitId
    LEFT JOIN UnitData pu1 ON pu1.Id = p.Unit1Id
    LEFT JOIN UnitData pu2 ON pu2.Id = p.Unit2Id
    LEFT JOIN BrandData pb ON pb.Id = p.BrandId
    LEFT JOIN ProductCategoryData pc ON pc.Id = p.CategoryId
    LEFT JOIN ProductLabelData pl ON pl.Id = p.LabelId
    INNER JOIN OutputData od ON od.ProductId = p.Id
    INNER JOIN SupplierOrderDetail sd ON sd.OrderId = od.OrderId AND sd.ProductId = od.ProductId
    INNER JOIN SupplierOrder so ON so.Id = sd.SupplierOrderId
GO

-- View_PointProductList: products sold for member points
CREATE VIEW [dbo].[View_PointProductList]
AS
SELECT p.[Id],
       p.[ManufacturersId],
       p.[AffiliationId],
       p.[ProductCode],
       p.[Barcode],
       p.[MarketPrice],
       p.[CostPrice],
       p.[IsPutaway],
       p.[Name],
       p.[ModelNum],
       p.[CategoryId],
       p.[UnitId],
       p.[BrandId],
       p.[LabelId],
       p.[Keyword],
       p.[OrderIndex],
       p.[Description],
       p.[CreateTime],
       p.[Release],
       p.[IsHomeShow],
       p.[HomeOrderIndex],
       p.[ImgName],
       p.[ImgHash],
       p.[IsUnit],
       p.[IsUnit1],
       p.[Unit1Id],
       p.[Conversion1],
       p.[IsUnit2],
       p.[Unit2Id],
       p.[Conversion2],
       p.[PackingId],
       p.[Weight],
       p.[IsSurpassSale],
       p.[IsAutoSoldout],
       p.[IsMatch],
       p.[IsSalesPresell],
       p.[AttributionTemplateId],
       p.[Keyword2],
       p.[CustomerId],
       p.[MultipleCategoryId],
       p.[AuditState],
       p.[Auditor],
       p.[AuditTime],
       p.[AuditRemark],
       p.[SupplierId],
       p.[CustomType],
       p.[IsPointProduct],
       p.[PointLabelId],
       p.[PointValue],
       p.[PointStockQty],
       p.[IsPointAgency],
       p.[IsPointNormal],
       p.[IsPointRegister],
       p.[IsPointDistribution],
       p.[PointCustomerId],
       p.[LoadingFee],
       p.[LoadingFee1],
       p.[LoadingFee2],
       p.[IsToDropship],
       p.[IsFromSupply],
       p.[IsSupplyPutawayDown],
       p.[IsWarranty],
       p.[WarrantyType],
       p.[WarrantyTime],
       p.[IsSpot],
       p.[SpotTime],
       p.[IsLead],
       p.[LeadTime],
       p.[VRUrl],
       p.[SupplyPutawayDownFlag],
       p.[SupplyPutawayDownTime],
       p.[SupplyPutawayDownIsRead],
       p.[ShopCategoryId],
       p.[CommissionPercent],
       p.[CommissionAmount],
       p.[DeliverSaleQty],
       p.[DeliverStockQty],
       p.[DeliverVirtualSaleQty],
       p.[MarketPriceCalType],
       p.[PriceProfit],
       p.[PriceMultiple],
       pu.Name AS [UnitName],
       pu1.Name AS [Unit1Name],
       pu2.Name AS [Unit2Name],
       pb.Name AS [BrandName],
       pc.Name AS [CategoryName],
       pl.Name AS [LabelName]
FROM [dbo].[ProductData] p
    LEFT JOIN UnitData pu ON pu.Id = p.UnitId
    LEFT JOIN UnitData pu1 ON pu1.Id = p.Unit1Id
    LEFT JOIN UnitData pu2 ON pu2.Id = p.Unit2Id
    LEFT JOIN BrandData pb ON pb.Id = p.BrandId
    LEFT JOIN ProductCategoryData pc ON pc.Id = p.CategoryId
    LEFT JOIN ProductLabelData pl ON pl.Id = p.LabelId
WHERE p.IsPointProduct = 1
GO

-- View_SupplyCenterProductList: products offered to the supply center (drop shipping)
CREATE VIEW [dbo].[View_SupplyCenterProductList]
AS
SELECT p.[Id],
       p.[ManufacturersId],
       p.[AffiliationId],
       p.[ProductCode],
       p.[Barcode],
       p.[MarketPrice],
       p.[CostPrice],
       p.[IsPutaway],
       p.[Name],
       p.[ModelNum],
       p.[CategoryId],
       p.[UnitId],
       p.[BrandId],
       p.[LabelId],
       p.[Keyword],
       p.[OrderIndex],
       p.[Description],
       p.[CreateTime],
       p.[Release],
       p.[IsHomeShow],
       p.[HomeOrderIndex],
       p.[ImgName],
       p.[ImgHash],
       p.[IsUnit],
       p.[IsUnit1],
       p.[Unit1Id],
       p.[Conversion1],
       p.[IsUnit2],
       p.[Unit2Id],
       p.[Conversion2],
       p.[PackingId],
       p.[Weight],
       p.[IsSurpassSale],
       p.[IsAutoSoldout],
       p.[IsMatch],
       p.[IsSalesPresell],
       p.[AttributionTemplateId],
       p.[Keyword2],
       p.[CustomerId],
       p.[MultipleCategoryId],
       p.[AuditState],
       p.[Auditor],
       p.[AuditTime],
       p.[AuditRemark],
       p.[SupplierId],
       p.[CustomType],
       p.[IsPointProduct],
       p.[PointLabelId],
       p.[PointValue],
       p.[PointStockQty],
       p.[IsPointAgency],
       p.[IsPointNormal],
       p.[IsPointRegister],
       p.[IsPointDistribution],
       p.[PointCustomerId],
       p.[LoadingFee],
       p.[LoadingFee1],
       p.[LoadingFee2],
       p.[IsToDropship],
       p.[IsFromSupply],
       p.[IsSupplyPutawayDown],
       p.[IsWarranty],
       p.[WarrantyType],
       p.[WarrantyTime],
       p.[IsSpot],
       p.[SpotTime],
       p.[IsLead],
       p.[LeadTime],
       p.[VRUrl],
       p.[SupplyPutawayDownFlag],
       p.[SupplyPutawayDownTime],
       p.[SupplyPutawayDownIsRead],
       p.[ShopCategoryId],
       p.[CommissionPercent],
       p.[CommissionAmount],
       p.[DeliverSaleQty],
       p.[DeliverStockQty],
       p.[DeliverVirtualSaleQty],
       p.[MarketPriceCalType],
       p.[PriceProfit],
       p.[PriceMultiple],
       pu.Name AS [UnitName],
       pu1.Name AS [Unit1Name],
       pu2.Name AS [Unit2Name],
       pb.Name AS [BrandName],
       pc.Name AS [CategoryName],
       pl.Name AS [LabelName]
FROM [dbo].[ProductData] p
    LEFT JOIN UnitData pu ON pu.Id = p.UnitId
    LEFT JOIN UnitData pu1 ON pu1.Id = p.Unit1Id
    LEFT JOIN UnitData pu2 ON pu2.Id = p.Unit2Id
    LEFT JOIN BrandData pb ON pb.Id = p.BrandId
    LEFT JOIN ProductCategoryData pc ON pc.Id = p.CategoryId
    LEFT JOIN ProductLabelData pl ON pl.Id = p.LabelId
WHERE p.IsToDropship = 1
GO

-- View_AutoSoldoutProduct: products set to sell out automatically, with product fields and stock
CREATE VIEW [dbo].[View_AutoSoldoutProduct]
AS
SELECT a.[Id],
       a.[ManufacturersId],
       a.[AffiliationId],
       a.[ProductId],
       a.[CreateTime],
       a.[Remark],
       a.[Release],
       p.CustomerId AS [CustomerId],
       p.ProductCode AS [ProductCode],
       p.Barcode AS [Barcode],
       p.MarketPrice AS [MarketPrice],
       p.CostPrice AS [CostPrice],
       p.IsPutaway AS [IsPutaway],
       p.Name AS [Name],
       p.ModelNum AS [ModelNum],
       p.CategoryId AS [CategoryId],
       p.UnitId AS [UnitId],
       p.BrandId AS [BrandId],
       p.LabelId AS [LabelId],
       p.Keyword AS [Keyword],
       p.ImgName AS [ImgName],
       pc.Name AS [CategoryName],
       pb.Name AS [BrandName],
       pl.Name AS [LabelName],
       pu.Name AS [UnitName],
       (SELECT SUM(s.StockQty) FROM Stock s WHERE s.ProductId = a.ProductId AND s.CustomerId = a.ManufacturersId) AS [StockQty],
       (SELECT SUM(s.FactQty) FROM Stock s WHERE s.ProductId = a.ProductId AND s.CustomerId = a.ManufacturersId) AS [FactQty]
FROM [dbo].[AutoSoldoutProduct] a
    INNER JOIN ProductData p ON p.Id = a.ProductId
    LEFT JOIN UnitData pu ON pu.Id = p.UnitId
    LEFT JOIN UnitData pu1 ON pu1.Id = p.Unit1Id
    LEFT JOIN UnitData pu2 ON pu2.Id = p.Unit2Id
    LEFT JOIN BrandData pb ON pb.Id = p.BrandId
    LEFT JOIN ProductCategoryData pc ON pc.Id = p.CategoryId
    LEFT JOIN ProductLabelData pl ON pl.Id = p.LabelId
GO

-- View_AutoSoldoutProduct_MultiLevel: auto sell-out products of multi-level agencies
CREATE VIEW [dbo].[View_AutoSoldoutProduct_MultiLevel]
AS
SELECT a.[CustomerId],
       a.[ManuProductId],
       a.[IsAutoSoldout],
       a.ManuProductId AS [ProductId],
       p.ManufacturersId AS [ManufacturersId],
       p.AffiliationId AS [AffiliationId],
       p.ProductCode AS [ProductCode],
       p.Barcode AS [Barcode],
       p.MarketPrice AS [MarketPrice],
       p.CostPrice AS [CostPrice],
       p.IsPutaway AS [IsPutaway],
       p.Name AS [Name],
       p.ModelNum AS [ModelNum],
       p.CategoryId AS [CategoryId],
       p.UnitId AS [UnitId],
       p.BrandId AS [BrandId],
       p.LabelId AS [LabelId],
       p.Keyword AS [Keyword],
       p.ImgName AS [ImgName],
       pc.Name AS [CategoryName],
       pb.Name AS [BrandName],
       pl.Name AS [LabelName],
       pu.Name AS [UnitName],
       p.CreateTime AS [CreateTime],
       (SELECT SUM(s.StockQty) FROM Stock s WHERE s.ProductId = a.ManuProductId AND s.CustomerId = a.CustomerId) AS [StockQty],
       (SELECT SUM(s.FactQty) FROM Stock s WHERE s.ProductId = a.ManuProductId AND s.CustomerId = a.CustomerId) AS [FactQty]
FROM [dbo].[MultiLevelProductAutoSoldout] a
    INNER JOIN ProductData p ON p.Id = a.ManuProductId
    LEFT JOIN UnitData pu ON pu.Id = p.UnitId
    LEFT JOIN UnitData pu1 ON pu1.Id = p.Unit1Id
    LEFT JOIN UnitData pu2 ON pu2.Id = p.Unit2Id
    LEFT JOIN BrandData pb ON pb.Id = p.BrandId
    LEFT JOIN ProductCategoryData pc ON pc.Id = p.CategoryId
    LEFT JOIN ProductLabelData pl ON pl.Id = p.LabelId
GO

-- View_SurpassSaleProduct: products that may be sold beyond stock, with product fields and stock
CREATE VIEW [dbo].[View_SurpassSaleProduct]
AS
SELECT a.[Id],
       a.[ManufacturersId],
       a.[AffiliationId],
       a.[ProductId],
       a.[CreateTime],
       a.[Remark],
       a.[Release],
       p.CustomerId AS [CustomerId],
       p.ProductCode AS [ProductCode],
       p.Barcode AS [Barcode],
       p.MarketPrice AS [MarketPrice],
       p.CostPrice AS [CostPrice],
       p.IsPutaway AS [IsPutaway],
       p.Name AS [Name],
       p.ModelNum AS [ModelNum],
       p.CategoryId AS [CategoryId],
       p.UnitId AS [UnitId],
       p.BrandId AS [BrandId],
       p.LabelId AS [LabelId],
       p.Keyword AS [Keyword],
       p.ImgName AS [ImgName],
       pc.Name AS [CategoryName],
       pb.Name AS [BrandName],
       pl.Name AS [LabelName],
       pu.Name AS [UnitName],
       (SELECT SUM(s.StockQty) FROM Stock s WHERE s.ProductId = a.ProductId AND s.CustomerId = a.ManufacturersId) AS [StockQty],
       (SELECT SUM(s.FactQty) FROM Stock s WHERE s.ProductId = a.ProductId AND s.CustomerId = a.ManufacturersId) AS [FactQty]
FROM [dbo].[SurpassSaleProduct] a
    INNER JOIN ProductData p ON p.Id = a.ProductId
    LEFT JOIN UnitData pu ON pu.Id = p.UnitId
    LEFT JOIN UnitData pu1 ON pu1.Id = p.Unit1Id
    LEFT JOIN UnitData pu2 ON pu2.Id = p.Unit2Id
    LEFT JOIN BrandData pb ON pb.Id = p.BrandId
    LEFT JOIN ProductCategoryData pc ON pc.Id = p.CategoryId
    LEFT JOIN ProductLabelData pl ON pl.Id = p.LabelId
GO

-- View_SurpassSaleProduct_MultiLevel: oversell products of multi-level agencies
CREATE VIEW [dbo].[View_SurpassSaleProduct_MultiLevel]
AS
SELECT a.[CustomerId],
       a.[ManuProductId],
       a.[IsSurpassSale],
       a.ManuProductId AS [ProductId],
       p.ManufacturersId AS [ManufacturersId],
       p.AffiliationId AS [AffiliationId],
       p.ProductCode AS [ProductCode],
       p.Barcode AS [Barcode],
       p.MarketPrice AS [MarketPrice],
       p.CostPrice AS [CostPrice],
       p.IsPutaway AS [IsPutaway],
       p.Name AS [Name],
       p.ModelNum AS [ModelNum],
       p.CategoryId AS [CategoryId],
       p.UnitId AS [UnitId],
       p.BrandId AS [BrandId],
       p.LabelId AS [LabelId],
       p.Keyword AS [Keyword],
       p.ImgName AS [ImgName],
       pc.Name AS [CategoryName],
       pb.Name AS [BrandName],
       pl.Name AS [LabelName],
       pu.Name AS [UnitName],
       p.CreateTime AS [CreateTime],
       (SELECT SUM(s.StockQty) FROM Stock s WHERE s.ProductId = a.ManuProductId AND s.CustomerId = a.CustomerId) AS [StockQty],
       (SELECT SUM(s.FactQty) FROM Stock s WHERE s.ProductId = a.ManuProductId AND s.CustomerId = a.CustomerId) AS [FactQty]
FROM [dbo].[MultiLevelProductSurpassSale] a
    INNER JOIN ProductData p ON p.Id = a.ManuProductId
    LEFT JOIN UnitData pu ON pu.Id = p.UnitId
    LEFT JOIN UnitData pu1 ON pu1.Id = p.Unit1Id
    LEFT JOIN UnitData pu2 ON pu2.Id = p.Unit2Id
    LEFT JOIN BrandData pb ON pb.Id = p.BrandId
    LEFT JOIN ProductCategoryData pc ON pc.Id = p.CategoryId
    LEFT JOIN ProductLabelData pl ON pl.Id = p.LabelId
GO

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

-- View_ProductSpec_MultiLevel: spec rows of products that multi-level agencies resell
CREATE VIEW [dbo].[View_ProductSpec_MultiLevel]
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
       m.IsPutaway AS [IsPutaway],
       p.CreateTime AS [CreateTime],
       p.OrderIndex AS [OrderIndex],
       p.ImgName AS [ImgName],
       m.CustomerId AS [CustomerId]
FROM [dbo].[ProductSpecData] sd
    LEFT JOIN ProductData p ON p.Id = sd.ProductId
    LEFT JOIN ProductSpecName sn ON sn.Id = sd.SpecNameId
    LEFT JOIN ProductSpecValue sv ON sv.Id = sd.SpecValueId
    INNER JOIN MultiLevelProduct m ON m.ManuProductId = sd.ProductId
GO

-- View_ProductSpec_Supplier: spec rows of supplier products
CREATE VIEW [dbo].[View_ProductSpec_Supplier]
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
       p.CustomerId AS [CustomerId],
       p.SupplierId AS [SupplierId]
FROM [dbo].[ProductSpecData] sd
    LEFT JOIN ProductData p ON p.Id = sd.ProductId
    LEFT JOIN ProductSpecName sn ON sn.Id = sd.SpecNameId
    LEFT JOIN ProductSpecValue sv ON sv.Id = sd.SpecValueId
WHERE p.SupplierId IS NOT NULL
GO

-- View_ProductSpecCustom: custom spec values with their category and parent category
CREATE VIEW [dbo].[View_ProductSpecCustom]
AS
SELECT d.[Id],
       d.[CategoryId],
       d.[Value],
       d.[Code],
       d.[OrderIndex],
       d.[IsShow],
       d.[SpecImg],
       d.[Release],
       d.[ManufacturersId],
       d.[CustomerId],
       c1.Id AS [CategoryOneId],
       c1.Name AS [CategoryOneName],
       c2.Id AS [CategoryTwoId],
       c2.Name AS [CategoryTwoName]
FROM [dbo].[ProductSpecCustomData] d
    LEFT JOIN ProductSpecCustomCategory c2 ON c2.Id = d.CategoryId
    LEFT JOIN ProductSpecCustomCategory c1 ON c1.Id = c2.Parent
GO

-- View_CompetingGoodsSpecData: competing goods spec values
CREATE VIEW [dbo].[View_CompetingGoodsSpecData]
AS
SELECT d.[Id],
       d.[CategoryId],
       d.[Value],
       d.[Code],
       d.[OrderIndex],
       d.[IsShow],
       d.[SpecImg],
       d.[Release],
       d.[ManufacturersId],
       d.[CustomerId],
       d.[Parent],
       d.[CategoryOneId],
       d.[CategoryOneName],
       d.[CategoryTwoId],
       d.[CategoryTwoName]
FROM [dbo].[CompetingGoodsSpecData] d
GO

-- View_Brand_MultiLevelBrand: brands as a multi-level agency lists them (agency's order and release flags)
CREATE VIEW [dbo].[View_Brand_MultiLevelBrand]
AS
SELECT b.[Id],
       b.[ManufacturersId],
       b.[Name],
       m.OrderIndex AS [OrderIndex],
       m.Release AS [Release],
       m.CustomerId AS [CustomerId],
       1 AS [IsAgency],
       b.[ItemId],
       b.[BrandImg],
       m.CustomerId AS [QuarazoDataId]
FROM [dbo].[BrandData] b
    INNER JOIN MultiLevelBrand m ON m.ManuBrandId = b.Id
GO

-- View_Category_MultiLevelCategory: categories as a multi-level agency lists them
CREATE VIEW [dbo].[View_Category_MultiLevelCategory]
AS
SELECT c.[Id],
       c.[ManufacturersId],
       c.[Name],
       c.[Parent],
       m.OrderIndex AS [OrderIndex],
       c.[LevelNum],
       m.Release AS [Release],
       c.[AttributionTemplateId],
       c.[ImgPath],
       c.[IsPcProductListShow],
       c.[CategoryImg],
       m.CustomerId AS [CustomerId],
       1 AS [IsAgency],
       c.[OriginalCategoryImg],
       c.[CategoryPosterImg],
       m.CustomerId AS [QuarazoDataId]
FROM [dbo].[ProductCategoryData] c
    INNER JOIN MultiLevelProductCategory m ON m.ManuCategoryId = c.Id
GO

-- View_Label_MultiLevelLabel: labels as a multi-level agency lists them
CREATE VIEW [dbo].[View_Label_MultiLevelLabel]
AS
SELECT l.[Id],
       l.[ManufacturersId],
       l.[Name],
       m.OrderIndex AS [OrderIndex],
       m.Release AS [Release],
       m.CustomerId AS [CustomerId],
       1 AS [IsAgency],
       m.CustomerId AS [QuarazoDataId]
FROM [dbo].[ProductLabelData] l
    INNER JOIN MultiLevelLabel m ON m.ManuLabelId = l.Id
GO

-- View_Unit_MultiLevelUnit: units as a multi-level agency lists them
CREATE VIEW [dbo].[View_Unit_MultiLevelUnit]
AS
SELECT u.[Id],
       u.[ManufacturersId],
       u.[Name],
       m.OrderIndex AS [OrderIndex],
       m.Release AS [Release],
       m.CustomerId AS [CustomerId],
       1 AS [IsAgency],
       u.[IsFromSupply],
       u.[ProductId],
       u.[IsEnableUnit],
       u.[ConversionUnitName],
       u.[Conversion],
       u.[IsMinUnitName],
       u.[MinUnitName],
       u.[Markprice],
       u.[Price],
       u.[CusPrice],
       u.[LoadingFee],
       u.[SharePrice],
       u.[MinOrderCount],
       u.[MaxOrderCount],
       m.CustomerId AS [QuarazoDataId],
       u.[SupplierName]
FROM [dbo].[UnitData] u
    INNER JOIN MultiLevelUnit m ON m.ManuUnitId = u.Id
GO

-- View_Packing_MultiLevelPacking: packings as a multi-level agency lists them
CREATE VIEW [dbo].[View_Packing_MultiLevelPacking]
AS
SELECT k.[Id],
       m.CustomerId AS [QuarazoDataId],
       k.[ManufacturersId],
       k.[Name],
       k.[Long],
       k.[Width],
       k.[Height],
       m.OrderIndex AS [OrderIndex],
       m.Release AS [Release],
       m.CustomerId AS [CustomerId],
       1 AS [IsAgency]
FROM [dbo].[ProductPackingData] k
    INNER JOIN MultiLevelPacking m ON m.ManuPackingId = k.Id
GO

-- View_Product_customer_mid: customer prices of products
CREATE VIEW [dbo].[View_Product_customer_mid]
AS
SELECT pm.[Id],
       pm.[ManufacturersId],
       pm.[ProductId],
       pm.[CustomerId],
       pm.[IsOrder],
       pm.[OrderPrice],
       pm.[MinOrderCount],
       pm.[MaxOrderCount],
       pm.[Release],
       pm.[IsAllowPriceName],
       p.Name AS [ProductName],
       p.ProductCode AS [ProductCode],
       c.CustomerName AS [CustomerName],
       p.AffiliationId AS [AffiliationId],
       p.MarketPrice AS [MarketPrice]
FROM [dbo].[Product_customer_mid] pm
    LEFT JOIN ProductData p ON p.Id = pm.ProductId
    LEFT JOIN CustomerData c ON c.Id = pm.CustomerId
GO

-- View_Product_customer_mid_MultiLevel: customer prices set by multi-level agencies
CREATE VIEW [dbo].[View_Product_customer_mid_MultiLevel]
AS
SELECT pm.[Id],
       pm.[ManufacturersId],
       pm.[ProductId],
       pm.[CustomerId],
       pm.[IsOrder],
       pm.[OrderPrice],
       pm.[MinOrderCount],
       pm.[MaxOrderCount],
       pm.[Release],
       pm.[IsAllowPriceName],
       p.Name AS [ProductName],
       p.ProductCode AS [ProductCode],
       c.CustomerName AS [CustomerName],
       p.AffiliationId AS [AffiliationId],
       p.MarketPrice AS [MarketPrice]
FROM [dbo].[Product_customer_mid] pm
    INNER JOIN MultiLevelProduct m ON m.ManuProductId = pm.ProductId AND m.CustomerId = pm.ManufacturersId
    LEFT JOIN ProductData p ON p.Id = pm.ProductId
    LEFT JOIN CustomerData c ON c.Id = pm.CustomerId
GO

-- View_ProductPermission: business blocks with customer, level, area and product names
CREATE VIEW [dbo].[View_ProductPermission]
AS
SELECT pp.[Id],
       pp.[ManufacturersId],
       pp.[CustomerId],
       pp.[AreaId],
       pp.[LevelId],
       pp.[ProductId],
       pp.[Type],
       c.CustomerName AS [CustomerName],
       lv.Name AS [LevelName],
       a.Name AS [AreaName],
       p.Name AS [ProductName],
       p.ProductCode AS [ProductCode]
FROM [dbo].[ProductPermission] pp
    LEFT JOIN CustomerData c ON c.Id = pp.CustomerId
    LEFT JOIN LevelData lv ON lv.Id = pp.LevelId
    LEFT JOIN AttributionAreaData a ON a.Id = pp.AreaId
    LEFT JOIN ProductData p ON p.Id = pp.ProductId
GO

-- View_ProductPermissionOther: brand/label/category blocks with names
CREATE VIEW [dbo].[View_ProductPermissionOther]
AS
SELECT pp.[Id],
       pp.[ManufacturersId],
       pp.[CustomerId],
       pp.[AreaId],
       pp.[LevelId],
       pp.[ItemId],
       pp.[Type],
       pp.[PermissionType],
       a.Name AS [AreaName],
       lv.Name AS [LevelName],
       c.CustomerName AS [CustomerName]
FROM [dbo].[ProductPermissionOther] pp
    LEFT JOIN CustomerData c ON c.Id = pp.CustomerId
    LEFT JOIN LevelData lv ON lv.Id = pp.LevelId
    LEFT JOIN AttributionAreaData a ON a.Id = pp.AreaId
GO

-- View_ProductVisible: visibility rules with names
CREATE VIEW [dbo].[View_ProductVisible]
AS
SELECT v.[Id],
       v.[ManufacturersId],
       v.[CustomerId],
       v.[LevelId],
       v.[AreaId],
       v.[Type],
       v.[ItemId],
       v.[VisibleType],
       v.[Release],
       c.CustomerName AS [CustomerName],
       lv.Name AS [LevelName],
       a.Name AS [AreaName]
FROM [dbo].[ProductVisible] v
    LEFT JOIN CustomerData c ON c.Id = v.CustomerId
    LEFT JOIN LevelData lv ON lv.Id = v.LevelId
    LEFT JOIN AttributionAreaData a ON a.Id = v.AreaId
GO

-- View_ProductPriceRecord: price change records with product, level and customer names
CREATE VIEW [dbo].[View_ProductPriceRecord]
AS
SELECT r.[Id],
       r.[ManufacturersId],
       r.[CustomerId],
       r.[ProductId],
       r.[Type],
       r.[OperationType],
       r.[UpdateType],
       r.[PriceLevelId],
       r.[PriceCustomerId],
       r.[OldPrice],
       r.[NewPrice],
       r.[CreateTime],
       r.[Creater],
       r.[Source],
       r.[IsRead],
       r.[EffectTime],
       r.[EffectState],
       r.[TypeName],
       r.[OperationTypeName],
       r.[UpdateTypeName],
       p.Name AS [ProductName],
       p.ProductCode AS [ProductCode],
       p.ImgName AS [ProductImg],
       lv.Name AS [PriceLevelName],
       c.CustomerName AS [PriceCustomerName],
       r.[CreateTimeStr],
       p.CustomerId AS [ProductCustomerId],
       p.IsFromSupply AS [IsFromSupply],
       p.SupplierId AS [SupplierId],
       r.[SupplierName]
FROM [dbo].[ProductPriceRecord] r
    LEFT JOIN ProductData p ON p.Id = r.ProductId
    LEFT JOIN LevelData lv ON lv.Id = r.PriceLevelId
    LEFT JOIN CustomerData c ON c.Id = r.PriceCustomerId
GO

-- View_ProductPromotionInfo: product promotions with product fields
CREATE VIEW [dbo].[View_ProductPromotionInfo]
AS
SELECT pr.[Id],
       pr.[ManufacturersId],
       pr.[ActivityId],
       pr.[SalesType],
       pr.[ProductId],
       pr.[UnitId],
       pr.[Name],
       pr.[BeginTime],
       pr.[EndTime],
       pr.[State],
       pr.[LevelIds],
       pr.[AttributionAreaIds],
       pr.[CustomerIds],
       pr.[Category],
       pr.[IsLadder],
       pr.[CreateTime],
       pr.[UpdateTime],
       pr.[Release],
       pr.[IsFirstSingle],
       pr.[PromotionMainId],
       pm.Name AS [PromotionMainName],
       pr.Id AS [PromotionId],
       p.AffiliationId AS [AffiliationId],
       p.ProductCode AS [ProductCode],
       p.Name AS [ProductName],
       p.ImgName AS [ImgName],
       p.MarketPrice AS [MarketPrice],
       p.IsPutaway AS [IsPutaway],
       p.ModelNum AS [ModelNum],
       p.CategoryId AS [CategoryId],
       p.BrandId AS [BrandId],
       p.LabelId AS [LabelId],
       p.MultipleCategoryId AS [MultipleCategoryId]
FROM [dbo].[PromotionData] pr
    LEFT JOIN ProductData p ON p.Id = pr.ProductId
    LEFT JOIN PromotionMainData pm ON pm.Id = pr.PromotionMainId
GO

-- View_Promotion_Combined: promotions with the name of their main activity
CREATE VIEW [dbo].[View_Promotion_Combined]
AS
SELECT pr.[Id],
       pr.[ManufacturersId],
       pr.[ActivityId],
       pr.[SalesType],
       pr.[ProductId],
       pr.[UnitId],
       pr.[Name],
       pr.[BeginTime],
       pr.[EndTime],
       pr.[State],
       pr.[LevelIds],
       pr.[AttributionAreaIds],
       pr.[CustomerIds],
       pr.[Category],
       pr.[IsLadder],
       pr.[CreateTime],
       pr.[UpdateTime],
       pr.[Release],
       pr.[IsFirstSingle],
       pr.[PromotionMainId],
       pm.Name AS [PromotionMainName]
FROM [dbo].[PromotionData] pr
    LEFT JOIN PromotionMainData pm ON pm.Id = pr.PromotionMainId
GO

-- View_Cart: cart lines with product fields
CREATE VIEW [dbo].[View_Cart]
AS
SELECT s.[Id],
       p.CustomerId AS [ProductCustomerId],
       s.[CouponPrice],
       s.[SalesPresellId],
       s.[IsParticipatePromotion],
       s.[MinUnitConvertValue],
       s.[IsMinUnit],
       s.[IsSelect],
       s.[IsOneMore],
       s.[IsSelectGift],
       s.[PromotionCheck],
       s.[ProductPromotionflag],
       pc.Name AS [CategoryName],
       p.Name AS [PName],
       p.MarketPrice AS [MarkPrice],
       pl.Name AS [LabelContent],
       p.Description AS [Description],
       pu.Name AS [UnitName],
       pb.Name AS [BrandName],
       c.CustomerName AS [CustomerName],
       s.[SaveImgName],
       s.[ImgNameUrl],
       s.[RuleName],
       s.[SpeName],
       s.[OldPrice],
       s.[TotalDiscountPrice],
       s.[IsPromotionedChangePrice],
       s.[ProductPriceChangePrice],
       s.[ProductPrice],
       s.[ProductCombinedPrice],
       s.[CombinedPrice],
       s.[DistributionPrice],
       s.[OldSumPrice],
       s.[NewSumPrice],
       s.[IsOrderParticipatePromotion],
       s.[ProductPromotionOrderPrice],
       s.[PromotionOrderPrice],
       s.[OrderProName],
       p.ProductCode AS [ProductCode],
       s.[IsGift],
       s.[ModleNum],
       s.[IsAllowReceiveTime],
       s.[SpecsName],
       s.[IsReplaceSpec],
       s.[IsUnEnable],
       s.[LoadingFee],
       s.[TotalLoadingFee],
       s.[ShopAffidataId],
       s.[ShopName],
       s.[IsSalesPresell],
       s.[IsSoldOut],
       s.[PresellEndTime],
       s.[PresellStartTime],
       s.[PresellState],
       s.[PresellType],
       s.[SecondKillPointWarning],
       s.[IsAcross],
       s.[CustomerId],
       s.[ProductId],
       s.[Count],
       s.[CreateTime],
       s.[Release],
       s.[SortNumber],
       s.[UnitId],
       s.[UnitCount],
       s.[Conversion],
       s.[Remark],
       s.[CustomSpecs],
       s.[LiveId],
       s.Id AS [CartId],
       p.Name AS [name],
       p.MarketPrice AS [marketPrice],
       p.ModelNum AS [ModelNum],
       p.ImgName AS [ImgName],
       p.ManufacturersId AS [ManufacturersId],
       p.IsFromSupply AS [IsFromSupply],
       p.SupplierId AS [SupplierId],
       p.IsUnit AS [IsUnit],
       p.IsUnit1 AS [IsUnit1],
       p.IsUnit2 AS [IsUnit2],
       p.Unit1Id AS [Unit1Id],
       p.Unit2Id AS [Unit2Id],
       p.Conversion1 AS [Conversion1],
       p.Conversion2 AS [Conversion2],
       pu1.Name AS [UnitName1],
       pu2.Name AS [UnitName2],
       p.LoadingFee1 AS [LoadingFee1],
       p.LoadingFee2 AS [LoadingFee2],
       p.UnitId AS [minUnitId],
       p.AffiliationId AS [AffiliationId],
       p.IsPutaway AS [IsPutaway],
       p.MultipleCategoryId AS [MultipleCategoryId]
FROM [dbo].[ShoppingCartData] s
    LEFT JOIN ProductData p ON p.Id = s.ProductId
    LEFT JOIN UnitData pu ON pu.Id = p.UnitId
    LEFT JOIN UnitData pu1 ON pu1.Id = p.Unit1Id
    LEFT JOIN UnitData pu2 ON pu2.Id = p.Unit2Id
    LEFT JOIN BrandData pb ON pb.Id = p.BrandId
    LEFT JOIN ProductCategoryData pc ON pc.Id = p.CategoryId
    LEFT JOIN ProductLabelData pl ON pl.Id = p.LabelId
    LEFT JOIN CustomerData c ON c.Id = s.CustomerId
GO

-- View_Order: orders with customer, level, area and staff fields
CREATE VIEW [dbo].[View_Order]
AS
SELECT o.[Id],
       o.[ManufacturersId],
       o.[CustomerId],
       o.[OrderNo],
       o.[OldSumPrice],
       o.[PrivilegePrice],
       o.[NewSumPrice],
       o.[PaymentState],
       o.[OrderState],
       o.[CreateTime],
       o.[Creater],
       o.[Remark],
       o.[ReceiveTime],
       o.[ReceiveAddressId],
       o.[Release],
       o.[SalesName],
       o.[SalesId],
       o.[OrderSource],
       o.[Communication],
       o.[IsSpecial],
       o.[SpecialPrice],
       o.[SpecialCause],
       o.[SpecialDiscount],
       o.[IsSalesPresell],
       o.[CouponPrice],
       o.[ActivityTpye],
       o.[IsZeroOrder],
       o.[MerchandiserId],
       o.[BusinessClose],
       o.[IsChangeOrder],
       o.[PromotionPrice],
       o.[IsAssistDelivery],
       o.[ParentOrderId],
       o.[SupplyPointRadio],
       o.[SupplyPaymentState],
       o.[IsAgencyOrder],
       o.[IsCustomSpec],
       o.[PromotionOrderPrice],
       o.[DistributionPrice],
       o.[LiveIds],
       o.[IsErpOrder],
       o.[ChangeOrderQty],
       o.[LoadingFeePrice],
       o.[IsChangeLoadingFee],
       o.[CompleteTime],
       o.[ProtectionType],
       o.[IsWholeHouseOrder],
       o.[IsDeliverOrder],
       o.[DeliverAffidataId],
       o.[DeliverQuarazoType],
       o.[DeliverPackageQty],
       o.[DeliverLogisticState],
       o.[DeliverJuniorOrderId],
       o.[DeliverSeniorOrderId],
       o.[DeliverSeniorOrderState],
       o.[DeliverCommission],
       o.[DeliverPaymentState],
       o.[DeliverPrintCount],
       o.[OriginalOrderIds],
       o.[OriginalCustomerIds],
       c.CustomerName AS [CustomerName],
       c.LinkmanName AS [LinkmanName],
       c.StaffId AS [StaffId],
       st.Name AS [StaffName],
       a.Name AS [AttributionAreaName],
       c.AttributionAreaId AS [AreaId],
       c.AttributionAreaId AS [AttributionAreaId],
       a.Name AS [AreaName],
       c.LevelId AS [LevelId],
       lv.Name AS [LevelName],
       c.CustomeCode AS [CustomerCode],
       c.AccountType AS [AccountType],
       c.StaffCommissionerId AS [StaffCommissionerId],
       st.DepartmentId AS [DepartmentId],
       ISNULL((SELECT TOP 1 g.[Id] FROM [DistributionCommissionGrant] g WHERE g.[OrderId] = o.[Id]), 0) AS [DistributionCommissionGrantId],
       CASE o.OrderState WHEN 1 THEN N'待订单审核' WHEN 2 THEN N'待财务审核' WHEN 3 THEN N'待出库' WHEN 4 THEN N'待发货' WHEN 5 THEN N'待收货'
            WHEN 6 THEN N'已完成' WHEN 7 THEN N'已作废' WHEN 8 THEN N'部分出库' ELSE N'' END AS [OrderStateName],
       CASE o.PaymentState WHEN 1 THEN N'待付款' WHEN 2 THEN N'部分付款' WHEN 3 THEN N'已付款' ELSE N'' END AS [PaymentStateName],
       CONVERT(nvarchar(50), N'') AS [PartName],
       ISNULL((SELECT SUM(pd.Money) FROM ProceedsData pd WHERE pd.OrderId = o.Id AND pd.State = 1 AND ISNULL(pd.Release, 1) = 1), 0) AS [waitCheckMoney],
       ISNULL((SELECT SUM(pd.Money) FROM ProceedsData pd WHERE pd.OrderId = o.Id AND pd.State = 2 AND ISNULL(pd.Release, 1) = 1), 0) AS [proceedsMoney]
FROM [dbo].[OrderData] o
    LEFT JOIN CustomerData c ON c.Id = o.CustomerId
    LEFT JOIN LevelData lv ON lv.Id = c.LevelId
    LEFT JOIN AttributionAreaData a ON a.Id = c.AttributionAreaId
    LEFT JOIN StaffData st ON st.Id = c.StaffId
GO

-- View_Order_Payment: orders with their money still to be checked (proceeds state 1) and already received (state 2)
CREATE VIEW [dbo].[View_Order_Payment]
AS
SELECT o.[Id],
       o.[ManufacturersId],
       o.[CustomerId],
       o.[OrderNo],
       o.[OldSumPrice],
       o.[PrivilegePrice],
       o.[NewSumPrice],
       o.[PaymentState],
       o.[OrderState],
       o.[CreateTime],
       o.[Creater],
       o.[Remark],
       o.[ReceiveTime],
       o.[ReceiveAddressId],
       o.[Release],
       o.[SalesName],
       o.[SalesId],
       o.[OrderSource],
       o.[Communication],
       o.[IsSpecial],
       o.[SpecialPrice],
       o.[SpecialCause],
       o.[SpecialDiscount],
       o.[IsSalesPresell],
       o.[CouponPrice],
       o.[ActivityTpye],
       o.[IsZeroOrder],
       o.[MerchandiserId],
       o.[BusinessClose],
       o.[IsChangeOrder],
       o.[PromotionPrice],
       o.[IsAssistDelivery],
       o.[ParentOrderId],
       o.[SupplyPointRadio],
       o.[SupplyPaymentState],
       o.[IsAgencyOrder],
       o.[IsCustomSpec],
       o.[PromotionOrderPrice],
       o.[DistributionPrice],
       o.[LiveIds],
       o.[IsErpOrder],
       o.[ChangeOrderQty],
       o.[LoadingFeePrice],
       o.[IsChangeLoadingFee],
       o.[CompleteTime],
       o.[ProtectionType],
       o.[IsWholeHouseOrder],
       o.[IsDeliverOrder],
       o.[DeliverAffidataId],
       o.[DeliverQuarazoType],
       o.[DeliverPackageQty],
       o.[DeliverLogisticState],
       o.[DeliverJuniorOrderId],
       o.[DeliverSeniorOrderId],
       o.[DeliverSeniorOrderState],
       o.[DeliverCommission],
       o.[DeliverPaymentState],
       o.[DeliverPrintCount],
       o.[OriginalOrderIds],
       o.[OriginalCustomerIds],
       c.CustomerName AS [CustomerName],
       c.LinkmanName AS [LinkmanName],
       c.StaffId AS [StaffId],
       st.Name AS [StaffName],
       a.Name AS [AttributionAreaName],
       c.AttributionAreaId AS [AreaId],
       a.Name AS [AreaName],
       c.LevelId AS [LevelId],
       lv.Name AS [LevelName],
       c.CustomeCode AS [CustomerCode],
       c.AccountType AS [AccountType],
       c.StaffCommissionerId AS [StaffCommissionerId],
       st.DepartmentId AS [DepartmentId],
       ISNULL((SELECT SUM(pd.Money) FROM ProceedsData pd WHERE pd.OrderId = o.Id AND pd.State = 1 AND ISNULL(pd.Release, 1) = 1), 0) AS [WaitCheckMoney],
       ISNULL((SELECT SUM(pd.Money) FROM ProceedsData pd WHERE pd.OrderId = o.Id AND pd.State = 2 AND ISNULL(pd.Release, 1) = 1), 0) AS [PaidMoney],
       ISNULL((SELECT SUM(pd.Money) FROM ProceedsData pd WHERE pd.OrderId = o.Id AND pd.State = 2 AND ISNULL(pd.Release, 1) = 1), 0) AS [proceedsMoney]
FROM [dbo].[OrderData] o
    LEFT JOIN CustomerData c ON c.Id = o.CustomerId
    LEFT JOIN LevelData lv ON lv.Id = c.LevelId
    LEFT JOIN AttributionAreaData a ON a.Id = c.AttributionAreaId
    LEFT JOIN StaffData st ON st.Id = c.StaffId
GO

-- View_DeliverCommissinList: drop-shipping (deliver) orders with their commission fields (PayDeliverCommission: the commission of orders whose commission is paid)
CREATE VIEW [dbo].[View_DeliverCommissinList]
AS
SELECT o.[Id],
       o.[ManufacturersId],
       o.[CustomerId],
       o.[OrderNo],
       o.[OldSumPrice],
       o.[PrivilegePrice],
       o.[NewSumPrice],
       o.[PaymentState],
       o.[OrderState],
       o.[CreateTime],
       o.[Creater],
       o.[Remark],
       o.[ReceiveTime],
       o.[ReceiveAddressId],
       o.[Release],
       o.[SalesName],
       o.[SalesId],
       o.[OrderSource],
       o.[Communication],
       o.[IsSpecial],
       o.[SpecialPrice],
       o.[SpecialCause],
       o.[SpecialDiscount],
       o.[IsSalesPresell],
       o.[CouponPrice],
       o.[ActivityTpye],
       o.[IsZeroOrder],
       o.[MerchandiserId],
       o.[BusinessClose],
       o.[IsChangeOrder],
       o.[PromotionPrice],
       o.[IsAssistDelivery],
       o.[ParentOrderId],
       o.[SupplyPointRadio],
       o.[SupplyPaymentState],
       o.[IsAgencyOrder],
       o.[IsCustomSpec],
       o.[PromotionOrderPrice],
       o.[DistributionPrice],
       o.[LiveIds],
       o.[IsErpOrder],
       o.[ChangeOrderQty],
       o.[LoadingFeePrice],
       o.[IsChangeLoadingFee],
       o.[CompleteTime],
       o.[ProtectionType],
       o.[IsWholeHouseOrder],
       o.[IsDeliverOrder],
       o.[DeliverAffidataId],
       o.[DeliverQuarazoType],
       o.[DeliverPackageQty],
       o.[DeliverLogisticState],
       o.[DeliverJuniorOrderId],
       o.[DeliverSeniorOrderId],
       o.[DeliverSeniorOrderState],
       o.[DeliverCommission],
       o.[DeliverPaymentState],
       o.[DeliverPrintCount],
       o.[OriginalOrderIds],
       o.[OriginalCustomerIds],
       c.CustomerName AS [CustomerName],
       c.LinkmanName AS [LinkmanName],
       c.StaffId AS [StaffId],
       st.Name AS [StaffName],
       a.Name AS [AttributionAreaName],
       c.AttributionAreaId AS [AreaId],
       a.Name AS [AreaName],
       c.LevelId AS [LevelId],
       lv.Name AS [LevelName],
       c.CustomeCode AS [CustomerCode],
       c.AccountType AS [AccountType],
       c.StaffCommissionerId AS [StaffCommissionerId],
       st.DepartmentId AS [DepartmentId],
       CASE WHEN o.DeliverPaymentState = 2 THEN o.DeliverCommission ELSE 0 END AS [PayDeliverCommission]
FROM [dbo].[OrderData] o
    LEFT JOIN CustomerData c ON c.Id = o.CustomerId
    LEFT JOIN LevelData lv ON lv.Id = c.LevelId
    LEFT JOIN AttributionAreaData a ON a.Id = c.AttributionAreaId
    LEFT JOIN StaffData st ON st.Id = c.StaffId
WHERE o.IsDeliverOrder = 1
GO

-- View_Shipments_Order: shipments (logistics rows) with order and customer fields
CREATE VIEW [dbo].[View_Shipments_Order]
AS
SELECT lg.[Id],
       lg.[OrderId],
       lg.[WarehouseId],
       lg.[OutputNo],
       lg.[LogisticsCompany],
       lg.[LogisticsNo],
       lg.[Remark],
       lg.[State],
       lg.[OutputTime],
       lg.[ShipmentsTime],
       lg.[Release],
       lg.[StockRoomId],
       lg.[Volume],
       lg.[PrintCount],
       lg.[MergeOutputId],
       lg.[BatchNumberId],
       lg.[PackageCount],
       lg.[ReceiveTime],
       lg.[SupplierOrderId],
       lg.[ShipmentVoucherImg],
       r.RoomName AS [StockRoomName],
       o.OrderNo AS [OrderNo],
       o.CustomerId AS [CustomerId],
       o.ManufacturersId AS [ManufacturersId],
       c.CustomerName AS [CustomerName],
       a.Name AS [AttributionAreaName],
       r.RoomName AS [RoomName],
       (SELECT SUM(m.OutputCount) FROM Product_logistics_mid m WHERE m.LogisticsId = lg.Id) AS [outputCountSum],
       (SELECT SUM(m.OutputCount * op.Price) FROM Product_logistics_mid m INNER JOIN Order_product_mid op ON op.OrderId = lg.OrderId AND op.ProductId = m.ProductId WHERE m.LogisticsId = lg.Id) AS [OutputPriceSum]
FROM [dbo].[LogisticsData] lg
    LEFT JOIN OrderData o ON o.Id = lg.OrderId
    LEFT JOIN CustomerData c ON c.Id = o.CustomerId
    LEFT JOIN AttributionAreaData a ON a.Id = c.AttributionAreaId
    LEFT JOIN StockRoom r ON r.Id = lg.StockRoomId
GO

-- View_Logistics_Custom: shipped products with custom specs
CREATE VIEW [dbo].[View_Logistics_Custom]
AS
SELECT m.[Id],
       m.[ProductId],
       m.[LogisticsId],
       m.[OutputCount],
       m.[Release],
       m.[IsGift],
       m.[OrderIndex],
       m.[ProductVolume],
       m.[StockRoomId],
       m.[ReceiveAddressCustomerId],
       m.[StockInDetailId],
       m.[CustomSpecs],
       p.Name AS [PName],
       p.ProductCode AS [PProductCode],
       p.ImgName AS [PImgName],
       p.ModelNum AS [ModelNum],
       lg.OrderId AS [OrderId],
       lg.OutputNo AS [OutputNo],
       lg.LogisticsNo AS [LogisticsNo],
       lg.ShipmentsTime AS [ShipmentsTime],
       lg.State AS [State]
FROM [dbo].[Product_logistics_mid] m
    INNER JOIN LogisticsData lg ON lg.Id = m.LogisticsId
    LEFT JOIN ProductData p ON p.Id = m.ProductId
GO

-- View_Logistics_LWH: shipments with the volume of their products
CREATE VIEW [dbo].[View_Logistics_LWH]
AS
SELECT lg.[Id],
       lg.[OrderId],
       lg.[WarehouseId],
       lg.[OutputNo],
       lg.[LogisticsCompany],
       lg.[LogisticsNo],
       lg.[Remark],
       lg.[State],
       lg.[OutputTime],
       lg.[ShipmentsTime],
       lg.[Release],
       lg.[StockRoomId],
       lg.[Volume],
       lg.[PrintCount],
       lg.[MergeOutputId],
       lg.[BatchNumberId],
       lg.[PackageCount],
       lg.[ReceiveTime],
       lg.[SupplierOrderId],
       lg.[ShipmentVoucherImg],
       (SELECT SUM(m.ProductVolume) FROM Product_logistics_mid m WHERE m.LogisticsId = lg.Id) AS [ProductVolume]
FROM [dbo].[LogisticsData] lg
GO

-- View_Logistics_Product_LWH: shipped products with packing size
CREATE VIEW [dbo].[View_Logistics_Product_LWH]
AS
SELECT m.[Id],
       m.[ProductId],
       m.[LogisticsId],
       m.[OutputCount],
       m.[Release],
       m.[IsGift],
       m.[OrderIndex],
       m.[ProductVolume],
       m.[StockRoomId],
       m.[ReceiveAddressCustomerId],
       m.[StockInDetailId],
       m.[CustomSpecs],
       p.Name AS [PName],
       p.ProductCode AS [PProductCode],
       p.ModelNum AS [ModelNum],
       lg.OrderId AS [OrderId],
       k.Long AS [Long],
       k.Width AS [Width],
       k.Height AS [Height],
       p.Weight AS [Weight]
FROM [dbo].[Product_logistics_mid] m
    INNER JOIN LogisticsData lg ON lg.Id = m.LogisticsId
    LEFT JOIN ProductData p ON p.Id = m.ProductId
    LEFT JOIN ProductPackingData k ON k.Id = p.PackingId
GO

-- View_OrderBasicInfo: order header for printing: order, customer, staff, manufacturer company and receiving address
CREATE VIEW [dbo].[View_OrderBasicInfo]
AS
SELECT o.[Id],
       o.[ManufacturersId],
       o.[CustomerId],
       o.[OrderNo],
       o.[OldSumPrice],
       o.[PrivilegePrice],
       o.[NewSumPrice],
       o.[PaymentState],
       o.[OrderState],
       o.[CreateTime],
       o.[Creater],
       o.[Remark],
       o.[ReceiveTime],
       o.[ReceiveAddressId],
       o.[Release],
       o.[SalesName],
       o.[SalesId],
       o.[OrderSource],
       o.[Communication],
       o.[IsSpecial],
       o.[SpecialPrice],
       o.[SpecialCause],
       o.[SpecialDiscount],
       o.[IsSalesPresell],
       o.[CouponPrice],
       o.[ActivityTpye],
       o.[IsZeroOrder],
       o.[MerchandiserId],
       o.[BusinessClose],
       o.[IsChangeOrder],
       o.[PromotionPrice],
       o.[IsAssistDelivery],
       o.[ParentOrderId],
       o.[SupplyPointRadio],
       o.[SupplyPaymentState],
       o.[IsAgencyOrder],
       o.[IsCustomSpec],
       o.[PromotionOrderPrice],
       o.[DistributionPrice],
       o.[LiveIds],
       o.[IsErpOrder],
       o.[ChangeOrderQty],
       o.[LoadingFeePrice],
       o.[IsChangeLoadingFee],
       o.[CompleteTime],
       o.[ProtectionType],
       o.[IsWholeHouseOrder],
       o.[IsDeliverOrder],
       o.[DeliverAffidataId],
       o.[DeliverQuarazoType],
       o.[DeliverPackageQty],
       o.[DeliverLogisticState],
       o.[DeliverJuniorOrderId],
       o.[DeliverSeniorOrderId],
       o.[DeliverSeniorOrderState],
       o.[DeliverCommission],
       o.[DeliverPaymentState],
       o.[DeliverPrintCount],
       o.[OriginalOrderIds],
       o.[OriginalCustomerIds],
       c.CustomerName AS [CustomerName],
       c.LinkmanName AS [LinkmanName],
       a.Name AS [AreaName],
       r.Consignee AS [Consignee],
       r.Address AS [ReceiveAddress],
       o.Id AS [OrderId],
       o.Remark AS [OrderRemark],
       o.NewSumPrice AS [TotalSumPrice],
       c.CustomeCode AS [CustomeCode],
       c.Address AS [CustomerAddress],
       c.Province AS [CustomerProvince],
       c.City AS [CustomerCity],
       c.Area AS [CustomerArea],
       c.CompanyPhone AS [CustomerCompanyPhone],
       c.Email AS [CustomerEmail],
       c.Qq AS [CustomerQQ],
       lv.Name AS [CustomerLevel],
       c.SignedBeginTime AS [CustomerSignedBeginTime],
       c.SignedEndTime AS [CustomerSignedEndTime],
       st.Name AS [CustomerStaff],
       st.Phone AS [CustomerStaffPhone],
       sc.Name AS [CustomerStaffCommissioner],
       sc.Phone AS [CustomerStaffCommissionerPhone],
       c.LinkmanPhone AS [LinkmanPhone],
       c.Fax AS [Fax],
       c.BankAccount AS [BankAccount],
       c.BankAccountName AS [BankAccountName],
       c.BankName AS [BankName],
       c.InvoiceTitle AS [InvoiceTitle],
       c.TaxpayerCode AS [TaxpayerCode],
       m.Name AS [ManuName],
       m.Address AS [ManuAddress],
       m.Province AS [ManuProvince],
       m.City AS [ManuCity],
       m.Area AS [ManuArea],
       m.ServerPhone AS [ManuServerPhone],
       m.Zipcode AS [ManuZipCode],
       m.Fax AS [ManuFax],
       m.Linkman AS [ManuLinkMan],
       m.Linkphone AS [ManuLinkPhone],
       m.Qq AS [ManuQQ],
       m.Email AS [ManuEmail],
       m.CompanyWebsite AS [ManuCompanyWebsite],
       m.InvoiceTitle AS [ManuInvoiceTitle],
       m.TaxpayerCode AS [ManuTaxpayerCode],
       r.Consignee AS [ReceiveCustomerName],
       r.Phone AS [ReceivePhone],
       r.Province AS [ReceiveProvince],
       r.City AS [ReceiveCity],
       r.Area AS [ReceiveArea],
       (SELECT SUM(op.OrderCount) FROM Order_product_mid op WHERE op.OrderId = o.Id) AS [PrductTotalQty]
FROM [dbo].[OrderData] o
    LEFT JOIN CustomerData c ON c.Id = o.CustomerId
    LEFT JOIN LevelData lv ON lv.Id = c.LevelId
    LEFT JOIN AttributionAreaData a ON a.Id = c.AttributionAreaId
    LEFT JOIN StaffData st ON st.Id = c.StaffId
    LEFT JOIN StaffData sc ON sc.Id = c.StaffCommissionerId
    LEFT JOIN CompanyData m ON m.ManufacturersId = o.ManufacturersId
    LEFT JOIN ReceiveAddressData r ON r.Id = o.ReceiveAddressId
GO

-- View_OrderDetail: order lines with order, product and customer fields (for exports)
CREATE VIEW [dbo].[View_OrderDetail]
AS
SELECT op.[Id],
       op.[OrderId],
       op.[ProductId],
       op.[Price],
       op.[OrderCount],
       op.[Remark],
       op.[IsGift],
       op.[Release],
       op.[OrderIndex],
       op.[OldPrice],
       op.[UnitId],
       op.[UnitCount],
       op.[Conversion],
       op.[SalesPresellId],
       op.[ActivityTpye],
       op.[State],
       op.[UpdatePrice],
       op.[PromotionId],
       op.[ProductPrice],
       op.[CombinedPrice],
       op.[PromotionOrderPrice],
       op.[ReceiveAddressCustomerId],
       op.[CouponPrice],
       op.[CustomSpecs],
       op.[DistributionPrice],
       op.[IsPromotionedChangePrice],
       op.[LiveId],
       op.[UnitLoadingFee],
       op.[WId],
       op.[OrderCostPrice],
       op.[ProCommissionPercent],
       p.ProductCode AS [ProductCode],
       p.ModelNum AS [ModelNum],
       pc.Name AS [CategoryName],
       pu.Name AS [UnitName],
       p.ImgName AS [ImgName],
       p.Name AS [PName],
       o.CreateTime AS [CreateTime],
       o.OrderNo AS [OrderNo],
       o.CustomerId AS [CustomerId],
       o.ManufacturersId AS [ManufacturersId],
       c.CustomerName AS [CustomerName],
       a.Name AS [AreaName],
       c.LinkmanName AS [LinkmanName],
       o.OrderState AS [OrderState],
       o.PaymentState AS [PaymentState],
       o.NewSumPrice AS [OrderSumPrice],
       (SELECT MAX(lg.ShipmentsTime) FROM LogisticsData lg WHERE lg.OrderId = o.Id) AS [ShipmentsTime],
       o.ReceiveTime AS [ReceiveTime],
       r.Consignee AS [Consignee],
       r.Phone AS [Phone],
       r.Address AS [Address],
       r.Consignee AS [ReceiveCustomerName],
       o.Remark AS [OrderRemark],
       p.Name AS [ProductName],
       p.Name AS [ProductOnlyName],
       pc.Name AS [ProductCategory],
       pb.Name AS [ProductBrand],
       pl.Name AS [ProductLabel],
       op.CustomSpecs AS [ProductSpec]
FROM [dbo].[Order_product_mid] op
    INNER JOIN OrderData o ON o.Id = op.OrderId
    LEFT JOIN ProductData p ON p.Id = op.ProductId
    LEFT JOIN UnitData pu ON pu.Id = op.UnitId
    LEFT JOIN BrandData pb ON pb.Id = p.BrandId
    LEFT JOIN ProductCategoryData pc ON pc.Id = p.CategoryId
    LEFT JOIN ProductLabelData pl ON pl.Id = p.LabelId
    LEFT JOIN CustomerData c ON c.Id = o.CustomerId
    LEFT JOIN AttributionAreaData a ON a.Id = c.AttributionAreaId
    LEFT JOIN ReceiveAddressData r ON r.Id = o.ReceiveAddressId
GO

-- View_OrderProductMid_Order: order lines with order header fields (for statistics)
CREATE VIEW [dbo].[View_OrderProductMid_Order]
AS
SELECT op.[Id],
       op.[OrderId],
       op.[ProductId],
       op.[Price],
       op.[OrderCount],
       op.[Remark],
       op.[IsGift],
       op.[Release],
       op.[OrderIndex],
       op.[OldPrice],
       op.[UnitId],
       op.[UnitCount],
       op.[Conversion],
       op.[SalesPresellId],
       op.[ActivityTpye],
       op.[State],
       op.[UpdatePrice],
       op.[PromotionId],
       op.[ProductPrice],
       op.[CombinedPrice],
       op.[PromotionOrderPrice],
       op.[ReceiveAddressCustomerId],
       op.[CouponPrice],
       op.[CustomSpecs],
       op.[DistributionPrice],
       op.[IsPromotionedChangePrice],
       op.[LiveId],
       op.[UnitLoadingFee],
       op.[WId],
       op.[OrderCostPrice],
       op.[ProCommissionPercent],
       p.ProductCode AS [ProductCode],
       p.ModelNum AS [ModelNum],
       p.MultipleCategoryId AS [MultipleCategoryId],
       p.CustomerId AS [ProductCustomerId],
       o.CreateTime AS [CreateTime],
       p.Name AS [ProductName],
       p.ImgName AS [ProductImage],
       o.ManufacturersId AS [ManufacturersId],
       o.CustomerId AS [CustomerId],
       o.OrderState AS [OrderState],
       o.PaymentState AS [PaymentState],
       o.OrderNo AS [OrderNo],
       p.CategoryId AS [CategoryId],
       p.BrandId AS [BrandId]
FROM [dbo].[Order_product_mid] op
    INNER JOIN OrderData o ON o.Id = op.OrderId
    LEFT JOIN ProductData p ON p.Id = op.ProductId
GO

-- View_OrderRecordMidProduct: order change records with product fields
CREATE VIEW [dbo].[View_OrderRecordMidProduct]
AS
SELECT r.[Id],
       r.[ManufacturersId],
       r.[CustomerId],
       r.[OrderId],
       r.[ProductId],
       r.[UpdateState],
       r.[OldQty],
       r.[NewQty],
       r.[OldPrice],
       r.[NewPrice],
       r.[UnitName],
       r.[CreateTime],
       r.[Creater],
       r.[Modifier],
       r.[ModifierDate],
       r.[Remark],
       p.Name AS [ProductName],
       p.ProductCode AS [ProductCode],
       p.ModelNum AS [ModelNum],
       p.ImgName AS [ImgName]
FROM [dbo].[OrderRecord] r
    LEFT JOIN ProductData p ON p.Id = r.ProductId
GO

-- View_Proceeds_Customer: proceeds with customer fields
CREATE VIEW [dbo].[View_Proceeds_Customer]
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
       pd.[DeliverOrderId],
       c.CustomerName AS [CustomerName],
       c.LinkmanName AS [LinkmanName],
       c.AttributionAreaId AS [AttributionAreaId],
       c.LevelId AS [LevelId],
       c.StaffId AS [StaffId],
       c.ParentId AS [ParentId]
FROM [dbo].[ProceedsData] pd
    LEFT JOIN CustomerData c ON c.Id = pd.CustomerId
GO

-- View_SupplierOrderList: supplier (purchase) orders with supplier, receiving address and payment sums
CREATE VIEW [dbo].[View_SupplierOrderList]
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
       s.SupplierName AS [SupplierName],
       s.LinkmanName AS [SupplierLinkmanName],
       s.LinkmanPhone AS [SupplierLinkmanPhone],
       r.Consignee AS [ReceiveConsignee],
       r.Address AS [ReceiveAddress],
       r.Phone AS [ReceivePhone],
       r.Province AS [ReceiveProvince],
       r.City AS [ReceiveCity],
       r.Area AS [ReceiveArea],
       (SELECT COUNT(1) FROM SupplierOrderDetail d WHERE d.SupplierOrderId = so.Id) AS [ProductCount],
       ISNULL((SELECT SUM(pd.Money) FROM ProceedsData pd WHERE pd.DeliverOrderId = so.Id AND pd.State = 1), 0) AS [WaitCheckMoney],
       ISNULL((SELECT SUM(pd.Money) FROM ProceedsData pd WHERE pd.DeliverOrderId = so.Id AND pd.State = 2), 0) AS [PayMoney],
       so.Id AS [SupplierOrderId],
       so.OrderId AS [OrderNOs]
FROM [dbo].[SupplierOrder] so
    LEFT JOIN Supplier s ON s.Id = so.SupplierId
    LEFT JOIN ReceiveAddressData r ON r.Id = so.ReceiveAddressId
GO

-- View_SupplierOrderDetail: supplier order lines with order, product and supplier fields
CREATE VIEW [dbo].[View_SupplierOrderDetail]
AS
SELECT d.[Id],
       d.[SupplierOrderId],
       d.[OrderId],
       d.[ProductId],
       d.[Price],
       d.[OrderCount],
       d.[OrderIndex],
       d.[UnitId],
       d.[UnitCount],
       d.[Conversion],
       d.[State],
       d.[Remark],
       d.[Release],
       d.[ProCommissionPercent],
       so.SupplierOrderNo AS [SupplierOrderNo],
       so.SupplierId AS [SupplierId],
       so.ManufacturersId AS [ManufacturersId],
       so.CreateTime AS [CreateTime],
       so.EstimatedTime AS [EstimatedTime],
       so.FeedbackState AS [FeedbackState],
       so.PaymentState AS [PaymentState],
       so.PurchaseType AS [PurchaseType],
       so.NewSumPrice AS [NewSumPrice],
       so.OrderState AS [OrderState],
       so.OrderId AS [OrderNos],
       s.SupplierName AS [SupplierName],
       s.LinkmanName AS [linkmanName],
       p.Name AS [ProductName],
       p.ProductCode AS [ProductCode],
       p.ModelNum AS [ModelNum],
       p.MarketPrice AS [MarketPrice],
       p.CostPrice AS [CostPrice],
       pb.Name AS [ProductBrand],
       pc.Name AS [ProductCategory],
       pl.Name AS [ProductLabel],
       pu.Name AS [UnitName],
       d.Price AS [UnitPrice],
       r.Consignee AS [ReceiveConsignee],
       r.Address AS [ReceiveAddress],
       r.Phone AS [ReceivePhone],
       r.Province AS [ReceiveProvince],
       r.City AS [ReceiveCity],
       r.Area AS [ReceiveArea]
FROM [dbo].[SupplierOrderDetail] d
    INNER JOIN SupplierOrder so ON so.Id = d.SupplierOrderId
    LEFT JOIN ProductData p ON p.Id = d.ProductId
    LEFT JOIN UnitData pu ON pu.Id = d.UnitId
    LEFT JOIN BrandData pb ON pb.Id = p.BrandId
    LEFT JOIN ProductCategoryData pc ON pc.Id = p.CategoryId
    LEFT JOIN ProductLabelData pl ON pl.Id = p.LabelId
    LEFT JOIN Supplier s ON s.Id = so.SupplierId
    LEFT JOIN ReceiveAddressData r ON r.Id = so.ReceiveAddressId
GO

-- View_Supplier_Logistics_Order: shipments of supplier orders
CREATE VIEW [dbo].[View_Supplier_Logistics_Order]
AS
SELECT lg.[Id],
       lg.[OrderId],
       lg.[WarehouseId],
       lg.[OutputNo],
       lg.[LogisticsCompany],
       lg.[LogisticsNo],
       lg.[Remark],
       lg.[State],
       lg.[OutputTime],
       lg.[ShipmentsTime],
       lg.[Release],
       lg.[StockRoomId],
       lg.[Volume],
       lg.[PrintCount],
       lg.[MergeOutputId],
       lg.[BatchNumberId],
       lg.[PackageCount],
       lg.[ReceiveTime],
       lg.[SupplierOrderId],
       lg.[ShipmentVoucherImg],
       lc.Name AS [LogisticsCompanyName],
       r.RoomName AS [StockRoomName],
       so.SupplierOrderNo AS [SupplierOrderNo],
       so.SupplierId AS [SupplierId],
       so.ManufacturersId AS [ManufacturersId],
       r.RoomName AS [RoomName],
       ra.Consignee AS [ReceiveConsignee],
       ra.Address AS [ReceiveAddress],
       ra.Phone AS [ReceivePhone],
       ra.Province AS [ReceiveProvince],
       ra.City AS [ReceiveCity],
       ra.Area AS [ReceiveArea]
FROM [dbo].[LogisticsData] lg
    INNER JOIN SupplierOrder so ON so.Id = lg.SupplierOrderId
    LEFT JOIN LogisticsCompanyData lc ON lc.Id = lg.LogisticsCompany
    LEFT JOIN StockRoom r ON r.Id = lg.StockRoomId
    LEFT JOIN ReceiveAddressData ra ON ra.Id = so.ReceiveAddressId
GO

-- View_Supplier_Logistics_Product: shipped products of supplier orders
CREATE VIEW [dbo].[View_Supplier_Logistics_Product]
AS
SELECT m.[Id],
       m.[ProductId],
       m.[LogisticsId],
       m.[OutputCount],
       m.[Release],
       m.[IsGift],
       m.[OrderIndex],
       m.[ProductVolume],
       m.[StockRoomId],
       m.[ReceiveAddressCustomerId],
       m.[StockInDetailId],
       m.[CustomSpecs],
       p.Name AS [PName],
       p.ProductCode AS [PProductCode],
       p.ModelNum AS [ModelNum],
       pu.Name AS [UnitName],
       lg.SupplierOrderId AS [SupplierOrderId],
       p.Name AS [ProductName],
       p.ProductCode AS [ProductCode]
FROM [dbo].[Product_logistics_mid] m
    INNER JOIN LogisticsData lg ON lg.Id = m.LogisticsId
    LEFT JOIN ProductData p ON p.Id = m.ProductId
    LEFT JOIN UnitData pu ON pu.Id = p.UnitId
GO

-- View_Reconciliation: reconciliations with customer fields
CREATE VIEW [dbo].[View_Reconciliation]
AS
SELECT r.[Id],
       r.[ERPId],
       r.[ManufacturersId],
       r.[CustomerId],
       ISNULL(r.CustomeCode, c.CustomeCode) AS [CustomeCode],
       ISNULL(r.CustomerName, c.CustomerName) AS [CustomerName],
       r.[CustomerAddress],
       r.[LinkmanName],
       r.[CheckDate],
       r.[BeginBalance],
       r.[EndBalance],
       r.[SendTime],
       r.[State],
       r.[ConfirmMan],
       r.[ConfirmTime],
       r.[Type],
       r.[CancelTime],
       r.[IPAddress],
       r.[Remark],
       r.[CreateTime],
       r.[Release],
       c.StaffId AS [StaffId],
       c.AttributionAreaId AS [AttributionAreaId]
FROM [dbo].[ReconciliationData] r
    LEFT JOIN CustomerData c ON c.Id = r.CustomerId
GO

-- View_ReturnBillList: return bills with customer and staff fields and totals
CREATE VIEW [dbo].[View_ReturnBillList]
AS
SELECT rb.[Id],
       rb.[ReturnNo],
       rb.[ManufacturersId],
       rb.[CustomerId],
       rb.[AddType],
       rb.[IsRelevanceOrder],
       rb.[IsBack],
       rb.[ApprovedPriceTotal],
       rb.[InStockOperId],
       rb.[InStockOperName],
       rb.[ExternalNote],
       rb.[InternalNote],
       rb.[SendCargoDate],
       rb.[LogisticsCompany],
       rb.[LogisticsNo],
       rb.[ReturnLinkman],
       rb.[ReturnPhone],
       rb.[ReturnAddress],
       rb.[DataState],
       rb.[RefundState],
       rb.[FlowState],
       rb.[CreateDate],
       rb.[CreateId],
       rb.[CreateName],
       rb.[LastUpdateDate],
       rb.[LastUpdateId],
       rb.[LastUpdateName],
       rb.[CustomerStaffId],
       c.CustomerName AS [CustomerName],
       st.Name AS [CustomerStaffName],
       c.LinkmanName AS [LinkmanName],
       c.LinkmanPhone AS [LinkmanPhone],
       c.CompanyPhone AS [CompanyPhone],
       c.AttributionAreaId AS [AttributionAreaId],
       (SELECT SUM(d.Qty) FROM ReturnBillDetail d WHERE d.ReturnBillId = rb.Id) AS [TotalQty],
       (SELECT SUM(d.ApprovedPrice) FROM ReturnBillDetail d WHERE d.ReturnBillId = rb.Id) AS [TotalRefund]
FROM [dbo].[ReturnBill] rb
    LEFT JOIN CustomerData c ON c.Id = rb.CustomerId
    LEFT JOIN StaffData st ON st.Id = rb.CustomerStaffId
GO

-- View_ReturnBillDetail: return bill lines with product fields
CREATE VIEW [dbo].[View_ReturnBillDetail]
AS
SELECT d.[Id],
       d.[ReturnBillId],
       d.[RelevanceOutPutId],
       d.[ProductId],
       d.[InStockId],
       d.[InStockRoomId],
       d.[Qty],
       d.[Conversion],
       d.[UnitPrice],
       d.[BaseUnitId],
       d.[BaseUnitName],
       d.[ApprovedPrice],
       d.[Description],
       d.[Sort],
       d.[DataState],
       p.ProductCode AS [ProductCode],
       p.Name AS [ProductName],
       p.ImgName AS [ImgName],
       p.ModelNum AS [ModelNum],
       pc.Name AS [CategoryName],
       pb.Name AS [BranName],
       rb.ReturnNo AS [ReturnNo],
       rb.ManufacturersId AS [ManufacturersId],
       rb.CustomerId AS [CustomerId],
       rb.CreateDate AS [CreateDate]
FROM [dbo].[ReturnBillDetail] d
    INNER JOIN ReturnBill rb ON rb.Id = d.ReturnBillId
    LEFT JOIN ProductData p ON p.Id = d.ProductId
    LEFT JOIN ProductCategoryData pc ON pc.Id = p.CategoryId
    LEFT JOIN BrandData pb ON pb.Id = p.BrandId
GO

-- View_ReturnBillExport: return bill lines for export
CREATE VIEW [dbo].[View_ReturnBillExport]
AS
SELECT d.[Id],
       d.[ReturnBillId],
       d.[RelevanceOutPutId],
       d.[ProductId],
       d.[InStockId],
       d.[InStockRoomId],
       d.[Qty],
       d.[Conversion],
       d.[UnitPrice],
       d.[BaseUnitId],
       d.[BaseUnitName],
       d.[ApprovedPrice],
       d.[Description],
       d.[Sort],
       d.[DataState],
       p.ProductCode AS [ProductCode],
       p.Name AS [ProductName],
       p.ModelNum AS [ModelNum],
       rb.ReturnNo AS [ReturnNo],
       rb.ManufacturersId AS [ManufacturersId],
       rb.CustomerId AS [CustomerId],
       c.CustomerName AS [CustomerName],
       rb.CreateDate AS [CreateDate],
       rb.DataState AS [DataStateBill],
       rb.FlowState AS [FlowState],
       rb.RefundState AS [RefundState]
FROM [dbo].[ReturnBillDetail] d
    INNER JOIN ReturnBill rb ON rb.Id = d.ReturnBillId
    LEFT JOIN ProductData p ON p.Id = d.ProductId
    LEFT JOIN CustomerData c ON c.Id = rb.CustomerId
GO

-- View_PurchaseOrdersDetail: purchase order lines with order header and product fields
CREATE VIEW [dbo].[View_PurchaseOrdersDetail]
AS
SELECT d.[Id],
       d.[POId],
       d.[OrderNo],
       d.[ProductId],
       d.[Qty],
       d.[UnitId],
       d.[UnitName],
       d.[Price],
       d.[CostPrice],
       d.[MarketPrice],
       d.[MinUnitQty],
       d.[MinUnitID],
       d.[MinUnitName],
       d.[MinUnitPrice],
       d.[MultiUnitConversion],
       d.[Remark],
       po.PONo AS [PONo],
       d.Qty * d.Price AS [OrderMoney],
       p.ProductCode AS [ProductCode],
       p.Name AS [Name],
       p.Name AS [ProductOnlyName],
       p.ModelNum AS [ModelNum],
       p.ImgName AS [ImgName],
       p.IsUnit AS [IsUnit],
       p.IsUnit1 AS [IsUnit1],
       p.Unit1Id AS [Unit1Id],
       pu1.Name AS [Unit1Name],
       p.IsUnit2 AS [IsUnit2],
       p.Unit2Id AS [Unit2Id],
       pu2.Name AS [Unit2Name],
       p.Conversion1 AS [Conversion1],
       p.Conversion2 AS [Conversion2],
       p.CategoryId AS [CategoryId],
       pc.Name AS [CategoryName],
       d.UnitId AS [OrderUnitId],
       d.UnitName AS [OrderUnitName],
       po.ManufacturersId AS [ManufacturersId],
       po.CustomerId AS [CustomerId],
       po.SupplierId AS [SupplierId],
       po.PODate AS [PODate],
       po.Buyer AS [Buyer],
       po.Creater AS [Creater],
       po.CreateTime AS [CreateTime],
       po.Release AS [Release],
       po.OrderState AS [OrderState],
       po.Modifier AS [Modifier],
       po.ModifierDate AS [ModifierDate],
       po.Remark AS [OrderRemark],
       sup.SupplierName AS [SupplierName],
       po.DeliveryDate AS [DeliveryDate],
       d.MarketPrice AS [PoMarketPrice],
       d.CostPrice AS [PoCostPrice]
FROM [dbo].[PurchaseOrdersDetail] d
    INNER JOIN PurchaseOrders po ON po.Id = d.POId
    LEFT JOIN Supplier sup ON sup.Id = po.SupplierId
    LEFT JOIN ProductData p ON p.Id = d.ProductId
    LEFT JOIN ProductCategoryData pc ON pc.Id = p.CategoryId
    LEFT JOIN UnitData pu1 ON pu1.Id = p.Unit1Id
    LEFT JOIN UnitData pu2 ON pu2.Id = p.Unit2Id
GO

-- View_ReturnPurchaseOrdersDetail: purchase return lines with return header and product fields
CREATE VIEW [dbo].[View_ReturnPurchaseOrdersDetail]
AS
SELECT d.[Id],
       d.[ReturnId],
       d.[POId],
       d.[OrderNo],
       d.[ProductId],
       d.[RoomId],
       d.[Qty],
       d.[MarketPrice],
       d.[Price],
       d.[ApprovedPrice],
       d.[UnitId],
       d.[MinUnitID],
       d.[MinUnitName],
       d.[MultiUnitConversion],
       d.[MinUnitQty],
       d.[MinUnitPrice],
       d.[Remark],
       rp.ManufacturersId AS [ManufacturersId],
       rp.CustomerId AS [CustomerId],
       rp.SupplierId AS [SupplierId],
       rp.ReturnDate AS [ReturnDate],
       rp.ReturnNo AS [ReturnNo],
       rp.Agent AS [Agent],
       rp.IsRelevanceOrder AS [IsRelevanceOrder],
       rp.ApprovedPriceTotal AS [ApprovedPriceTotal],
       rp.OrderState AS [OrderState],
       rp.Release AS [Release],
       rp.Creater AS [Creater],
       rp.CreateTime AS [CreateTime],
       rp.Modifier AS [Modifier],
       rp.ModifierDate AS [ModifierDate],
       d.Id AS [DetailId],
       p.Name AS [Name],
       p.Name AS [ProductName],
       p.ModelNum AS [ModelNum],
       p.CategoryId AS [CategoryId],
       p.ProductCode AS [ProductCode],
       pc.Name AS [ProductCategoryName],
       p.ImgName AS [ImgName],
       p.CostPrice AS [CostPrice]
FROM [dbo].[ReturnPurchaseOrdersDetail] d
    INNER JOIN ReturnPurchaseOrders rp ON rp.Id = d.ReturnId
    LEFT JOIN ProductData p ON p.Id = d.ProductId
    LEFT JOIN ProductCategoryData pc ON pc.Id = p.CategoryId
GO

-- View_PoToStockInList: purchase order lines still to be stocked in
CREATE VIEW [dbo].[View_PoToStockInList]
AS
SELECT d.[Id],
       d.[POId],
       d.[OrderNo],
       d.[ProductId],
       d.[Qty],
       d.UnitId AS [UnitId],
       d.UnitName AS [UnitName],
       d.[Price],
       d.[CostPrice],
       d.[MarketPrice],
       d.[MinUnitQty],
       d.[MinUnitID],
       d.[MinUnitName],
       d.[MinUnitPrice],
       d.[MultiUnitConversion],
       d.[Remark],
       d.[PONo],
       po.Id AS [BillId],
       po.PONo AS [BillNo],
       po.PODate AS [BillDate],
       po.ManufacturersId AS [ManufacturersId],
       po.CustomerId AS [CustomerId],
       po.SupplierId AS [SupplierId],
       po.Id AS [OrderId],
       po.CreateTime AS [CreateTime],
       po.Release AS [Release],
       d.Id AS [RowNo],
       d.ProductId AS [StockInDetailProductId],
       d.Qty AS [StockInQty],
       d.Price AS [StockInPrice],
       p.CustomerId AS [ProductCustomerId],
       p.IsFromSupply AS [IsFromSupply],
       p.SupplierId AS [ProductSupplierId],
       p.ProductCode AS [ProductCode],
       p.Name AS [ProductName],
       p.ModelNum AS [ModelNum]
FROM [dbo].[PurchaseOrdersDetail] d
    INNER JOIN PurchaseOrders po ON po.Id = d.POId
    LEFT JOIN ProductData p ON p.Id = d.ProductId
GO

-- View_StockIn: stock-in bills with room, supplier and order number; bill type/status names
CREATE VIEW [dbo].[View_StockIn]
AS
SELECT si.[Id],
       si.[ManufacturersId],
       si.[CustomerId],
       si.[BillId],
       si.[BillNo],
       si.[BillDate],
       si.[BillTypeId],
       si.[BillStatusId],
       si.[RoomId],
       si.[SupplierId],
       si.[OrderId],
       si.[Remark],
       si.[CreateMan],
       si.[CreateTime],
       si.[Release],
       si.[IsSupplierOrder],
       si.[SupplierLogisticId],
       r.RoomName AS [RoomName],
       s.SupplierName AS [SupplierName],
       o.OrderNo AS [OrderNo],
       CASE si.BillTypeId WHEN 1 THEN N'采购入库' WHEN 2 THEN N'退货入库' WHEN 3 THEN N'调拨入库' WHEN 4 THEN N'盘盈入库' ELSE N'其他入库' END AS [BillTypeName],
       CASE si.BillStatusId WHEN 1 THEN N'待审核' WHEN 2 THEN N'已审核' WHEN 3 THEN N'已作废' ELSE N'' END AS [BillStatusName],
       CASE WHEN si.OrderId IS NULL OR si.OrderId = 0 THEN 0 ELSE 1 END AS [sfPOtoStockIn]
FROM [dbo].[StockIn] si
    LEFT JOIN StockRoom r ON r.Id = si.RoomId
    LEFT JOIN Supplier s ON s.Id = si.SupplierId
    LEFT JOIN OrderData o ON o.Id = si.OrderId
GO

-- View_StockOut: stock-out bills with room, supplier; bill type/status names
CREATE VIEW [dbo].[View_StockOut]
AS
SELECT so.[Id],
       so.[ManufacturersId],
       so.[CustomerId],
       so.[BillId],
       so.[BillNo],
       so.[BillDate],
       so.[BillTypeId],
       so.[BillStatusId],
       so.[RoomId],
       so.[SupplierId],
       so.[OrderId],
       so.[LogisticsId],
       so.[ErpOutOrderNo],
       so.[Remark],
       so.[CreateMan],
       so.[CreateTime],
       so.[Release],
       r.RoomName AS [RoomName],
       CONVERT(nvarchar(50), so.RoomId) AS [RoomIds],
       s.SupplierName AS [SupplierName],
       '' AS [CustomContent],
       so.CreateMan AS [StaffName],
       CASE so.BillTypeId WHEN 1 THEN N'销售出库' WHEN 2 THEN N'退货出库' WHEN 3 THEN N'调拨出库' WHEN 4 THEN N'盘亏出库' ELSE N'其他出库' END AS [BillTypeName],
       CASE so.BillStatusId WHEN 1 THEN N'待审核' WHEN 2 THEN N'已审核' WHEN 3 THEN N'已作废' ELSE N'' END AS [BillStatusName],
       CASE WHEN so.OrderId IS NULL OR so.OrderId = 0 THEN 0 ELSE 1 END AS [sfPOtoStockOut]
FROM [dbo].[StockOut] so
    LEFT JOIN StockRoom r ON r.Id = so.RoomId
    LEFT JOIN Supplier s ON s.Id = so.SupplierId
GO

-- View_StockInDetail: stock-in lines with bill and product fields
CREATE VIEW [dbo].[View_StockInDetail]
AS
SELECT d.[Id],
       d.[BillId],
       d.[RowNo],
       d.[RoomId],
       d.[ProductId],
       d.[OrderId],
       d.[Qty],
       d.[Price],
       d.[Remark],
       d.[IsCustomized],
       d.[CustomContent],
       d.[CustomeOutQty],
       p.ProductCode AS [ProductCode],
       p.Name AS [ProductName],
       p.ImgName AS [ImgName],
       p.ModelNum AS [ModelNum],
       pu.Name AS [UnitName],
       p.CustomerId AS [ProductCustomerId],
       p.IsFromSupply AS [IsFromSupply],
       p.SupplierId AS [SupplierId],
       si.BillNo AS [BillNo],
       si.BillDate AS [BillDate],
       si.BillTypeId AS [BillTypeId],
       si.BillStatusId AS [BillStatusId],
       si.ManufacturersId AS [ManufacturersId],
       si.CustomerId AS [CustomerId],
       r.RoomName AS [RoomName],
       si.CreateTime AS [CreateTime]
FROM [dbo].[StockInDetail] d
    LEFT JOIN ProductData p ON p.Id = d.ProductId
    LEFT JOIN UnitData pu ON pu.Id = p.UnitId
    INNER JOIN StockIn si ON si.Id = d.BillId
    LEFT JOIN StockRoom r ON r.Id = d.RoomId
GO

-- View_Stock_Detail: stock-in lines (customized goods) with product fields
CREATE VIEW [dbo].[View_Stock_Detail]
AS
SELECT d.[Id],
       d.[BillId],
       d.[RowNo],
       d.[RoomId],
       d.[ProductId],
       d.[OrderId],
       d.[Qty],
       d.[Price],
       d.[Remark],
       d.[IsCustomized],
       d.[CustomContent],
       d.[CustomeOutQty],
       p.ProductCode AS [ProductCode],
       p.Name AS [ProductName],
       p.ImgName AS [ImgName],
       p.ModelNum AS [ModelNum],
       pu.Name AS [UnitName],
       p.CustomerId AS [ProductCustomerId],
       p.IsFromSupply AS [IsFromSupply],
       p.SupplierId AS [SupplierId],
       si.BillNo AS [BillNo],
       si.ManufacturersId AS [ManufacturersId],
       si.CustomerId AS [CustomerId],
       si.BillStatusId AS [BillStatusId]
FROM [dbo].[StockInDetail] d
    LEFT JOIN ProductData p ON p.Id = d.ProductId
    LEFT JOIN UnitData pu ON pu.Id = p.UnitId
    INNER JOIN StockIn si ON si.Id = d.BillId
GO

-- View_StockOutDetail: stock-out lines with bill and product fields
CREATE VIEW [dbo].[View_StockOutDetail]
AS
SELECT d.[Id],
       d.[BillId],
       d.[RowNo],
       d.[RoomId],
       d.[OrderId],
       d.[ProductId],
       d.[Qty],
       d.[Price],
       d.[Remark],
       d.[StockInDetailId],
       p.ProductCode AS [ProductCode],
       p.Name AS [ProductName],
       p.ImgName AS [ImgName],
       p.ModelNum AS [ModelNum],
       pu.Name AS [UnitName],
       p.CustomerId AS [ProductCustomerId],
       p.IsFromSupply AS [IsFromSupply],
       p.SupplierId AS [SupplierId],
       so.BillNo AS [BillNo],
       so.BillStatusId AS [BillStatusId],
       so.BillTypeId AS [BillTypeId],
       so.ManufacturersId AS [ManufacturersId],
       so.CustomerId AS [CustomerId],
       so.LogisticsId AS [LogisticsId]
FROM [dbo].[StockOutDetail] d
    LEFT JOIN ProductData p ON p.Id = d.ProductId
    LEFT JOIN UnitData pu ON pu.Id = p.UnitId
    INNER JOIN StockOut so ON so.Id = d.BillId
GO

-- View_StockInExport: stock-in lines for export
CREATE VIEW [dbo].[View_StockInExport]
AS
SELECT d.[Id],
       d.[BillId],
       d.[RowNo],
       d.[RoomId],
       d.[ProductId],
       d.[OrderId],
       d.[Qty],
       d.[Price],
       d.[Remark],
       d.[IsCustomized],
       d.[CustomContent],
       d.[CustomeOutQty],
       p.ProductCode AS [ProductCode],
       p.Name AS [ProductName],
       p.ImgName AS [ImgName],
       p.ModelNum AS [ModelNum],
       pu.Name AS [UnitName],
       p.CustomerId AS [ProductCustomerId],
       p.IsFromSupply AS [IsFromSupply],
       p.SupplierId AS [SupplierId],
       si.BillNo AS [BillNo],
       si.BillDate AS [BillDate],
       si.BillTypeId AS [BillTypeId],
       si.BillStatusId AS [BillStatusId],
       si.ManufacturersId AS [ManufacturersId],
       si.CustomerId AS [CustomerId],
       r.RoomName AS [RoomName],
       si.CreateTime AS [CreateTime],
       si.CreateMan AS [CreateMan],
       si.Remark AS [BillRemark]
FROM [dbo].[StockInDetail] d
    LEFT JOIN ProductData p ON p.Id = d.ProductId
    LEFT JOIN UnitData pu ON pu.Id = p.UnitId
    INNER JOIN StockIn si ON si.Id = d.BillId
    LEFT JOIN StockRoom r ON r.Id = d.RoomId
GO

-- View_StockOutExport: stock-out lines for export
CREATE VIEW [dbo].[View_StockOutExport]
AS
SELECT d.[Id],
       d.[BillId],
       d.[RowNo],
       d.[RoomId],
       d.[OrderId],
       d.[ProductId],
       d.[Qty],
       d.[Price],
       d.[Remark],
       d.[StockInDetailId],
       p.ProductCode AS [ProductCode],
       p.Name AS [ProductName],
       p.ImgName AS [ImgName],
       p.ModelNum AS [ModelNum],
       pu.Name AS [UnitName],
       p.CustomerId AS [ProductCustomerId],
       p.IsFromSupply AS [IsFromSupply],
       p.SupplierId AS [SupplierId],
       so.BillNo AS [BillNo],
       so.BillDate AS [BillDate],
       so.BillTypeId AS [BillTypeId],
       so.BillStatusId AS [BillStatusId],
       so.ManufacturersId AS [ManufacturersId],
       so.CustomerId AS [CustomerId],
       r.RoomName AS [RoomName],
       so.CreateTime AS [CreateTime],
       so.CreateMan AS [CreateMan],
       so.Remark AS [BillRemark]
FROM [dbo].[StockOutDetail] d
    LEFT JOIN ProductData p ON p.Id = d.ProductId
    LEFT JOIN UnitData pu ON pu.Id = p.UnitId
    INNER JOIN StockOut so ON so.Id = d.BillId
    LEFT JOIN StockRoom r ON r.Id = d.RoomId
GO

-- View_StockInventory: stock-taking bills with room name
CREATE VIEW [dbo].[View_StockInventory]
AS
SELECT si.[Id],
       si.[ManufacturersId],
       si.[CustomerId],
       si.[BillId],
       si.[BillNo],
       si.[BillDate],
       si.[BillName],
       si.[BillTypeId],
       si.[BillStatusId],
       si.[RoomId],
       si.[Remark],
       si.[InventoryMan],
       si.[CreateMan],
       si.[CreateTime],
       si.[Release],
       r.RoomName AS [RoomName]
FROM [dbo].[StockInventory] si
    LEFT JOIN StockRoom r ON r.Id = si.RoomId
GO

-- View_StockInventoryDetail: stock-taking lines with product fields
CREATE VIEW [dbo].[View_StockInventoryDetail]
AS
SELECT d.[Id],
       d.[BillId],
       d.[RowNo],
       d.[RoomId],
       d.[ProductId],
       d.[OldQty],
       d.[NewQty],
       d.[ModifyQty],
       d.[Remark],
       d.[SpectId],
       p.ProductCode AS [ProductCode],
       p.Name AS [ProductName],
       p.ImgName AS [ImgName],
       p.ModelNum AS [ModelNum],
       pu.Name AS [UnitName],
       p.CustomerId AS [ProductCustomerId],
       p.IsFromSupply AS [IsFromSupply],
       p.SupplierId AS [SupplierId],
       si.BillNo AS [BillNo],
       si.ManufacturersId AS [ManufacturersId],
       si.CustomerId AS [CustomerId]
FROM [dbo].[StockInventoryDetail] d
    LEFT JOIN ProductData p ON p.Id = d.ProductId
    LEFT JOIN UnitData pu ON pu.Id = p.UnitId
    INNER JOIN StockInventory si ON si.Id = d.BillId
GO

-- View_StockRecordList: stock change records with product, room and holder names
CREATE VIEW [dbo].[View_StockRecordList]
AS
SELECT sr.[Id],
       sr.[ManufacturersId],
       sr.[CustomerId],
       sr.[CreateTime],
       sr.[ProductId],
       sr.[StockRoomId],
       sr.[StockQty],
       sr.[OldStockQty],
       sr.[Type],
       sr.[Remark],
       sr.[Source],
       sr.[Creater],
       sr.[OrderNo],
       p.Name AS [ProductName],
       c.CustomerName AS [CustomerName],
       p.ProductCode AS [ProductCode],
       p.ModelNum AS [ModelNum],
       p.ImgName AS [ImgName],
       p.CustomerId AS [ProductCustomerId],
       sr.[CustomType],
       p.IsFromSupply AS [IsFromSupply],
       p.SupplierId AS [SupplierId],
       r.RoomName AS [RoomName]
FROM [dbo].[StockRecord] sr
    LEFT JOIN ProductData p ON p.Id = sr.ProductId
    LEFT JOIN StockRoom r ON r.Id = sr.StockRoomId
    LEFT JOIN CustomerData c ON c.Id = sr.CustomerId
GO

-- View_StockTransferDetail: stock transfer lines with product fields
CREATE VIEW [dbo].[View_StockTransferDetail]
AS
SELECT d.[Id],
       d.[StockTransferId],
       d.[ProductId],
       d.[Qty],
       d.[Description],
       p.ProductCode AS [ProductCode],
       p.Name AS [ProductName],
       p.ImgName AS [ImgName],
       p.ModelNum AS [ModelNum],
       pu.Name AS [UnitName],
       p.CustomerId AS [ProductCustomerId],
       p.IsFromSupply AS [IsFromSupply],
       p.SupplierId AS [SupplierId],
       t.StockTransferNo AS [StockTransferNo],
       t.ManufacturersId AS [ManufacturersId],
       t.CustomerId AS [CustomerId],
       t.State AS [State],
       t.OutStockRoomId AS [OutStockRoomId],
       t.InStockRoomId AS [InStockRoomId]
FROM [dbo].[StockTransferDetail] d
    LEFT JOIN ProductData p ON p.Id = d.ProductId
    LEFT JOIN UnitData pu ON pu.Id = p.UnitId
    INNER JOIN StockTransfer t ON t.Id = d.StockTransferId
GO

-- View_Stock_Custom: stock rows of customized goods with product and room fields
CREATE VIEW [dbo].[View_Stock_Custom]
AS
SELECT s.[Id],
       r.RoomName AS [RoomName],
       s.[StockInDetailId],
       s.[CustomContent],
       s.[ManufacturersId],
       s.[CustomerId],
       s.[RoomId],
       s.[ProductId],
       s.[StockQty],
       s.[FactQty],
       s.[SafeQty],
       s.[HighQty],
       s.[LowQty],
       s.[InTransitQty],
       s.[Price],
       s.[State],
       s.[Remark],
       s.[UpdateTime],
       s.[CreateTime],
       s.[Release],
       s.[CustomSafeQty],
       p.Name AS [ProductName],
       p.ProductCode AS [ProductCode],
       p.ModelNum AS [ModelNum],
       p.ImgName AS [ImgName],
       p.AffiliationId AS [AffiliationId]
FROM [dbo].[Stock] s
    LEFT JOIN ProductData p ON p.Id = s.ProductId
    LEFT JOIN StockRoom r ON r.Id = s.RoomId
GO

-- View_StockInCustomSpecList: customized-spec stock-in items with product, customer and room names
CREATE VIEW [dbo].[View_StockInCustomSpecList]
AS
SELECT s.[Id],
       s.[ManufacturersId],
       s.[CustomerId],
       s.[OpmId],
       s.[StockInQty],
       s.[StockInState],
       s.[RoomId],
       s.[Remark],
       s.[CreateTime],
       s.[Release],
       s.[OrderId],
       s.[OrderNo],
       s.[ProductId],
       s.[OrderCount],
       s.[UnitCount],
       s.[UnitId],
       s.[UnitName],
       s.[Conversion],
       s.[Price],
       s.[CustomSpecs],
       p.ProductCode AS [ProductCode],
       p.Name AS [ProductName],
       p.CustomerId AS [ProductCustomerId],
       p.AffiliationId AS [AffiliationId],
       p.ModelNum AS [ModelNum],
       p.ImgName AS [ImgName],
       c.CustomerName AS [CustomerName],
       s.[StockOutState],
       s.[StockUnitId],
       s.[StockUnitName],
       r.RoomName AS [RoomName]
FROM [dbo].[StockInCustomSpec] s
    LEFT JOIN ProductData p ON p.Id = s.ProductId
    LEFT JOIN CustomerData c ON c.Id = s.CustomerId
    LEFT JOIN StockRoom r ON r.Id = s.RoomId
GO

-- View_DeliverStockList: stock of drop-shipping products
CREATE VIEW [dbo].[View_DeliverStockList]
AS
SELECT s.[Id],
       r.RoomName AS [RoomName],
       s.[StockInDetailId],
       s.[CustomContent],
       s.[ManufacturersId],
       s.[CustomerId],
       s.[RoomId],
       s.[ProductId],
       s.[StockQty],
       s.[FactQty],
       s.[SafeQty],
       s.[HighQty],
       s.[LowQty],
       s.[InTransitQty],
       s.[Price],
       s.[State],
       s.[Remark],
       s.[UpdateTime],
       s.[CreateTime],
       s.[Release],
       s.[CustomSafeQty],
       p.Name AS [ProductName],
       p.ProductCode AS [ProductCode],
       p.ModelNum AS [ModelNum],
       p.ImgName AS [ImgName],
       p.AffiliationId AS [AffiliationId],
       p.IsToDropship AS [IsToDropship],
       p.DeliverSaleQty AS [DeliverSaleQty],
       p.DeliverStockQty AS [DeliverStockQty]
FROM [dbo].[Stock] s
    LEFT JOIN ProductData p ON p.Id = s.ProductId
    LEFT JOIN StockRoom r ON r.Id = s.RoomId
GO

-- View_DeliverSupplierStockList: supplier stock of drop-shipping products
CREATE VIEW [dbo].[View_DeliverSupplierStockList]
AS
SELECT s.[Id],
       s.[ManufacturersId],
       s.[CustomerId],
       s.[RoomId],
       s.[ProductId],
       s.[StockQty],
       s.[FactQty],
       s.[SafeQty],
       s.[HighQty],
       s.[LowQty],
       s.[Price],
       s.[State],
       s.[Remark],
       s.[UpdateTime],
       s.[CreateTime],
       s.[Release],
       s.[InTransitQty],
       s.[CustomSafeQty],
       r.RoomName AS [RoomName],
       p.Name AS [ProductName],
       p.ProductCode AS [ProductCode],
       p.ModelNum AS [ModelNum],
       p.ImgName AS [ImgName],
       p.AffiliationId AS [AffiliationId],
       p.IsToDropship AS [IsToDropship]
FROM [dbo].[SupplierStock] s
    LEFT JOIN ProductData p ON p.Id = s.ProductId
    LEFT JOIN StockRoom r ON r.Id = s.RoomId
GO

-- View_SupplierStock_Room: supplier stock with product and room fields
CREATE VIEW [dbo].[View_SupplierStock_Room]
AS
SELECT s.[Id],
       s.[ManufacturersId],
       s.[CustomerId],
       s.[RoomId],
       s.[ProductId],
       s.[StockQty],
       s.[FactQty],
       s.[SafeQty],
       s.[HighQty],
       s.[LowQty],
       s.[Price],
       s.[State],
       s.[Remark],
       s.[UpdateTime],
       s.[CreateTime],
       s.[Release],
       s.[InTransitQty],
       s.[CustomSafeQty],
       r.RoomName AS [RoomName],
       p.Name AS [ProductName],
       p.ProductCode AS [ProductCode],
       p.ModelNum AS [ModelNum],
       p.ImgName AS [ImgName],
       p.AffiliationId AS [AffiliationId],
       p.UnitId AS [UnitId]
FROM [dbo].[SupplierStock] s
    LEFT JOIN ProductData p ON p.Id = s.ProductId
    LEFT JOIN StockRoom r ON r.Id = s.RoomId
GO

-- View_SupplierStockIn: supplier stock-in bills
CREATE VIEW [dbo].[View_SupplierStockIn]
AS
SELECT si.[Id],
       si.[ManufacturersId],
       si.[CustomerId],
       si.[BillId],
       si.[BillNo],
       si.[BillDate],
       si.[BillTypeId],
       si.[BillStatusId],
       si.[RoomId],
       si.[SupplierId],
       si.[Remark],
       si.[CreateMan],
       si.[CreateTime],
       si.[Release],
       si.[OrderId],
       si.[IsSupplierOrder],
       si.[SupplierLogisticId],
       r.RoomName AS [RoomName],
       (SELECT SUM(d.Qty) FROM SupplierStockInDetail d WHERE d.BillId = si.Id) AS [SumCount],
       (SELECT SUM(d.Qty * d.Price) FROM SupplierStockInDetail d WHERE d.BillId = si.Id) AS [SumPrice],
       s.SupplierName AS [SupplierName]
FROM [dbo].[SupplierStockIn] si
    LEFT JOIN StockRoom r ON r.Id = si.RoomId
    LEFT JOIN Supplier s ON s.Id = si.SupplierId
GO

-- View_SupplierStockInAdd: supplier order lines that may be stocked in
CREATE VIEW [dbo].[View_SupplierStockInAdd]
AS
SELECT d.[Id],
       d.[SupplierOrderId],
       d.[OrderId],
       d.[ProductId],
       d.[Price],
       d.[OrderCount],
       d.[OrderIndex],
       d.[UnitId],
       d.[UnitCount],
       d.[Conversion],
       d.[State],
       d.[Remark],
       d.[Release],
       d.[ProCommissionPercent],
       so.SupplierOrderNo AS [SupplierOrderNo],
       so.SupplierId AS [SupplierId],
       so.ManufacturersId AS [ManufacturersId],
       p.ProductCode AS [ProductCode],
       p.Name AS [ProductName],
       p.ModelNum AS [ModelNum],
       p.ImgName AS [ImgName]
FROM [dbo].[SupplierOrderDetail] d
    INNER JOIN SupplierOrder so ON so.Id = d.SupplierOrderId
    LEFT JOIN ProductData p ON p.Id = d.ProductId
GO

-- View_SupplierStockInDetail: supplier stock-in lines with product fields
CREATE VIEW [dbo].[View_SupplierStockInDetail]
AS
SELECT d.[Id],
       d.[BillId],
       d.[RowNo],
       d.[RoomId],
       d.[ProductId],
       d.[SpectId],
       d.[Qty],
       d.[Price],
       d.[Remark],
       d.[OrderId],
       d.[IsCustomized],
       d.[CustomContent],
       d.[CustomeOutQty],
       p.ProductCode AS [ProductCode],
       p.Name AS [ProductName],
       p.ImgName AS [ImgName],
       p.ModelNum AS [ModelNum],
       pu.Name AS [UnitName],
       p.CustomerId AS [ProductCustomerId],
       p.IsFromSupply AS [IsFromSupply],
       p.SupplierId AS [SupplierId],
       si.BillNo AS [BillNo],
       si.ManufacturersId AS [ManufacturersId],
       si.CustomerId AS [CustomerId],
       si.BillStatusId AS [BillStatusId]
FROM [dbo].[SupplierStockInDetail] d
    LEFT JOIN ProductData p ON p.Id = d.ProductId
    LEFT JOIN UnitData pu ON pu.Id = p.UnitId
    INNER JOIN SupplierStockIn si ON si.Id = d.BillId
GO

-- View_SupplierStockInExport: supplier stock-in lines for export
CREATE VIEW [dbo].[View_SupplierStockInExport]
AS
SELECT d.[Id],
       d.[BillId],
       d.[RowNo],
       d.[RoomId],
       d.[ProductId],
       d.[SpectId],
       d.[Qty],
       d.[Price],
       d.[Remark],
       d.[OrderId],
       d.[IsCustomized],
       d.[CustomContent],
       d.[CustomeOutQty],
       p.ProductCode AS [ProductCode],
       p.Name AS [ProductName],
       p.ImgName AS [ImgName],
       p.ModelNum AS [ModelNum],
       pu.Name AS [UnitName],
       p.CustomerId AS [ProductCustomerId],
       p.IsFromSupply AS [IsFromSupply],
       p.SupplierId AS [SupplierId],
       si.BillNo AS [BillNo],
       si.BillDate AS [BillDate],
       si.ManufacturersId AS [ManufacturersId],
       si.CustomerId AS [CustomerId],
       si.BillStatusId AS [BillStatusId],
       si.CreateTime AS [CreateTime]
FROM [dbo].[SupplierStockInDetail] d
    LEFT JOIN ProductData p ON p.Id = d.ProductId
    LEFT JOIN UnitData pu ON pu.Id = p.UnitId
    INNER JOIN SupplierStockIn si ON si.Id = d.BillId
GO

-- View_SupplierStockOut: supplier stock-out bills
CREATE VIEW [dbo].[View_SupplierStockOut]
AS
SELECT so.[Id],
       so.[ManufacturersId],
       so.[CustomerId],
       so.[BillId],
       so.[BillNo],
       so.[BillDate],
       so.[BillTypeId],
       so.[BillStatusId],
       so.[RoomId],
       so.[SupplierId],
       so.[OrderId],
       so.[Remark],
       so.[CreateMan],
       so.[CreateTime],
       so.[Release],
       so.[LogisticsId],
       so.[ErpOutOrderNo],
       r.RoomName AS [RoomName],
       (SELECT SUM(d.Qty) FROM SupplierStockOutDetail d WHERE d.BillId = so.Id) AS [SumCount],
       (SELECT SUM(d.Qty * d.Price) FROM SupplierStockOutDetail d WHERE d.BillId = so.Id) AS [SumPrice]
FROM [dbo].[SupplierStockOut] so
    LEFT JOIN StockRoom r ON r.Id = so.RoomId
GO

-- View_SupplierStockOutDetail: supplier stock-out lines with product fields
CREATE VIEW [dbo].[View_SupplierStockOutDetail]
AS
SELECT d.[Id],
       d.[BillId],
       d.[RowNo],
       d.[RoomId],
       d.[OrderId],
       d.[ProductId],
       d.[SpectId],
       d.[Qty],
       d.[Price],
       d.[Remark],
       d.[StockInDetailId],
       p.ProductCode AS [ProductCode],
       p.Name AS [ProductName],
       p.ImgName AS [ImgName],
       p.ModelNum AS [ModelNum],
       pu.Name AS [UnitName],
       p.CustomerId AS [ProductCustomerId],
       p.IsFromSupply AS [IsFromSupply],
       p.SupplierId AS [SupplierId],
       so.BillNo AS [BillNo],
       so.ManufacturersId AS [ManufacturersId],
       so.CustomerId AS [CustomerId],
       so.BillStatusId AS [BillStatusId]
FROM [dbo].[SupplierStockOutDetail] d
    LEFT JOIN ProductData p ON p.Id = d.ProductId
    LEFT JOIN UnitData pu ON pu.Id = p.UnitId
    INNER JOIN SupplierStockOut so ON so.Id = d.BillId
GO

-- View_SupplierStockOutExport: supplier stock-out lines for export
CREATE VIEW [dbo].[View_SupplierStockOutExport]
AS
SELECT d.[Id],
       d.[BillId],
       d.[RowNo],
       d.[RoomId],
       d.[OrderId],
       d.[ProductId],
       d.[SpectId],
       d.[Qty],
       d.[Price],
       d.[Remark],
       d.[StockInDetailId],
       p.ProductCode AS [ProductCode],
       p.Name AS [ProductName],
       p.ImgName AS [ImgName],
       p.ModelNum AS [ModelNum],
       pu.Name AS [UnitName],
       p.CustomerId AS [ProductCustomerId],
       p.IsFromSupply AS [IsFromSupply],
       p.SupplierId AS [SupplierId],
       so.BillNo AS [BillNo],
       so.BillDate AS [BillDate],
       so.ManufacturersId AS [ManufacturersId],
       so.CustomerId AS [CustomerId],
       so.BillStatusId AS [BillStatusId],
       so.CreateTime AS [CreateTime]
FROM [dbo].[SupplierStockOutDetail] d
    LEFT JOIN ProductData p ON p.Id = d.ProductId
    LEFT JOIN UnitData pu ON pu.Id = p.UnitId
    INNER JOIN SupplierStockOut so ON so.Id = d.BillId
GO

-- View_SupplierStockInventory: supplier stock-taking bills
CREATE VIEW [dbo].[View_SupplierStockInventory]
AS
SELECT si.[Id],
       si.[ManufacturersId],
       si.[CustomerId],
       si.[BillId],
       si.[BillNo],
       si.[BillDate],
       si.[BillName],
       si.[BillTypeId],
       si.[BillStatusId],
       si.[RoomId],
       si.[Remark],
       si.[InventoryMan],
       si.[CreateMan],
       si.[CreateTime],
       si.[Release],
       r.RoomName AS [RoomName]
FROM [dbo].[SupplierStockInventory] si
    LEFT JOIN StockRoom r ON r.Id = si.RoomId
GO

-- View_SupplierStockInventoryDetail: supplier stock-taking lines
CREATE VIEW [dbo].[View_SupplierStockInventoryDetail]
AS
SELECT d.[Id],
       d.[BillId],
       d.[RowNo],
       d.[RoomId],
       d.[ProductId],
       d.[OldQty],
       d.[NewQty],
       d.[ModifyQty],
       d.[Remark],
       p.ProductCode AS [ProductCode],
       p.Name AS [ProductName],
       p.ImgName AS [ImgName],
       p.ModelNum AS [ModelNum],
       pu.Name AS [UnitName],
       p.CustomerId AS [ProductCustomerId],
       p.IsFromSupply AS [IsFromSupply],
       p.SupplierId AS [SupplierId],
       si.BillNo AS [BillNo],
       si.ManufacturersId AS [ManufacturersId],
       si.CustomerId AS [CustomerId]
FROM [dbo].[SupplierStockInventoryDetail] d
    LEFT JOIN ProductData p ON p.Id = d.ProductId
    LEFT JOIN UnitData pu ON pu.Id = p.UnitId
    INNER JOIN SupplierStockInventory si ON si.Id = d.BillId
GO

-- View_SupplierStockRecordList: supplier stock change records
CREATE VIEW [dbo].[View_SupplierStockRecordList]
AS
SELECT sr.[Id],
       sr.[ManufacturersId],
       sr.[CustomerId],
       sr.[CreateTime],
       sr.[ProductId],
       sr.[StockRoomId],
       sr.[StockQty],
       sr.[OldStockQty],
       sr.[Type],
       sr.[Remark],
       sr.[Source],
       sr.[Creater],
       sr.[OrderNo],
       p.Name AS [ProductName],
       p.ProductCode AS [ProductCode],
       p.ModelNum AS [ModelNum],
       p.ImgName AS [ImgName],
       p.CustomerId AS [ProductCustomerId],
       r.RoomName AS [RoomName]
FROM [dbo].[SupplierStockRecord] sr
    LEFT JOIN ProductData p ON p.Id = sr.ProductId
    LEFT JOIN StockRoom r ON r.Id = sr.StockRoomId
GO

-- View_SupplierList: suppliers with their product count
CREATE VIEW [dbo].[View_SupplierList]
AS
SELECT s.[Id],
       s.[RePassword],
       (SELECT COUNT(1) FROM ProductData p WHERE p.SupplierId = s.Id AND ISNULL(p.Release, 1) = 1) AS [SupplierProductCount],
       s.[SupplyProductCount],
       s.[ShopName],
       s.[ShopCategoryId],
       s.[ShopCategoryName],
       s.[ShopLabelId],
       s.[ShopLabelName],
       s.[ShopLogo],
       s.[ManufacturersId],
       s.[CustomerId],
       s.[SupplierCode],
       s.[SupplierName],
       s.[Province],
       s.[City],
       s.[Area],
       s.[Address],
       s.[Zipcode],
       s.[Release],
       s.[LinkmanName],
       s.[LinkmanPhone],
       s.[Mobile],
       s.[Email],
       s.[Remark],
       s.[Account],
       s.[Password],
       s.[IsBan],
       s.[HeadImg],
       s.[CustomerServiceName],
       s.[IsFromSupply],
       s.[BanRemark],
       s.[PayMethodName],
       s.[IsBanByThird],
       s.[CommissionPercent],
       s.[ConcernQty],
       s.[VirtualQty],
       s.[IsProductNoAudit],
       s.[IsShopNoAudit],
       s.[IsChange],
       s.[CreateTime]
FROM [dbo].[Supplier] s
GO

-- View_Customer_Area_Level: customers with level, area and staff names
CREATE VIEW [dbo].[View_Customer_Area_Level]
AS
SELECT c.[Id],
       c.[ManufacturersId],
       c.[CustomerName],
       c.[CustomeCode],
       c.[Province],
       c.[City],
       c.[Area],
       c.[Address],
       c.[Zipcode],
       c.[CompanyPhone],
       c.[Fax],
       c.[SignedBeginTime],
       c.[SignedEndTime],
       c.[LinkmanName],
       c.[Position],
       c.[LinkmanPhone],
       c.[Email],
       c.[Qq],
       c.[Remark],
       c.[Account],
       c.[Password],
       c.[BankAccountName],
       c.[BankName],
       c.[BankAccount],
       c.[InvoiceTitle],
       c.[TaxpayerCode],
       c.[CreateTime],
       c.[Release],
       c.[IsBan],
       c.[AttributionAreaId],
       c.[LevelId],
       c.[WarehouseId],
       c.[Deposit],
       c.[StaffId],
       c.[StaffCommissionerId],
       c.[IsMultiLevel],
       c.[LevelNum],
       c.[ParentId],
       c.[Parent],
       c.[AccountType],
       c.[LogisticsCompanys],
       c.[PaymentMethod],
       c.[PayMethod],
       c.[DistributionMemberId],
       c.[HeadImg],
       c.[OldStaffId],
       c.[BindStaffTime],
       c.[BindDisMemberTime],
       c.[IsStaffRead],
       c.[StaffAccount],
       c.[TotalPoint],
       c.[SurplusPoint],
       c.[IsReadAgreement],
       c.[MainBusiness],
       c.[IsCooperation],
       c.[Source],
       c.[PersonalId],
       c.[HouseId],
       c.[SubName],
       c.[CustomerNo],
       c.[IsConnectSupplier],
       c.[IsOrderNoAudit],
       c.[IsProductNoAudit],
       lv.Name AS [LevelName],
       a.Name AS [AttributionAreaName],
       st.Name AS [StaffName],
       sc.Name AS [StaffCommissionerName],
       lv.Name AS [CustomerLevel],
       lv.LevelCode AS [LevelCode]
FROM [dbo].[CustomerData] c
    LEFT JOIN LevelData lv ON lv.Id = c.LevelId
    LEFT JOIN AttributionAreaData a ON a.Id = c.AttributionAreaId
    LEFT JOIN StaffData st ON st.Id = c.StaffId
    LEFT JOIN StaffData sc ON sc.Id = c.StaffCommissionerId
GO

-- View_CustomerAccountList: customer accounts with level, area and staff names
CREATE VIEW [dbo].[View_CustomerAccountList]
AS
SELECT c.[Id],
       c.[ManufacturersId],
       c.[CustomerName],
       c.[CustomeCode],
       c.[Province],
       c.[City],
       c.[Area],
       c.[Address],
       c.[Zipcode],
       c.[CompanyPhone],
       c.[Fax],
       c.[SignedBeginTime],
       c.[SignedEndTime],
       c.[LinkmanName],
       c.[Position],
       c.[LinkmanPhone],
       c.[Email],
       c.[Qq],
       c.[Remark],
       c.[Account],
       c.[Password],
       c.[BankAccountName],
       c.[BankName],
       c.[BankAccount],
       c.[InvoiceTitle],
       c.[TaxpayerCode],
       c.[CreateTime],
       c.[Release],
       c.[IsBan],
       c.[AttributionAreaId],
       c.[LevelId],
       c.[WarehouseId],
       c.[Deposit],
       c.[StaffId],
       c.[StaffCommissionerId],
       c.[IsMultiLevel],
       c.[LevelNum],
       c.[ParentId],
       c.[Parent],
       c.[AccountType],
       c.[LogisticsCompanys],
       c.[PaymentMethod],
       c.[PayMethod],
       c.[DistributionMemberId],
       c.[HeadImg],
       c.[OldStaffId],
       c.[BindStaffTime],
       c.[BindDisMemberTime],
       c.[IsStaffRead],
       c.[StaffAccount],
       c.[TotalPoint],
       c.[SurplusPoint],
       c.[IsReadAgreement],
       c.[MainBusiness],
       c.[IsCooperation],
       c.[Source],
       c.[PersonalId],
       c.[HouseId],
       c.[SubName],
       c.[CustomerNo],
       c.[IsConnectSupplier],
       c.[IsOrderNoAudit],
       c.[IsProductNoAudit],
       lv.Name AS [LevelName],
       a.Name AS [AttributionAreaName],
       st.Name AS [StaffName],
       sc.Name AS [StaffCommissionerName],
       lv.Name AS [CustomerLevel],
       lv.LevelCode AS [LevelCode],
       (SELECT COUNT(1) FROM CustomerData x WHERE x.ParentId = c.Id AND ISNULL(x.Release, 1) = 1) AS [AccountCount]
FROM [dbo].[CustomerData] c
    LEFT JOIN LevelData lv ON lv.Id = c.LevelId
    LEFT JOIN AttributionAreaData a ON a.Id = c.AttributionAreaId
    LEFT JOIN StaffData st ON st.Id = c.StaffId
    LEFT JOIN StaffData sc ON sc.Id = c.StaffCommissionerId
GO

-- View_CustomerStaffList: customers of staff members; VisitShopTime the last shop visit of the customer's account (WXSmallShopVisitRecent),
-- CustomerStaffOrderAmount the sum of its orders taken by its staff member (SalesId) that are not cancelled (OrderState 7), as GetStaffCustomerSum sums them
CREATE VIEW [dbo].[View_CustomerStaffList]
AS
SELECT c.[Id],
       c.[ManufacturersId],
       c.[CustomerName],
       c.[CustomeCode],
       c.[Province],
       c.[City],
       c.[Area],
       c.[Address],
       c.[Zipcode],
       c.[CompanyPhone],
       c.[Fax],
       c.[SignedBeginTime],
       c.[SignedEndTime],
       c.[LinkmanName],
       c.[Position],
       c.[LinkmanPhone],
       c.[Email],
       c.[Qq],
       c.[Remark],
       c.[Account],
       c.[Password],
       c.[BankAccountName],
       c.[BankName],
       c.[BankAccount],
       c.[InvoiceTitle],
       c.[TaxpayerCode],
       c.[CreateTime],
       c.[Release],
       c.[IsBan],
       c.[AttributionAreaId],
       c.[LevelId],
       c.[WarehouseId],
       c.[Deposit],
       c.[StaffId],
       c.[StaffCommissionerId],
       c.[IsMultiLevel],
       c.[LevelNum],
       c.[ParentId],
       c.[Parent],
       c.[AccountType],
       c.[LogisticsCompanys],
       c.[PaymentMethod],
       c.[PayMethod],
       c.[DistributionMemberId],
       c.[HeadImg],
       c.[OldStaffId],
       c.[BindStaffTime],
       c.[BindDisMemberTime],
       c.[IsStaffRead],
       c.[StaffAccount],
       c.[TotalPoint],
       c.[SurplusPoint],
       c.[IsReadAgreement],
       c.[MainBusiness],
       c.[IsCooperation],
       c.[Source],
       c.[PersonalId],
       c.[HouseId],
       c.[SubName],
       c.[CustomerNo],
       c.[IsConnectSupplier],
       c.[IsOrderNoAudit],
       c.[IsProductNoAudit],
       lv.Name AS [LevelName],
       a.Name AS [AttributionAreaName],
       st.Name AS [StaffName],
       sc.Name AS [StaffCommissionerName],
       lv.Name AS [CustomerLevel],
       lv.LevelCode AS [LevelCode],
       (SELECT MAX(r.UpdateTime) FROM WXSmallShopVisitRecent r WHERE r.AccountId = c.Id) AS [VisitShopTime],
       ISNULL((SELECT SUM(o.NewSumPrice) FROM OrderData o WHERE o.CustomerId = c.Id AND o.SalesId = c.StaffId AND o.Release = 1 AND o.OrderState <> 7), 0) AS [CustomerStaffOrderAmount]
FROM [dbo].[CustomerData] c
    LEFT JOIN LevelData lv ON lv.Id = c.LevelId
    LEFT JOIN AttributionAreaData a ON a.Id = c.AttributionAreaId
    LEFT JOIN StaffData st ON st.Id = c.StaffId
    LEFT JOIN StaffData sc ON sc.Id = c.StaffCommissionerId
GO

-- View_DistributionCustomerList: customers bound to distribution members
CREATE VIEW [dbo].[View_DistributionCustomerList]
AS
SELECT c.[Id],
       c.[ManufacturersId],
       c.[CustomerName],
       c.[CustomeCode],
       c.[Province],
       c.[City],
       c.[Area],
       c.[Address],
       c.[Zipcode],
       c.[CompanyPhone],
       c.[Fax],
       c.[SignedBeginTime],
       c.[SignedEndTime],
       c.[LinkmanName],
       c.[Position],
       c.[LinkmanPhone],
       c.[Email],
       c.[Qq],
       c.[Remark],
       c.[Account],
       c.[Password],
       c.[BankAccountName],
       c.[BankName],
       c.[BankAccount],
       c.[InvoiceTitle],
       c.[TaxpayerCode],
       c.[CreateTime],
       c.[Release],
       c.[IsBan],
       c.[AttributionAreaId],
       c.[LevelId],
       c.[WarehouseId],
       c.[Deposit],
       c.[StaffId],
       c.[StaffCommissionerId],
       c.[IsMultiLevel],
       c.[LevelNum],
       c.[ParentId],
       c.[Parent],
       c.[AccountType],
       c.[LogisticsCompanys],
       c.[PaymentMethod],
       c.[PayMethod],
       c.[DistributionMemberId],
       c.[HeadImg],
       c.[OldStaffId],
       c.[BindStaffTime],
       c.[BindDisMemberTime],
       c.[IsStaffRead],
       c.[StaffAccount],
       c.[TotalPoint],
       c.[SurplusPoint],
       c.[IsReadAgreement],
       c.[MainBusiness],
       c.[IsCooperation],
       c.[Source],
       c.[PersonalId],
       c.[HouseId],
       c.[SubName],
       c.[CustomerNo],
       c.[IsConnectSupplier],
       c.[IsOrderNoAudit],
       c.[IsProductNoAudit],
       lv.Name AS [LevelName],
       a.Name AS [AttributionAreaName],
       st.Name AS [StaffName],
       sc.Name AS [StaffCommissionerName],
       lv.Name AS [CustomerLevel],
       lv.LevelCode AS [LevelCode],
       dm.Name AS [BindDistributionCustomerName],
       c.ParentId AS [QuarazoDataId],
       dm.Name AS [DistributionName]
FROM [dbo].[CustomerData] c
    LEFT JOIN LevelData lv ON lv.Id = c.LevelId
    LEFT JOIN AttributionAreaData a ON a.Id = c.AttributionAreaId
    LEFT JOIN StaffData st ON st.Id = c.StaffId
    LEFT JOIN StaffData sc ON sc.Id = c.StaffCommissionerId
    LEFT JOIN DistributionMember dm ON dm.Id = c.DistributionMemberId
GO

-- View_DistributionMyCustomerList: a distribution member's own customers
CREATE VIEW [dbo].[View_DistributionMyCustomerList]
AS
SELECT c.[Id],
       c.[ManufacturersId],
       c.[CustomerName],
       c.[CustomeCode],
       c.[Province],
       c.[City],
       c.[Area],
       c.[Address],
       c.[Zipcode],
       c.[CompanyPhone],
       c.[Fax],
       c.[SignedBeginTime],
       c.[SignedEndTime],
       c.[LinkmanName],
       c.[Position],
       c.[LinkmanPhone],
       c.[Email],
       c.[Qq],
       c.[Remark],
       c.[Account],
       c.[Password],
       c.[BankAccountName],
       c.[BankName],
       c.[BankAccount],
       c.[InvoiceTitle],
       c.[TaxpayerCode],
       c.[CreateTime],
       c.[Release],
       c.[IsBan],
       c.[AttributionAreaId],
       c.[LevelId],
       c.[WarehouseId],
       c.[Deposit],
       c.[StaffId],
       c.[StaffCommissionerId],
       c.[IsMultiLevel],
       c.[LevelNum],
       c.[ParentId],
       c.[Parent],
       c.[AccountType],
       c.[LogisticsCompanys],
       c.[PaymentMethod],
       c.[PayMethod],
       c.[DistributionMemberId],
       c.[HeadImg],
       c.[OldStaffId],
       c.[BindStaffTime],
       c.[BindDisMemberTime],
       c.[IsStaffRead],
       c.[StaffAccount],
       c.[TotalPoint],
       c.[SurplusPoint],
       c.[IsReadAgreement],
       c.[MainBusiness],
       c.[IsCooperation],
       c.[Source],
       c.[PersonalId],
       c.[HouseId],
       c.[SubName],
       c.[CustomerNo],
       c.[IsConnectSupplier],
       c.[IsOrderNoAudit],
       c.[IsProductNoAudit],
       lv.Name AS [LevelName],
       a.Name AS [AttributionAreaName],
       st.Name AS [StaffName],
       sc.Name AS [StaffCommissionerName],
       lv.Name AS [CustomerLevel],
       lv.LevelCode AS [LevelCode],
       dm.Name AS [BindDistributionCustomerName],
       c.ParentId AS [QuarazoDataId],
       dm.Name AS [DistributionName],
       c.DistributionMemberId AS [DistributorId]
FROM [dbo].[CustomerData] c
    LEFT JOIN LevelData lv ON lv.Id = c.LevelId
    LEFT JOIN AttributionAreaData a ON a.Id = c.AttributionAreaId
    LEFT JOIN StaffData st ON st.Id = c.StaffId
    LEFT JOIN StaffData sc ON sc.Id = c.StaffCommissionerId
    LEFT JOIN DistributionMember dm ON dm.Id = c.DistributionMemberId
GO

-- View_PointCustomer: customers with their member points
CREATE VIEW [dbo].[View_PointCustomer]
AS
SELECT c.[Id],
       c.[ManufacturersId],
       c.[CustomerName],
       c.[CustomeCode],
       c.[Province],
       c.[City],
       c.[Area],
       c.[Address],
       c.[Zipcode],
       c.[CompanyPhone],
       c.[Fax],
       c.[SignedBeginTime],
       c.[SignedEndTime],
       c.[LinkmanName],
       c.[Position],
       c.[LinkmanPhone],
       c.[Email],
       c.[Qq],
       c.[Remark],
       c.[Account],
       c.[Password],
       c.[BankAccountName],
       c.[BankName],
       c.[BankAccount],
       c.[InvoiceTitle],
       c.[TaxpayerCode],
       c.[CreateTime],
       c.[Release],
       c.[IsBan],
       c.[AttributionAreaId],
       c.[LevelId],
       c.[WarehouseId],
       c.[Deposit],
       c.[StaffId],
       c.[StaffCommissionerId],
       c.[IsMultiLevel],
       c.[LevelNum],
       c.[ParentId],
       c.[Parent],
       c.[AccountType],
       c.[LogisticsCompanys],
       c.[PaymentMethod],
       c.[PayMethod],
       c.[DistributionMemberId],
       c.[HeadImg],
       c.[OldStaffId],
       c.[BindStaffTime],
       c.[BindDisMemberTime],
       c.[IsStaffRead],
       c.[StaffAccount],
       c.[TotalPoint],
       c.[SurplusPoint],
       c.[IsReadAgreement],
       c.[MainBusiness],
       c.[IsCooperation],
       c.[Source],
       c.[PersonalId],
       c.[HouseId],
       c.[SubName],
       c.[CustomerNo],
       c.[IsConnectSupplier],
       c.[IsOrderNoAudit],
       c.[IsProductNoAudit],
       lv.Name AS [LevelName],
       a.Name AS [AttributionAreaName],
       st.Name AS [StaffName],
       sc.Name AS [StaffCommissionerName],
       lv.Name AS [CustomerLevel],
       lv.LevelCode AS [LevelCode]
FROM [dbo].[CustomerData] c
    LEFT JOIN LevelData lv ON lv.Id = c.LevelId
    LEFT JOIN AttributionAreaData a ON a.Id = c.AttributionAreaId
    LEFT JOIN StaffData st ON st.Id = c.StaffId
    LEFT JOIN StaffData sc ON sc.Id = c.StaffCommissionerId
GO

-- View_PointCustomerLog: member point records with customer fields
CREATE VIEW [dbo].[View_PointCustomerLog]
AS
SELECT l.[Id],
       l.[ManufacturersId],
       l.[CustomerId],
       l.[ItemId],
       l.[Point],
       l.[Type],
       l.[IsShow],
       l.[CreateTime],
       l.[Release],
       l.[Remark],
       l.[CustomerPoint],
       l.[OrderPrice],
       c.CustomerName AS [CustomerName],
       c.LinkmanName AS [LinkmanName],
       c.LinkmanPhone AS [LinkmanPhone],
       c.SurplusPoint AS [SurplusPoint],
       c.ParentId AS [ParentId],
       c.LevelId AS [LevelId]
FROM [dbo].[MemberPointCustomerLog] l
    LEFT JOIN CustomerData c ON c.Id = l.CustomerId
GO

-- View_PointOrderList: point orders with customer, product and address fields
CREATE VIEW [dbo].[View_PointOrderList]
AS
SELECT o.[Id],
       o.[ManufacturersId],
       o.[CustomerId],
       o.[OrderNo],
       o.[OrderState],
       o.[OrderPoint],
       o.[ReceiveAddressId],
       o.[OrderSource],
       o.[Release],
       o.[Creater],
       o.[CreateTime],
       o.[Remark],
       c.CustomerName AS [CustomerName],
       c.LinkmanName AS [LinkmanName],
       c.LinkmanPhone AS [LinkmanPhone],
       r.Consignee AS [Consignee],
       r.Phone AS [ReceivePhone],
       r.Province AS [Province],
       r.City AS [City],
       r.Area AS [Area],
       r.Address AS [Address]
FROM [dbo].[MemberPointOrderData] o
    LEFT JOIN CustomerData c ON c.Id = o.CustomerId
    LEFT JOIN ReceiveAddressData r ON r.Id = o.ReceiveAddressId
GO

-- View_StaffList: staff with department name
CREATE VIEW [dbo].[View_StaffList]
AS
SELECT s.[Id],
       s.[ManufacturersId],
       s.[Account],
       s.[Password],
       s.[Name],
       s.[DepartmentId],
       s.[Position],
       s.[Phone],
       s.[Email],
       s.[QQ],
       s.[Isban],
       s.[CreateTime],
       s.[CustomerIds],
       s.[Release],
       s.[ParentId],
       s.[Parent],
       s.[AccountType],
       s.[LevelNum],
       s.[DepartmentIds],
       s.[LevelIds],
       s.[HeadImg],
       s.[IsCustomerService],
       s.[CustomerServiceName],
       s.[WxCardQR],
       s.[KFUrl],
       d.Name AS [DepartmentName]
FROM [dbo].[StaffData] s
    LEFT JOIN DepartmentData d ON d.Id = s.DepartmentId
GO

-- View_LinkmanData: contacts with staff name
CREATE VIEW [dbo].[View_LinkmanData]
AS
SELECT l.[Id],
       l.[CompanyInfoId],
       l.[Name],
       l.[Qq],
       l.[Phone],
       l.[Email],
       l.[Release],
       l.[WeiXin],
       l.[WeiXinImgName],
       l.[IsOnlineMan],
       l.[OrderIndex],
       l.[StaffId],
       s.Name AS [StaffName]
FROM [dbo].[LinkmanData] l
    LEFT JOIN StaffData s ON s.Id = l.StaffId
GO

-- View_CustomerConcernList: shop follows with customer fields
CREATE VIEW [dbo].[View_CustomerConcernList]
AS
SELECT r.[Id],
       r.[QuarazoDataId],
       r.[ShopId],
       r.[QuarazoType],
       r.[CustomerId],
       r.[Remark],
       r.[CreateTime],
       r.[Release],
       c.CustomerName AS [CustomerName],
       c.LinkmanName AS [LinkmanName],
       c.LinkmanPhone AS [LinkmanPhone],
       c.HeadImg AS [HeadImg]
FROM [dbo].[CustomerConcernRecord] r
    LEFT JOIN CustomerData c ON c.Id = r.CustomerId
GO

-- View_CustomerSuggestionList: suggestions with customer fields
CREATE VIEW [dbo].[View_CustomerSuggestionList]
AS
SELECT s.[Id],
       s.[CustomerId],
       s.[Suggestion],
       s.[Phone],
       s.[Remark],
       s.[CreateTime],
       s.[Release],
       c.Account AS [Account],
       c.CustomerName AS [CustomerName],
       c.ParentId AS [AgencyId],
       s.[AgencyName],
       lv.Name AS [LevelName],
       c.ManufacturersId AS [ManufacturersId]
FROM [dbo].[CustomerSuggestion] s
    LEFT JOIN CustomerData c ON c.Id = s.CustomerId
    LEFT JOIN LevelData lv ON lv.Id = c.LevelId
GO

-- View_CustomerServiceShopList: a customer's service chats, one row a customer and chat partner (shop), with the last message and the unread count
CREATE VIEW [dbo].[View_CustomerServiceShopList]
AS
SELECT x.[CustomerId],
       x.[ShopId],
       0 AS [ShopType],
       (SELECT TOP 1 r.[SendContent] FROM [dbo].[CustomerServiceRecord] r
         WHERE r.[Release] = 1 AND ((r.[SenderUserId] = x.[CustomerId] AND r.[TargetUserId] = x.[ShopId]) OR (r.[SenderUserId] = x.[ShopId] AND r.[TargetUserId] = x.[CustomerId]))
         ORDER BY r.[SendTime] DESC) AS [SendContent],
       x.[SendTime],
       (SELECT COUNT(1) FROM [dbo].[CustomerServiceRecord] r
         WHERE r.[Release] = 1 AND ISNULL(r.[IsRead], 0) = 0 AND r.[SenderUserId] = x.[ShopId] AND r.[TargetUserId] = x.[CustomerId]) AS [NoReadCount],
       CAST(NULL AS nvarchar(200)) AS [SupplierHeadImg],
       CAST(NULL AS nvarchar(200)) AS [SupplierServiceName]
FROM (SELECT c.[Id] AS [CustomerId],
             CASE WHEN r.[SenderUserId] = c.[Id] THEN r.[TargetUserId] ELSE r.[SenderUserId] END AS [ShopId],
             MAX(r.[SendTime]) AS [SendTime]
      FROM [dbo].[CustomerServiceRecord] r
      INNER JOIN [dbo].[CustomerData] c ON c.[Id] = r.[SenderUserId] OR c.[Id] = r.[TargetUserId]
      WHERE r.[Release] = 1
      GROUP BY c.[Id], CASE WHEN r.[SenderUserId] = c.[Id] THEN r.[TargetUserId] ELSE r.[SenderUserId] END) x
GO

-- View_DeliverShopList: drop-shipping shops with product count
CREATE VIEW [dbo].[View_DeliverShopList]
AS
SELECT s.[Id],
       s.[ManufacturersId],
       s.[QuarazoDataId],
       s.[QuarazoType],
       s.[ShopName],
       s.[ShopLogo],
       s.[Province],
       s.[City],
       s.[Area],
       s.[Address],
       s.[ShopLabelId],
       s.[ShopCategoryId],
       s.[ShopDescription],
       s.[OtherInfo],
       s.[ConcernQty],
       s.[VirtualQty],
       s.[IsChange],
       s.[Remark],
       s.[CreateTime],
       s.[Release],
       s.[SlideImgKey],
       s.[QuaImgKey],
       s.[SupShopId],
       s.[AuditState],
       s.[AuditRemark],
       (SELECT COUNT(1) FROM ProductData p WHERE p.CustomerId = s.QuarazoDataId AND p.IsToDropship = 1) AS [ProductQty]
FROM [dbo].[DeliverShopInfo] s
GO

-- View_ImageSearchLog: image search records with customer fields
CREATE VIEW [dbo].[View_ImageSearchLog]
AS
SELECT l.[Id],
       l.[ManufacturersId],
       l.[CustomerId],
       l.[UserAccount],
       l.[Type],
       l.[Qty],
       l.[Source],
       l.[UsedTime],
       l.[CreateTime],
       l.[Remark],
       l.[Release],
       c.CustomerName AS [CustomerName],
       c.Account AS [CustomerAccount],
       c.LinkmanPhone AS [CustomerPhone],
       c.LinkmanName AS [CustomerLinkman],
       c.CreateTime AS [CustomerCreateTime],
       st.Name AS [StaffName],
       lv.Name AS [LevelName]
FROM [dbo].[ImageSearchLog] l
    LEFT JOIN CustomerData c ON c.Id = l.CustomerId
    LEFT JOIN LevelData lv ON lv.Id = c.LevelId
    LEFT JOIN StaffData st ON st.Id = c.StaffId
GO

-- View_SysNotice: system notices with read count (a reader's IsRead is computed by the DAL, SysNoticeDal.cs:126)
CREATE VIEW [dbo].[View_SysNotice]
AS
SELECT n.[Id],
       n.[QuarazoDataId],
       n.[Title],
       n.[Content],
       n.[CreateTime],
       n.[Creater],
       n.[Type],
       n.[CreateTimeStr],
       n.[TargetUserId],
       n.[SendUserId],
       n.[Remark],
       n.[UpdateTime],
       n.[Release],
       n.[IsPopup],
       n.[TypeName],
       (SELECT COUNT(1) FROM SysNoticeRead r WHERE r.SysNoticeId = n.Id) AS [IsReadCount]
FROM [dbo].[SysNotice] n
GO

-- View_WXSmallShopInfo: mini-program shops
CREATE VIEW [dbo].[View_WXSmallShopInfo]
AS
SELECT s.[Id],
       s.[ManufacturersId],
       s.[CustomerId],
       s.[ShopName],
       s.[ShopAddress],
       s.[Longitude],
       s.[Latitude],
       s.[BusinessHours],
       s.[Phone],
       s.[Linkman],
       s.[Other],
       s.[Description],
       s.[SortNumber],
       s.[CreateTime]
FROM [dbo].[WXSmallShopInfo] s
GO

-- View_DistributionMember: distribution members with customer, staff, inviter and level names
CREATE VIEW [dbo].[View_DistributionMember]
AS
SELECT dm.[Id],
       dm.[ManufacturersId],
       dm.[QuarazoDataId],
       dm.[CustomerId],
       dm.[Name],
       dm.[Nickname],
       dm.[Photo],
       dm.[BirthDate],
       dm.[IdentityNumber],
       dm.[WXOpenId],
       dm.[WXName],
       dm.[WXNumber],
       dm.[PhoneNumber],
       dm.[Email],
       dm.[QQ],
       dm.[Remark],
       dm.[DistributionLevelId],
       dm.[DistributionLevel],
       dm.[AuditState],
       dm.[UseState],
       dm.[Release],
       dm.[InviterId],
       dm.[FirstStaffid],
       dm.[CreateTime],
       dm.[Modifier],
       dm.[UpdateTime],
       dm.[AuthOpenId],
       dm.[Account],
       dm.[PassWord],
       dm.[AccumulationAmount],
       dm.[IsPayUpgrade],
       dm.[IsOpenSelfShopSetting],
       dm.[SelfShopName],
       dm.[SelfShopLogo],
       dm.[SelfShopLinkmanName],
       dm.[SelfShopLinkmanPhone],
       dm.[WXSmallOpenId],
       dm.[WXSmallAppId],
       dm.[IsWxReceiver],
       c.CustomerName AS [CustomerName],
       st.Name AS [StaffName],
       iv.Name AS [InviterName],
       iv.PhoneNumber AS [InviterPhone],
       dl.LevelName AS [DistributionLevelName],
       (SELECT COUNT(1) FROM CustomerData x WHERE x.DistributionMemberId = dm.Id) AS [BindCustomerCount]
FROM [dbo].[DistributionMember] dm
    LEFT JOIN CustomerData c ON c.Id = dm.CustomerId
    LEFT JOIN StaffData st ON st.Id = dm.FirstStaffid
    LEFT JOIN DistributionMember iv ON iv.CustomerId = dm.InviterId
    LEFT JOIN DistributionLevel dl ON dl.Id = dm.DistributionLevelId
GO

-- View_DistributionMemberDetail: distribution members with commission sums
CREATE VIEW [dbo].[View_DistributionMemberDetail]
AS
SELECT dm.[Id],
       dm.[ManufacturersId],
       dm.[QuarazoDataId],
       dm.[CustomerId],
       dm.[Name],
       dm.[Nickname],
       dm.[Photo],
       dm.[BirthDate],
       dm.[IdentityNumber],
       dm.[WXOpenId],
       dm.[WXName],
       dm.[WXNumber],
       dm.[PhoneNumber],
       dm.[Email],
       dm.[QQ],
       dm.[Remark],
       dm.[DistributionLevelId],
       dm.[DistributionLevel],
       dm.[AuditState],
       dm.[UseState],
       dm.[Release],
       dm.[InviterId],
       dm.[FirstStaffid],
       dm.[CreateTime],
       dm.[Modifier],
       dm.[UpdateTime],
       dm.[AuthOpenId],
       dm.[Account],
       dm.[PassWord],
       dm.[AccumulationAmount],
       dm.[IsPayUpgrade],
       dm.[IsOpenSelfShopSetting],
       dm.[SelfShopName],
       dm.[SelfShopLogo],
       dm.[SelfShopLinkmanName],
       dm.[SelfShopLinkmanPhone],
       dm.[WXSmallOpenId],
       dm.[WXSmallAppId],
       dm.[IsWxReceiver],
       c.CustomerName AS [CustomerName],
       st.Name AS [StaffName],
       iv.Name AS [InviterName],
       iv.PhoneNumber AS [InviterPhone],
       dl.LevelName AS [DistributionLevelName],
       (SELECT COUNT(1) FROM CustomerData x WHERE x.DistributionMemberId = dm.Id) AS [BindCustomerCount],
       ISNULL((SELECT SUM(CASE WHEN g.SalesOneId = dm.Id THEN g.SalesOneAmount ELSE g.SalesTwoAmount END) FROM DistributionCommissionGrant g WHERE (g.SalesOneId = dm.Id OR g.SalesTwoId = dm.Id) AND g.SettlementStatus = 2), 0) AS [SettledCommission],
       ISNULL((SELECT SUM(CASE WHEN g.SalesOneId = dm.Id THEN g.SalesOneAmount ELSE g.SalesTwoAmount END) FROM DistributionCommissionGrant g WHERE (g.SalesOneId = dm.Id OR g.SalesTwoId = dm.Id) AND g.SettlementStatus IN (1, 5, 6)), 0) AS [WaitSettledCommission]
FROM [dbo].[DistributionMember] dm
    LEFT JOIN CustomerData c ON c.Id = dm.CustomerId
    LEFT JOIN StaffData st ON st.Id = dm.FirstStaffid
    LEFT JOIN DistributionMember iv ON iv.CustomerId = dm.InviterId
    LEFT JOIN DistributionLevel dl ON dl.Id = dm.DistributionLevelId
GO

-- View_DistributionTwoList: second-level distribution members (invited by a member)
CREATE VIEW [dbo].[View_DistributionTwoList]
AS
SELECT dm.[Id],
       dm.[ManufacturersId],
       dm.[QuarazoDataId],
       dm.[CustomerId],
       dm.[Name],
       dm.[Nickname],
       dm.[Photo],
       dm.[BirthDate],
       dm.[IdentityNumber],
       dm.[WXOpenId],
       dm.[WXName],
       dm.[WXNumber],
       dm.[PhoneNumber],
       dm.[Email],
       dm.[QQ],
       dm.[Remark],
       dm.[DistributionLevelId],
       dm.[DistributionLevel],
       dm.[AuditState],
       dm.[UseState],
       dm.[Release],
       dm.[InviterId],
       dm.[FirstStaffid],
       dm.[CreateTime],
       dm.[Modifier],
       dm.[UpdateTime],
       dm.[AuthOpenId],
       dm.[Account],
       dm.[PassWord],
       dm.[AccumulationAmount],
       dm.[IsPayUpgrade],
       dm.[IsOpenSelfShopSetting],
       dm.[SelfShopName],
       dm.[SelfShopLogo],
       dm.[SelfShopLinkmanName],
       dm.[SelfShopLinkmanPhone],
       dm.[WXSmallOpenId],
       dm.[WXSmallAppId],
       dm.[IsWxReceiver],
       c.CustomerName AS [CustomerName],
       iv.Name AS [InviterName],
       iv.PhoneNumber AS [InviterPhone]
FROM [dbo].[DistributionMember] dm
    INNER JOIN DistributionMember iv ON iv.CustomerId = dm.InviterId
    LEFT JOIN CustomerData c ON c.Id = dm.CustomerId
GO

-- View_DistributionOrder: commission grants with order and member fields
CREATE VIEW [dbo].[View_DistributionOrder]
AS
SELECT g.[Id],
       g.[ManufacturersId],
       g.[CustomerId],
       g.[OrderId],
       g.[OrderAmount],
       g.[SettlementStatus],
       g.[GrantType],
       g.[IsOneself],
       g.[IsCheck],
       g.[CheckDays],
       g.[IsTimingType],
       g.[TimingDays],
       g.[SalesOneId],
       g.[SalesOneAmount],
       g.[SalesTwoId],
       g.[SalesTwoAmount],
       g.[SettlementTime],
       g.[UpdateTime],
       g.[SettlementRemark],
       g.[RuleDetail],
       g.[RuleDescription],
       g.[IsChange],
       g.[Release],
       g.[CreateTime],
       g.[SelfType],
       g.[SalesOneIncome],
       g.[SalesTwoIncome],
       g.[FinishProfitState],
       o.OrderNo AS [OrderNo],
       o.NewSumPrice AS [NewSumPrice],
       o.OrderState AS [OrderState],
       o.PaymentState AS [PaymentState],
       c.CustomerName AS [CustomerName],
       m1.Name AS [SalesOneName],
       m2.Name AS [SalesTwoName],
       m1.PhoneNumber AS [SalesOnePhone],
       m2.PhoneNumber AS [SalesTwoPhone],
       o.IsSpecial AS [IsSpecial],
       o.SpecialPrice AS [SpecialPrice]
FROM [dbo].[DistributionCommissionGrant] g
    LEFT JOIN OrderData o ON o.Id = g.OrderId
    LEFT JOIN CustomerData c ON c.Id = g.CustomerId
    LEFT JOIN DistributionMember m1 ON m1.Id = g.SalesOneId
    LEFT JOIN DistributionMember m2 ON m2.Id = g.SalesTwoId
GO

-- View_DistributionOrderByMember: one row per commission grant and member (level 1 and level 2), with order and payout fields
CREATE VIEW [dbo].[View_DistributionOrderByMember]
AS
SELECT g.Id, g.ManufacturersId, g.CustomerId, c.CustomerName, g.OrderId, o.OrderNo, o.PaymentState, o.CreateTime AS PaymentTime, o.OrderState,
       g.OrderAmount, o.OldSumPrice, o.CouponPrice, o.PrivilegePrice, o.NewSumPrice, g.SettlementStatus, g.GrantType, g.IsCheck, g.CheckDays, g.IsTimingType, g.TimingDays,
       g.SalesOneId AS DistributorId, g.CustomerId AS DistributionCustomerId, g.SalesOneAmount AS DistributorAmount, g.SalesOneIncome AS DistributorIncome,
       CASE WHEN g.SettlementStatus IN (1, 5, 6) THEN g.SalesOneAmount ELSE 0 END AS DistributorWaitAmount,
       ISNULL((SELECT TOP 1 l.IsReceived FROM DistributionCommissionGrantLog l WHERE l.CommissionGrantId = g.Id AND l.DistributorId = g.SalesOneId ORDER BY l.CreateTime DESC), 0) AS IsReceived,
       CONVERT(bit, 0) AS IsTeam, g.SettlementTime, g.SettlementRemark, 1 AS DistributionLevel,
       (SELECT TOP 1 l.State FROM DistributionCommissionGrantLog l WHERE l.CommissionGrantId = g.Id AND l.DistributorId = g.SalesOneId ORDER BY l.CreateTime DESC) AS DistributionPayState,
       (SELECT TOP 1 l.Id FROM DistributionCommissionGrantLog l WHERE l.CommissionGrantId = g.Id AND l.DistributorId = g.SalesOneId ORDER BY l.CreateTime DESC) AS DistributionPayId,
       m.Name AS DistributorName, m.PhoneNumber AS DistributorPhone, g.CreateTime, g.Release
FROM DistributionCommissionGrant g
INNER JOIN DistributionMember m ON m.Id = g.SalesOneId
LEFT JOIN OrderData o ON o.Id = g.OrderId
LEFT JOIN CustomerData c ON c.Id = g.CustomerId
UNION ALL
SELECT g.Id, g.ManufacturersId, g.CustomerId, c.CustomerName, g.OrderId, o.OrderNo, o.PaymentState, o.CreateTime, o.OrderState,
       g.OrderAmount, o.OldSumPrice, o.CouponPrice, o.PrivilegePrice, o.NewSumPrice, g.SettlementStatus, g.GrantType, g.IsCheck, g.CheckDays, g.IsTimingType, g.TimingDays,
       g.SalesTwoId, g.CustomerId, g.SalesTwoAmount, g.SalesTwoIncome,
       CASE WHEN g.SettlementStatus IN (1, 5, 6) THEN g.SalesTwoAmount ELSE 0 END,
       ISNULL((SELECT TOP 1 l.IsReceived FROM DistributionCommissionGrantLog l WHERE l.CommissionGrantId = g.Id AND l.DistributorId = g.SalesTwoId ORDER BY l.CreateTime DESC), 0),
       CONVERT(bit, 1), g.SettlementTime, g.SettlementRemark, 2,
       (SELECT TOP 1 l.State FROM DistributionCommissionGrantLog l WHERE l.CommissionGrantId = g.Id AND l.DistributorId = g.SalesTwoId ORDER BY l.CreateTime DESC),
       (SELECT TOP 1 l.Id FROM DistributionCommissionGrantLog l WHERE l.CommissionGrantId = g.Id AND l.DistributorId = g.SalesTwoId ORDER BY l.CreateTime DESC),
       m.Name, m.PhoneNumber, g.CreateTime, g.Release
FROM DistributionCommissionGrant g
INNER JOIN DistributionMember m ON m.Id = g.SalesTwoId
LEFT JOIN OrderData o ON o.Id = g.OrderId
LEFT JOIN CustomerData c ON c.Id = g.CustomerId
GO

-- View_DistributionCommissionLog: commission rows of members with their payout log
CREATE VIEW [dbo].[View_DistributionCommissionLog]
AS
SELECT v.*, l.PaymentNo, l.Money, l.PaymentType, l.PayWay, l.State AS LogState, l.CreateTime AS LogTime
FROM View_DistributionOrderByMember v
LEFT JOIN DistributionCommissionGrantLog l ON l.CommissionGrantId = v.Id AND l.DistributorId = v.DistributorId
GO

-- View_LiveBroadcastList: live broadcasts with staff name and counts
CREATE VIEW [dbo].[View_LiveBroadcastList]
AS
SELECT l.[Id],
       l.[ManufacturersId],
       l.[Title],
       l.[ShortTile],
       l.[IsMainAccountLive],
       l.[StaffId],
       l.[BeginDate],
       l.[EndDate],
       l.[CoverImg],
       l.[SharePosterImg],
       l.[IsComment],
       l.[IsCoupon],
       l.[State],
       l.[FictitiousNumber],
       l.[FabulousNumber],
       l.[CreateTime],
       l.[Release],
       l.[LiveLengthTime],
       l.[StopLengthTime],
       l.[LastStopDate],
       l.[LiveFlow],
       l.[LastStartDate],
       l.[LastPushFlowDate],
       l.[IsExpiredShow],
       l.[LivingType],
       l.[IsCusOpen],
       l.[LevelIds],
       l.[AttributionAreaIds],
       l.[IsAgencyOpen],
       l.[LiveAgencyIds],
       l.[IsDiversionLive],
       l.[IsNoGuestCustomer],
       l.[IsNoDistributionCustomer],
       l.[BackGroupImg],
       l.[ViewMode],
       l.[Password],
       l.[WxRoomId],
       l.[WxRoomName],
       l.[LivingStyle],
       st.Name AS [StaffName],
       (SELECT COUNT(1) FROM LiveCustomer lc WHERE lc.LiveId = l.Id) AS [LiveCustomerQty],
       (SELECT COUNT(1) FROM LiveComment lm WHERE lm.LiveId = l.Id) AS [LiveCommentQty],
       (SELECT COUNT(1) FROM LiveProduct lp WHERE lp.LiveId = l.Id) AS [ProductTotalQty]
FROM [dbo].[LiveBroadcast] l
    LEFT JOIN StaffData st ON st.Id = l.StaffId
GO

-- View_LiveCommentList: live comments with customer fields
CREATE VIEW [dbo].[View_LiveCommentList]
AS
SELECT lm.[Id],
       lm.[LiveId],
       lm.[CustomerId],
       lm.[Content],
       lm.[CreateTime],
       lm.[CusWXHeadUrl],
       c.HeadImg AS [CusHeadImg],
       lm.[CusWXName],
       c.LinkmanPhone AS [CusMobile],
       lm.[OrderSum],
       lm.[IsCurCustComment]
FROM [dbo].[LiveComment] lm
    LEFT JOIN CustomerData c ON c.Id = lm.CustomerId
GO

-- View_LiveCustomerList: live viewers with customer fields
CREATE VIEW [dbo].[View_LiveCustomerList]
AS
SELECT lc.[Id],
       lc.[LiveId],
       lc.[CustomerId],
       lc.[IsOnLine],
       lc.[FabulousNumber],
       lc.[LastBeginTime],
       lc.[WatchLengthTime],
       lc.[CreateTime],
       lc.[Index],
       lc.[CusWXHeadUrl],
       lc.[CusWXHeadUrl2],
       c.HeadImg AS [CusHeadImg],
       lc.[CusWXName],
       c.LinkmanPhone AS [CusMobile],
       lc.[OrderSum],
       lc.[WatchLengthTimeStr],
       c.ParentId AS [AffidataId],
       lc.[AffidataName],
       lc.[Messages],
       a.Name AS [AttributionAreaName],
       lv.Name AS [LevelName]
FROM [dbo].[LiveCustomer] lc
    LEFT JOIN CustomerData c ON c.Id = lc.CustomerId
    LEFT JOIN LevelData lv ON lv.Id = c.LevelId
    LEFT JOIN AttributionAreaData a ON a.Id = c.AttributionAreaId
GO

-- View_LifeDecorateList: decorations with style and space names
CREATE VIEW [dbo].[View_LifeDecorateList]
AS
SELECT d.[Id],
       d.[ManufacturersId],
       d.[Title],
       d.[SubTitle],
       d.[CoverImg],
       d.[StyleId],
       d.[SpaceId],
       d.[VirtualQty],
       d.[Release],
       d.[Creater],
       d.[CreateTime],
       d.[UpdateTime],
       d.[Remark],
       d.[Describe],
       d.[VRUrl],
       s.Name AS [StyleName],
       sp.Name AS [SpaceName],
       (SELECT COUNT(1) FROM LifeDecorateProduct p WHERE p.DecorateId = d.Id) AS [ProductCount]
FROM [dbo].[LifeDecorate] d
    LEFT JOIN StyleData s ON s.Id = d.StyleId
    LEFT JOIN SpaceData sp ON sp.Id = d.SpaceId
GO

-- View_WholeHouseList: whole-house programmes with style name
CREATE VIEW [dbo].[View_WholeHouseList]
AS
SELECT w.[Id],
       w.[ManufacturersId],
       w.[Title],
       w.[StyleId],
       w.[DesignerName],
       w.[DesignerImg],
       w.[Describe],
       w.[Release],
       w.[Creater],
       w.[CreateTime],
       w.[Modifier],
       w.[UpdateTime],
       w.[VRUrl],
       w.[OrderIndex],
       s.Name AS [StyleName],
       w.[ProgrammeCount],
       w.[WholeHousePrice]
FROM [dbo].[WholeHouse] w
    LEFT JOIN WholeHouseStyle s ON s.Id = w.StyleId
GO

-- View_SecondPageActivity: second-page activities
CREATE VIEW [dbo].[View_SecondPageActivity]
AS
SELECT a.[Id],
       a.[ManufacturersId],
       a.[Title],
       a.[ShortTile],
       a.[BeginTime],
       a.[EndTime],
       a.[State],
       a.[CreateTime],
       a.[UpdateTime],
       a.[Release],
       a.[Color],
       a.[ShareBgImg],
       a.[PageBgImg],
       a.[IsAcross],
       a.[IsAgencyOpen],
       a.[AgencyIds],
       a.[CustomerScope],
       a.[ShareQRCodeUrl],
       a.[ShareBgImgKey],
       a.[ShareBgImgUrl],
       a.[ShareBgImgOldName],
       a.[PageBgImgKey],
       a.[PageBgImgUrl],
       a.[PageBgImgOldName],
       a.[SmallQRCodeUrl],
       a.[SmallQRCodeName]
FROM [dbo].[SecondPageActivity] a
GO

-- View_Advertisement: advertisements
CREATE VIEW [dbo].[View_Advertisement]
AS
SELECT a.[Id],
       a.[ManufacturersId],
       a.[Title],
       a.[Url],
       a.[CreateTime],
       a.[OrderIndex],
       a.[ItemId],
       a.[Category],
       a.[ImgName],
       a.[Release],
       a.[Item2Id],
       a.Id AS [Adid],
       a.ItemId AS [Pid]
FROM [dbo].[AdvertisementData] a
GO

-- View_VisitorCustomerRecord: product visits per customer (one row a customer, newest visit first)
CREATE VIEW [dbo].[View_VisitorCustomerRecord]
AS
SELECT MAX(v.[Id]) AS [Id],
       v.[ManufacturersId],
       v.[CustomerId],
       MAX(v.[VisitDate]) AS [VisitDate],
       MAX(v.[VisitTime]) AS [VisitTime],
       MAX(v.[VisitTime]) AS [LastVisitTime],
       COUNT(1) AS [VisitCount],
       COUNT(DISTINCT v.[ProductId]) AS [ProductCount],
       c.CustomerName AS [CustomerName],
       c.LinkmanName AS [LinkmanName],
       c.LinkmanPhone AS [LinkmanPhone],
       c.HeadImg AS [HeadImg],
       c.ParentId AS [ParentId],
       c.StaffId AS [StaffId],
       c.StaffAccount AS [StaffAccount],
       c.ManufacturersId AS [CuManufacturersId],
       c.ParentId AS [CuParentId],
       lv.Name AS [LevelName]
FROM [dbo].[VisitorRecord] v
    LEFT JOIN CustomerData c ON c.Id = v.CustomerId
    LEFT JOIN LevelData lv ON lv.Id = c.LevelId
GROUP BY v.[ManufacturersId], v.[CustomerId], c.CustomerName, c.LinkmanName, c.LinkmanPhone, c.HeadImg, c.ParentId, c.StaffId, c.StaffAccount, c.ManufacturersId, lv.Name
GO

-- View_VisitorCustomerDailyRecord: visits per customer and day
CREATE VIEW [dbo].[View_VisitorCustomerDailyRecord]
AS
SELECT MAX(v.Id) AS Id, v.ManufacturersId, v.CustomerId, c.CustomerName, c.LinkmanName, c.LinkmanPhone, c.HeadImg, c.ParentId, c.StaffId, c.StaffAccount,
       c.ManufacturersId AS CuManufacturersId, c.ParentId AS CuParentId, lv.Name AS LevelName, v.VisitDate, MAX(v.VisitTime) AS VisitTime,
       COUNT(1) AS VisitCount, COUNT(DISTINCT v.ProductId) AS ProductCount, MAX(v.VisitTime) AS LastVisitTime
FROM VisitorRecord v
LEFT JOIN CustomerData c ON c.Id = v.CustomerId
LEFT JOIN LevelData lv ON lv.Id = c.LevelId
GROUP BY v.ManufacturersId, v.CustomerId, c.CustomerName, c.LinkmanName, c.LinkmanPhone, c.HeadImg, c.ParentId, c.StaffId, c.StaffAccount, c.ManufacturersId, lv.Name, v.VisitDate
GO

-- View_VisitorProductDailyRecord: visited products per customer and day (one row a customer, product and day)
CREATE VIEW [dbo].[View_VisitorProductDailyRecord]
AS
SELECT MAX(v.Id) AS Id, v.ManufacturersId, v.CustomerId, v.ProductId, p.Name AS ProductName, p.ProductCode, p.ImgName, p.ModelNum, p.MarketPrice, p.AffiliationId,
       p.ManufacturersId AS ManuId, p.CustomerId AS ProductCustomerId, p.SupplierId, p.IsFromSupply, u.Name AS UnitName,
       v.VisitDate, MAX(v.VisitTime) AS VisitTime, CONVERT(bit, MAX(CONVERT(int, ISNULL(v.IsReturn, 0)))) AS IsReturn,
       COUNT(1) AS VisitCount, COUNT(DISTINCT v.CustomerId) AS CustomerCount, MAX(v.VisitTime) AS LastVisitTime
FROM VisitorRecord v
LEFT JOIN ProductData p ON p.Id = v.ProductId
LEFT JOIN UnitData u ON u.Id = p.UnitId
GROUP BY v.ManufacturersId, v.CustomerId, v.ProductId, p.Name, p.ProductCode, p.ImgName, p.ModelNum, p.MarketPrice, p.AffiliationId, p.ManufacturersId, p.CustomerId, p.SupplierId, p.IsFromSupply, u.Name, v.VisitDate
GO

-- View_VisitorProductRecord: visits with product fields
CREATE VIEW [dbo].[View_VisitorProductRecord]
AS
SELECT v.[Id],
       v.[ManufacturersId],
       v.[CustomerId],
       v.[ManuId],
       v.[ProductId],
       p.ProductCode AS [ProductCode],
       p.MarketPrice AS [MarketPrice],
       v.[UnitName],
       p.ModelNum AS [ModelNum],
       p.ImgName AS [ImgName],
       p.Name AS [ProductName],
       ISNULL(v.[LastVisitTime], v.[VisitTime]) AS [LastVisitTime],
       p.CustomerId AS [ProductCustomerId],
       v.[IsReturn],
       v.[VisitDate],
       v.[VisitTime],
       v.[Source],
       v.[CreateTime],
       v.[SupplierId],
       v.[IsFromSupply],
       v.[ImgNameUrl],
       p.AffiliationId AS [AffiliationId]
FROM [dbo].[VisitorRecord] v
    LEFT JOIN ProductData p ON p.Id = v.ProductId
GO

-- View_ArticleMaterialVisitRecordDaily: article visits per customer, article and day
CREATE VIEW [dbo].[View_ArticleMaterialVisitRecordDaily]
AS
SELECT r.ManufacturersId, r.CustomerId, r.ItemId, a.CoverImg, a.Title, r.VisitDate,
       MAX(r.VisitTime) AS LastVisitTime, r.Source AS RecordType, COUNT(1) AS VisitCount, COUNT(DISTINCT r.ItemId) AS PageCount
FROM FloorArticleVisitRecord r
LEFT JOIN FloorArticle a ON a.Id = r.ItemId
GROUP BY r.ManufacturersId, r.CustomerId, r.ItemId, a.CoverImg, a.Title, r.VisitDate, r.Source
GO

-- View_ArticleMaterialVisitRecordCustomer: article visits per customer
CREATE VIEW [dbo].[View_ArticleMaterialVisitRecordCustomer]
AS
SELECT r.ManufacturersId, r.CustomerId, c.CustomerName, c.LinkmanName, c.LinkmanPhone, c.HeadImg,
       COUNT(1) AS VisitCount, COUNT(DISTINCT r.ItemId) AS PageCount, MAX(r.VisitTime) AS LastVisitTime
FROM FloorArticleVisitRecord r
LEFT JOIN CustomerData c ON c.Id = r.CustomerId
GROUP BY r.ManufacturersId, r.CustomerId, c.CustomerName, c.LinkmanName, c.LinkmanPhone, c.HeadImg
GO

-- View_PresellOrderList: pre-sale orders
CREATE VIEW [dbo].[View_PresellOrderList]
AS
SELECT o.[Id],
       o.[ManufacturersId],
       o.[CustomerId],
       o.[OrderNo],
       o.[OldSumPrice],
       o.[PrivilegePrice],
       o.[NewSumPrice],
       o.[PaymentState],
       o.[OrderState],
       o.[CreateTime],
       o.[Creater],
       o.[Remark],
       o.[ReceiveTime],
       o.[ReceiveAddressId],
       o.[Release],
       o.[SalesName],
       o.[SalesId],
       o.[OrderSource],
       o.[Communication],
       o.[IsSpecial],
       o.[SpecialPrice],
       o.[SpecialCause],
       o.[SpecialDiscount],
       o.[IsSalesPresell],
       o.[CouponPrice],
       o.[ActivityTpye],
       o.[IsZeroOrder],
       o.[MerchandiserId],
       o.[BusinessClose],
       o.[IsChangeOrder],
       o.[PromotionPrice],
       o.[IsAssistDelivery],
       o.[ParentOrderId],
       o.[SupplyPointRadio],
       o.[SupplyPaymentState],
       o.[IsAgencyOrder],
       o.[IsCustomSpec],
       o.[PromotionOrderPrice],
       o.[DistributionPrice],
       o.[LiveIds],
       o.[IsErpOrder],
       o.[ChangeOrderQty],
       o.[LoadingFeePrice],
       o.[IsChangeLoadingFee],
       o.[CompleteTime],
       o.[ProtectionType],
       o.[IsWholeHouseOrder],
       o.[IsDeliverOrder],
       o.[DeliverAffidataId],
       o.[DeliverQuarazoType],
       o.[DeliverPackageQty],
       o.[DeliverLogisticState],
       o.[DeliverJuniorOrderId],
       o.[DeliverSeniorOrderId],
       o.[DeliverSeniorOrderState],
       o.[DeliverCommission],
       o.[DeliverPaymentState],
       o.[DeliverPrintCount],
       o.[OriginalOrderIds],
       o.[OriginalCustomerIds],
       c.CustomerName AS [CustomerName],
       c.LinkmanName AS [LinkmanName],
       c.StaffId AS [StaffId],
       st.Name AS [StaffName],
       a.Name AS [AttributionAreaName],
       c.AttributionAreaId AS [AreaId],
       a.Name AS [AreaName],
       c.LevelId AS [LevelId],
       lv.Name AS [LevelName],
       c.CustomeCode AS [CustomerCode],
       c.AccountType AS [AccountType],
       c.StaffCommissionerId AS [StaffCommissionerId],
       st.DepartmentId AS [DepartmentId],
       (SELECT TOP 1 op.SalesPresellId FROM Order_product_mid op WHERE op.OrderId = o.Id) AS [SalesPresellId]
FROM [dbo].[OrderData] o
    LEFT JOIN CustomerData c ON c.Id = o.CustomerId
    LEFT JOIN LevelData lv ON lv.Id = c.LevelId
    LEFT JOIN AttributionAreaData a ON a.Id = c.AttributionAreaId
    LEFT JOIN StaffData st ON st.Id = c.StaffId
WHERE o.IsSalesPresell = 1
GO

-- View_Product_Customer_OrderPrice: helper of the buyer catalogue procedures: each product of a manufacturer with each of its customers (BuyerId) and that customer's order price (own price, else its level's price, else the market price)
CREATE VIEW [dbo].[View_Product_Customer_OrderPrice]
AS
SELECT p.[Id],
       p.[ManufacturersId],
       p.[AffiliationId],
       p.[ProductCode],
       p.[Barcode],
       p.[MarketPrice],
       p.[CostPrice],
       p.[IsPutaway],
       p.[Name],
       p.[ModelNum],
       p.[CategoryId],
       p.[UnitId],
       p.[BrandId],
       p.[LabelId],
       p.[Keyword],
       p.[OrderIndex],
       p.[Description],
       p.[CreateTime],
       p.[Release],
       p.[IsHomeShow],
       p.[HomeOrderIndex],
       p.[ImgName],
       p.[ImgHash],
       p.[IsUnit],
       p.[IsUnit1],
       p.[Unit1Id],
       p.[Conversion1],
       p.[IsUnit2],
       p.[Unit2Id],
       p.[Conversion2],
       p.[PackingId],
       p.[Weight],
       p.[IsSurpassSale],
       p.[IsAutoSoldout],
       p.[IsMatch],
       p.[IsSalesPresell],
       p.[AttributionTemplateId],
       p.[Keyword2],
       p.[CustomerId],
       p.[MultipleCategoryId],
       p.[AuditState],
       p.[Auditor],
       p.[AuditTime],
       p.[AuditRemark],
       p.[SupplierId],
       p.[CustomType],
       p.[IsPointProduct],
       p.[PointLabelId],
       p.[PointValue],
       p.[PointStockQty],
       p.[IsPointAgency],
       p.[IsPointNormal],
       p.[IsPointRegister],
       p.[IsPointDistribution],
       p.[PointCustomerId],
       p.[LoadingFee],
       p.[LoadingFee1],
       p.[LoadingFee2],
       p.[IsToDropship],
       p.[IsFromSupply],
       p.[IsSupplyPutawayDown],
       p.[IsWarranty],
       p.[WarrantyType],
       p.[WarrantyTime],
       p.[IsSpot],
       p.[SpotTime],
       p.[IsLead],
       p.[LeadTime],
       p.[VRUrl],
       p.[SupplyPutawayDownFlag],
       p.[SupplyPutawayDownTime],
       p.[SupplyPutawayDownIsRead],
       p.[ShopCategoryId],
       p.[CommissionPercent],
       p.[CommissionAmount],
       p.[DeliverSaleQty],
       p.[DeliverStockQty],
       p.[DeliverVirtualSaleQty],
       p.[MarketPriceCalType],
       p.[PriceProfit],
       p.[PriceMultiple],
       pu.Name AS [UnitName],
       pu1.Name AS [Unit1Name],
       pu2.Name AS [Unit2Name],
       pb.Name AS [BrandName],
       pc.Name AS [CategoryName],
       pl.Name AS [LabelName],
       COALESCE(pcm.OrderPrice, plm.OrderPrice, p.MarketPrice) AS [OrderPrice],
       COALESCE(pcm.IsOrder, plm.IsOrder, CONVERT(bit, 1)) AS [IsOrder],
       COALESCE(pcm.MinOrderCount, plm.MinOrderCount) AS [MinOrderCount],
       COALESCE(pcm.MaxOrderCount, plm.MaxOrderCount) AS [MaxOrderCount],
       COALESCE(pcm.IsAllowPriceName, plm.IsAllowPriceName, CONVERT(bit, 0)) AS [IsAllowPriceName],
       pcm.OrderPrice AS [CusOrderPrice],
       NULL AS [LevelName],
       c.Id AS [BuyerId],
       c.LevelId AS [BuyerLevelId],
       p.CustomerId AS [ProductCustomerId],
       (SELECT TOP 1 v.Id FROM ProductVisible v WHERE v.ManufacturersId = p.ManufacturersId AND v.VisibleType = 2 AND v.ItemId = p.Id AND ISNULL(v.Release, 1) = 1
            AND (v.CustomerId = c.Id OR (v.LevelId = c.LevelId AND v.LevelId <> 0) OR (v.AreaId = c.AttributionAreaId AND v.AreaId <> 0))) AS [VisibleItemId],
       (SELECT TOP 1 v.Id FROM ProductVisible v WHERE v.ManufacturersId = p.ManufacturersId AND v.VisibleType = 1 AND ISNULL(v.Release, 1) = 1
            AND (v.ItemId = p.CategoryId OR CHARINDEX(',' + CONVERT(nvarchar(20), v.ItemId) + ',', ',' + ISNULL(p.MultipleCategoryId, '') + ',') > 0)
            AND (v.CustomerId = c.Id OR (v.LevelId = c.LevelId AND v.LevelId <> 0) OR (v.AreaId = c.AttributionAreaId AND v.AreaId <> 0))) AS [VisibleCategoryProId],
       dbo.fun_getInventoryStock(p.ManufacturersId, p.CustomerId, p.Id, NULL) AS [InventoryCount],
       dbo.fun_getStockQtyForSale(p.ManufacturersId, p.CustomerId, p.Id, NULL) AS [StockQty],
       (SELECT COUNT(1) FROM ProductData sp WHERE sp.AffiliationId = p.AffiliationId AND ISNULL(sp.Release, 1) = 1) AS [SpecCount],
       CONVERT(nvarchar(max), NULL) AS [SpecsName]
FROM [dbo].[ProductData] p
    INNER JOIN CustomerData c ON c.ManufacturersId = p.ManufacturersId
    LEFT JOIN Product_customer_mid pcm ON pcm.ProductId = p.Id AND pcm.CustomerId = c.Id AND ISNULL(pcm.Release, 1) = 1
    LEFT JOIN Product_level_mid plm ON plm.ProductId = p.Id AND plm.LevelId = c.LevelId AND ISNULL(plm.Release, 1) = 1
    LEFT JOIN UnitData pu ON pu.Id = p.UnitId
    LEFT JOIN UnitData pu1 ON pu1.Id = p.Unit1Id
    LEFT JOIN UnitData pu2 ON pu2.Id = p.Unit2Id
    LEFT JOIN BrandData pb ON pb.Id = p.BrandId
    LEFT JOIN ProductCategoryData pc ON pc.Id = p.CategoryId
    LEFT JOIN ProductLabelData pl ON pl.Id = p.LabelId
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

-- Proc_AgencyChart: orders per agency customer and the totals (two result sets)
CREATE PROCEDURE [dbo].[Proc_AgencyChart]
    @whereForOrder nvarchar(max) = NULL,
    @whereForCustomer nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @sql nvarchar(max), @wo nvarchar(max)
    SET @wo = LTRIM(RTRIM(ISNULL(@whereForOrder, '')))
    IF LOWER(LEFT(@wo, 4)) = 'and ' SET @wo = SUBSTRING(@wo, 5, LEN(@wo))
    IF @wo = '' SET @wo = '1=1'
    SET @sql = N'SELECT CustomerId, CustomerName, COUNT(1) AS OrderCount, SUM(NewSumPrice) AS OrderPrice FROM View_Order WHERE ' + @wo + N' GROUP BY CustomerId, CustomerName ORDER BY SUM(NewSumPrice) DESC'
    EXEC (@sql)
    SET @sql = N'SELECT COUNT(DISTINCT CustomerId) AS Count, COUNT(1) AS OrderCountSum, COUNT(DISTINCT CustomerId) AS OrderCustomerSum, ISNULL(SUM(NewSumPrice), 0) AS OrderPriceSum FROM View_Order WHERE ' + @wo
    EXEC (@sql)
END
GO

-- Proc_AgencyVisitRecordsRank: agency staff ranked by number of visits
CREATE PROCEDURE [dbo].[Proc_AgencyVisitRecordsRank]
    @PageIndex int = NULL,
    @PageSize int = NULL,
    @strWhere nvarchar(max) = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    EXEC [dbo].[Proc_PageQuery] @Source = N'(SELECT r.CustomerId, st.Name AS StaffName, COUNT(1) AS VisitCount, COUNT(DISTINCT r.VisitCustomerId) AS CustomerCount, r.ManufacturersId, r.QuarazoDataId FROM VisitRecords r LEFT JOIN StaffData st ON st.Id = r.CustomerId WHERE ISNULL(r.Release, 1) = 1 GROUP BY r.CustomerId, st.Name, r.ManufacturersId, r.QuarazoDataId) t', @Fields = N'*', @Where = @strWhere, @Filter = N'', @OrderBy = N'VisitCount DESC', @PageSize = @PageSize, @PageIndex = @PageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_AutoProductPush: pushes all products to a new agency
CREATE PROCEDURE [dbo].[Proc_AutoProductPush]
    @ManufacturersId uniqueidentifier = NULL,
    @QuarazoDataId uniqueidentifier = NULL,
    @CustomerId uniqueidentifier = NULL,
    @UserAccount nvarchar(max) = NULL,
    @IsAgency bit = NULL
AS
BEGIN
    SET NOCOUNT ON
    INSERT INTO MultiLevelProduct (ManuProductId, CustomerId, MarketPrice, CostPrice, Release, State, OrderIndex, IsPutaway)
    SELECT p.Id, c.Id, p.MarketPrice, p.CostPrice, 1, 0, p.OrderIndex, 1
    FROM ProductData p
    CROSS JOIN CustomerData c
    WHERE p.ManufacturersId = @ManufacturersId AND ISNULL(p.Release, 1) = 1
      AND (1 = 1)
      AND c.ParentId = @QuarazoDataId AND c.IsMultiLevel = 1 AND (c.Id = @CustomerId)
      AND NOT EXISTS (SELECT 1 FROM MultiLevelProduct m WHERE m.ManuProductId = p.Id AND m.CustomerId = c.Id)
END
GO

-- Proc_CompetingGoodsCategory_InitiSort: renumbers the order of competing goods categories; returns 1
CREATE PROCEDURE [dbo].[Proc_CompetingGoodsCategory_InitiSort]
    @ManufacturersId uniqueidentifier = NULL,
    @CustomerId uniqueidentifier = NULL,
    @IsAgency bit = NULL,
    @ErrMsg nvarchar(max) = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @id bigint, @n int
    SET @ErrMsg = ''
    SET @n = 0
    SET @id = 0
    WHILE EXISTS (SELECT 1 FROM CompetingGoodsCategoryData WHERE ManufacturersId = @ManufacturersId AND Id > @id)
    BEGIN
        SELECT TOP 1 @id = Id FROM CompetingGoodsCategoryData WHERE ManufacturersId = @ManufacturersId AND Id > @id ORDER BY Id
        SET @n = @n + 1
        UPDATE CompetingGoodsCategoryData SET OrderIndex = @n WHERE Id = @id
    END
    RETURN 1
END
GO

-- Proc_Coupon: coupons of a manufacturer that are being handed out, with how many the customer already took
CREATE PROCEDURE [dbo].[Proc_Coupon]
    @QuarazoDataId nvarchar(max) = NULL,
    @CustomerId nvarchar(max) = NULL,
    @ProductId nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @src nvarchar(max)
    SET @src = N'(SELECT c.*, (SELECT COUNT(1) FROM CouponRecord r WHERE r.CouponId = c.Id AND r.CustomerId = ' + dbo.fun_QuoteSql(@CustomerId) + N') AS CustomerLeadQty, (SELECT COUNT(1) FROM CouponRecord r WHERE r.CouponId = c.Id AND r.CustomerId = ' + dbo.fun_QuoteSql(@CustomerId) + N') AS LeadQty, (SELECT COUNT(1) FROM CouponRecord r WHERE r.CouponId = c.Id AND r.CustomerId = ' + dbo.fun_QuoteSql(@CustomerId) + N') AS AlreadyLeadQty, (SELECT COUNT(1) FROM CouponRecord r WHERE r.CouponId = c.Id AND r.CustomerId = ' + dbo.fun_QuoteSql(@CustomerId) + N' AND r.State = 2) AS UseQty, (SELECT COUNT(1) FROM CouponRecord r WHERE r.CouponId = c.Id AND r.CustomerId = ' + dbo.fun_QuoteSql(@CustomerId) + N' AND r.State = 1) AS NoUseQty, (SELECT COUNT(1) FROM CouponRecord r WHERE r.CouponId = c.Id AND r.CustomerId = ' + dbo.fun_QuoteSql(@CustomerId) + N' AND r.State = 3) AS ExpiredQty, (SELECT COUNT(1) FROM CouponRecord r WHERE r.CouponId = c.Id AND r.CustomerId = ' + dbo.fun_QuoteSql(@CustomerId) + N' AND r.State = 4) AS DisableQty FROM Coupon c) t'
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = N'ManufacturersId = ' + dbo.fun_QuoteSql(@QuarazoDataId) + N' AND State = 1 AND ISNULL(Release, 1) = 1 AND GETDATE() BETWEEN ISNULL(PutTimeBegin, ''1900-01-01'') AND ISNULL(PutTimeEnd, ''2999-12-31'')'
    EXEC [dbo].[Proc_PageQuery] @Source = @src, @Fields = N'*', @Where = @strWhere, @Filter = @arg1, @OrderBy = @OrderByFld, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_Coupon_CustomerCanLead: how many more of each listed coupon a customer may take
CREATE PROCEDURE [dbo].[Proc_Coupon_CustomerCanLead]
    @CustomerId nvarchar(max) = NULL,
    @CouponIds nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT c.Id AS CouponId, CASE WHEN ISNULL(c.MaxQty, 0) <= 0 THEN 1 ELSE c.MaxQty - (SELECT COUNT(1) FROM CouponRecord r WHERE r.CouponId = c.Id AND r.CustomerId = CONVERT(uniqueidentifier, @CustomerId)) END AS CanLeadQty
    FROM Coupon c
    WHERE CONVERT(nvarchar(100), c.Id) IN (SELECT Id FROM dbo.func_splitid(@CouponIds, ','))
END
GO

-- Proc_Coupon_Data: hand-out and use figures of a coupon
CREATE PROCEDURE [dbo].[Proc_Coupon_Data]
    @QuarazoDataId nvarchar(max) = NULL,
    @couponId nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT c.Id, c.CouponName, c.TotalQty, (SELECT COUNT(1) FROM CouponRecord r WHERE r.CouponId = c.Id) AS LeadQty,
           (SELECT COUNT(1) FROM CouponRecord r WHERE r.CouponId = c.Id AND r.State = 2) AS UseQty,
           (SELECT COUNT(1) FROM CouponRecord r WHERE r.CouponId = c.Id AND r.State = 1) AS NoUseQty,
           (SELECT COUNT(DISTINCT r.CustomerId) FROM CouponRecord r WHERE r.CouponId = c.Id) AS CustomerQty
    FROM Coupon c
    WHERE c.Id = CONVERT(bigint, @couponId)
END
GO

-- Proc_Coupon_Data_Cross: hand-out and use figures of a cross-level coupon
CREATE PROCEDURE [dbo].[Proc_Coupon_Data_Cross]
    @QuarazoDataId nvarchar(max) = NULL,
    @couponId nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT c.Id, c.CouponName, c.TotalQty, (SELECT COUNT(1) FROM CouponRecord r WHERE r.CouponId = c.Id) AS LeadQty,
           (SELECT COUNT(1) FROM CouponRecord r WHERE r.CouponId = c.Id AND r.State = 2) AS UseQty,
           (SELECT COUNT(1) FROM CouponRecord r WHERE r.CouponId = c.Id AND r.State = 1) AS NoUseQty,
           (SELECT COUNT(DISTINCT r.CustomerId) FROM CouponRecord r WHERE r.CouponId = c.Id) AS CustomerQty
    FROM Coupon c
    WHERE c.Id = CONVERT(bigint, @couponId)
END
GO

-- Proc_Coupon_NoLeadQty: number of coupons a customer has not taken
CREATE PROCEDURE [dbo].[Proc_Coupon_NoLeadQty]
    @QuarazoDataId nvarchar(max) = NULL,
    @CustomerId nvarchar(max) = NULL,
    @State nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT COUNT(1) AS NoLeadQty FROM Coupon c
    WHERE c.ManufacturersId = CONVERT(uniqueidentifier, @QuarazoDataId) AND c.State = CONVERT(int, ISNULL(NULLIF(@State, ''), '1')) AND ISNULL(c.Release, 1) = 1
      AND NOT EXISTS (SELECT 1 FROM CouponRecord r WHERE r.CouponId = c.Id AND r.CustomerId = CONVERT(uniqueidentifier, @CustomerId))
END
GO

-- Proc_Coupon_Popup: pop-up coupons a customer has not been shown yet
CREATE PROCEDURE [dbo].[Proc_Coupon_Popup]
    @QuarazoDataId nvarchar(max) = NULL,
    @CustomerId nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @Source nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @w nvarchar(max), @o nvarchar(max), @sql nvarchar(max)
    SET @w = LTRIM(RTRIM(ISNULL(@strWhere, '')))
    IF LOWER(LEFT(@w, 4)) = 'and ' SET @w = SUBSTRING(@w, 5, LEN(@w))
    IF @w = '' SET @w = '1=1'
    SET @o = LTRIM(RTRIM(ISNULL(@OrderByFld, '')))
    IF @o = '' SET @o = 'CreateTime DESC'
    SET @sql = N'SELECT c.* FROM Coupon c WHERE c.ManufacturersId = ' + dbo.fun_QuoteSql(@QuarazoDataId) + N' AND c.IsPopup = 1 AND c.State = 1 AND ISNULL(Release, 1) = 1 AND GETDATE() BETWEEN ISNULL(PutTimeBegin, ''1900-01-01'') AND ISNULL(PutTimeEnd, ''2999-12-31'')
               AND NOT EXISTS (SELECT 1 FROM CouponPopupRecord r WHERE r.CouponId = c.Id AND r.CustomerId = ' + dbo.fun_QuoteSql(@CustomerId) + N') AND ' + @w + N' ORDER BY ' + @o
    EXEC (@sql)
END
GO

-- Proc_Customer_ActiveAnalysis: customers of a manufacturer with visit and order figures of the period (page, then a count row)
CREATE PROCEDURE [dbo].[Proc_Customer_ActiveAnalysis]
    @Operate nvarchar(max) = NULL,
    @DataCount int = NULL OUTPUT,
    @ErrorInfo nvarchar(max) = NULL OUTPUT,
    @QuarazoDataId uniqueidentifier = NULL,
    @StartTime datetime = NULL,
    @EndTime datetime = NULL,
    @AreaIds nvarchar(max) = NULL,
    @CustomerLevelId bigint = NULL,
    @QuarazoStaffIds nvarchar(max) = NULL,
    @StaffCommissionerIds nvarchar(max) = NULL,
    @VisitActive int = NULL,
    @OrderActive int = NULL,
    @PageIndex int = NULL,
    @PageCount int = NULL,
    @SortField nvarchar(max) = NULL,
    @OrderBy nvarchar(max) = NULL,
    @Query nvarchar(max) = NULL,
    @ManufacturersId uniqueidentifier = NULL
AS
BEGIN
    SET NOCOUNT ON
    SET @ErrorInfo = ''
    SELECT @DataCount = COUNT(1) FROM CustomerData c WHERE c.ManufacturersId = @QuarazoDataId AND ISNULL(c.Release, 1) = 1
    SELECT * FROM (
        SELECT ROW_NUMBER() OVER (ORDER BY c.CreateTime DESC) AS NO, c.CustomerName, c.LinkmanName, st.Name AS StaffName, c.Account, lv.Name AS LevelName, a.Name AS AreaName, c.LinkmanPhone,
               c.CreateTime, (SELECT MAX(r.VisitTime) FROM VisitRecords r WHERE r.VisitCustomerId = c.Id) AS LatelyVisitTime,
               (SELECT MIN(o.CreateTime) FROM OrderData o WHERE o.CustomerId = c.Id) AS FirstOrderTime, (SELECT MAX(o.CreateTime) FROM OrderData o WHERE o.CustomerId = c.Id) AS LatelyOrderTime,
               (SELECT COUNT(1) FROM OrderData o WHERE o.CustomerId = c.Id AND o.CreateTime BETWEEN @StartTime AND @EndTime) AS OrderVolume,
               ISNULL((SELECT SUM(o.NewSumPrice) FROM OrderData o WHERE o.CustomerId = c.Id AND o.CreateTime BETWEEN @StartTime AND @EndTime), 0) AS OrderMoney,
               (SELECT COUNT(1) FROM OrderData o WHERE o.CustomerId = c.Id AND o.CreateTime BETWEEN @StartTime AND @EndTime) AS num
        FROM CustomerData c
        LEFT JOIN StaffData st ON st.Id = c.StaffId LEFT JOIN LevelData lv ON lv.Id = c.LevelId LEFT JOIN AttributionAreaData a ON a.Id = c.AttributionAreaId
        WHERE c.ManufacturersId = @QuarazoDataId AND ISNULL(c.Release, 1) = 1) x
    WHERE ISNULL(@PageCount, 0) <= 0 OR NO BETWEEN (ISNULL(@PageIndex, 1) - 1) * @PageCount + 1 AND ISNULL(@PageIndex, 1) * @PageCount
    ORDER BY NO
    SELECT N'Total' AS CountName, CONVERT(decimal(18, 2), @DataCount) AS CountValue
END
GO

-- Proc_Customer_BehaviorAnalysis: customers of a manufacturer with visit and order figures of the period (page, then a count row)
CREATE PROCEDURE [dbo].[Proc_Customer_BehaviorAnalysis]
    @Operate nvarchar(max) = NULL,
    @DataCount int = NULL OUTPUT,
    @ErrorInfo nvarchar(max) = NULL OUTPUT,
    @QuarazoDataId uniqueidentifier = NULL,
    @StartTime datetime = NULL,
    @EndTime datetime = NULL,
    @AreaIds nvarchar(max) = NULL,
    @CustomerLevelId bigint = NULL,
    @QuarazoStaffIds nvarchar(max) = NULL,
    @StaffCommissionerIds nvarchar(max) = NULL,
    @VisitActive int = NULL,
    @OrderActive int = NULL,
    @PageIndex int = NULL,
    @PageCount int = NULL,
    @SortField nvarchar(max) = NULL,
    @OrderBy nvarchar(max) = NULL,
    @Query nvarchar(max) = NULL,
    @ManufacturersId uniqueidentifier = NULL
AS
BEGIN
    SET NOCOUNT ON
    SET @ErrorInfo = ''
    SELECT @DataCount = COUNT(1) FROM CustomerData c WHERE c.ManufacturersId = @QuarazoDataId AND ISNULL(c.Release, 1) = 1
    SELECT * FROM (
        SELECT ROW_NUMBER() OVER (ORDER BY c.CreateTime DESC) AS NO, c.CustomerName, c.LinkmanName, st.Name AS StaffName, c.Account, lv.Name AS LevelName, a.Name AS AreaName, c.LinkmanPhone,
               c.CreateTime, (SELECT MAX(r.VisitTime) FROM VisitRecords r WHERE r.VisitCustomerId = c.Id) AS LatelyVisitTime,
               (SELECT MIN(o.CreateTime) FROM OrderData o WHERE o.CustomerId = c.Id) AS FirstOrderTime, (SELECT MAX(o.CreateTime) FROM OrderData o WHERE o.CustomerId = c.Id) AS LatelyOrderTime,
               (SELECT COUNT(1) FROM OrderData o WHERE o.CustomerId = c.Id AND o.CreateTime BETWEEN @StartTime AND @EndTime) AS OrderVolume,
               ISNULL((SELECT SUM(o.NewSumPrice) FROM OrderData o WHERE o.CustomerId = c.Id AND o.CreateTime BETWEEN @StartTime AND @EndTime), 0) AS OrderMoney,
               (SELECT COUNT(1) FROM OrderData o WHERE o.CustomerId = c.Id AND o.CreateTime BETWEEN @StartTime AND @EndTime) AS num
        FROM CustomerData c
        LEFT JOIN StaffData st ON st.Id = c.StaffId LEFT JOIN LevelData lv ON lv.Id = c.LevelId LEFT JOIN AttributionAreaData a ON a.Id = c.AttributionAreaId
        WHERE c.ManufacturersId = @QuarazoDataId AND ISNULL(c.Release, 1) = 1) x
    WHERE ISNULL(@PageCount, 0) <= 0 OR NO BETWEEN (ISNULL(@PageIndex, 1) - 1) * @PageCount + 1 AND ISNULL(@PageIndex, 1) * @PageCount
    ORDER BY NO
    SELECT N'Total' AS CountName, CONVERT(decimal(18, 2), @DataCount) AS CountValue
END
GO

-- Proc_Customer_GrowAnalysis: new customers per day of the period
CREATE PROCEDURE [dbo].[Proc_Customer_GrowAnalysis]
    @Operate nvarchar(max) = NULL,
    @DataCount int = NULL OUTPUT,
    @ErrorInfo nvarchar(max) = NULL OUTPUT,
    @QuarazoDataId uniqueidentifier = NULL,
    @StartTime datetime = NULL,
    @EndTime datetime = NULL,
    @AreaIds nvarchar(max) = NULL,
    @CustomerLevelId bigint = NULL,
    @CustomerId uniqueidentifier = NULL,
    @PageIndex int = NULL,
    @PageCount int = NULL,
    @SortField nvarchar(max) = NULL,
    @OrderBy nvarchar(max) = NULL,
    @ManufacturersId uniqueidentifier = NULL
AS
BEGIN
    SET NOCOUNT ON
    SET @ErrorInfo = ''
    SELECT CONVERT(nvarchar(10), c.CreateTime, 120) AS CreateTime, COUNT(1) AS CustomerTotal,
           SUM(CASE WHEN ISNULL(c.AccountType, 0) = 0 THEN 1 ELSE 0 END) AS FormalCustomerTotal, SUM(CASE WHEN c.AccountType = 1 THEN 1 ELSE 0 END) AS RegCustomerTotal,
           SUM(CASE WHEN c.IsMultiLevel = 1 THEN 1 ELSE 0 END) AS MultiCustomerTotal,
           (SELECT COUNT(1) FROM CustomerData x WHERE x.ManufacturersId = @QuarazoDataId AND x.CreateTime <= MAX(c.CreateTime)) AS EndCustomerTotal,
           0 AS EndFormalCustomerTotal, 0 AS EndRegCustomerTotal, 0 AS EndMultiCustomerTotal
    FROM CustomerData c
    WHERE c.ManufacturersId = @QuarazoDataId AND c.CreateTime BETWEEN @StartTime AND @EndTime
    GROUP BY CONVERT(nvarchar(10), c.CreateTime, 120)
    ORDER BY CONVERT(nvarchar(10), c.CreateTime, 120)
    SELECT @DataCount = COUNT(DISTINCT CONVERT(nvarchar(10), c.CreateTime, 120)) FROM CustomerData c WHERE c.ManufacturersId = @QuarazoDataId AND c.CreateTime BETWEEN @StartTime AND @EndTime
END
GO

-- Proc_Customer_PartAgencyList: agency customers of an account (with its sub-customers when @IsShowSon)
CREATE PROCEDURE [dbo].[Proc_Customer_PartAgencyList]
    @ManufacturersId nvarchar(max) = NULL,
    @QuarazoDataId nvarchar(max) = NULL,
    @IsShowSon bit = NULL,
    @AttributionAreaIds nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @pageIndex int = NULL,
    @pageSize int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = N'(ParentId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @QuarazoDataId)) + CASE WHEN ISNULL(@IsShowSon, 0) = 1 THEN N' OR ManufacturersId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @ManufacturersId)) ELSE N'' END + N') AND ISNULL(Release, 1) = 1'
    DECLARE @arg2 nvarchar(max)
    SET @arg2 = ISNULL(NULLIF(LTRIM(RTRIM(@OrderByFld)), ''), N'')
    EXEC [dbo].[Proc_PageQuery] @Source = N'View_Customer_Area_Level', @Fields = N'*', @Where = @strWhere, @Filter = @arg1, @OrderBy = @arg2, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_Customer_StillAnalysis: customers of a manufacturer with visit and order figures of the period (page, then a count row)
CREATE PROCEDURE [dbo].[Proc_Customer_StillAnalysis]
    @Operate nvarchar(max) = NULL,
    @DataCount int = NULL OUTPUT,
    @ErrorInfo nvarchar(max) = NULL OUTPUT,
    @QuarazoDataId uniqueidentifier = NULL,
    @StartTime datetime = NULL,
    @EndTime datetime = NULL,
    @AreaIds nvarchar(max) = NULL,
    @CustomerLevelId bigint = NULL,
    @QuarazoStaffIds nvarchar(max) = NULL,
    @StaffCommissionerIds nvarchar(max) = NULL,
    @VisitActive int = NULL,
    @OrderActive int = NULL,
    @PageIndex int = NULL,
    @PageCount int = NULL,
    @SortField nvarchar(max) = NULL,
    @OrderBy nvarchar(max) = NULL,
    @Query nvarchar(max) = NULL,
    @ManufacturersId uniqueidentifier = NULL
AS
BEGIN
    SET NOCOUNT ON
    SET @ErrorInfo = ''
    SELECT @DataCount = COUNT(1) FROM CustomerData c WHERE c.ManufacturersId = @QuarazoDataId AND ISNULL(c.Release, 1) = 1
    SELECT * FROM (
        SELECT ROW_NUMBER() OVER (ORDER BY c.CreateTime DESC) AS NO, c.CustomerName, c.LinkmanName, st.Name AS StaffName, c.Account, lv.Name AS LevelName, a.Name AS AreaName, c.LinkmanPhone,
               c.CreateTime, (SELECT MAX(r.VisitTime) FROM VisitRecords r WHERE r.VisitCustomerId = c.Id) AS LatelyVisitTime,
               (SELECT MIN(o.CreateTime) FROM OrderData o WHERE o.CustomerId = c.Id) AS FirstOrderTime, (SELECT MAX(o.CreateTime) FROM OrderData o WHERE o.CustomerId = c.Id) AS LatelyOrderTime,
               (SELECT COUNT(1) FROM OrderData o WHERE o.CustomerId = c.Id AND o.CreateTime BETWEEN @StartTime AND @EndTime) AS OrderVolume,
               ISNULL((SELECT SUM(o.NewSumPrice) FROM OrderData o WHERE o.CustomerId = c.Id AND o.CreateTime BETWEEN @StartTime AND @EndTime), 0) AS OrderMoney,
               (SELECT COUNT(1) FROM OrderData o WHERE o.CustomerId = c.Id AND o.CreateTime BETWEEN @StartTime AND @EndTime) AS num
        FROM CustomerData c
        LEFT JOIN StaffData st ON st.Id = c.StaffId LEFT JOIN LevelData lv ON lv.Id = c.LevelId LEFT JOIN AttributionAreaData a ON a.Id = c.AttributionAreaId
        WHERE c.ManufacturersId = @QuarazoDataId AND ISNULL(c.Release, 1) = 1) x
    WHERE ISNULL(@PageCount, 0) <= 0 OR NO BETWEEN (ISNULL(@PageIndex, 1) - 1) * @PageCount + 1 AND ISNULL(@PageIndex, 1) * @PageCount
    ORDER BY NO
    SELECT N'Total' AS CountName, CONVERT(decimal(18, 2), @DataCount) AS CountValue
END
GO

-- Proc_CustomerProductPromotionData: running product promotions a customer can see
CREATE PROCEDURE [dbo].[Proc_CustomerProductPromotionData]
    @ManufacturersId uniqueidentifier = NULL,
    @QuarazoDataId uniqueidentifier = NULL,
    @CustomerId uniqueidentifier = NULL,
    @State int = NULL,
    @ProPromCategory int = NULL,
    @CombPromCategory int = NULL,
    @StrWhere nvarchar(max) = NULL,
    @PageIndex int = NULL,
    @PageSize int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = N'ManufacturersId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @ManufacturersId)) + N' AND State = ' + CONVERT(nvarchar(10), ISNULL(@State, 1)) + N' AND ISNULL(Release, 1) = 1 AND GETDATE() BETWEEN BeginTime AND EndTime AND dbo.fun_isCanSee(ManufacturersId, ProductId, ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @CustomerId)) + N') = 1'
    EXEC [dbo].[Proc_PageQuery] @Source = N'(SELECT pd.*, p.Name AS ProductName, p.ProductCode, p.ImgName, p.MarketPrice, p.AffiliationId, p.IsPutaway AS ProductIsPutaway FROM PromotionData pd INNER JOIN ProductData p ON p.Id = pd.ProductId) t', @Fields = N'*', @Where = @StrWhere, @Filter = @arg1, @OrderBy = N'', @PageSize = @PageSize, @PageIndex = @PageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_CustomerProductPromotionData_SKU: running product promotions a customer can see (per SKU)
CREATE PROCEDURE [dbo].[Proc_CustomerProductPromotionData_SKU]
    @ManufacturersId uniqueidentifier = NULL,
    @QuarazoDataId uniqueidentifier = NULL,
    @CustomerId uniqueidentifier = NULL,
    @State int = NULL,
    @ProPromCategory int = NULL,
    @CombPromCategory int = NULL,
    @StrWhere nvarchar(max) = NULL,
    @PageIndex int = NULL,
    @PageSize int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max), @src nvarchar(max)
    SET @arg1 = N'ManufacturersId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @ManufacturersId)) + N' AND State = ' + CONVERT(nvarchar(10), ISNULL(@State, 1)) + N' AND ISNULL(Release, 1) = 1 AND GETDATE() BETWEEN BeginTime AND EndTime AND dbo.fun_isCanSee(ManufacturersId, ProductId, ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @CustomerId)) + N') = 1'
    SET @src = N'(SELECT pd.*, p.Name AS ProductName, p.ProductCode, p.ImgName, p.MarketPrice, p.AffiliationId, p.IsPutaway AS ProductIsPutaway, p.ModelNum, u.Name AS UnitName, p.CustomerId AS ProductCustomerId, ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @QuarazoDataId)) + N' AS AgencyId, (SELECT TOP 1 v.Id FROM ProductVisible v INNER JOIN CustomerData c ON c.Id = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @CustomerId)) + N' WHERE v.ManufacturersId = pd.ManufacturersId AND ISNULL(v.Release, 1) = 1 AND v.VisibleType = 2 AND v.ItemId = pd.ProductId AND (v.CustomerId = c.Id OR v.LevelId = c.LevelId OR v.AreaId = c.AttributionAreaId)) AS VisibleItemId FROM PromotionData pd INNER JOIN ProductData p ON p.Id = pd.ProductId LEFT JOIN UnitData u ON u.Id = pd.UnitId) t'
    EXEC [dbo].[Proc_PageQuery] @Source = @src, @Fields = N'*', @Where = @StrWhere, @Filter = @arg1, @OrderBy = N'', @PageSize = @PageSize, @PageIndex = @PageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_CustomerProductPromotionData_SKU_Count: number of running product promotions a customer can see
CREATE PROCEDURE [dbo].[Proc_CustomerProductPromotionData_SKU_Count]
    @ManufacturersId uniqueidentifier = NULL,
    @QuarazoDataId uniqueidentifier = NULL,
    @CustomerId uniqueidentifier = NULL,
    @State int = NULL,
    @ProPromCategory int = NULL,
    @CombPromCategory int = NULL,
    @StrWhere nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT COUNT(1) AS Counts FROM PromotionData pd
    WHERE pd.ManufacturersId = @ManufacturersId AND pd.State = ISNULL(@State, 1) AND ISNULL(pd.Release, 1) = 1 AND GETDATE() BETWEEN pd.BeginTime AND pd.EndTime
      AND dbo.fun_isCanSee(pd.ManufacturersId, pd.ProductId, @CustomerId) = 1
END
GO

-- Proc_CustomerVisitRecordSummary: visits per customer
CREATE PROCEDURE [dbo].[Proc_CustomerVisitRecordSummary]
    @PageIndex int = NULL,
    @PageSize int = NULL,
    @strWhere nvarchar(max) = NULL,
    @customerId nvarchar(max) = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    EXEC [dbo].[Proc_PageQuery] @Source = N'(SELECT r.VisitCustomerId, c.CustomerName, COUNT(1) AS VisitCount, MAX(r.VisitTime) AS LastVisitTime, r.ManufacturersId FROM VisitRecords r LEFT JOIN CustomerData c ON c.Id = r.VisitCustomerId GROUP BY r.VisitCustomerId, c.CustomerName, r.ManufacturersId) t', @Fields = N'*', @Where = @strWhere, @Filter = N'', @OrderBy = N'LastVisitTime DESC', @PageSize = @PageSize, @PageIndex = @PageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_DayClockIn: today's clock-ins (staff who visited) and the number of staff
CREATE PROCEDURE [dbo].[Proc_DayClockIn]
    @ManufacturersId uniqueidentifier = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT (SELECT COUNT(DISTINCT r.CustomerId) FROM VisitRecords r WHERE r.ManufacturersId = @ManufacturersId AND DATEDIFF(day, r.VisitTime, GETDATE()) = 0) AS ClockInCount,
           (SELECT COUNT(1) FROM StaffData s WHERE s.ManufacturersId = @ManufacturersId AND ISNULL(s.Release, 1) = 1) AS TotalCount
END
GO

-- Proc_DBCC_DBREINDEX: rebuilt the indexes of the listed tables; there are no indexes beyond primary keys here, so it does nothing
CREATE PROCEDURE [dbo].[Proc_DBCC_DBREINDEX]
    @Type int = NULL,
    @TableNames nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    RETURN 0
END
GO

-- Proc_Distribution_Del: removes (or with @Operate 'Recover' restores) a distribution member and unbinds its customers; returns 1
CREATE PROCEDURE [dbo].[Proc_Distribution_Del]
    @Operate nvarchar(max) = NULL,
    @QuarazoDataId uniqueidentifier = NULL,
    @CustomerId uniqueidentifier = NULL,
    @ErrorInfo nvarchar(max) = NULL OUTPUT,
    @DistributionId bigint = NULL
AS
BEGIN
    SET NOCOUNT ON
    SET @ErrorInfo = ''
    IF ISNULL(@DistributionId, 0) <> 0
    BEGIN
        UPDATE DistributionMember SET Release = CASE WHEN @Operate = 'Recover' THEN 1 ELSE 0 END, UpdateTime = GETDATE() WHERE Id = @DistributionId
        IF @Operate <> 'Recover' UPDATE CustomerData SET DistributionMemberId = NULL WHERE DistributionMemberId = @DistributionId
    END
    ELSE IF @CustomerId IS NOT NULL
        UPDATE CustomerData SET DistributionMemberId = NULL WHERE Id = @CustomerId
    RETURN 1
END
GO

-- Proc_Distribution_MemberAnalysis: distribution members per month (new and total)
CREATE PROCEDURE [dbo].[Proc_Distribution_MemberAnalysis]
    @Operate nvarchar(max) = NULL,
    @QuarazoDataId uniqueidentifier = NULL,
    @FilterType int = NULL,
    @StartTime datetime = NULL,
    @EndTime datetime = NULL,
    @GroupType int = NULL,
    @AreaIds nvarchar(max) = NULL,
    @PageIndex int = NULL,
    @PageCount int = NULL,
    @SortField nvarchar(max) = NULL,
    @OrderBy nvarchar(max) = NULL,
    @DataCount int = NULL OUTPUT,
    @ErrorInfo nvarchar(max) = NULL OUTPUT,
    @IsStaffView bit = NULL,
    @StaffUserId uniqueidentifier = NULL
AS
BEGIN
    SET NOCOUNT ON
    SET @ErrorInfo = ''
    SELECT @DataCount = COUNT(DISTINCT CONVERT(nvarchar(7), m.CreateTime, 120)) FROM DistributionMember m WHERE m.QuarazoDataId = @QuarazoDataId
    SELECT ROW_NUMBER() OVER (ORDER BY x.StatDate) AS NO, x.StatDate, LEFT(x.StatDate, 4) AS AddYear, @GroupType AS GroupType, x.NewTotal,
           (SELECT COUNT(1) FROM DistributionMember y WHERE y.QuarazoDataId = @QuarazoDataId AND CONVERT(nvarchar(7), y.CreateTime, 120) <= x.StatDate) AS TillTotal,
           x.TillOneLevelTotal, x.TillTwoLevelTotal
    FROM (SELECT CONVERT(nvarchar(7), m.CreateTime, 120) AS StatDate, COUNT(1) AS NewTotal,
                 SUM(CASE WHEN m.DistributionLevel = 1 THEN 1 ELSE 0 END) AS TillOneLevelTotal, SUM(CASE WHEN m.DistributionLevel = 2 THEN 1 ELSE 0 END) AS TillTwoLevelTotal
          FROM DistributionMember m
          WHERE m.QuarazoDataId = @QuarazoDataId AND ISNULL(m.Release, 1) = 1
          GROUP BY CONVERT(nvarchar(7), m.CreateTime, 120)) x
END
GO

-- Proc_Distribution_MultiLevelProduct: an agency's products for distribution (SPU)
CREATE PROCEDURE [dbo].[Proc_Distribution_MultiLevelProduct]
    @QuarazoDataId nvarchar(max) = NULL,
    @CustomerId nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL,
    @IsOrderWhere bit = NULL,
    @StockRoomId nvarchar(max) = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = N'CustomerId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @QuarazoDataId)) + N' AND ISNULL(Release, 1) = 1'
    DECLARE @arg2 nvarchar(max)
    SET @arg2 = ISNULL(NULLIF(LTRIM(RTRIM(@OrderByFld)), ''), N'')
    EXEC [dbo].[Proc_PageQuery] @Source = N'(SELECT v.* FROM View_Product_MultiLevel_OrderPrice v WHERE v.Id = (SELECT MIN(x.Id) FROM ProductData x WHERE x.AffiliationId = v.AffiliationId)) t', @Fields = N'*', @Where = @strWhere, @Filter = @arg1, @OrderBy = @arg2, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_Distribution_MultiLevelProduct_SKU: an agency's products for distribution (SKU)
CREATE PROCEDURE [dbo].[Proc_Distribution_MultiLevelProduct_SKU]
    @QuarazoDataId nvarchar(max) = NULL,
    @CustomerId nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL,
    @IsOrderWhere bit = NULL,
    @StockRoomId nvarchar(max) = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = N'CustomerId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @QuarazoDataId)) + N' AND ISNULL(Release, 1) = 1'
    DECLARE @arg2 nvarchar(max)
    SET @arg2 = ISNULL(NULLIF(LTRIM(RTRIM(@OrderByFld)), ''), N'')
    EXEC [dbo].[Proc_PageQuery] @Source = N'View_Product_MultiLevel_OrderPrice', @Fields = N'*', @Where = @strWhere, @Filter = @arg1, @OrderBy = @arg2, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_Distribution_OrderAnalysis: distribution orders per month
CREATE PROCEDURE [dbo].[Proc_Distribution_OrderAnalysis]
    @Operate nvarchar(max) = NULL,
    @QuarazoDataId uniqueidentifier = NULL,
    @FilterType int = NULL,
    @StartTime datetime = NULL,
    @EndTime datetime = NULL,
    @GroupType int = NULL,
    @AreaIds nvarchar(max) = NULL,
    @PageIndex int = NULL,
    @PageCount int = NULL,
    @SortField nvarchar(max) = NULL,
    @OrderBy nvarchar(max) = NULL,
    @CustomerIds nvarchar(max) = NULL,
    @DataCount int = NULL OUTPUT,
    @ErrorInfo nvarchar(max) = NULL OUTPUT,
    @IsStaffView bit = NULL,
    @StaffUserId uniqueidentifier = NULL
AS
BEGIN
    SET NOCOUNT ON
    SET @ErrorInfo = ''
    SELECT @DataCount = COUNT(DISTINCT CONVERT(nvarchar(7), g.CreateTime, 120)) FROM DistributionCommissionGrant g WHERE g.ManufacturersId = @QuarazoDataId
    SELECT ROW_NUMBER() OVER (ORDER BY CONVERT(nvarchar(7), g.CreateTime, 120)) AS NO, CONVERT(nvarchar(7), g.CreateTime, 120) AS StatDate, CONVERT(nvarchar(4), g.CreateTime, 120) AS AddYear, @GroupType AS GroupType,
           COUNT(DISTINCT g.CustomerId) AS AddCustomer, COUNT(1) AS OrderTotal, ISNULL(SUM(g.OrderAmount), 0) AS OrderMoney,
           ISNULL(SUM(ISNULL(g.SalesOneAmount, 0) + ISNULL(g.SalesTwoAmount, 0)), 0) AS CommissionMoney,
           CASE WHEN COUNT(1) = 0 THEN 0 ELSE ISNULL(SUM(g.OrderAmount), 0) / COUNT(1) END AS SinglePrice,
           CASE WHEN COUNT(DISTINCT g.CustomerId) = 0 THEN 0 ELSE ISNULL(SUM(g.OrderAmount), 0) / COUNT(DISTINCT g.CustomerId) END AS CustomerPrice
    FROM DistributionCommissionGrant g
    WHERE g.ManufacturersId = @QuarazoDataId AND ISNULL(g.Release, 1) = 1 AND ISNULL(g.SettlementStatus, 0) <> 4
    GROUP BY CONVERT(nvarchar(7), g.CreateTime, 120), CONVERT(nvarchar(4), g.CreateTime, 120)
END
GO

-- Proc_Distribution_Product: products for distribution (SPU)
CREATE PROCEDURE [dbo].[Proc_Distribution_Product]
    @QuarazoDataId nvarchar(max) = NULL,
    @CustomerId nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL,
    @IsOrderWhere bit = NULL,
    @StockRoomId nvarchar(max) = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = N'ManufacturersId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @QuarazoDataId)) + N' AND ISNULL(Release, 1) = 1 AND ISNULL(IsPutaway, 0) = 1'
    DECLARE @arg2 nvarchar(max)
    SET @arg2 = ISNULL(NULLIF(LTRIM(RTRIM(@OrderByFld)), ''), N'')
    EXEC [dbo].[Proc_PageQuery] @Source = N'(SELECT v.* FROM View_ProductInfo v WHERE v.Id = (SELECT MIN(x.Id) FROM ProductData x WHERE x.AffiliationId = v.AffiliationId AND ISNULL(x.Release, 1) = 1)) t', @Fields = N'*', @Where = @strWhere, @Filter = @arg1, @OrderBy = @arg2, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_Distribution_Product_SKU: products for distribution (SKU)
CREATE PROCEDURE [dbo].[Proc_Distribution_Product_SKU]
    @QuarazoDataId nvarchar(max) = NULL,
    @CustomerId nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL,
    @IsOrderWhere bit = NULL,
    @StockRoomId nvarchar(max) = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = N'ManufacturersId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @QuarazoDataId)) + N' AND ISNULL(Release, 1) = 1 AND ISNULL(IsPutaway, 0) = 1'
    DECLARE @arg2 nvarchar(max)
    SET @arg2 = ISNULL(NULLIF(LTRIM(RTRIM(@OrderByFld)), ''), N'')
    EXEC [dbo].[Proc_PageQuery] @Source = N'View_ProductInfo', @Fields = N'*', @Where = @strWhere, @Filter = @arg1, @OrderBy = @arg2, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_Distribution_ProductCommission: products with their distribution commission
CREATE PROCEDURE [dbo].[Proc_Distribution_ProductCommission]
    @QuarazoDataId nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL,
    @IsOrderWhere bit = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = N'ManufacturersId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @QuarazoDataId)) + N' AND ISNULL(Release, 1) = 1'
    DECLARE @arg2 nvarchar(max)
    SET @arg2 = ISNULL(NULLIF(LTRIM(RTRIM(@OrderByFld)), ''), N'')
    EXEC [dbo].[Proc_PageQuery] @Source = N'(SELECT v.*, (SELECT TOP 1 c.LevelOne FROM DistributionCommission c WHERE c.ManufacturersId = v.ManufacturersId AND ISNULL(c.Release, 1) = 1) AS CommissionLevelOne, (SELECT TOP 1 c.LevelTwo FROM DistributionCommission c WHERE c.ManufacturersId = v.ManufacturersId AND ISNULL(c.Release, 1) = 1) AS CommissionLevelTwo FROM View_ProductInfo v) t', @Fields = N'*', @Where = @strWhere, @Filter = @arg1, @OrderBy = @arg2, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_Distribution_ProductIncome: the distribution commission settings that apply to the listed products
CREATE PROCEDURE [dbo].[Proc_Distribution_ProductIncome]
    @ProductIds nvarchar(max) = NULL,
    @QuarazoDataId uniqueidentifier = NULL,
    @CustomerId uniqueidentifier = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT p.Id AS ProductId, p.MarketPrice, c.*
    FROM ProductData p
    INNER JOIN dbo.func_splitid(@ProductIds, ',') s ON s.Id = CONVERT(nvarchar(100), p.Id)
    LEFT JOIN DistributionCommission c ON c.ManufacturersId = @QuarazoDataId AND ISNULL(c.Release, 1) = 1
END
GO

-- Proc_DistributionCommission_Update: saves the distribution commission settings (@Operate 'Switch' only turns them on/off); moves members off a deleted level; returns 1
CREATE PROCEDURE [dbo].[Proc_DistributionCommission_Update]
    @Operate nvarchar(max) = NULL,
    @ManufacturersId uniqueidentifier = NULL,
    @CustomerId uniqueidentifier = NULL,
    @Id bigint = NULL,
    @Title nvarchar(max) = NULL,
    @DistributionLevel int = NULL,
    @Type int = NULL,
    @OrderAmount decimal(18,4) = NULL,
    @LevelItem nvarchar(max) = NULL,
    @CustomerLevelRatio decimal(18,4) = NULL,
    @IsOneself bit = NULL,
    @IsCheck bit = NULL,
    @CheckDays int = NULL,
    @IsTiming bit = NULL,
    @TimingDays int = NULL,
    @Modifier nvarchar(max) = NULL,
    @UpdateTime datetime = NULL,
    @Switch bit = NULL,
    @ErrorInfo nvarchar(max) = NULL,
    @CustomerLevelId bigint = NULL,
    @DelLevelId bigint = NULL,
    @ToLevelId bigint = NULL,
    @IsDisabledAllTwoLevel bit = NULL,
    @OneRecruitState int = NULL,
    @TwoRecruitState int = NULL,
    @IsSumAll bit = NULL,
    @IsUpgradeCondition bit = NULL,
    @IsUpgradePay bit = NULL,
    @IsPayOne bit = NULL,
    @PayOnePercent decimal(18,4) = NULL,
    @UpgradeItem nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    SET @ErrorInfo = ''
    IF @Operate = 'Switch'
        UPDATE DistributionCommission SET Switch = @Switch, Modifier = @Modifier, UpdateTime = ISNULL(@UpdateTime, GETDATE()) WHERE ManufacturersId = @ManufacturersId
    ELSE IF EXISTS (SELECT 1 FROM DistributionCommission WHERE Id = @Id)
        UPDATE DistributionCommission SET Title = @Title, DistributionLevel = @DistributionLevel, Type = @Type, OrderAmount = @OrderAmount, CustomerLevelRatio = @CustomerLevelRatio,
               IsOneself = @IsOneself, IsCheck = @IsCheck, CheckDays = @CheckDays, IsTiming = @IsTiming, TimingDays = @TimingDays, Modifier = @Modifier, UpdateTime = ISNULL(@UpdateTime, GETDATE()),
               Switch = ISNULL(@Switch, Switch), CustomerLevelId = ISNULL(@CustomerLevelId, CustomerLevelId), IsDisabledAllTwoLevel = @IsDisabledAllTwoLevel, OneRecruitState = @OneRecruitState,
               TwoRecruitState = @TwoRecruitState, IsSumAll = @IsSumAll, IsUpgradeCondition = @IsUpgradeCondition, IsUpgradePay = @IsUpgradePay, IsPayOne = @IsPayOne, PayOnePercent = @PayOnePercent,
               LevelItem = CONVERT(nvarchar(max), @LevelItem), UpgradeItem = CONVERT(nvarchar(max), @UpgradeItem)
        WHERE Id = @Id
    ELSE
        INSERT INTO DistributionCommission (Id, ManufacturersId, CustomerId, Title, DistributionLevel, Type, OrderAmount, CustomerLevelRatio, IsOneself, IsCheck, CheckDays, IsTiming, TimingDays,
               Switch, CustomerLevelId, IsDisabledAllTwoLevel, OneRecruitState, TwoRecruitState, IsSumAll, IsUpgradeCondition, IsUpgradePay, IsPayOne, PayOnePercent, LevelItem, UpgradeItem,
               Release, Creater, CreateTime, Modifier, UpdateTime)
        VALUES (ISNULL(NULLIF(@Id, 0), (SELECT ISNULL(MAX(Id), 0) + 1 FROM DistributionCommission)), @ManufacturersId, @CustomerId, @Title, @DistributionLevel, @Type, @OrderAmount, @CustomerLevelRatio,
               @IsOneself, @IsCheck, @CheckDays, @IsTiming, @TimingDays, ISNULL(@Switch, 1), @CustomerLevelId, @IsDisabledAllTwoLevel, @OneRecruitState, @TwoRecruitState, @IsSumAll, @IsUpgradeCondition,
               @IsUpgradePay, @IsPayOne, @PayOnePercent, CONVERT(nvarchar(max), @LevelItem), CONVERT(nvarchar(max), @UpgradeItem), 1, @Modifier, GETDATE(), @Modifier, GETDATE())
    IF @DelLevelId IS NOT NULL AND @DelLevelId <> 0 AND @ToLevelId IS NOT NULL AND @ToLevelId <> 0
        UPDATE DistributionMember SET DistributionLevelId = @ToLevelId WHERE DistributionLevelId = @DelLevelId AND QuarazoDataId = @CustomerId
    RETURN 1
END
GO

-- Proc_DistributionOrderByMember: commission rows of distribution members
CREATE PROCEDURE [dbo].[Proc_DistributionOrderByMember]
    @whereStr nvarchar(max) = NULL,
    @orderByStr nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = ISNULL(NULLIF(LTRIM(RTRIM(@orderByStr)), ''), N'CreateTime DESC')
    EXEC [dbo].[Proc_PageQuery] @Source = N'View_DistributionOrderByMember', @Fields = N'*', @Where = @whereStr, @Filter = N'', @OrderBy = @arg1, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_DiversionLive_CheckProductPublic: whether the listed products may be shown in a diversion live broadcast
CREATE PROCEDURE [dbo].[Proc_DiversionLive_CheckProductPublic]
    @IsAgencyOpen int = NULL,
    @LiveAgencyIds nvarchar(max) = NULL,
    @ProductIds nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT p.Id AS ProductId, p.Name, CONVERT(bit, 1) AS IsPublic
    FROM ProductData p INNER JOIN dbo.func_splitid(@ProductIds, ',') s ON s.Id = CONVERT(nvarchar(100), p.Id)
END
GO

-- Proc_DiversionLive_Data: figures of a diversion live broadcast per agency (page, then totals)
CREATE PROCEDURE [dbo].[Proc_DiversionLive_Data]
    @QuarazoDataId nvarchar(max) = NULL,
    @liveId nvarchar(max) = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @src nvarchar(max)
    SET @src = N'(SELECT c.Id, c.CustomerName, (SELECT COUNT(1) FROM LiveShareCustomer s WHERE s.ShareUserId = c.Id AND s.LiveId = ' + CONVERT(nvarchar(30), CONVERT(bigint, @liveId)) + N') AS LiveCustomerCount,
                 0 AS ClickCount, 0 AS CommentCount, 0 AS OrderCount, CONVERT(decimal(18, 2), 0) AS OrderCumCount, 0 AS DealCustomerCount FROM CustomerData c WHERE c.ParentId = ' + dbo.fun_QuoteSql(@QuarazoDataId) + N') t'
    EXEC [dbo].[Proc_PageQuery] @Source = @src, @Fields = N'*', @Where = N'', @Filter = N'', @OrderBy = @OrderByFld, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
    SELECT COUNT(1) AS LiveCustomerCount FROM LiveCustomer WHERE LiveId = CONVERT(bigint, @liveId)
END
GO

-- Proc_DiversionLive_SelectProductInfo: products for a diversion live broadcast
CREATE PROCEDURE [dbo].[Proc_DiversionLive_SelectProductInfo]
    @ManufacturersId nvarchar(max) = NULL,
    @QuarazoDataId nvarchar(max) = NULL,
    @ShowShieldAgencyLevel int = NULL,
    @ShowShieldQuarazoDataIds nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL,
    @IsShowShield bit = NULL,
    @IsPermission bit = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = N'ManufacturersId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @ManufacturersId)) + N' AND ISNULL(Release, 1) = 1 AND ISNULL(IsPutaway, 0) = 1'
    DECLARE @arg2 nvarchar(max)
    SET @arg2 = ISNULL(NULLIF(LTRIM(RTRIM(@OrderByFld)), ''), N'')
    EXEC [dbo].[Proc_PageQuery] @Source = N'View_ProductInfo', @Fields = N'*', @Where = @strWhere, @Filter = @arg1, @OrderBy = @arg2, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_GetCompetingGoodsRecords: competing goods records with brand, category, customer and staff names
CREATE PROCEDURE [dbo].[Proc_GetCompetingGoodsRecords]
    @pageIndex int = NULL,
    @pageSize int = NULL,
    @strWhere nvarchar(max) = NULL,
    @orderBy nvarchar(max) = NULL,
    @orderByField nvarchar(max) = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = ISNULL(NULLIF(LTRIM(RTRIM(@orderBy)), ''), N'')
    EXEC [dbo].[Proc_PageQuery] @Source = N'(SELECT r.*, b.Name AS BrandName, cc.Name AS CategoryName, c.CustomerName, c.Address AS CustomerAddress, c.LinkmanName, c.LinkmanPhone, st.Name AS UserName FROM CompetingGoodsRecords r LEFT JOIN CompetingGoodsBrand b ON b.Id = r.BrandId LEFT JOIN CompetingGoodsCategoryData cc ON cc.Id = r.CategoryId LEFT JOIN CustomerData c ON c.Id = r.VisitCustomerId LEFT JOIN StaffData st ON st.Id = r.CustomerId) t', @Fields = N'*', @Where = @strWhere, @Filter = N'', @OrderBy = @arg1, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_GetCompetingGoodsRecordsRedundant: competing goods records (with repeated records)
CREATE PROCEDURE [dbo].[Proc_GetCompetingGoodsRecordsRedundant]
    @pageIndex int = NULL,
    @pageSize int = NULL,
    @strWhere nvarchar(max) = NULL,
    @orderBy nvarchar(max) = NULL,
    @orderByField nvarchar(max) = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = ISNULL(NULLIF(LTRIM(RTRIM(@orderBy)), ''), N'')
    EXEC [dbo].[Proc_PageQuery] @Source = N'(SELECT r.*, b.Name AS BrandName, cc.Name AS CategoryName, c.CustomerName, c.Address AS CustomerAddress, c.LinkmanName, c.LinkmanPhone, st.Name AS UserName FROM CompetingGoodsRecords r LEFT JOIN CompetingGoodsBrand b ON b.Id = r.BrandId LEFT JOIN CompetingGoodsCategoryData cc ON cc.Id = r.CategoryId LEFT JOIN CustomerData c ON c.Id = r.VisitCustomerId LEFT JOIN StaffData st ON st.Id = r.CustomerId) t', @Fields = N'*', @Where = @strWhere, @Filter = N'', @OrderBy = @arg1, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_GetCouponList: orders that used coupons
CREATE PROCEDURE [dbo].[Proc_GetCouponList]
    @pageIndex int = NULL,
    @pageSize int = NULL,
    @strWhere nvarchar(max) = NULL,
    @QuarazoDataId nvarchar(max) = NULL,
    @records int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = N'CouponManufacturersId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @QuarazoDataId))
    EXEC [dbo].[Proc_PageQuery] @Source = N'(SELECT r.*, o.OrderNo, o.NewSumPrice, o.CreateTime AS OrderTime, c.CustomerName, cp.CouponName, cp.ManufacturersId AS CouponManufacturersId FROM CouponRecord r INNER JOIN OrderData o ON o.Id = r.OrderId LEFT JOIN CustomerData c ON c.Id = r.CustomerId LEFT JOIN Coupon cp ON cp.Id = r.CouponId) t', @Fields = N'*', @Where = @strWhere, @Filter = @arg1, @OrderBy = N'', @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @records OUTPUT
END
GO

-- Proc_GetCrossLevelCouponOrderData: orders that used cross-level coupons (@total the number of records)
CREATE PROCEDURE [dbo].[Proc_GetCrossLevelCouponOrderData]
    @strWhere nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @records int = NULL OUTPUT,
    @total int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    EXEC [dbo].[Proc_PageQuery] @Source = N'(SELECT r.*, o.OrderNo, o.NewSumPrice, o.CreateTime AS OrderTime, c.CustomerName, cp.CouponName, cp.ManufacturersId AS CouponManufacturersId FROM CouponRecord r INNER JOIN OrderData o ON o.Id = r.OrderId LEFT JOIN CustomerData c ON c.Id = r.CustomerId LEFT JOIN Coupon cp ON cp.Id = r.CouponId) t', @Fields = N'*', @Where = @strWhere, @Filter = N'', @OrderBy = N'OrderTime DESC', @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @records OUTPUT
    SET @total = @records
END
GO

-- Proc_GetCustomer_Promotion: a customer's running promotions: page of promotions, their rules, their products, all running promotions (four result sets)
CREATE PROCEDURE [dbo].[Proc_GetCustomer_Promotion]
    @AffidataId nvarchar(max) = NULL,
    @CustomerId nvarchar(max) = NULL,
    @State int = NULL,
    @ProPromCategory int = NULL,
    @OrderPromCategory int = NULL,
    @CombPromCategory int = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @f nvarchar(max)
    SET @f = N'ManufacturersId = ' + dbo.fun_QuoteSql(@AffidataId) + N' AND State = ' + CONVERT(nvarchar(10), ISNULL(@State, 1)) + N' AND ISNULL(Release, 1) = 1 AND GETDATE() BETWEEN BeginTime AND EndTime'
    EXEC [dbo].[Proc_PageQuery] @Source = N'View_Promotion_Combined', @Fields = N'*', @Where = N'', @Filter = @f, @OrderBy = N'UpdateTime DESC', @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
    SELECT r.* FROM PromotionRuleData r INNER JOIN PromotionData pd ON pd.Id = r.PromotionId WHERE pd.ManufacturersId = CONVERT(uniqueidentifier, @AffidataId) AND ISNULL(r.Release, 1) = 1
    SELECT p.* FROM ProductData p INNER JOIN PromotionData pd ON pd.ProductId = p.Id WHERE pd.ManufacturersId = CONVERT(uniqueidentifier, @AffidataId) AND ISNULL(pd.Release, 1) = 1
    SELECT pd.* FROM PromotionData pd WHERE pd.ManufacturersId = CONVERT(uniqueidentifier, @AffidataId) AND ISNULL(pd.Release, 1) = 1 AND GETDATE() BETWEEN pd.BeginTime AND pd.EndTime
END
GO

-- Proc_GetCustomerProduct: products a customer can order, with the customer's order price
CREATE PROCEDURE [dbo].[Proc_GetCustomerProduct]
    @customerId uniqueidentifier = NULL,
    @whereStr nvarchar(max) = NULL,
    @orderByStr nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @isPack bigint = NULL,
    @isAgency bigint = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @src nvarchar(max)
    SET @src = N'(SELECT * FROM View_Product_Customer_OrderPrice WHERE BuyerId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @customerId)) + N' AND dbo.fun_isCanSee(ManufacturersId, Id, BuyerId) = 1) t'
    EXEC [dbo].[Proc_PageQuery] @Source = @src, @Fields = N'*', @Where = @whereStr, @Filter = N'ISNULL(Release, 1) = 1 AND ISNULL(IsPutaway, 0) = 1', @OrderBy = @orderByStr, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_GetDistributionPaymentSum: commission payouts summed per payout and member
CREATE PROCEDURE [dbo].[Proc_GetDistributionPaymentSum]
    @strWhere nvarchar(max) = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = ISNULL(NULLIF(LTRIM(RTRIM(@OrderByFld)), ''), N'SettlementTime DESC')
    EXEC [dbo].[Proc_PageQuery] @Source = N'(SELECT DistributionPayId, DistributorId, MAX(DistributorName) AS DistributorName, MAX(DistributorPhone) AS DistributorPhone, ManufacturersId, COUNT(1) AS OrderCount, SUM(DistributorAmount) AS DistributorAmount, MAX(SettlementTime) AS SettlementTime, MAX(DistributionPayState) AS DistributionPayState FROM View_DistributionOrderByMember GROUP BY DistributionPayId, DistributorId, ManufacturersId) t', @Fields = N'*', @Where = @strWhere, @Filter = N'', @OrderBy = @arg1, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_GetEDLogList: electronic waybill print log with customer names
CREATE PROCEDURE [dbo].[Proc_GetEDLogList]
    @strWhere nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    EXEC [dbo].[Proc_PageQuery] @Source = N'(SELECT l.*, c.CustomerName FROM EDLog l LEFT JOIN CustomerData c ON c.Id = l.CustomerId) t', @Fields = N'*', @Where = @strWhere, @Filter = N'', @OrderBy = N'PrintTime DESC', @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_GetFloor: home page floor items (of one floor, type, app) with product fields
CREATE PROCEDURE [dbo].[Proc_GetFloor]
    @ManufacturersId nvarchar(max) = NULL,
    @AffidataId nvarchar(max) = NULL,
    @CustomerId nvarchar(max) = NULL,
    @IsAgency bit = NULL,
    @ApplyTo int = NULL,
    @FloorId bigint = NULL,
    @Type int = NULL,
    @Flag int = NULL,
    @PresellSeachFlag int = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT d.*, d.Id AS FloorDetailId, f.FloorClass AS ParentFloorClass, f.ApplyTo, p.Name AS ProductName, p.Name, p.ProductCode, p.ImgName AS ProductImgName, p.ImgName, p.MarketPrice, p.AffiliationId
    FROM FloorDetail d
    INNER JOIN Floor f ON f.Id = d.FloorId
    LEFT JOIN ProductData p ON p.Id = d.ItemId AND d.Type = 1
    WHERE f.ManufacturersId = CONVERT(uniqueidentifier, @AffidataId)
      AND (ISNULL(@ApplyTo, 0) = 0 OR f.ApplyTo = @ApplyTo)
      AND (ISNULL(@FloorId, 0) = 0 OR d.FloorId = @FloorId)
      AND (ISNULL(@Type, 0) = 0 OR d.Type = @Type)
    ORDER BY f.SortNumber, d.SortNumber
END
GO

-- Proc_GetFloorDraft: draft home page floor items (preview)
CREATE PROCEDURE [dbo].[Proc_GetFloorDraft]
    @ManufacturersId nvarchar(max) = NULL,
    @AffidataId nvarchar(max) = NULL,
    @CustomerId nvarchar(max) = NULL,
    @IsAgency bit = NULL,
    @ApplyTo int = NULL,
    @FloorId bigint = NULL,
    @Type int = NULL,
    @Flag int = NULL,
    @PresellSeachFlag int = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT d.*, d.Id AS FloorDetailId, f.FloorName, f.FloorClass AS ParentFloorClass, f.ApplyTo, p.Name AS ProductName, p.Name, p.ProductCode, p.ImgName AS ProductImgName, p.ImgName, p.MarketPrice, p.AffiliationId
    FROM FloorDetailDraft d
    INNER JOIN FloorDraft f ON f.Id = d.FloorId
    LEFT JOIN ProductData p ON p.Id = d.ItemId AND d.Type = 1
    WHERE f.ManufacturersId = CONVERT(uniqueidentifier, @AffidataId)
      AND (ISNULL(@ApplyTo, 0) = 0 OR f.ApplyTo = @ApplyTo)
      AND (ISNULL(@FloorId, 0) = 0 OR d.FloorId = @FloorId)
      AND (ISNULL(@Type, 0) = 0 OR d.Type = @Type)
    ORDER BY f.SortNumber, d.SortNumber
END
GO

-- Proc_GetHistoryVisitRecords: earlier visit records
CREATE PROCEDURE [dbo].[Proc_GetHistoryVisitRecords]
    @pageIndex int = NULL,
    @pageSize int = NULL,
    @strWhere nvarchar(max) = NULL,
    @orderBy nvarchar(max) = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = ISNULL(NULLIF(LTRIM(RTRIM(@orderBy)), ''), N'')
    EXEC [dbo].[Proc_PageQuery] @Source = N'(SELECT r.*, c.CustomerName, c.Address AS CustomerAddress, c.Province AS CustomerProvince, c.City AS CustomerCity, c.Area AS CustomerArea, c.LinkmanName, c.LinkmanPhone, c.MainBusiness, c.IsCooperation, st.Name AS UserName FROM VisitRecords r LEFT JOIN CustomerData c ON c.Id = r.VisitCustomerId LEFT JOIN StaffData st ON st.Id = r.CustomerId) t', @Fields = N'*', @Where = @strWhere, @Filter = N'', @OrderBy = @arg1, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_GetOrderPaymentSum: orders with the money still to check and received
CREATE PROCEDURE [dbo].[Proc_GetOrderPaymentSum]
    @strWhere nvarchar(max) = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = ISNULL(NULLIF(LTRIM(RTRIM(@OrderByFld)), ''), N'CreateTime DESC')
    EXEC [dbo].[Proc_PageQuery] @Source = N'View_Order_Payment', @Fields = N'*', @Where = @strWhere, @Filter = N'', @OrderBy = @arg1, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_GetOrderProductData: order lines for the order-product report (page, then totals)
CREATE PROCEDURE [dbo].[Proc_GetOrderProductData]
    @QuarazoDataId nvarchar(max) = NULL,
    @StaffId nvarchar(max) = NULL,
    @whereStr nvarchar(max) = NULL,
    @roomId nvarchar(max) = NULL,
    @cusOrderBy int = NULL,
    @orderByStr nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @rowIds nvarchar(max) = NULL,
    @type int = NULL,
    @Counts int = NULL OUTPUT,
    @ShipmentsTimeBegin datetime = NULL,
    @ShipmentsTimeEnd datetime = NULL
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @f nvarchar(max)
    SET @f = N'ManufacturersId = ' + dbo.fun_QuoteSql(@QuarazoDataId)
    IF @ShipmentsTimeBegin IS NOT NULL AND @ShipmentsTimeBegin > '1900-01-02' SET @f = @f + N' AND ShipmentsTime >= ' + dbo.fun_QuoteSql(CONVERT(nvarchar(30), @ShipmentsTimeBegin, 120))
    IF @ShipmentsTimeEnd IS NOT NULL AND @ShipmentsTimeEnd > '1900-01-02' SET @f = @f + N' AND ShipmentsTime <= ' + dbo.fun_QuoteSql(CONVERT(nvarchar(30), @ShipmentsTimeEnd, 120))
    IF ISNULL(@rowIds, '') <> '' SET @f = @f + N' AND CONVERT(nvarchar(100), Id) IN (SELECT Id FROM dbo.func_splitid(' + dbo.fun_QuoteSql(@rowIds) + N', '',''))'
    EXEC [dbo].[Proc_PageQuery] @Source = N'View_OrderDetail', @Fields = N'*', @Where = @whereStr, @Filter = @f, @OrderBy = @orderByStr, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
    SELECT COUNT(1) AS RowCounts, ISNULL(SUM(OrderCount), 0) AS OrderCountSum FROM View_OrderDetail WHERE ManufacturersId = CONVERT(uniqueidentifier, @QuarazoDataId)
END
GO

-- Proc_GetProduct_Promotion: running promotions of the listed products with their rules
CREATE PROCEDURE [dbo].[Proc_GetProduct_Promotion]
    @AffidataId nvarchar(max) = NULL,
    @CustomerId nvarchar(max) = NULL,
    @State int = NULL,
    @ProPromCategory int = NULL,
    @CombPromCategory int = NULL,
    @ProductIds nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT pd.*, r.PromotionRule, r.Condition, r.Privilege, r.Gifts, r.SpeciesCount
    FROM PromotionData pd
    LEFT JOIN PromotionRuleData r ON r.PromotionId = pd.Id AND ISNULL(r.Release, 1) = 1
    WHERE pd.ManufacturersId = CONVERT(uniqueidentifier, @AffidataId) AND pd.State = ISNULL(@State, 1) AND ISNULL(pd.Release, 1) = 1 AND GETDATE() BETWEEN pd.BeginTime AND pd.EndTime
      AND (ISNULL(@ProductIds, '') = '' OR CONVERT(nvarchar(100), pd.ProductId) IN (SELECT Id FROM dbo.func_splitid(@ProductIds, ',')))
      AND (pd.CustomerIds IS NULL OR pd.CustomerIds = '' OR CHARINDEX(@CustomerId, pd.CustomerIds) > 0 OR pd.LevelIds <> '')
END
GO

-- Proc_GetProduct_SpecName: spec names and values of the listed products
CREATE PROCEDURE [dbo].[Proc_GetProduct_SpecName]
    @ProductIds nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT sd.ProductId, sd.AffiliationId, sd.Name AS SpecName, sd.Value AS SpecValue, sd.SpecNameId, sd.SpecValueId, sd.NameOrderIndex, sd.ValueOrderIndex
    FROM ProductSpecData sd
    INNER JOIN dbo.func_splitid(@ProductIds, ',') s ON s.Id = CONVERT(nvarchar(100), sd.ProductId)
    WHERE ISNULL(sd.Release, 1) = 1
    ORDER BY sd.ProductId, sd.NameOrderIndex, sd.ValueOrderIndex
END
GO

-- Proc_GetProductLevelAllowPriceName: price-name flags per level of the listed products
CREATE PROCEDURE [dbo].[Proc_GetProductLevelAllowPriceName]
    @ManufacturersId uniqueidentifier = NULL,
    @QuarazoDataId uniqueidentifier = NULL,
    @ProductIds nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT m.ProductId, m.LevelId, m.IsAllowPriceName, m.CustomAllowPriceName, m.ManufacturersId
    FROM Product_level_mid m
    INNER JOIN dbo.func_splitid(@ProductIds, ',') s ON s.Id = CONVERT(nvarchar(100), m.ProductId)
    WHERE ISNULL(m.Release, 1) = 1
END
GO

-- Proc_GetProductMarketCostOrderPrice: market, cost and the customer's order price of the listed products
CREATE PROCEDURE [dbo].[Proc_GetProductMarketCostOrderPrice]
    @ManufacturersId uniqueidentifier = NULL,
    @QuarazoDataId uniqueidentifier = NULL,
    @CustomerId uniqueidentifier = NULL,
    @ProductIds nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT p.Id AS ProductId, p.Id, p.ManufacturersId, p.MarketPrice, p.CostPrice, v.OrderPrice, v.IsOrder, v.MinOrderCount, v.MaxOrderCount, v.IsAllowPriceName
    FROM ProductData p
    INNER JOIN dbo.func_splitid(@ProductIds, ',') s ON s.Id = CONVERT(nvarchar(100), p.Id)
    LEFT JOIN View_Product_Customer_OrderPrice v ON v.Id = p.Id AND v.BuyerId = @CustomerId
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

-- Proc_GetSceneImageList: scene images (manufacturer images; @sysStrWhere selects the system ones kept in WelleLixDB_Sys)
CREATE PROCEDURE [dbo].[Proc_GetSceneImageList]
    @pageIndex int = NULL,
    @pageSize int = NULL,
    @strWhere nvarchar(max) = NULL,
    @sysStrWhere nvarchar(max) = NULL,
    @orderBy nvarchar(max) = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @w nvarchar(max)
    SET @w = LTRIM(RTRIM(ISNULL(@strWhere, '')))
    EXEC [dbo].[Proc_PageQuery] @Source = N'AttachmentOtherData', @Fields = N'*', @Where = @w, @Filter = N'', @OrderBy = @orderBy, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_GetSecondPageFloor: second page floor items with product fields
CREATE PROCEDURE [dbo].[Proc_GetSecondPageFloor]
    @ManufacturersId nvarchar(max) = NULL,
    @AffidataId nvarchar(max) = NULL,
    @CustomerId nvarchar(max) = NULL,
    @IsAgency bit = NULL,
    @ApplyTo int = NULL,
    @FloorId bigint = NULL,
    @Type int = NULL,
    @Flag int = NULL,
    @IsPartialFunctionShield bit = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT d.*, d.Id AS FloorDetailId, f.ApplyTo, f.ActivityId, p.Name AS ProductName2, p.ProductCode, p.ImgName AS ProductImgName, p.MarketPrice, p.AffiliationId
    FROM SecondPageFloorDetail d
    INNER JOIN SecondPageFloor f ON f.Id = d.FloorId
    LEFT JOIN ProductData p ON p.Id = d.ItemId AND d.Type = 1
    WHERE f.ManufacturersId = CONVERT(uniqueidentifier, @AffidataId)
      AND (ISNULL(@ApplyTo, 0) = 0 OR f.ApplyTo = @ApplyTo)
      AND (ISNULL(@FloorId, 0) = 0 OR d.FloorId = @FloorId)
      AND (ISNULL(@Type, 0) = 0 OR d.Type = @Type)
    ORDER BY f.SortNumber, d.SortNumber
END
GO

-- Proc_GetSecondPageFloorDraft: second page floor items (draft preview)
CREATE PROCEDURE [dbo].[Proc_GetSecondPageFloorDraft]
    @ManufacturersId nvarchar(max) = NULL,
    @AffidataId nvarchar(max) = NULL,
    @CustomerId nvarchar(max) = NULL,
    @IsAgency bit = NULL,
    @ApplyTo int = NULL,
    @FloorId bigint = NULL,
    @Type int = NULL,
    @Flag int = NULL,
    @IsPartialFunctionShield bit = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT d.*, d.Id AS FloorDetailId, f.ApplyTo, f.ActivityId, p.Name AS ProductName2, p.ProductCode, p.ImgName AS ProductImgName, p.MarketPrice, p.AffiliationId
    FROM SecondPageFloorDetail d
    INNER JOIN SecondPageFloor f ON f.Id = d.FloorId
    LEFT JOIN ProductData p ON p.Id = d.ItemId AND d.Type = 1
    WHERE f.ManufacturersId = CONVERT(uniqueidentifier, @AffidataId)
      AND (ISNULL(@ApplyTo, 0) = 0 OR f.ApplyTo = @ApplyTo)
      AND (ISNULL(@FloorId, 0) = 0 OR d.FloorId = @FloorId)
      AND (ISNULL(@Type, 0) = 0 OR d.Type = @Type)
    ORDER BY f.SortNumber, d.SortNumber
END
GO

-- Proc_GetStockAgencyByPage: an agency's stock with product fields (@strWhere and @strWhere2 both filter)
CREATE PROCEDURE [dbo].[Proc_GetStockAgencyByPage]
    @manufacturersId nvarchar(max) = NULL,
    @quarazoDataId nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL,
    @strWhere2 nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @f nvarchar(max)
    SET @f = N'CustomerId = ' + dbo.fun_QuoteSql(@quarazoDataId)
    IF LTRIM(RTRIM(ISNULL(@strWhere2, ''))) <> ''
    BEGIN
        SET @strWhere2 = LTRIM(RTRIM(@strWhere2))
        IF LOWER(LEFT(@strWhere2, 4)) = 'and ' SET @strWhere2 = SUBSTRING(@strWhere2, 5, LEN(@strWhere2))
        SET @f = @f + N' AND (' + @strWhere2 + N')'
    END
    EXEC [dbo].[Proc_PageQuery] @Source = N'(SELECT s.*, p.Name AS ProductName, p.ProductCode, p.ModelNum, p.ImgName, p.AffiliationId, p.UnitId, p.CategoryId, p.BrandId, p.LabelId, p.MultipleCategoryId, p.Keyword, p.CustomerId AS ProductCustomerId, p.IsFromSupply, p.SupplierId, r.RoomName AS StockRoomName FROM Stock s INNER JOIN ProductData p ON p.Id = s.ProductId LEFT JOIN StockRoom r ON r.Id = s.RoomId) t', @Fields = N'*', @Where = @strWhere, @Filter = @f, @OrderBy = N'', @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_GetVisitPlan: visit plans with customer fields
CREATE PROCEDURE [dbo].[Proc_GetVisitPlan]
    @pageIndex int = NULL,
    @pageSize int = NULL,
    @strWhere nvarchar(max) = NULL,
    @orderBy nvarchar(max) = NULL,
    @Counts int = NULL
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = ISNULL(NULLIF(LTRIM(RTRIM(@orderBy)), ''), N'')
    EXEC [dbo].[Proc_PageQuery] @Source = N'(SELECT v.*, c.CustomerName, c.Address AS CustomerAddress, c.Province AS CustomerProvince, c.City AS CustomerCity, c.Area AS CustomerArea, (SELECT MAX(r.VisitTime) FROM VisitRecords r WHERE r.PlanId = v.Id) AS RealVisitTime FROM VisitPlan v LEFT JOIN CustomerData c ON c.Id = v.VisitCustomerId) t', @Fields = N'*', @Where = @strWhere, @Filter = N'', @OrderBy = @arg1, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_GetVisitRecords: visit records with customer and staff fields
CREATE PROCEDURE [dbo].[Proc_GetVisitRecords]
    @pageIndex int = NULL,
    @pageSize int = NULL,
    @strWhere nvarchar(max) = NULL,
    @orderBy nvarchar(max) = NULL,
    @orderByField nvarchar(max) = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = ISNULL(NULLIF(LTRIM(RTRIM(@orderBy)), ''), N'')
    EXEC [dbo].[Proc_PageQuery] @Source = N'(SELECT r.*, c.CustomerName, c.Address AS CustomerAddress, c.Province AS CustomerProvince, c.City AS CustomerCity, c.Area AS CustomerArea, c.LinkmanName, c.LinkmanPhone, c.MainBusiness, c.IsCooperation, st.Name AS UserName FROM VisitRecords r LEFT JOIN CustomerData c ON c.Id = r.VisitCustomerId LEFT JOIN StaffData st ON st.Id = r.CustomerId) t', @Fields = N'*', @Where = @strWhere, @Filter = N'', @OrderBy = @arg1, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_InsertAccountDefaultRecords: after a customer is created: gives it a default receiving address from its own address; returns a message row
CREATE PROCEDURE [dbo].[Proc_InsertAccountDefaultRecords]
    @ManufacturersId uniqueidentifier = NULL,
    @QuarazoDataId uniqueidentifier = NULL,
    @CustomerId uniqueidentifier = NULL,
    @GuestAccountType int = NULL,
    @GuestPassWord nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @id bigint
    IF NOT EXISTS (SELECT 1 FROM ReceiveAddressData WHERE CustomerId = @CustomerId)
       AND EXISTS (SELECT 1 FROM CustomerData WHERE Id = @CustomerId)
    BEGIN
        SELECT @id = ISNULL(MAX(Id), 0) + 1 FROM ReceiveAddressData
        INSERT INTO ReceiveAddressData (Id, CustomerId, Name, Province, City, Area, Address, Consignee, Phone, IsDefault, Release, CreateTime)
        SELECT @id, c.Id, c.CustomerName, c.Province, c.City, c.Area, c.Address, c.LinkmanName, c.LinkmanPhone, 1, 1, GETDATE()
        FROM CustomerData c WHERE c.Id = @CustomerId
    END
    SELECT N'OK' AS Message, @CustomerId AS CustomerId
END
GO

-- Proc_InsertUpdateProductCustomerPrice: takes the customer prices an ERP sent (ProductCustomerMid_Erp rows of @TempId) into Product_customer_mid
CREATE PROCEDURE [dbo].[Proc_InsertUpdateProductCustomerPrice]
    @ManufacturersId uniqueidentifier = NULL,
    @Source nvarchar(50) = NULL,
    @TempId bigint = NULL
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @n bigint
    UPDATE Product_customer_mid SET OrderPrice = e.Price
    FROM Product_customer_mid
    INNER JOIN ProductData p ON p.Id = Product_customer_mid.ProductId
    INNER JOIN CustomerData c ON c.Id = Product_customer_mid.CustomerId
    INNER JOIN ProductCustomerMid_Erp e ON e.ProductCode = p.ProductCode AND e.CustomerCode = c.CustomeCode
    WHERE e.TempId = @TempId AND p.ManufacturersId = @ManufacturersId
    SELECT @n = ISNULL(MAX(Id), 0) FROM Product_customer_mid
    INSERT INTO Product_customer_mid (Id, ManufacturersId, ProductId, CustomerId, IsOrder, OrderPrice, Release)
    SELECT @n + ROW_NUMBER() OVER (ORDER BY p.Id, c.Id), @ManufacturersId, p.Id, c.Id, 1, e.Price, 1
    FROM ProductCustomerMid_Erp e
    INNER JOIN ProductData p ON p.ProductCode = e.ProductCode AND p.ManufacturersId = @ManufacturersId
    INNER JOIN CustomerData c ON c.CustomeCode = e.CustomerCode AND c.ManufacturersId = @ManufacturersId
    WHERE e.TempId = @TempId AND NOT EXISTS (SELECT 1 FROM Product_customer_mid m WHERE m.ProductId = p.Id AND m.CustomerId = c.Id)
    SELECT 1
END
GO

-- Proc_LevelPrice_Update: recomputes the order prices of a level from the market price after the level's discount changes
CREATE PROCEDURE [dbo].[Proc_LevelPrice_Update]
    @QuarazoDataId nvarchar(max) = NULL,
    @LevelId bigint = NULL,
    @NewDiscountRatio decimal(18,4) = NULL,
    @NewMultiple decimal(18,4) = NULL
AS
BEGIN
    SET NOCOUNT ON
    UPDATE Product_level_mid SET OrderPrice = ROUND(ISNULL(p.MarketPrice, 0) * ISNULL(@NewDiscountRatio, 1) * CASE WHEN ISNULL(@NewMultiple, 0) = 0 THEN 1 ELSE @NewMultiple END, 2)
    FROM Product_level_mid INNER JOIN ProductData p ON p.Id = Product_level_mid.ProductId
    WHERE Product_level_mid.LevelId = @LevelId
END
GO

-- Proc_LevelPrice_Update_WholeHouse: resets a whole-house product's level price to the product's level price
CREATE PROCEDURE [dbo].[Proc_LevelPrice_Update_WholeHouse]
    @QuarazoDataId nvarchar(max) = NULL,
    @LevelId bigint = NULL,
    @ProductId bigint = NULL
AS
BEGIN
    SET NOCOUNT ON
    UPDATE Product_level_wholehouse_mid SET OrderPrice = (SELECT TOP 1 m.OrderPrice FROM Product_level_mid m WHERE m.ProductId = @ProductId AND m.LevelId = @LevelId)
    WHERE ProductId = @ProductId AND LevelId = @LevelId
END
GO

-- Proc_Live_Data: viewer, comment and order figures of a live broadcast
CREATE PROCEDURE [dbo].[Proc_Live_Data]
    @QuarazoDataId nvarchar(max) = NULL,
    @liveId nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT l.Id, l.Title, (SELECT COUNT(1) FROM LiveCustomer c WHERE c.LiveId = l.Id) AS LiveCustomerCount, (SELECT COUNT(1) FROM LiveComment m WHERE m.LiveId = l.Id) AS CommentCount,
           (SELECT COUNT(DISTINCT op.OrderId) FROM Order_product_mid op WHERE op.LiveId = l.Id) AS OrderCount,
           ISNULL((SELECT SUM(op.Price * op.OrderCount) FROM Order_product_mid op WHERE op.LiveId = l.Id), 0) AS OrderCumCount
    FROM LiveBroadcast l WHERE l.Id = CONVERT(bigint, @liveId)
END
GO

-- Proc_Live_SelectMulProductInfo: products (one per SPU) that may be added to a live broadcast
CREATE PROCEDURE [dbo].[Proc_Live_SelectMulProductInfo]
    @ManufacturersId nvarchar(max) = NULL,
    @QuarazoDataId nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL,
    @IsShowShield bit = NULL,
    @IsPermission bit = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = N'ManufacturersId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @ManufacturersId)) + N' AND ISNULL(Release, 1) = 1 AND ISNULL(IsPutaway, 0) = 1'
    DECLARE @arg2 nvarchar(max)
    SET @arg2 = ISNULL(NULLIF(LTRIM(RTRIM(@OrderByFld)), ''), N'')
    EXEC [dbo].[Proc_PageQuery] @Source = N'(SELECT v.* FROM View_ProductInfo v WHERE v.Id = (SELECT MIN(x.Id) FROM ProductData x WHERE x.AffiliationId = v.AffiliationId AND ISNULL(x.Release, 1) = 1)) t', @Fields = N'*', @Where = @strWhere, @Filter = @arg1, @OrderBy = @arg2, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_Live_SelectProductInfo: products that may be added to a live broadcast
CREATE PROCEDURE [dbo].[Proc_Live_SelectProductInfo]
    @ManufacturersId nvarchar(max) = NULL,
    @QuarazoDataId nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL,
    @IsShowShield bit = NULL,
    @IsPermission bit = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = N'ManufacturersId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @ManufacturersId)) + N' AND ISNULL(Release, 1) = 1 AND ISNULL(IsPutaway, 0) = 1'
    DECLARE @arg2 nvarchar(max)
    SET @arg2 = ISNULL(NULLIF(LTRIM(RTRIM(@OrderByFld)), ''), N'')
    EXEC [dbo].[Proc_PageQuery] @Source = N'View_ProductInfo', @Fields = N'*', @Where = @strWhere, @Filter = @arg1, @OrderBy = @arg2, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_LiveProduct_Data: product figures of a live broadcast
CREATE PROCEDURE [dbo].[Proc_LiveProduct_Data]
    @QuarazoDataId nvarchar(max) = NULL,
    @liveId nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT CONVERT(decimal(18, 2), COUNT(DISTINCT lp.ProductId)) AS ProductCount, COUNT(DISTINCT op.OrderId) AS ProductOrderCount, ISNULL(SUM(op.Price * op.OrderCount), 0) AS ProductPrice,
           CONVERT(decimal(18, 2), 0) AS OrderConverCount, CONVERT(decimal(18, 2), 0) AS CustomerConverCount
    FROM LiveProduct lp LEFT JOIN Order_product_mid op ON op.LiveId = lp.LiveId AND op.ProductId = lp.ProductId
    WHERE lp.LiveId = CONVERT(bigint, @liveId)
END
GO

-- Proc_MergeOutput: the products of a merged shipment
CREATE PROCEDURE [dbo].[Proc_MergeOutput]
    @ManufacturersId nvarchar(max) = NULL,
    @QuarazoDataId nvarchar(max) = NULL,
    @CustomerId nvarchar(max) = NULL,
    @MergeOutputId nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT t.* FROM (SELECT od.Id AS OutputId, od.OrderId, o.OrderNo, o.CreateTime, o.ReceiveTime, od.ProductId, p.ImgName, p.ProductCode, p.Name AS ProductName, p.ModelNum, p.UnitId, p.IsUnit, u.Name AS UnitName,         op.UnitId AS OrderUnitId, ou.Name AS OrderUnitName, op.Conversion AS OrderConversion, op.Price AS OrderPrice, op.UnitCount AS OrderUnitCount, od.OrderCount, od.OutputCount, od.IsGift,         o.ReceiveAddressId, od.CustomSpecs, p.CustomerId AS ProductCustomerId, p.IsFromSupply, p.SupplierId, o.ManufacturersId, o.CustomerId  FROM OutputData od INNER JOIN OrderData o ON o.Id = od.OrderId LEFT JOIN ProductData p ON p.Id = od.ProductId LEFT JOIN UnitData u ON u.Id = p.UnitId  LEFT JOIN Order_product_mid op ON op.OrderId = od.OrderId AND op.ProductId = od.ProductId LEFT JOIN UnitData ou ON ou.Id = op.UnitId) t
    WHERE t.OrderId IN (SELECT lg.OrderId FROM LogisticsData lg WHERE CONVERT(nvarchar(50), lg.MergeOutputId) = @MergeOutputId)
END
GO

-- Proc_MergeOutput_PrintExport: merged shipment header and its products for printing (two result sets)
CREATE PROCEDURE [dbo].[Proc_MergeOutput_PrintExport]
    @ManufacturersId nvarchar(max) = NULL,
    @QuarazoDataId nvarchar(max) = NULL,
    @MergeOutputId nvarchar(max) = NULL,
    @roomId nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT m.*, ra.Address AS ReceiveAddress, ra.Province AS ReceiveProvince, ra.City AS ReceiveCity, ra.Area AS ReceiveArea, ra.Consignee, ra.Phone AS ReceivePhone
    FROM MergeOutput m LEFT JOIN ReceiveAddressData ra ON ra.Id = m.ReceiveAddressId
    WHERE CONVERT(nvarchar(50), m.Id) = @MergeOutputId
    SELECT t.* FROM (SELECT od.Id AS OutputId, od.OrderId, o.OrderNo, o.CreateTime, o.ReceiveTime, od.ProductId, p.ImgName, p.ProductCode, p.Name AS ProductName, p.ModelNum, p.UnitId, p.IsUnit, u.Name AS UnitName,         op.UnitId AS OrderUnitId, ou.Name AS OrderUnitName, op.Conversion AS OrderConversion, op.Price AS OrderPrice, op.UnitCount AS OrderUnitCount, od.OrderCount, od.OutputCount, od.IsGift,         o.ReceiveAddressId, od.CustomSpecs, p.CustomerId AS ProductCustomerId, p.IsFromSupply, p.SupplierId, o.ManufacturersId, o.CustomerId  FROM OutputData od INNER JOIN OrderData o ON o.Id = od.OrderId LEFT JOIN ProductData p ON p.Id = od.ProductId LEFT JOIN UnitData u ON u.Id = p.UnitId  LEFT JOIN Order_product_mid op ON op.OrderId = od.OrderId AND op.ProductId = od.ProductId LEFT JOIN UnitData ou ON ou.Id = op.UnitId) t
    WHERE t.OrderId IN (SELECT lg.OrderId FROM LogisticsData lg WHERE CONVERT(nvarchar(50), lg.MergeOutputId) = @MergeOutputId)
END
GO

-- Proc_MergeOutput_Product: order products still to ship that can be merged into one shipment
CREATE PROCEDURE [dbo].[Proc_MergeOutput_Product]
    @QuarazoDataId nvarchar(max) = NULL,
    @CustomerId nvarchar(max) = NULL,
    @UserId nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = N'ManufacturersId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @QuarazoDataId)) + N' AND ISNULL(OutputCount, 0) < ISNULL(OrderCount, 0)'
    DECLARE @arg2 nvarchar(max)
    SET @arg2 = ISNULL(NULLIF(LTRIM(RTRIM(@OrderByFld)), ''), N'')
    EXEC [dbo].[Proc_PageQuery] @Source = N'(SELECT od.Id AS OutputId, od.OrderId, o.OrderNo, o.CreateTime, o.ReceiveTime, od.ProductId, p.ImgName, p.ProductCode, p.Name AS ProductName, p.ModelNum, p.UnitId, p.IsUnit, u.Name AS UnitName,         op.UnitId AS OrderUnitId, ou.Name AS OrderUnitName, op.Conversion AS OrderConversion, op.Price AS OrderPrice, op.UnitCount AS OrderUnitCount, od.OrderCount, od.OutputCount, od.IsGift,         o.ReceiveAddressId, od.CustomSpecs, p.CustomerId AS ProductCustomerId, p.IsFromSupply, p.SupplierId, o.ManufacturersId, o.CustomerId  FROM OutputData od INNER JOIN OrderData o ON o.Id = od.OrderId LEFT JOIN ProductData p ON p.Id = od.ProductId LEFT JOIN UnitData u ON u.Id = p.UnitId  LEFT JOIN Order_product_mid op ON op.OrderId = od.OrderId AND op.ProductId = od.ProductId LEFT JOIN UnitData ou ON ou.Id = op.UnitId) t', @Fields = N'*', @Where = @strWhere, @Filter = @arg1, @OrderBy = @arg2, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_MergeOutputList: merged shipments of a manufacturer
CREATE PROCEDURE [dbo].[Proc_MergeOutputList]
    @ManufacturersId nvarchar(max) = NULL,
    @QuarazoDataId nvarchar(max) = NULL,
    @CustomerId nvarchar(max) = NULL,
    @StockRoomId nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = N'ManufacturersId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @ManufacturersId)) + N' AND ISNULL(Release, 1) = 1'
    DECLARE @arg2 nvarchar(max)
    SET @arg2 = ISNULL(NULLIF(LTRIM(RTRIM(@OrderByFld)), ''), N'CreateTime DESC')
    EXEC [dbo].[Proc_PageQuery] @Source = N'MergeOutput', @Fields = N'*', @Where = @strWhere, @Filter = @arg1, @OrderBy = @arg2, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_MonthClockIn: clock-in days and visits of each staff member this month
CREATE PROCEDURE [dbo].[Proc_MonthClockIn]
    @PageIndex int = NULL,
    @PageSize int = NULL,
    @strWhere nvarchar(max) = NULL,
    @timeStrWhere nvarchar(max) = NULL,
    @QuarazoDataId uniqueidentifier = NULL,
    @QuarazoDataName nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT s.Id AS StaffId, s.Name AS StaffName, @QuarazoDataName AS QuarazoDataName,
           (SELECT COUNT(DISTINCT CONVERT(nvarchar(10), r.VisitTime, 120)) FROM VisitRecords r WHERE r.CustomerId = s.Id AND DATEDIFF(month, r.VisitTime, GETDATE()) = 0) AS ClockInDays,
           (SELECT COUNT(1) FROM VisitRecords r WHERE r.CustomerId = s.Id AND DATEDIFF(month, r.VisitTime, GETDATE()) = 0) AS ClockInCount
    FROM StaffData s
    WHERE s.ManufacturersId = @QuarazoDataId AND ISNULL(s.Release, 1) = 1
    ORDER BY s.Name
END
GO

-- Proc_MultiLevelProduct_Info: product rows of a multi-level agency for a customer with order price
CREATE PROCEDURE [dbo].[Proc_MultiLevelProduct_Info]
    @ManufacturersId nvarchar(max) = NULL,
    @QuarazoDataId nvarchar(max) = NULL,
    @CustomerId nvarchar(max) = NULL,
    @strSearch nvarchar(max) = NULL,
    @IsCategorySearch bit = NULL,
    @strMultProCategoryIds nvarchar(max) = NULL,
    @strProCategoryIds nvarchar(max) = NULL,
    @strAndProCategoryIds nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL,
    @IsOrderWhere bit = NULL,
    @StockRoomId nvarchar(max) = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @src nvarchar(max), @f nvarchar(max)
    SET @src = N'(SELECT * FROM View_Product_Customer_OrderPrice WHERE BuyerId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @CustomerId)) + N' AND dbo.fun_isCanSee(ManufacturersId, Id, BuyerId) = 1) t'
    SET @f = N'ISNULL(Release, 1) = 1 AND ISNULL(IsPutaway, 0) = 1'
    IF ISNULL(@strSearch, '') <> '' SET @f = @f + N' AND (Name LIKE ' + dbo.fun_QuoteSql(N'%' + @strSearch + N'%') + N' OR ProductCode LIKE ' + dbo.fun_QuoteSql(N'%' + @strSearch + N'%') + N' OR ModelNum LIKE ' + dbo.fun_QuoteSql(N'%' + @strSearch + N'%') + N')'
    IF ISNULL(@IsCategorySearch, 0) = 1 AND ISNULL(@strProCategoryIds, '') <> ''
        SET @f = @f + N' AND EXISTS (SELECT 1 FROM dbo.func_splitid(' + dbo.fun_QuoteSql(@strProCategoryIds) + N', '','') s WHERE s.Id = CONVERT(nvarchar(100), CategoryId) OR CHARINDEX('','' + s.Id + '','', '','' + ISNULL(MultipleCategoryId, '''') + '','') > 0)'
    IF ISNULL(@IsOrderWhere, 0) = 1 SET @f = @f + N' AND ISNULL(IsOrder, 1) = 1'
    EXEC [dbo].[Proc_PageQuery] @Source = @src, @Fields = N'*', @Where = @strWhere, @Filter = @f, @OrderBy = @OrderByFld, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_OrderCheckCalc: checks an order after the DAL has written it (NewSumPrice as the DAL computed it); what was paid (confirmed) above the sum goes to the
-- customer's deposit when @isUpdateProceeds = 1. Answers (Result bit, money moved to the deposit) as OrderDataDal reads them.
-- Its OutputData rows follow the lines the DAL wrote (UpdateOrderCheck adds rows only for new products and gives back to stock what was out beyond
-- a lowered count or of a dropped product); old gift rows stay, as the order's gift handling keeps them. A new order (1 待订单审核) is approved: on to
-- 2 待财务审核 with the log row of the app's OrderCheck, or, for a customer whose orders need no audit (IsOrderNoAudit, as IsAutoOrderCheck reads
-- it), on to 3 待出库 with AutoOrderCheck's finance row as well.
CREATE PROCEDURE [dbo].[Proc_OrderCheckCalc]
    @orderid bigint = NULL,
    @createrId nvarchar(max) = NULL,
    @createrName nvarchar(max) = NULL,
    @isUpdateProceeds bit = NULL,
    @StockRecordSource int = NULL
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @due decimal(18, 4), @paid decimal(18, 4), @over decimal(18, 2), @cid uniqueidentifier, @mid uniqueidentifier, @state int, @noAudit bit
    SELECT @due = NewSumPrice, @cid = CustomerId, @mid = ManufacturersId, @state = OrderState FROM OrderData WHERE Id = @orderid
    UPDATE OutputData SET OrderCount = (SELECT SUM(m.OrderCount) FROM Order_product_mid m WHERE m.OrderId = OutputData.OrderId AND m.ProductId = OutputData.ProductId AND m.IsGift = OutputData.IsGift)
    WHERE OrderId = @orderid AND EXISTS (SELECT 1 FROM Order_product_mid m WHERE m.OrderId = OutputData.OrderId AND m.ProductId = OutputData.ProductId AND m.IsGift = OutputData.IsGift)
    DELETE FROM OutputData WHERE OrderId = @orderid AND IsGift = 0
        AND NOT EXISTS (SELECT 1 FROM Order_product_mid m WHERE m.OrderId = OutputData.OrderId AND m.ProductId = OutputData.ProductId AND m.IsGift = 0)
    UPDATE OutputData SET OutputCount = OrderCount WHERE OrderId = @orderid AND OutputCount > OrderCount
    UPDATE OutputData SET IsAllOutput = CASE WHEN ISNULL(OutputCount, 0) >= ISNULL(OrderCount, 0) THEN 1 ELSE 0 END WHERE OrderId = @orderid
    IF @state = 1
    BEGIN
        SELECT @noAudit = ISNULL(IsOrderNoAudit, 0) FROM CustomerData WHERE Id = @cid
        UPDATE OrderData SET OrderState = CASE WHEN @noAudit = 1 THEN 3 ELSE 2 END WHERE Id = @orderid
        INSERT INTO BillOperationLog (Id, ManufacturersId, CustomerId, OrderId, Position, ActionName, ControllersName, BillType, OpType, OpTypeName, Message, CreateTime, Creater)
        VALUES (NEWID(), @mid, @cid, @orderid, N'', N'Proc_OrderCheckCalc', N'CustomerOrderService', 9, 5, N'Approve', N'App操作订单审核', GETDATE(), @createrName)
        IF @noAudit = 1
        BEGIN
            INSERT INTO BillOperationLog (Id, ManufacturersId, CustomerId, OrderId, Position, ActionName, ControllersName, BillType, OpType, OpTypeName, Message, CreateTime, Creater)
            VALUES (NEWID(), @mid, @cid, @orderid, N'AutoOrderCheck', N'', N'', 1, 20, N'FinanceCheck', N'自动财务审核', GETDATE(), N'系统')
        END
    END
    SELECT @paid = ISNULL(SUM(Money), 0) FROM ProceedsData WHERE OrderId = @orderid AND State = 2 AND ISNULL(Release, 1) = 1
    SET @over = 0
    IF @isUpdateProceeds = 1 AND @paid > @due
    BEGIN
        SET @over = @paid - @due
        UPDATE CustomerData SET Deposit = ISNULL(Deposit, 0) + @over WHERE Id = @cid
        INSERT INTO ProceedsData (Id, OrderId, OrderNo, CustomerId, ManufacturersId, BankAccountId, PaymentNo, Money, PaymentType, ProceedsType,
            LogTime, CheckTime, CreateTime, State, ProceedsInfo, Remark, Balance, Release, CreaterId, CreaterName)
        SELECT (SELECT ISNULL(MAX(Id), 0) + 1 FROM ProceedsData), @orderid, o.OrderNo, @cid, @mid, 0, N'', -@over, 2, 1,
            GETDATE(), GETDATE(), GETDATE(), 2, 22, N'多付转存预存款', (SELECT Deposit FROM CustomerData WHERE Id = @cid), 1,
            CONVERT(uniqueidentifier, @createrId), @createrName
        FROM OrderData o WHERE o.Id = @orderid
    END
    SELECT CONVERT(bit, CASE WHEN @due IS NULL THEN 0 ELSE 1 END) AS Result, @over AS UnloadingChargeMoney
END
GO

-- Proc_OrderProductList: order lines of a manufacturer (grouping @GropuType is left to the caller)
CREATE PROCEDURE [dbo].[Proc_OrderProductList]
    @AffidataId nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL,
    @GropuType int = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = N'ManufacturersId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @AffidataId))
    EXEC [dbo].[Proc_PageQuery] @Source = N'View_OrderProductMid_Order', @Fields = N'*', @Where = @strWhere, @Filter = @arg1, @OrderBy = N'', @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_OrderUpdateCalc: as Proc_OrderCheckCalc after an order update (no stock source)
CREATE PROCEDURE [dbo].[Proc_OrderUpdateCalc]
    @orderid bigint = NULL,
    @createrId nvarchar(max) = NULL,
    @createrName nvarchar(max) = NULL,
    @isUpdateProceeds bit = NULL
AS
BEGIN
    SET NOCOUNT ON
    EXEC [dbo].[Proc_OrderCheckCalc] @orderid = @orderid, @createrId = @createrId, @createrName = @createrName, @isUpdateProceeds = @isUpdateProceeds, @StockRecordSource = 0
END
GO

-- Proc_ParentChangeMultiLevelProductPriceNotice: notes a parent price change of a product for each agency that resells it
CREATE PROCEDURE [dbo].[Proc_ParentChangeMultiLevelProductPriceNotice]
    @ManufacturersId uniqueidentifier = NULL,
    @QuarazoDataId uniqueidentifier = NULL,
    @ProductId bigint = NULL,
    @ParentOldMarketPrice decimal(18,4) = NULL,
    @ParentNewMarketPrice decimal(18,4) = NULL,
    @LevelId bigint = NULL,
    @LevelOldPrice decimal(18,4) = NULL,
    @LevelNewPrice decimal(18,4) = NULL,
    @CustomerId uniqueidentifier = NULL,
    @CustomerOldPrice decimal(18,4) = NULL,
    @CustomerNewPrice decimal(18,4) = NULL
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @id uniqueidentifier
    SET @id = NEWID()
    INSERT INTO ProductPriceParentChange (Id, CustomerId, ProductId, Type, OldPrice, NewPrice, IsUpdate, CreateTime)
    SELECT NEWID(), m.CustomerId, @ProductId, 1, @ParentOldMarketPrice, @ParentNewMarketPrice, 0, GETDATE()
    FROM MultiLevelProduct m WHERE m.ManuProductId = @ProductId AND ISNULL(@ParentOldMarketPrice, 0) <> ISNULL(@ParentNewMarketPrice, 0)
END
GO

-- Proc_Permission_Customer: customers of a manufacturer and the products blocked for them (two result sets)
CREATE PROCEDURE [dbo].[Proc_Permission_Customer]
    @QuarazoDataId nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @f nvarchar(max)
    SET @f = N'ManufacturersId = ' + dbo.fun_QuoteSql(@QuarazoDataId) + N' AND ISNULL(Release, 1) = 1'
    EXEC [dbo].[Proc_PageQuery] @Source = N'CustomerData', @Fields = N'*', @Where = @strWhere, @Filter = @f, @OrderBy = @OrderByFld, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
    SELECT p.*, pp.CustomerId AS PermissionCustomerId FROM ProductPermission pp INNER JOIN ProductData p ON p.Id = pp.ProductId WHERE pp.ManufacturersId = CONVERT(uniqueidentifier, @QuarazoDataId)
END
GO

-- Proc_PoProductCostPrice: cost price per product of a purchase stock-in bill
CREATE PROCEDURE [dbo].[Proc_PoProductCostPrice]
    @ManufacturersId uniqueidentifier = NULL,
    @CustomerId uniqueidentifier = NULL,
    @BillId uniqueidentifier = NULL,
    @RunResultState int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    SELECT si.ManufacturersId, si.CustomerId, d.ProductId, SUM(d.Qty) AS MinUnitTotalQty, SUM(d.Qty * d.Price) AS MinUnitTotalMoney,
           CASE WHEN SUM(d.Qty) = 0 THEN 0 ELSE SUM(d.Qty * d.Price) / SUM(d.Qty) END AS CostPrice, CONVERT(bigint, 0) AS MinUnitID, CONVERT(bigint, 0) AS StateType
    FROM StockInDetail d INNER JOIN StockIn si ON si.Id = d.BillId
    WHERE si.Id = @BillId
    GROUP BY si.ManufacturersId, si.CustomerId, d.ProductId
    SET @RunResultState = 0
END
GO

-- Proc_PoProductStockInTotal: stocked-in quantity per room and product of a purchase order
CREATE PROCEDURE [dbo].[Proc_PoProductStockInTotal]
    @PoId bigint = NULL,
    @State int = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT sd.RoomId, sd.ProductId, SUM(sd.Qty) AS Qty
    FROM StockInDetail sd INNER JOIN StockIn si ON si.Id = sd.BillId
    WHERE si.OrderId = @PoId AND (@State IS NULL OR si.BillStatusId = @State)
    GROUP BY sd.RoomId, sd.ProductId
END
GO

-- Proc_Product_AgencyErrorGain: products whose agency take-over failed, with images and specs (three result sets)
CREATE PROCEDURE [dbo].[Proc_Product_AgencyErrorGain]
    @QuarazoDataId nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @f nvarchar(max)
    SET @f = N'Id IN (SELECT e.ProductId FROM ProductAgencyErrorGain e) AND ISNULL(Release, 1) = 1'
    EXEC [dbo].[Proc_PageQuery] @Source = N'View_ProductInfo', @Fields = N'*', @Where = @strWhere, @Filter = @f, @OrderBy = @OrderByFld, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
    SELECT a.* FROM AttachmentData a INNER JOIN ProductAgencyErrorGain e ON e.ProductId = a.ItemId WHERE a.Category = 1
    SELECT sd.* FROM ProductSpecData sd INNER JOIN ProductAgencyErrorGain e ON e.ProductId = sd.ProductId
END
GO

-- Proc_Product_AgencyGain: products an agency may take over, with their images and specs (three result sets)
CREATE PROCEDURE [dbo].[Proc_Product_AgencyGain]
    @QuarazoDataId nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @f nvarchar(max)
    SET @f = N'ManufacturersId = ' + dbo.fun_QuoteSql(@QuarazoDataId) + N' AND ISNULL(Release, 1) = 1'
    EXEC [dbo].[Proc_PageQuery] @Source = N'View_ProductInfo', @Fields = N'*', @Where = @strWhere, @Filter = @f, @OrderBy = @OrderByFld, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
    SELECT a.* FROM AttachmentData a INNER JOIN ProductData p ON p.Id = a.ItemId WHERE p.ManufacturersId = @QuarazoDataId AND a.Category = 1
    SELECT sd.* FROM ProductSpecData sd INNER JOIN ProductData p ON p.Id = sd.ProductId WHERE p.ManufacturersId = @QuarazoDataId
END
GO

-- Proc_Product_AllPush: pushes all products to all agencies
CREATE PROCEDURE [dbo].[Proc_Product_AllPush]
    @ManufacturersId uniqueidentifier = NULL,
    @QuarazoDataId uniqueidentifier = NULL,
    @CustomerId uniqueidentifier = NULL,
    @CustomerCount int = NULL,
    @PushCustomerCount int = NULL,
    @PushId bigint = NULL
AS
BEGIN
    SET NOCOUNT ON
    INSERT INTO MultiLevelProduct (ManuProductId, CustomerId, MarketPrice, CostPrice, Release, State, OrderIndex, IsPutaway)
    SELECT p.Id, c.Id, p.MarketPrice, p.CostPrice, 1, 0, p.OrderIndex, 1
    FROM ProductData p
    CROSS JOIN CustomerData c
    WHERE p.ManufacturersId = @ManufacturersId AND ISNULL(p.Release, 1) = 1
      AND (1 = 1)
      AND c.ParentId = @QuarazoDataId AND c.IsMultiLevel = 1 AND (1 = 1)
      AND NOT EXISTS (SELECT 1 FROM MultiLevelProduct m WHERE m.ManuProductId = p.Id AND m.CustomerId = c.Id)

    SELECT @CustomerCount = COUNT(1) FROM CustomerData WHERE ParentId = @QuarazoDataId AND IsMultiLevel = 1
    SET @PushCustomerCount = @CustomerCount
END
GO

-- Proc_Product_Info: product rows a customer can see with the customer's order price (search text, categories, orderable only)
CREATE PROCEDURE [dbo].[Proc_Product_Info]
    @QuarazoDataId nvarchar(max) = NULL,
    @CustomerId nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL,
    @strSearch nvarchar(max) = NULL,
    @IsCategorySearch bit = NULL,
    @strMultProCategoryIds nvarchar(max) = NULL,
    @strProCategoryIds nvarchar(max) = NULL,
    @strAndProCategoryIds nvarchar(max) = NULL,
    @IsOrderWhere bit = NULL,
    @StockRoomId nvarchar(max) = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @src nvarchar(max), @f nvarchar(max)
    SET @src = N'(SELECT * FROM View_Product_Customer_OrderPrice WHERE BuyerId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @CustomerId)) + N' AND dbo.fun_isCanSee(ManufacturersId, Id, BuyerId) = 1) t'
    SET @f = N'ISNULL(Release, 1) = 1 AND ISNULL(IsPutaway, 0) = 1'
    IF ISNULL(@strSearch, '') <> '' SET @f = @f + N' AND (Name LIKE ' + dbo.fun_QuoteSql(N'%' + @strSearch + N'%') + N' OR ProductCode LIKE ' + dbo.fun_QuoteSql(N'%' + @strSearch + N'%') + N' OR ModelNum LIKE ' + dbo.fun_QuoteSql(N'%' + @strSearch + N'%') + N')'
    IF ISNULL(@IsCategorySearch, 0) = 1 AND ISNULL(@strProCategoryIds, '') <> ''
        SET @f = @f + N' AND EXISTS (SELECT 1 FROM dbo.func_splitid(' + dbo.fun_QuoteSql(@strProCategoryIds) + N', '','') s WHERE s.Id = CONVERT(nvarchar(100), CategoryId) OR CHARINDEX('','' + s.Id + '','', '','' + ISNULL(MultipleCategoryId, '''') + '','') > 0)'
    IF ISNULL(@IsOrderWhere, 0) = 1 SET @f = @f + N' AND ISNULL(IsOrder, 1) = 1'
    EXEC [dbo].[Proc_PageQuery] @Source = @src, @Fields = N'*', @Where = @strWhere, @Filter = @f, @OrderBy = @OrderByFld, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_Product_MoveCategory: moves a manufacturer's products from one category to another; returns 1
CREATE PROCEDURE [dbo].[Proc_Product_MoveCategory]
    @Operate nvarchar(max) = NULL,
    @ManufacturersId uniqueidentifier = NULL,
    @CategoryOldId nvarchar(max) = NULL,
    @CategoryNewId nvarchar(max) = NULL,
    @ErrorInfo nvarchar(max) = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    SET @ErrorInfo = ''
    UPDATE ProductData SET CategoryId = CONVERT(bigint, @CategoryNewId) WHERE ManufacturersId = @ManufacturersId AND CategoryId = CONVERT(bigint, @CategoryOldId)
    UPDATE ProductData SET MultipleCategoryId = REPLACE(',' + MultipleCategoryId + ',', ',' + @CategoryOldId + ',', ',' + @CategoryNewId + ',')
    WHERE ManufacturersId = @ManufacturersId AND CHARINDEX(',' + @CategoryOldId + ',', ',' + ISNULL(MultipleCategoryId, '') + ',') > 0
    UPDATE ProductData SET MultipleCategoryId = SUBSTRING(MultipleCategoryId, 2, LEN(MultipleCategoryId) - 2)
    WHERE ManufacturersId = @ManufacturersId AND LEFT(MultipleCategoryId, 1) = ',' AND RIGHT(MultipleCategoryId, 1) = ','
    RETURN 1
END
GO

-- Proc_Product_MultiLevel_ChangePrice_SKU: parent price changes an agency has not taken over
CREATE PROCEDURE [dbo].[Proc_Product_MultiLevel_ChangePrice_SKU]
    @QuarazoDataId nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = N'CustomerId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @QuarazoDataId)) + N' AND ISNULL(IsUpdate, 0) = 0'
    DECLARE @arg2 nvarchar(max)
    SET @arg2 = ISNULL(NULLIF(LTRIM(RTRIM(@OrderByFld)), ''), N'CreateTime DESC')
    EXEC [dbo].[Proc_PageQuery] @Source = N'(SELECT c.*, p.CustomerId AS ProductCustomerId, p.AffiliationId, p.ProductCode, p.Name, p.ModelNum, p.ImgName FROM ProductPriceParentChange c INNER JOIN ProductData p ON p.Id = c.ProductId) t', @Fields = N'*', @Where = @strWhere, @Filter = @arg1, @OrderBy = @arg2, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_Product_MultiLevel_OrderPrice: products of a multi-level agency a customer can see (SPU) with order price
CREATE PROCEDURE [dbo].[Proc_Product_MultiLevel_OrderPrice]
    @CustomerId nvarchar(max) = NULL,
    @strSearch nvarchar(max) = NULL,
    @IsCategorySearch bit = NULL,
    @strMultProCategoryIds nvarchar(max) = NULL,
    @strProCategoryIds nvarchar(max) = NULL,
    @strAndProCategoryIds nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL,
    @IsOrderWhere bigint = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @src nvarchar(max), @f nvarchar(max)
    SET @src = N'(SELECT * FROM View_Product_Customer_OrderPrice WHERE BuyerId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @CustomerId)) + N' AND dbo.fun_isCanSee(ManufacturersId, Id, BuyerId) = 1 AND Id = (SELECT MIN(x.Id) FROM ProductData x WHERE x.AffiliationId = View_Product_Customer_OrderPrice.AffiliationId AND ISNULL(x.Release, 1) = 1 AND ISNULL(x.IsPutaway, 0) = 1)) t'
    SET @f = N'ISNULL(Release, 1) = 1 AND ISNULL(IsPutaway, 0) = 1'
    IF ISNULL(@strSearch, '') <> '' SET @f = @f + N' AND (Name LIKE ' + dbo.fun_QuoteSql(N'%' + @strSearch + N'%') + N' OR ProductCode LIKE ' + dbo.fun_QuoteSql(N'%' + @strSearch + N'%') + N' OR ModelNum LIKE ' + dbo.fun_QuoteSql(N'%' + @strSearch + N'%') + N')'
    IF ISNULL(@IsCategorySearch, 0) = 1 AND ISNULL(@strProCategoryIds, '') <> ''
        SET @f = @f + N' AND EXISTS (SELECT 1 FROM dbo.func_splitid(' + dbo.fun_QuoteSql(@strProCategoryIds) + N', '','') s WHERE s.Id = CONVERT(nvarchar(100), CategoryId) OR CHARINDEX('','' + s.Id + '','', '','' + ISNULL(MultipleCategoryId, '''') + '','') > 0)'
    IF ISNULL(@IsOrderWhere, 0) = 1 SET @f = @f + N' AND ISNULL(IsOrder, 1) = 1'
    EXEC [dbo].[Proc_PageQuery] @Source = @src, @Fields = N'*', @Where = @strWhere, @Filter = @f, @OrderBy = @OrderByFld, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_Product_MultiLevel_OrderPrice_SKU: products of a multi-level agency a customer can see (SKU) with order price
CREATE PROCEDURE [dbo].[Proc_Product_MultiLevel_OrderPrice_SKU]
    @QuarazoDataId nvarchar(max) = NULL,
    @CustomerId nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL,
    @strSearch nvarchar(max) = NULL,
    @IsCategorySearch bit = NULL,
    @strMultProCategoryIds nvarchar(max) = NULL,
    @strProCategoryIds nvarchar(max) = NULL,
    @strAndProCategoryIds nvarchar(max) = NULL,
    @IsOrderWhere bit = NULL,
    @StockRoomId nvarchar(max) = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @src nvarchar(max), @f nvarchar(max)
    SET @src = N'(SELECT * FROM View_Product_Customer_OrderPrice WHERE BuyerId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @CustomerId)) + N' AND dbo.fun_isCanSee(ManufacturersId, Id, BuyerId) = 1) t'
    SET @f = N'ISNULL(Release, 1) = 1 AND ISNULL(IsPutaway, 0) = 1'
    IF ISNULL(@strSearch, '') <> '' SET @f = @f + N' AND (Name LIKE ' + dbo.fun_QuoteSql(N'%' + @strSearch + N'%') + N' OR ProductCode LIKE ' + dbo.fun_QuoteSql(N'%' + @strSearch + N'%') + N' OR ModelNum LIKE ' + dbo.fun_QuoteSql(N'%' + @strSearch + N'%') + N')'
    IF ISNULL(@IsCategorySearch, 0) = 1 AND ISNULL(@strProCategoryIds, '') <> ''
        SET @f = @f + N' AND EXISTS (SELECT 1 FROM dbo.func_splitid(' + dbo.fun_QuoteSql(@strProCategoryIds) + N', '','') s WHERE s.Id = CONVERT(nvarchar(100), CategoryId) OR CHARINDEX('','' + s.Id + '','', '','' + ISNULL(MultipleCategoryId, '''') + '','') > 0)'
    IF ISNULL(@IsOrderWhere, 0) = 1 SET @f = @f + N' AND ISNULL(IsOrder, 1) = 1'
    EXEC [dbo].[Proc_PageQuery] @Source = @src, @Fields = N'*', @Where = @strWhere, @Filter = @f, @OrderBy = @OrderByFld, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_Product_OrderPrice: products a customer can see (one row per SPU) with the customer's order price; search text, category filter, orderable only (@IsOrderWhere)
CREATE PROCEDURE [dbo].[Proc_Product_OrderPrice]
    @CustomerId nvarchar(max) = NULL,
    @strSearch nvarchar(max) = NULL,
    @IsCategorySearch bit = NULL,
    @strMultProCategoryIds nvarchar(max) = NULL,
    @strProCategoryIds nvarchar(max) = NULL,
    @strAndProCategoryIds nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL,
    @IsOrderWhere bigint = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @src nvarchar(max), @f nvarchar(max)
    SET @src = N'(SELECT * FROM View_Product_Customer_OrderPrice WHERE BuyerId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @CustomerId)) + N' AND dbo.fun_isCanSee(ManufacturersId, Id, BuyerId) = 1 AND Id = (SELECT MIN(x.Id) FROM ProductData x WHERE x.AffiliationId = View_Product_Customer_OrderPrice.AffiliationId AND ISNULL(x.Release, 1) = 1 AND ISNULL(x.IsPutaway, 0) = 1)) t'
    SET @f = N'ISNULL(Release, 1) = 1 AND ISNULL(IsPutaway, 0) = 1'
    IF ISNULL(@strSearch, '') <> '' SET @f = @f + N' AND (Name LIKE ' + dbo.fun_QuoteSql(N'%' + @strSearch + N'%') + N' OR ProductCode LIKE ' + dbo.fun_QuoteSql(N'%' + @strSearch + N'%') + N' OR ModelNum LIKE ' + dbo.fun_QuoteSql(N'%' + @strSearch + N'%') + N')'
    IF ISNULL(@IsCategorySearch, 0) = 1 AND ISNULL(@strProCategoryIds, '') <> ''
        SET @f = @f + N' AND EXISTS (SELECT 1 FROM dbo.func_splitid(' + dbo.fun_QuoteSql(@strProCategoryIds) + N', '','') s WHERE s.Id = CONVERT(nvarchar(100), CategoryId) OR CHARINDEX('','' + s.Id + '','', '','' + ISNULL(MultipleCategoryId, '''') + '','') > 0)'
    IF ISNULL(@IsOrderWhere, 0) = 1 SET @f = @f + N' AND ISNULL(IsOrder, 1) = 1'
    EXEC [dbo].[Proc_PageQuery] @Source = @src, @Fields = N'*', @Where = @strWhere, @Filter = @f, @OrderBy = @OrderByFld, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_Product_OrderPrice_SKU: products a customer can see (one row per SKU) with the customer's order price
CREATE PROCEDURE [dbo].[Proc_Product_OrderPrice_SKU]
    @QuarazoDataId nvarchar(max) = NULL,
    @CustomerId nvarchar(max) = NULL,
    @strSearch nvarchar(max) = NULL,
    @IsCategorySearch bit = NULL,
    @strMultProCategoryIds nvarchar(max) = NULL,
    @strProCategoryIds nvarchar(max) = NULL,
    @strAndProCategoryIds nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL,
    @IsOrderWhere bit = NULL,
    @StockRoomId nvarchar(max) = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @src nvarchar(max), @f nvarchar(max)
    SET @src = N'(SELECT * FROM View_Product_Customer_OrderPrice WHERE BuyerId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @CustomerId)) + N' AND dbo.fun_isCanSee(ManufacturersId, Id, BuyerId) = 1) t'
    SET @f = N'ISNULL(Release, 1) = 1 AND ISNULL(IsPutaway, 0) = 1'
    IF ISNULL(@strSearch, '') <> '' SET @f = @f + N' AND (Name LIKE ' + dbo.fun_QuoteSql(N'%' + @strSearch + N'%') + N' OR ProductCode LIKE ' + dbo.fun_QuoteSql(N'%' + @strSearch + N'%') + N' OR ModelNum LIKE ' + dbo.fun_QuoteSql(N'%' + @strSearch + N'%') + N')'
    IF ISNULL(@IsCategorySearch, 0) = 1 AND ISNULL(@strProCategoryIds, '') <> ''
        SET @f = @f + N' AND EXISTS (SELECT 1 FROM dbo.func_splitid(' + dbo.fun_QuoteSql(@strProCategoryIds) + N', '','') s WHERE s.Id = CONVERT(nvarchar(100), CategoryId) OR CHARINDEX('','' + s.Id + '','', '','' + ISNULL(MultipleCategoryId, '''') + '','') > 0)'
    IF ISNULL(@IsOrderWhere, 0) = 1 SET @f = @f + N' AND ISNULL(IsOrder, 1) = 1'
    EXEC [dbo].[Proc_PageQuery] @Source = @src, @Fields = N'*', @Where = @strWhere, @Filter = @f, @OrderBy = @OrderByFld, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_Product_OrderPrice_SKU_Simple: product rows with the customer's order price (condition @ProWhereJson)
CREATE PROCEDURE [dbo].[Proc_Product_OrderPrice_SKU_Simple]
    @ManufacturersId nvarchar(max) = NULL,
    @QuarazoDataId nvarchar(max) = NULL,
    @CustomerId nvarchar(max) = NULL,
    @ProWhereJson nvarchar(max) = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @n int
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = N'BuyerId = ' + dbo.fun_QuoteSql(@CustomerId) + N' AND ISNULL(Release, 1) = 1'
    DECLARE @pw nvarchar(max)
    SET @pw = dbo.fun_ProWhereJsonToSql(@ProWhereJson)
    EXEC [dbo].[Proc_PageQuery] @Source = N'View_Product_Customer_OrderPrice', @Fields = N'*', @Where = @pw, @Filter = @arg1, @OrderBy = @OrderByFld, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @n OUTPUT
END
GO

-- Proc_Product_Output: products for export, filtered by brands, labels, categories, supplier and putaway flag
CREATE PROCEDURE [dbo].[Proc_Product_Output]
    @ManufacturersId nvarchar(max) = NULL,
    @Brandids nvarchar(max) = NULL,
    @Labelids nvarchar(max) = NULL,
    @CategoryIds nvarchar(max) = NULL,
    @SupplierId nvarchar(max) = NULL,
    @IsPutaway nvarchar(max) = NULL,
    @IsLoadingFee bit = NULL,
    @OrderBy nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT v.* FROM View_ProductInfo v
    WHERE v.ManufacturersId = @ManufacturersId AND ISNULL(v.Release, 1) = 1
      AND (ISNULL(@Brandids, '') = '' OR v.BrandId IN (SELECT CONVERT(bigint, Id) FROM dbo.func_splitid(@Brandids, ',')))
      AND (ISNULL(@Labelids, '') = '' OR v.LabelId IN (SELECT CONVERT(bigint, Id) FROM dbo.func_splitid(@Labelids, ',')))
      AND (ISNULL(@CategoryIds, '') = '' OR v.CategoryId IN (SELECT CONVERT(bigint, Id) FROM dbo.func_splitid(@CategoryIds, ',')))
      AND (ISNULL(@SupplierId, '') = '' OR CONVERT(nvarchar(50), v.SupplierId) = @SupplierId)
      AND (ISNULL(@IsPutaway, '') = '' OR CONVERT(nvarchar(10), CONVERT(int, v.IsPutaway)) = @IsPutaway)
    ORDER BY v.OrderIndex DESC, v.CreateTime DESC
END
GO

-- Proc_Product_Output_Supplier: a supplier's products for export
CREATE PROCEDURE [dbo].[Proc_Product_Output_Supplier]
    @Supplier nvarchar(max) = NULL,
    @Brandids nvarchar(max) = NULL,
    @Labelids nvarchar(max) = NULL,
    @CategoryIds nvarchar(max) = NULL,
    @IsPutaway int = NULL,
    @OrderBy nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT v.* FROM View_ProductInfo v
    WHERE CONVERT(nvarchar(50), v.SupplierId) = @Supplier AND ISNULL(v.Release, 1) = 1
      AND (ISNULL(@Brandids, '') = '' OR v.BrandId IN (SELECT CONVERT(bigint, Id) FROM dbo.func_splitid(@Brandids, ',')))
      AND (ISNULL(@Labelids, '') = '' OR v.LabelId IN (SELECT CONVERT(bigint, Id) FROM dbo.func_splitid(@Labelids, ',')))
      AND (ISNULL(@CategoryIds, '') = '' OR v.CategoryId IN (SELECT CONVERT(bigint, Id) FROM dbo.func_splitid(@CategoryIds, ',')))
      AND (@IsPutaway IS NULL OR @IsPutaway < 0 OR CONVERT(int, v.IsPutaway) = @IsPutaway)
    ORDER BY v.OrderIndex DESC, v.CreateTime DESC
END
GO

-- Proc_Product_Push: pushes products to multi-level agencies (adds MultiLevelProduct rows)
CREATE PROCEDURE [dbo].[Proc_Product_Push]
    @ManufacturersId uniqueidentifier = NULL,
    @QuarazoDataId uniqueidentifier = NULL,
    @CustomerId uniqueidentifier = NULL,
    @UserAccount nvarchar(max) = NULL,
    @ProductIds nvarchar(max) = NULL,
    @IsPutaway bit = NULL,
    @IsAgency bit = NULL,
    @IsBathPushAll bit = NULL
AS
BEGIN
    SET NOCOUNT ON
    INSERT INTO MultiLevelProduct (ManuProductId, CustomerId, MarketPrice, CostPrice, Release, State, OrderIndex, IsPutaway)
    SELECT p.Id, c.Id, p.MarketPrice, p.CostPrice, 1, 0, p.OrderIndex, ISNULL(@IsPutaway, 1)
    FROM ProductData p
    CROSS JOIN CustomerData c
    WHERE p.ManufacturersId = @ManufacturersId AND ISNULL(p.Release, 1) = 1
      AND (ISNULL(@IsBathPushAll, 0) = 1 OR CONVERT(nvarchar(100), p.Id) IN (SELECT Id FROM dbo.func_splitid(@ProductIds, ',')))
      AND c.ParentId = @QuarazoDataId AND c.IsMultiLevel = 1 AND (@CustomerId IS NULL OR @CustomerId = '00000000-0000-0000-0000-000000000000' OR c.Id = @CustomerId)
      AND NOT EXISTS (SELECT 1 FROM MultiLevelProduct m WHERE m.ManuProductId = p.Id AND m.CustomerId = c.Id)
END
GO

-- Proc_Product_PutawayAllAgency: puts the products on sale for all agencies of an account
CREATE PROCEDURE [dbo].[Proc_Product_PutawayAllAgency]
    @ManufacturersId nvarchar(max) = NULL,
    @QuarazoDataId nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    UPDATE MultiLevelProduct SET IsPutaway = 1
    WHERE ManuProductId IN (SELECT Id FROM ProductData WHERE ManufacturersId = CONVERT(uniqueidentifier, @ManufacturersId))
      AND CustomerId IN (SELECT Id FROM CustomerData WHERE ParentId = CONVERT(uniqueidentifier, @QuarazoDataId))
END
GO

-- Proc_Product_UpdateCostPrice: sets cost prices from the average price of audited stock-ins
CREATE PROCEDURE [dbo].[Proc_Product_UpdateCostPrice]
    @ManufacturersId nvarchar(max) = NULL,
    @QuarazoDataId nvarchar(max) = NULL,
    @CustomerId nvarchar(max) = NULL,
    @UserAccount nvarchar(max) = NULL,
    @IsUpdateAll bit = NULL,
    @OrderId bigint = NULL,
    @ProductIds nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    UPDATE ProductData SET CostPrice = x.Cost
    FROM ProductData INNER JOIN (SELECT d.ProductId, CASE WHEN SUM(d.Qty) = 0 THEN NULL ELSE SUM(d.Qty * d.Price) / SUM(d.Qty) END AS Cost
                                 FROM StockInDetail d INNER JOIN StockIn si ON si.Id = d.BillId
                                 WHERE si.CustomerId = CONVERT(uniqueidentifier, @QuarazoDataId) AND si.BillStatusId = 2
                                 GROUP BY d.ProductId) x ON x.ProductId = ProductData.Id
    WHERE x.Cost IS NOT NULL AND (ISNULL(@IsUpdateAll, 0) = 1 OR CONVERT(nvarchar(100), ProductData.Id) IN (SELECT Id FROM dbo.func_splitid(@ProductIds, ',')))
    SELECT 1 AS Result
END
GO

-- Proc_Product_UpdateSupplyPrice: sets agencies' supply (cost) price of the listed products from the market price
CREATE PROCEDURE [dbo].[Proc_Product_UpdateSupplyPrice]
    @ManufacturersId uniqueidentifier = NULL,
    @QuarazoDataId uniqueidentifier = NULL,
    @CustomerId uniqueidentifier = NULL,
    @UserAccount nvarchar(max) = NULL,
    @ProductIds nvarchar(max) = NULL,
    @IsAgency bit = NULL,
    @IsBathPushAll bit = NULL
AS
BEGIN
    SET NOCOUNT ON
    UPDATE MultiLevelProduct SET CostPrice = p.MarketPrice
    FROM MultiLevelProduct INNER JOIN ProductData p ON p.Id = MultiLevelProduct.ManuProductId
    WHERE p.ManufacturersId = @ManufacturersId
      AND (ISNULL(@IsBathPushAll, 0) = 1 OR CONVERT(nvarchar(100), p.Id) IN (SELECT Id FROM dbo.func_splitid(@ProductIds, ',')))
END
GO

-- Proc_ProductAttribution_DeleteTemplate: deletes an attribute template with its categories and values
CREATE PROCEDURE [dbo].[Proc_ProductAttribution_DeleteTemplate]
    @QuarazoDataId nvarchar(max) = NULL,
    @TemplateId bigint = NULL
AS
BEGIN
    SET NOCOUNT ON
    DELETE FROM ProductAttributionValue WHERE CategoryId IN (SELECT Id FROM ProductAttributionCategory WHERE TemplateId = @TemplateId)
    DELETE FROM ProductAttributionCategory WHERE TemplateId = @TemplateId
    DELETE FROM ProductAttributionTemplate WHERE Id = @TemplateId AND ManufacturersId = CONVERT(uniqueidentifier, @QuarazoDataId)
    UPDATE ProductCategoryData SET AttributionTemplateId = 0 WHERE AttributionTemplateId = @TemplateId
    SELECT 1 AS Result, N'删除成功' AS Message
END
GO

-- Proc_ProductCategory_InitiSort: renumbers the order of a manufacturer's categories; returns 1
CREATE PROCEDURE [dbo].[Proc_ProductCategory_InitiSort]
    @ManufacturersId uniqueidentifier = NULL,
    @CustomerId uniqueidentifier = NULL,
    @IsAgency bit = NULL,
    @ErrMsg nvarchar(max) = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @id bigint, @n int
    SET @ErrMsg = ''
    SET @n = 0
    SET @id = 0
    WHILE EXISTS (SELECT 1 FROM ProductCategoryData WHERE ManufacturersId = @ManufacturersId AND Id > @id)
    BEGIN
        SELECT TOP 1 @id = Id FROM ProductCategoryData WHERE ManufacturersId = @ManufacturersId AND Id > @id ORDER BY Id
        SET @n = @n + 1
        UPDATE ProductCategoryData SET OrderIndex = @n WHERE Id = @id
    END
    RETURN 1
END
GO

-- Proc_ProductDelValidate: whether a product may be deleted (no orders, no stock); returns 1 when it may, 0 with a message
CREATE PROCEDURE [dbo].[Proc_ProductDelValidate]
    @ProductId bigint = NULL,
    @ErrorInfo nvarchar(max) = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    SET @ErrorInfo = ''
    IF EXISTS (SELECT 1 FROM Order_product_mid op INNER JOIN OrderData o ON o.Id = op.OrderId WHERE op.ProductId = @ProductId AND ISNULL(o.Release, 1) = 1)
    BEGIN
        SET @ErrorInfo = N'商品已有订单，不能删除'
        RETURN 0
    END
    IF EXISTS (SELECT 1 FROM Stock WHERE ProductId = @ProductId AND ISNULL(FactQty, 0) <> 0)
    BEGIN
        SET @ErrorInfo = N'商品还有库存，不能删除'
        RETURN 0
    END
    RETURN 1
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

-- Proc_ProductInfoList_SKUSPU: product list of a manufacturer by SKU (@IsShowSKU = 1) or SPU; @ProWhereJson is the condition, @PorOrderByJson the order
CREATE PROCEDURE [dbo].[Proc_ProductInfoList_SKUSPU]
    @ManufacturersId nvarchar(max) = NULL,
    @QuarazoDataId nvarchar(max) = NULL,
    @CustomerId nvarchar(max) = NULL,
    @IsSupply bit = NULL,
    @IsShowSKU bit = NULL,
    @ProWhereJson nvarchar(max) = NULL,
    @PorOrderByJson nvarchar(max) = NULL,
    @pageIndex int = NULL,
    @pageSize int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @src nvarchar(max), @v nvarchar(max)
    IF EXISTS (SELECT 1 FROM CustomerData WHERE CONVERT(nvarchar(50), Id) = @CustomerId)
        SET @v = N'(SELECT v.* FROM View_Product_Customer_OrderPrice v WHERE v.BuyerId = ' + dbo.fun_QuoteSql(@CustomerId) + N' AND dbo.fun_isCanSee(v.ManufacturersId, v.Id, v.BuyerId) = 1)'
    ELSE
        SET @v = N'(SELECT v.*, dbo.fun_getInventoryStock(v.ManufacturersId, v.CustomerId, v.Id, NULL) AS InventoryCount, dbo.fun_getStockQtyForSale(v.ManufacturersId, v.CustomerId, v.Id, NULL) AS StockQty, CONVERT(nvarchar(max), NULL) AS SpecsName, CONVERT(bit, 1) AS IsOrder FROM View_ProductInfo v)'
    SET @src = CASE WHEN ISNULL(@IsShowSKU, 0) = 1 THEN @v + N' t' ELSE N'(SELECT u.* FROM ' + @v + N' u WHERE u.Id = (SELECT MIN(x.Id) FROM ProductData x WHERE x.AffiliationId = u.AffiliationId AND ISNULL(x.Release, 1) = 1)) t' END
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = N'ManufacturersId = ' + dbo.fun_QuoteSql(@ManufacturersId) + N' AND ISNULL(Release, 1) = 1'
    DECLARE @pw nvarchar(max)
    SET @pw = dbo.fun_ProWhereJsonToSql(@ProWhereJson)
    DECLARE @po nvarchar(max)
    SET @po = dbo.fun_ProOrderByJsonToSql(@PorOrderByJson)
    EXEC [dbo].[Proc_PageQuery] @Source = @src, @Fields = N'*', @Where = @pw, @Filter = @arg1, @OrderBy = @po, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_ProductInfoMultiList_SKUSPU: product list of a multi-level agency by SKU or SPU
CREATE PROCEDURE [dbo].[Proc_ProductInfoMultiList_SKUSPU]
    @ManufacturersId nvarchar(max) = NULL,
    @QuarazoDataId nvarchar(max) = NULL,
    @CustomerId nvarchar(max) = NULL,
    @IsSupply bit = NULL,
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
    SET @src = CASE WHEN ISNULL(@IsShowSKU, 0) = 1 THEN N'(SELECT v.*, dbo.fun_getInventoryStock(v.ManufacturersId, v.CustomerId, v.Id, NULL) AS InventoryCount, dbo.fun_getStockQtyForSale(v.ManufacturersId, v.CustomerId, v.Id, NULL) AS StockQty, CONVERT(nvarchar(max), NULL) AS SpecsName, (SELECT COUNT(1) FROM ProductData sp WHERE sp.AffiliationId = v.AffiliationId AND ISNULL(sp.Release, 1) = 1) AS SpecCount, CONVERT(bit, 1) AS IsOrder FROM View_Product_MultiLevel_OrderPrice v) t' ELSE N'(SELECT v.*, dbo.fun_getInventoryStock(v.ManufacturersId, v.CustomerId, v.Id, NULL) AS InventoryCount, dbo.fun_getStockQtyForSale(v.ManufacturersId, v.CustomerId, v.Id, NULL) AS StockQty, CONVERT(nvarchar(max), NULL) AS SpecsName, (SELECT COUNT(1) FROM ProductData sp WHERE sp.AffiliationId = v.AffiliationId AND ISNULL(sp.Release, 1) = 1) AS SpecCount, CONVERT(bit, 1) AS IsOrder FROM View_Product_MultiLevel_OrderPrice v WHERE v.Id = (SELECT MIN(x.Id) FROM ProductData x WHERE x.AffiliationId = v.AffiliationId)) t' END
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = N'CustomerId = ' + dbo.fun_QuoteSql(@QuarazoDataId) + N' AND ISNULL(Release, 1) = 1'
    DECLARE @pw nvarchar(max)
    SET @pw = dbo.fun_ProWhereJsonToSql(@ProWhereJson)
    DECLARE @po nvarchar(max)
    SET @po = dbo.fun_ProOrderByJsonToSql(@PorOrderByJson)
    EXEC [dbo].[Proc_PageQuery] @Source = @src, @Fields = N'*', @Where = @pw, @Filter = @arg1, @OrderBy = @po, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_ProductList_Distributor: a distributor's own products, one row per SPU
CREATE PROCEDURE [dbo].[Proc_ProductList_Distributor]
    @customerId nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = N'CustomerId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @customerId)) + N' AND ISNULL(Release, 1) = 1'
    DECLARE @arg2 nvarchar(max)
    SET @arg2 = ISNULL(NULLIF(LTRIM(RTRIM(@OrderByFld)), ''), N'OrderIndex DESC, CreateTime DESC')
    EXEC [dbo].[Proc_PageQuery] @Source = N'(SELECT v.* FROM View_ProductInfo v WHERE v.Id = (SELECT MIN(x.Id) FROM ProductData x WHERE x.AffiliationId = v.AffiliationId AND ISNULL(x.Release, 1) = 1)) t', @Fields = N'*', @Where = @strWhere, @Filter = @arg1, @OrderBy = @arg2, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_ProductList_Distributor_SKU: a distributor's own products, one row per SKU
CREATE PROCEDURE [dbo].[Proc_ProductList_Distributor_SKU]
    @customerId nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = N'CustomerId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @customerId)) + N' AND ISNULL(Release, 1) = 1'
    DECLARE @arg2 nvarchar(max)
    SET @arg2 = ISNULL(NULLIF(LTRIM(RTRIM(@OrderByFld)), ''), N'OrderIndex DESC, CreateTime DESC')
    EXEC [dbo].[Proc_PageQuery] @Source = N'View_ProductInfo', @Fields = N'*', @Where = @strWhere, @Filter = @arg1, @OrderBy = @arg2, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_ProductList_Manufactor: a manufacturer's products, one row per SPU (AffiliationId)
CREATE PROCEDURE [dbo].[Proc_ProductList_Manufactor]
    @ManufacturersId nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = N'ManufacturersId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @ManufacturersId)) + N' AND ISNULL(Release, 1) = 1'
    DECLARE @arg2 nvarchar(max)
    SET @arg2 = ISNULL(NULLIF(LTRIM(RTRIM(@OrderByFld)), ''), N'OrderIndex DESC, CreateTime DESC')
    EXEC [dbo].[Proc_PageQuery] @Source = N'(SELECT v.*, dbo.fun_getInventoryStock(v.ManufacturersId, v.CustomerId, v.Id, NULL) AS InventoryCount, dbo.fun_getStockQtyForSale(v.ManufacturersId, v.CustomerId, v.Id, NULL) AS StockQty, CONVERT(nvarchar(max), NULL) AS SpecsName, CONVERT(int, NULL) AS State FROM View_ProductInfo v WHERE v.Id = (SELECT MIN(x.Id) FROM ProductData x WHERE x.AffiliationId = v.AffiliationId AND ISNULL(x.Release, 1) = 1)) t', @Fields = N'*', @Where = @strWhere, @Filter = @arg1, @OrderBy = @arg2, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_ProductList_Manufactor_SKU: a manufacturer's products, one row per SKU
CREATE PROCEDURE [dbo].[Proc_ProductList_Manufactor_SKU]
    @ManufacturersId nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = N'ManufacturersId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @ManufacturersId)) + N' AND ISNULL(Release, 1) = 1'
    DECLARE @arg2 nvarchar(max)
    SET @arg2 = ISNULL(NULLIF(LTRIM(RTRIM(@OrderByFld)), ''), N'OrderIndex DESC, CreateTime DESC')
    EXEC [dbo].[Proc_PageQuery] @Source = N'(SELECT v.*, dbo.fun_getInventoryStock(v.ManufacturersId, v.CustomerId, v.Id, NULL) AS InventoryCount, dbo.fun_getStockQtyForSale(v.ManufacturersId, v.CustomerId, v.Id, NULL) AS StockQty, CONVERT(nvarchar(max), NULL) AS SpecsName, CONVERT(int, NULL) AS State FROM View_ProductInfo v) t', @Fields = N'*', @Where = @strWhere, @Filter = @arg1, @OrderBy = @arg2, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_ProductParentChangeNoticeList: parent product change notices with product fields
CREATE PROCEDURE [dbo].[Proc_ProductParentChangeNoticeList]
    @ManufacturersId nvarchar(max) = NULL,
    @QuarazoDataId nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = N'QuarazoDataId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @QuarazoDataId))
    DECLARE @arg2 nvarchar(max)
    SET @arg2 = ISNULL(NULLIF(LTRIM(RTRIM(@OrderByFld)), ''), N'CreateTime DESC')
    EXEC [dbo].[Proc_PageQuery] @Source = N'(SELECT n.*, p.CustomerId AS ProductCustomerId, p.AffiliationId, p.ProductCode, p.Name, p.ModelNum, p.ImgName FROM ProductParentChangeNotice n INNER JOIN ProductData p ON p.Id = n.ProductId) t', @Fields = N'*', @Where = @strWhere, @Filter = @arg1, @OrderBy = @arg2, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_ProductPrice_AgencyGain: an agency's products with prices (gain view)
CREATE PROCEDURE [dbo].[Proc_ProductPrice_AgencyGain]
    @CustomerId nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = N'CustomerId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @CustomerId)) + N' AND ISNULL(Release, 1) = 1'
    DECLARE @arg2 nvarchar(max)
    SET @arg2 = ISNULL(NULLIF(LTRIM(RTRIM(@OrderByFld)), ''), N'')
    EXEC [dbo].[Proc_PageQuery] @Source = N'View_ProductInfo', @Fields = N'*', @Where = @strWhere, @Filter = @arg1, @OrderBy = @arg2, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_ProductPriceParentChangeResult_CostPrice: parent cost price changes
CREATE PROCEDURE [dbo].[Proc_ProductPriceParentChangeResult_CostPrice]
    @ManufacturersId uniqueidentifier = NULL,
    @QuarazoDataId uniqueidentifier = NULL,
    @CustomerId uniqueidentifier = NULL,
    @ProductId bigint = NULL,
    @OldCostPrice decimal(18,4) = NULL,
    @CostPrice decimal(18,4) = NULL,
    @LevelId bigint = NULL,
    @OldDiscountRatio decimal(18,4) = NULL,
    @OldMultiple decimal(18,4) = NULL
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @n int
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = N'QuarazoDataId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @QuarazoDataId)) + N' AND ISNULL(CostPrice, 0) <> ISNULL(OldCostPrice, 0)'
    EXEC [dbo].[Proc_PageQuery] @Source = N'(SELECT n.*, p.CustomerId AS ProductCustomerId, p.AffiliationId, p.ProductCode, p.Name, p.ModelNum, p.ImgName FROM ProductParentChangeNotice n INNER JOIN ProductData p ON p.Id = n.ProductId) t', @Fields = N'*', @Where = N'', @Filter = @arg1, @OrderBy = N'CreateTime DESC', @PageSize = 0, @PageIndex = 1, @Counts = @n OUTPUT
END
GO

-- Proc_ProductPriceParentChangeResult_MarketPrice: parent market price changes
CREATE PROCEDURE [dbo].[Proc_ProductPriceParentChangeResult_MarketPrice]
    @ManufacturersId uniqueidentifier = NULL,
    @QuarazoDataId uniqueidentifier = NULL,
    @ProductId bigint = NULL,
    @OldMarketPrice decimal(18,4) = NULL,
    @MarketPrice decimal(18,4) = NULL
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @n int
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = N'QuarazoDataId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @QuarazoDataId)) + N' AND ISNULL(MarketPrice, 0) <> ISNULL(OldMarketPrice, 0)'
    EXEC [dbo].[Proc_PageQuery] @Source = N'(SELECT n.*, p.CustomerId AS ProductCustomerId, p.AffiliationId, p.ProductCode, p.Name, p.ModelNum, p.ImgName FROM ProductParentChangeNotice n INNER JOIN ProductData p ON p.Id = n.ProductId) t', @Fields = N'*', @Where = N'', @Filter = @arg1, @OrderBy = N'CreateTime DESC', @PageSize = 0, @PageIndex = 1, @Counts = @n OUTPUT
END
GO

-- Proc_ProductQR_Push: adds product QR records of the listed products for an agency
CREATE PROCEDURE [dbo].[Proc_ProductQR_Push]
    @ManufacturersId uniqueidentifier = NULL,
    @CustomerId uniqueidentifier = NULL,
    @ProductIds nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    INSERT INTO ProductQR (ManufacturersId, AffiliationId, ProductId, CreateTime)
    SELECT @CustomerId, CONVERT(uniqueidentifier, p.AffiliationId), p.Id, GETDATE()
    FROM ProductData p INNER JOIN dbo.func_splitid(@ProductIds, ',') s ON s.Id = CONVERT(nvarchar(100), p.Id)
    WHERE NOT EXISTS (SELECT 1 FROM ProductQR q WHERE q.ProductId = p.Id AND q.ManufacturersId = @CustomerId)
END
GO

-- Proc_ProductSpecData_DeleteUselessSpec: deletes spec rows, values and names of a SPU that no SKU uses any more
CREATE PROCEDURE [dbo].[Proc_ProductSpecData_DeleteUselessSpec]
    @AffiliationId nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    DELETE FROM ProductSpecData WHERE AffiliationId = @AffiliationId AND ProductId NOT IN (SELECT Id FROM ProductData WHERE AffiliationId = @AffiliationId)
    DELETE FROM ProductSpecValue WHERE AffiliationId = @AffiliationId AND Id NOT IN (SELECT SpecValueId FROM ProductSpecData WHERE AffiliationId = @AffiliationId AND SpecValueId IS NOT NULL)
    DELETE FROM ProductSpecName WHERE AffiliationId = @AffiliationId AND Id NOT IN (SELECT SpecNameId FROM ProductSpecData WHERE AffiliationId = @AffiliationId AND SpecNameId IS NOT NULL)
END
GO

-- Proc_Promotion_ActivityAnalysis: orders and money per promotion activity
CREATE PROCEDURE [dbo].[Proc_Promotion_ActivityAnalysis]
    @Operate nvarchar(max) = NULL,
    @QuarazoDataId uniqueidentifier = NULL,
    @Query nvarchar(max) = NULL,
    @StartTime datetime = NULL,
    @EndTime datetime = NULL,
    @PromotionType int = NULL,
    @AreaIds nvarchar(max) = NULL,
    @PageIndex int = NULL,
    @PageCount int = NULL,
    @SortField nvarchar(max) = NULL,
    @OrderBy nvarchar(max) = NULL,
    @DataCount int = NULL OUTPUT,
    @ErrorInfo nvarchar(max) = NULL OUTPUT,
    @CustomerLevelId bigint = NULL,
    @Category int = NULL
AS
BEGIN
    SET NOCOUNT ON
    SET @ErrorInfo = ''
    SELECT @DataCount = COUNT(1) FROM PromotionMainData m WHERE m.ManufacturersId = @QuarazoDataId
    SELECT ROW_NUMBER() OVER (ORDER BY m.CreateTime DESC) AS NO, CONVERT(nvarchar(50), m.Id) AS PromotionNo, m.Name AS PromotionName, m.BeginTime, m.EndTime, m.CreateTime,
           (SELECT COUNT(DISTINCT op.OrderId) FROM Order_product_mid op INNER JOIN PromotionData pd ON pd.Id = op.PromotionId WHERE pd.PromotionMainId = m.Id) AS OrderNum,
           ISNULL((SELECT SUM(op.OldPrice * op.OrderCount) FROM Order_product_mid op INNER JOIN PromotionData pd ON pd.Id = op.PromotionId WHERE pd.PromotionMainId = m.Id), 0) AS OldSumPrice,
           ISNULL((SELECT SUM(op.Price * op.OrderCount) FROM Order_product_mid op INNER JOIN PromotionData pd ON pd.Id = op.PromotionId WHERE pd.PromotionMainId = m.Id), 0) AS NewSumPrice
    FROM PromotionMainData m
    WHERE m.ManufacturersId = @QuarazoDataId
END
GO

-- Proc_Promotion_CustomerAnalysis: promotion benefit per customer of the period
CREATE PROCEDURE [dbo].[Proc_Promotion_CustomerAnalysis]
    @Operate nvarchar(max) = NULL,
    @DataCount int = NULL OUTPUT,
    @ErrorInfo nvarchar(max) = NULL OUTPUT,
    @QuarazoDataId uniqueidentifier = NULL,
    @StartTime datetime = NULL,
    @EndTime datetime = NULL,
    @AreaIds nvarchar(max) = NULL,
    @CustomerLevelId bigint = NULL,
    @QuarazoStaffIds nvarchar(max) = NULL,
    @OrderState int = NULL,
    @PaymentState int = NULL,
    @CustomerId uniqueidentifier = NULL,
    @PageIndex int = NULL,
    @PageCount int = NULL,
    @SortField nvarchar(max) = NULL,
    @OrderBy nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    SET @ErrorInfo = ''
    SELECT @DataCount = COUNT(DISTINCT o.CustomerId) FROM OrderData o WHERE o.ManufacturersId = @QuarazoDataId AND o.CreateTime BETWEEN @StartTime AND @EndTime
    SELECT ROW_NUMBER() OVER (ORDER BY SUM(o.NewSumPrice) DESC) AS NO, MAX(c.CustomerName) AS CustomerName, MAX(c.LinkmanName) AS LinkmanName, COUNT(1) AS OrderVolume,
           SUM(o.OldSumPrice) AS ReceivableMoney, SUM(ISNULL(o.OldSumPrice, 0) - ISNULL(o.NewSumPrice, 0)) AS BenefitMoney, SUM(o.CouponPrice) AS CouponPrice
    FROM OrderData o LEFT JOIN CustomerData c ON c.Id = o.CustomerId
    WHERE o.ManufacturersId = @QuarazoDataId AND o.CreateTime BETWEEN @StartTime AND @EndTime AND ISNULL(o.Release, 1) = 1
    GROUP BY o.CustomerId
END
GO

-- Proc_Promotion_DataOverview: promotion overview of the period
CREATE PROCEDURE [dbo].[Proc_Promotion_DataOverview]
    @Operate nvarchar(max) = NULL,
    @DataCount int = NULL OUTPUT,
    @ErrorInfo nvarchar(max) = NULL OUTPUT,
    @QuarazoDataId uniqueidentifier = NULL,
    @StartTime datetime = NULL,
    @EndTime datetime = NULL,
    @FilterType int = NULL,
    @GroupType int = NULL,
    @PageIndex int = NULL,
    @PageCount int = NULL
AS
BEGIN
    SET NOCOUNT ON
    SET @ErrorInfo = ''
    SET @DataCount = 1
    SELECT COUNT(1) AS ActivityOrderVolume, ISNULL(SUM(o.NewSumPrice), 0) AS ActivityOrderMoney, ISNULL(SUM(ISNULL(o.OldSumPrice, 0) - ISNULL(o.NewSumPrice, 0)), 0) AS ActivityDiscountMoney,
           ISNULL(SUM(o.OldSumPrice), 0) AS OldOrderMoney, ISNULL(SUM(o.NewSumPrice), 0) AS OrderMoney, COUNT(1) AS OrderVolume,
           CONVERT(nvarchar(10), MIN(o.CreateTime), 120) AS CreateTime
    FROM OrderData o
    WHERE o.ManufacturersId = @QuarazoDataId AND o.CreateTime BETWEEN @StartTime AND @EndTime AND ISNULL(o.Release, 1) = 1
END
GO

-- Proc_Promotion_OrderAnalysis: orders of the period with their promotion benefit
CREATE PROCEDURE [dbo].[Proc_Promotion_OrderAnalysis]
    @Operate nvarchar(max) = NULL,
    @DataCount int = NULL OUTPUT,
    @ErrorInfo nvarchar(max) = NULL OUTPUT,
    @QuarazoDataId uniqueidentifier = NULL,
    @StartTime datetime = NULL,
    @EndTime datetime = NULL,
    @AreaIds nvarchar(max) = NULL,
    @CustomerLevelId bigint = NULL,
    @QuarazoStaffIds nvarchar(max) = NULL,
    @OrderState int = NULL,
    @PaymentState int = NULL,
    @CustomerId uniqueidentifier = NULL,
    @PageIndex int = NULL,
    @PageCount int = NULL,
    @SortField nvarchar(max) = NULL,
    @OrderBy nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    SET @ErrorInfo = ''
    SELECT @DataCount = COUNT(1) FROM OrderData o WHERE o.ManufacturersId = @QuarazoDataId AND o.CreateTime BETWEEN @StartTime AND @EndTime AND ISNULL(o.Release, 1) = 1
    SELECT * FROM (
        SELECT ROW_NUMBER() OVER (ORDER BY o.CreateTime DESC) AS NO, o.OrderNo, o.CreateTime, o.PaymentState, o.OrderState, c.CustomerName, c.LinkmanName, o.SalesName,
               o.OldSumPrice AS ReceivableMoney, o.NewSumPrice, ISNULL(o.OldSumPrice, 0) - ISNULL(o.NewSumPrice, 0) AS BenefitMoney, o.CouponPrice, o.SpecialPrice, o.PrivilegePrice AS AllDiscount
        FROM OrderData o LEFT JOIN CustomerData c ON c.Id = o.CustomerId
        WHERE o.ManufacturersId = @QuarazoDataId AND o.CreateTime BETWEEN @StartTime AND @EndTime AND ISNULL(o.Release, 1) = 1) x
    WHERE ISNULL(@PageCount, 0) <= 0 OR NO BETWEEN (ISNULL(@PageIndex, 1) - 1) * @PageCount + 1 AND ISNULL(@PageIndex, 1) * @PageCount
    ORDER BY NO
END
GO

-- Proc_Promotion_ProductAnalysis: sales and promotion benefit per product of the period
CREATE PROCEDURE [dbo].[Proc_Promotion_ProductAnalysis]
    @Operate nvarchar(max) = NULL,
    @DataCount int = NULL OUTPUT,
    @ErrorInfo nvarchar(max) = NULL OUTPUT,
    @QuarazoDataId uniqueidentifier = NULL,
    @StartTime datetime = NULL,
    @EndTime datetime = NULL,
    @AreaIds nvarchar(max) = NULL,
    @CustomerLevelId bigint = NULL,
    @CategoryWhere nvarchar(max) = NULL,
    @BrandId bigint = NULL,
    @LabelId bigint = NULL,
    @CustomerId uniqueidentifier = NULL,
    @PageIndex int = NULL,
    @PageCount int = NULL,
    @SortField nvarchar(max) = NULL,
    @OrderBy nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    SET @ErrorInfo = ''
    SELECT @DataCount = COUNT(DISTINCT op.ProductId) FROM Order_product_mid op INNER JOIN OrderData o ON o.Id = op.OrderId WHERE o.ManufacturersId = @QuarazoDataId AND o.CreateTime BETWEEN @StartTime AND @EndTime
    SELECT ROW_NUMBER() OVER (ORDER BY SUM(op.Price * op.OrderCount) DESC) AS NO, MAX(p.Name) AS ProductName, MAX(p.ProductCode) AS ProductCode, MAX(p.ModelNum) AS ModelNum,
           SUM(op.OrderCount) AS ProductSalesVolume, SUM(CASE WHEN op.PromotionId IS NOT NULL AND op.PromotionId <> 0 THEN op.OrderCount ELSE 0 END) AS ActivitySalesVolume,
           SUM(op.Price * op.OrderCount) AS ProductMoney, SUM((ISNULL(op.OldPrice, op.Price) - op.Price) * op.OrderCount) AS BenefitMoney
    FROM Order_product_mid op INNER JOIN OrderData o ON o.Id = op.OrderId LEFT JOIN ProductData p ON p.Id = op.ProductId
    WHERE o.ManufacturersId = @QuarazoDataId AND o.CreateTime BETWEEN @StartTime AND @EndTime AND ISNULL(o.Release, 1) = 1
    GROUP BY op.ProductId
END
GO

-- Proc_Promotion_TypeAnalysis: orders and money per promotion type
CREATE PROCEDURE [dbo].[Proc_Promotion_TypeAnalysis]
    @Operate nvarchar(max) = NULL,
    @QuarazoDataId uniqueidentifier = NULL,
    @StartTime datetime = NULL,
    @EndTime datetime = NULL,
    @PromotionType int = NULL,
    @AreaIds nvarchar(max) = NULL,
    @PageIndex int = NULL,
    @PageCount int = NULL,
    @SortField nvarchar(max) = NULL,
    @OrderBy nvarchar(max) = NULL,
    @DataCount int = NULL OUTPUT,
    @ErrorInfo nvarchar(max) = NULL OUTPUT,
    @CustomerLevelId bigint = NULL,
    @Category int = NULL
AS
BEGIN
    SET NOCOUNT ON
    SET @ErrorInfo = ''
    SELECT @DataCount = COUNT(DISTINCT pd.SalesType) FROM PromotionData pd WHERE pd.ManufacturersId = @QuarazoDataId
    SELECT ROW_NUMBER() OVER (ORDER BY pd.SalesType) AS NO, pd.SalesType, pd.Category, COUNT(DISTINCT pd.Id) AS ActivityTypeNum,
           COUNT(DISTINCT op.OrderId) AS OrderNum, COUNT(DISTINCT o.CustomerId) AS OrderCustomerNum,
           ISNULL(SUM(op.OldPrice * op.OrderCount), 0) AS OldSumPrice, ISNULL(SUM(op.Price * op.OrderCount), 0) AS NewSumPrice, pd.SalesType AS PromotionRule
    FROM PromotionData pd
    LEFT JOIN Order_product_mid op ON op.PromotionId = pd.Id
    LEFT JOIN OrderData o ON o.Id = op.OrderId
    WHERE pd.ManufacturersId = @QuarazoDataId
    GROUP BY pd.SalesType, pd.Category
END
GO

-- Proc_PurchaseIntransitQtyTotal: purchased quantity of a product not yet stocked in
CREATE PROCEDURE [dbo].[Proc_PurchaseIntransitQtyTotal]
    @ManufacturersId uniqueidentifier = NULL,
    @CustomerId uniqueidentifier = NULL,
    @ProductId bigint = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT ISNULL(SUM(d.MinUnitQty), 0) - ISNULL((SELECT SUM(sd.Qty) FROM StockInDetail sd INNER JOIN StockIn si ON si.Id = sd.BillId
                                                  WHERE sd.ProductId = @ProductId AND si.CustomerId = @CustomerId AND si.BillStatusId = 2 AND si.OrderId IN (SELECT po.Id FROM PurchaseOrders po WHERE po.CustomerId = @CustomerId)), 0) AS PurchaseIntransitQty
    FROM PurchaseOrdersDetail d INNER JOIN PurchaseOrders po ON po.Id = d.POId
    WHERE po.CustomerId = @CustomerId AND d.ProductId = @ProductId AND ISNULL(po.Release, 1) = 1
END
GO

-- Proc_PurchaseOrdersDataTotal: purchase order lines with totals
CREATE PROCEDURE [dbo].[Proc_PurchaseOrdersDataTotal]
    @strWhere nvarchar(max) = NULL,
    @sqlOrderBy nvarchar(max) = NULL,
    @pageIndex int = NULL,
    @pageSize int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = ISNULL(NULLIF(LTRIM(RTRIM(@sqlOrderBy)), ''), N'')
    EXEC [dbo].[Proc_PageQuery] @Source = N'View_PurchaseOrdersDetail', @Fields = N'*', @Where = @strWhere, @Filter = N'', @OrderBy = @arg1, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_PurchaseOrdersReturnProduct: purchased products of a supplier that can be returned
CREATE PROCEDURE [dbo].[Proc_PurchaseOrdersReturnProduct]
    @ManufacturersId uniqueidentifier = NULL,
    @CustomerId uniqueidentifier = NULL,
    @SupplierId uniqueidentifier = NULL,
    @strWhere nvarchar(max) = NULL,
    @sqlOrderBy nvarchar(max) = NULL,
    @pageIndex int = NULL,
    @pageSize int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = N'ManufacturersId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @ManufacturersId)) + N' AND SupplierId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @SupplierId))
    DECLARE @arg2 nvarchar(max)
    SET @arg2 = ISNULL(NULLIF(LTRIM(RTRIM(@sqlOrderBy)), ''), N'')
    EXEC [dbo].[Proc_PageQuery] @Source = N'View_PurchaseOrdersDetail', @Fields = N'*', @Where = @strWhere, @Filter = @arg1, @OrderBy = @arg2, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_Report_Order: orders of a period for the report
CREATE PROCEDURE [dbo].[Proc_Report_Order]
    @QuarazoDataId nvarchar(max) = NULL,
    @BeginDate nvarchar(max) = NULL,
    @EndDate nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL,
    @strCustomerWhere nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @sql nvarchar(max), @w nvarchar(max)
    SET @w = LTRIM(RTRIM(ISNULL(@strWhere, '')))
    IF LOWER(LEFT(@w, 4)) = 'and ' SET @w = SUBSTRING(@w, 5, LEN(@w))
    IF @w = '' SET @w = '1=1'
    SET @sql = N'SELECT * FROM View_Order WHERE ManufacturersId = ' + dbo.fun_QuoteSql(@QuarazoDataId) + N' AND CreateTime >= ' + dbo.fun_QuoteSql(@BeginDate) + N' AND CreateTime < ' + dbo.fun_QuoteSql(@EndDate) + N' AND ' + @w + N' ORDER BY CreateTime'
    EXEC (@sql)
END
GO

-- Proc_Report_Product: ordered quantity and money per product of a period
CREATE PROCEDURE [dbo].[Proc_Report_Product]
    @QuarazoDataId nvarchar(max) = NULL,
    @BeginDate nvarchar(max) = NULL,
    @EndDate nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @sql nvarchar(max), @w nvarchar(max)
    SET @w = LTRIM(RTRIM(ISNULL(@strWhere, '')))
    IF LOWER(LEFT(@w, 4)) = 'and ' SET @w = SUBSTRING(@w, 5, LEN(@w))
    IF @w = '' SET @w = '1=1'
    SET @sql = N'SELECT ProductId, MAX(ProductName) AS ProductName, MAX(ProductCode) AS ProductCode, MAX(ModelNum) AS ModelNum, SUM(OrderCount) AS OrderCount, SUM(Price * OrderCount) AS OrderMoney
                 FROM View_OrderProductMid_Order WHERE ManufacturersId = ' + dbo.fun_QuoteSql(@QuarazoDataId) + N' AND CreateTime >= ' + dbo.fun_QuoteSql(@BeginDate) + N' AND CreateTime < ' + dbo.fun_QuoteSql(@EndDate) + N' AND ' + @w + N' GROUP BY ProductId'
    EXEC (@sql)
END
GO

-- Proc_Report_Stock: stock per product for the report
CREATE PROCEDURE [dbo].[Proc_Report_Stock]
    @QuarazoDataId nvarchar(max) = NULL,
    @BeginDate nvarchar(max) = NULL,
    @EndDate nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT p.Id AS ProductId, p.Name AS ProductName, p.ProductCode, p.ModelNum, ISNULL(SUM(s.StockQty), 0) AS StockQty, ISNULL(SUM(s.FactQty), 0) AS FactQty
    FROM ProductData p LEFT JOIN Stock s ON s.ProductId = p.Id AND s.CustomerId = CONVERT(uniqueidentifier, @QuarazoDataId)
    WHERE p.ManufacturersId = CONVERT(uniqueidentifier, @QuarazoDataId) AND ISNULL(p.Release, 1) = 1
    GROUP BY p.Id, p.Name, p.ProductCode, p.ModelNum
END
GO

-- Proc_ReportGetStock: stock rows of the listed products of a holder
CREATE PROCEDURE [dbo].[Proc_ReportGetStock]
    @ManufacturersId nvarchar(max) = NULL,
    @QuarazoDataId nvarchar(max) = NULL,
    @ProductIds nvarchar(max) = NULL,
    @Wheres nvarchar(max) = NULL,
    @OrderBys nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT s.*, p.Name AS ProductName, p.ProductCode, p.ModelNum, p.ImgName, r.RoomName AS StockRoomName
    FROM Stock s INNER JOIN ProductData p ON p.Id = s.ProductId LEFT JOIN StockRoom r ON r.Id = s.RoomId
    WHERE s.CustomerId = CONVERT(uniqueidentifier, @QuarazoDataId)
      AND (ISNULL(@ProductIds, '') = '' OR CONVERT(nvarchar(100), s.ProductId) IN (SELECT Id FROM dbo.func_splitid(@ProductIds, ',')))
END
GO

-- Proc_ReturnBill_NotOrderProductList: products that may be returned without an order
CREATE PROCEDURE [dbo].[Proc_ReturnBill_NotOrderProductList]
    @QuarazoDataId nvarchar(max) = NULL,
    @CustomerId nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL,
    @StockRoomId nvarchar(max) = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = N'ManufacturersId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @QuarazoDataId)) + N' AND ISNULL(Release, 1) = 1'
    DECLARE @arg2 nvarchar(max)
    SET @arg2 = ISNULL(NULLIF(LTRIM(RTRIM(@OrderByFld)), ''), N'')
    EXEC [dbo].[Proc_PageQuery] @Source = N'View_ProductInfo', @Fields = N'*', @Where = @strWhere, @Filter = @arg1, @OrderBy = @arg2, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_ReturnBill_NotOrderProductList_MultiLevel: products of a multi-level agency that may be returned without an order
CREATE PROCEDURE [dbo].[Proc_ReturnBill_NotOrderProductList_MultiLevel]
    @QuarazoDataId nvarchar(max) = NULL,
    @CustomerId nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL,
    @StockRoomId nvarchar(max) = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = N'CustomerId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @QuarazoDataId)) + N' AND ISNULL(Release, 1) = 1'
    DECLARE @arg2 nvarchar(max)
    SET @arg2 = ISNULL(NULLIF(LTRIM(RTRIM(@OrderByFld)), ''), N'')
    EXEC [dbo].[Proc_PageQuery] @Source = N'View_Product_MultiLevel_OrderPrice', @Fields = N'*', @Where = @strWhere, @Filter = @arg1, @OrderBy = @arg2, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_ReturnBill_OrderProductList: order lines of a customer that can be returned
CREATE PROCEDURE [dbo].[Proc_ReturnBill_OrderProductList]
    @ManufacturersId uniqueidentifier = NULL,
    @QuarazoDataId uniqueidentifier = NULL,
    @CustomerId uniqueidentifier = NULL,
    @Where nvarchar(max) = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = N'CustomerId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @CustomerId)) + N' AND OrderState >= 0'
    DECLARE @arg2 nvarchar(max)
    SET @arg2 = ISNULL(NULLIF(LTRIM(RTRIM(@OrderByFld)), ''), N'')
    EXEC [dbo].[Proc_PageQuery] @Source = N'View_OrderDetail', @Fields = N'*', @Where = @Where, @Filter = @arg1, @OrderBy = @arg2, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_ReturnBill_OrderProductSummary: a customer's ordered quantities per product
CREATE PROCEDURE [dbo].[Proc_ReturnBill_OrderProductSummary]
    @QuarazoDataId nvarchar(max) = NULL,
    @CustomerId nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = N'CustomerId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @CustomerId))
    DECLARE @arg2 nvarchar(max)
    SET @arg2 = ISNULL(NULLIF(LTRIM(RTRIM(@OrderByFld)), ''), N'')
    EXEC [dbo].[Proc_PageQuery] @Source = N'(SELECT ProductId, ProductCode, ProductName, ModelNum, CustomerId, ManufacturersId, SUM(OrderCount) AS OrderCount FROM View_OrderDetail GROUP BY ProductId, ProductCode, ProductName, ModelNum, CustomerId, ManufacturersId) t', @Fields = N'*', @Where = @strWhere, @Filter = @arg1, @OrderBy = @arg2, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_ReturnPoProductStockOutQty: returned quantity of a product in purchase returns
CREATE PROCEDURE [dbo].[Proc_ReturnPoProductStockOutQty]
    @ManufacturersId uniqueidentifier = NULL,
    @CustomerId uniqueidentifier = NULL,
    @ReturnId bigint = NULL,
    @ProductId bigint = NULL,
    @Flag int = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT ISNULL(SUM(d.Qty), 0) AS Qty
    FROM ReturnPurchaseOrdersDetail d INNER JOIN ReturnPurchaseOrders r ON r.Id = d.ReturnId
    WHERE r.ManufacturersId = @ManufacturersId AND d.ProductId = @ProductId AND (ISNULL(@ReturnId, 0) = 0 OR d.ReturnId = @ReturnId)
END
GO

-- Proc_SalesPresell_Data: order figures of a pre-sale activity
CREATE PROCEDURE [dbo].[Proc_SalesPresell_Data]
    @SalesPresellId nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT sp.Id AS SalesPresellId, COUNT(DISTINCT o.Id) AS OrderQty, COUNT(DISTINCT o.CustomerId) AS UseCustomerCount,
           ISNULL(SUM(op.OrderCount), 0) AS UseOrderProductCount, ISNULL(SUM(op.Price * op.OrderCount), 0) AS UseOrderProductAmount
    FROM SalesPresell sp
    LEFT JOIN Order_product_mid op ON op.SalesPresellId = sp.Id
    LEFT JOIN OrderData o ON o.Id = op.OrderId AND ISNULL(o.Release, 1) = 1
    WHERE CONVERT(nvarchar(50), sp.Id) = @SalesPresellId
    GROUP BY sp.Id
END
GO

-- Proc_SalesPresellData_Across: order figures of a cross-level pre-sale per customer
CREATE PROCEDURE [dbo].[Proc_SalesPresellData_Across]
    @ManufacturersId nvarchar(max) = NULL,
    @SalesPresellId nvarchar(max) = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @src nvarchar(max)
    SET @src = N'(SELECT o.CustomerId, c.CustomerName, COUNT(DISTINCT o.Id) AS OrderQty, SUM(op.OrderCount) AS UseOrderProductCount, SUM(op.Price * op.OrderCount) AS UseOrderProductAmount
                 FROM Order_product_mid op INNER JOIN OrderData o ON o.Id = op.OrderId LEFT JOIN CustomerData c ON c.Id = o.CustomerId
                 WHERE CONVERT(nvarchar(50), op.SalesPresellId) = ' + dbo.fun_QuoteSql(@SalesPresellId) + N' GROUP BY o.CustomerId, c.CustomerName) t'
    EXEC [dbo].[Proc_PageQuery] @Source = @src, @Fields = N'*', @Where = N'', @Filter = N'', @OrderBy = @OrderByFld, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_SalesPresellMultiLevelProduct: products on pre-sale of a multi-level agency
CREATE PROCEDURE [dbo].[Proc_SalesPresellMultiLevelProduct]
    @QuarazoDataId nvarchar(max) = NULL,
    @CustomerId nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = ISNULL(NULLIF(LTRIM(RTRIM(@OrderByFld)), ''), N'')
    DECLARE @src nvarchar(max)
    SET @src = N'(SELECT v.*, sp.Id AS SpId, sp.Type AS PresellType, sp.State AS PresellState, sp.OrderIndex AS PresellOrderIndex, sp.UpdateTime AS PresellUpdateTime, sp.StartTime AS PresellStartTime, sp.EndTime AS PresellEndTime, sp.Title AS PresellTitle FROM View_Product_Customer_OrderPrice v INNER JOIN SalesPresell sp ON sp.ProductId = v.Id WHERE v.BuyerId = ' + dbo.fun_QuoteSql(@CustomerId) + N' AND ISNULL(sp.State, 0) >= 0) t'
    EXEC [dbo].[Proc_PageQuery] @Source = @src, @Fields = N'*', @Where = @strWhere, @Filter = N'ISNULL(Release, 1) = 1', @OrderBy = @arg1, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_SalesPresellMultiLevelProduct_Count: number of pre-sale products of a multi-level agency
CREATE PROCEDURE [dbo].[Proc_SalesPresellMultiLevelProduct_Count]
    @QuarazoDataId nvarchar(max) = NULL,
    @CustomerId nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @n int
    SET @n = 0
    DECLARE @sql nvarchar(max), @w nvarchar(max)
    SET @w = LTRIM(RTRIM(ISNULL(@strWhere, '')))
    IF LOWER(LEFT(@w, 4)) = 'and ' SET @w = SUBSTRING(@w, 5, LEN(@w))
    IF @w = '' SET @w = '1=1'
    SET @sql = N'SELECT @c = COUNT(1) FROM (SELECT v.*, sp.Id AS SpId, sp.Type AS PresellType, sp.State AS PresellState FROM View_Product_Customer_OrderPrice v INNER JOIN SalesPresell sp ON sp.ProductId = v.Id WHERE v.BuyerId = ' + dbo.fun_QuoteSql(@CustomerId) + N' AND ISNULL(sp.State, 0) >= 0) t WHERE ' + @w
    EXEC sp_executesql @sql, N'@c int OUTPUT', @c = @n OUTPUT
    SELECT @n AS Counts
END
GO

-- Proc_SalesPresellProduct: products on pre-sale that a customer can order
CREATE PROCEDURE [dbo].[Proc_SalesPresellProduct]
    @QuarazoDataId nvarchar(max) = NULL,
    @CustomerId nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = ISNULL(NULLIF(LTRIM(RTRIM(@OrderByFld)), ''), N'')
    DECLARE @src nvarchar(max)
    SET @src = N'(SELECT v.*, sp.Id AS SpId, sp.Type AS PresellType, sp.State AS PresellState, sp.OrderIndex AS PresellOrderIndex, sp.UpdateTime AS PresellUpdateTime, sp.StartTime AS PresellStartTime, sp.EndTime AS PresellEndTime, sp.Title AS PresellTitle FROM View_Product_Customer_OrderPrice v INNER JOIN SalesPresell sp ON sp.ProductId = v.Id WHERE v.BuyerId = ' + dbo.fun_QuoteSql(@CustomerId) + N' AND ISNULL(sp.State, 0) >= 0) t'
    EXEC [dbo].[Proc_PageQuery] @Source = @src, @Fields = N'*', @Where = @strWhere, @Filter = N'ISNULL(Release, 1) = 1', @OrderBy = @arg1, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_SalesPresellProduct_Count: number of pre-sale products
CREATE PROCEDURE [dbo].[Proc_SalesPresellProduct_Count]
    @QuarazoDataId nvarchar(max) = NULL,
    @CustomerId nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @n int
    SET @n = 0
    DECLARE @sql nvarchar(max), @w nvarchar(max)
    SET @w = LTRIM(RTRIM(ISNULL(@strWhere, '')))
    IF LOWER(LEFT(@w, 4)) = 'and ' SET @w = SUBSTRING(@w, 5, LEN(@w))
    IF @w = '' SET @w = '1=1'
    SET @sql = N'SELECT @c = COUNT(1) FROM (SELECT v.*, sp.Id AS SpId, sp.Type AS PresellType, sp.State AS PresellState FROM View_Product_Customer_OrderPrice v INNER JOIN SalesPresell sp ON sp.ProductId = v.Id WHERE v.BuyerId = ' + dbo.fun_QuoteSql(@CustomerId) + N' AND ISNULL(sp.State, 0) >= 0) t WHERE ' + @w
    EXEC sp_executesql @sql, N'@c int OUTPUT', @c = @n OUTPUT
    SELECT @n AS Counts
END
GO

-- Proc_SalesProfitMultiLevelProductTotal: sales profit per product of a multi-level agency
CREATE PROCEDURE [dbo].[Proc_SalesProfitMultiLevelProductTotal]
    @whereSql nvarchar(max) = NULL,
    @Orderby nvarchar(max) = NULL,
    @Ordertype nvarchar(max) = NULL,
    @staffId uniqueidentifier = NULL,
    @quarazoDataId uniqueidentifier = NULL,
    @customerId uniqueidentifier = NULL,
    @pageIndex int = NULL,
    @pageSize int = NULL,
    @Counts int = NULL OUTPUT,
    @orderProductSum int = NULL OUTPUT,
    @orderPriceSum decimal(18,4) = NULL OUTPUT,
    @orderCostMoney decimal(18,4) = NULL OUTPUT,
    @orderTotalProfit decimal(18,4) = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @sql nvarchar(max), @w nvarchar(max)
    SET @w = LTRIM(RTRIM(ISNULL(@whereSql, '')))
    IF LOWER(LEFT(@w, 4)) = 'and ' SET @w = SUBSTRING(@w, 5, LEN(@w))
    IF @w = '' SET @w = '1=1'
    CREATE TABLE #p (ProductId bigint, ProductName nvarchar(200), ProductSpec nvarchar(500), ModelNum nvarchar(200), ProductCode nvarchar(200), SaleCount decimal(18, 2), SaleMoney decimal(18, 2), PoMoney decimal(18, 2), SaleProfit decimal(18, 2))
    SET @sql = N'INSERT INTO #p SELECT op.ProductId, MAX(p.Name), MAX(op.CustomSpecs), MAX(p.ModelNum), MAX(p.ProductCode), SUM(op.OrderCount), SUM(op.Price * op.OrderCount), SUM(ISNULL(p.CostPrice, 0) * op.OrderCount), SUM((op.Price - ISNULL(p.CostPrice, 0)) * op.OrderCount)
                 FROM Order_product_mid op INNER JOIN OrderData o ON o.Id = op.OrderId LEFT JOIN ProductData p ON p.Id = op.ProductId
                 WHERE o.ManufacturersId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(50), @quarazoDataId)) + N' AND ' + @w + N' GROUP BY op.ProductId'
    EXEC (@sql)
    SELECT @Counts = COUNT(1), @orderProductSum = ISNULL(SUM(SaleCount), 0), @orderPriceSum = ISNULL(SUM(SaleMoney), 0), @orderCostMoney = ISNULL(SUM(PoMoney), 0), @orderTotalProfit = ISNULL(SUM(SaleProfit), 0) FROM #p
    SELECT * FROM (SELECT ROW_NUMBER() OVER (ORDER BY SaleMoney DESC) AS RowNumber, ProductId, ProductName, ProductSpec, ModelNum, ProductCode, SaleCount, SaleMoney, PoMoney, SaleProfit,
                   CASE WHEN PoMoney = 0 THEN 0 ELSE SaleProfit / PoMoney END AS SaleProfitRate, CASE WHEN SaleMoney = 0 THEN 0 ELSE SaleProfit / SaleMoney END AS SaleProfitMoneyRate FROM #p) x
    WHERE ISNULL(@pageSize, 0) <= 0 OR RowNumber BETWEEN (ISNULL(@pageIndex, 1) - 1) * @pageSize + 1 AND ISNULL(@pageIndex, 1) * @pageSize
    ORDER BY RowNumber
    DROP TABLE #p
END
GO

-- Proc_SalesProfitTotal: sales, purchase cost and profit per product (condition @whereSql on OrderData o / Order_product_mid op), totals in the outputs
CREATE PROCEDURE [dbo].[Proc_SalesProfitTotal]
    @whereSql nvarchar(max) = NULL,
    @Orderby nvarchar(max) = NULL,
    @Ordertype nvarchar(max) = NULL,
    @staffId uniqueidentifier = NULL,
    @quarazoDataId uniqueidentifier = NULL,
    @customerId uniqueidentifier = NULL,
    @pageIndex int = NULL,
    @pageSize int = NULL,
    @sfAgency nvarchar(max) = NULL,
    @Counts int = NULL OUTPUT,
    @orderProductSum int = NULL OUTPUT,
    @orderPriceSum decimal(18,4) = NULL OUTPUT,
    @orderCostMoney decimal(18,4) = NULL OUTPUT,
    @orderTotalProfit decimal(18,4) = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @sql nvarchar(max), @w nvarchar(max)
    SET @w = LTRIM(RTRIM(ISNULL(@whereSql, '')))
    IF LOWER(LEFT(@w, 4)) = 'and ' SET @w = SUBSTRING(@w, 5, LEN(@w))
    IF @w = '' SET @w = '1=1'
    CREATE TABLE #p (ProductId bigint, ProductName nvarchar(200), ProductSpec nvarchar(500), ModelNum nvarchar(200), ProductCode nvarchar(200), SaleCount decimal(18, 2), SaleMoney decimal(18, 2), PoMoney decimal(18, 2), SaleProfit decimal(18, 2))
    SET @sql = N'INSERT INTO #p SELECT op.ProductId, MAX(p.Name), MAX(op.CustomSpecs), MAX(p.ModelNum), MAX(p.ProductCode), SUM(op.OrderCount), SUM(op.Price * op.OrderCount), SUM(ISNULL(p.CostPrice, 0) * op.OrderCount), SUM((op.Price - ISNULL(p.CostPrice, 0)) * op.OrderCount)
                 FROM Order_product_mid op INNER JOIN OrderData o ON o.Id = op.OrderId LEFT JOIN ProductData p ON p.Id = op.ProductId
                 WHERE o.ManufacturersId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(50), @quarazoDataId)) + N' AND ' + @w + N' GROUP BY op.ProductId'
    EXEC (@sql)
    SELECT @Counts = COUNT(1), @orderProductSum = ISNULL(SUM(SaleCount), 0), @orderPriceSum = ISNULL(SUM(SaleMoney), 0), @orderCostMoney = ISNULL(SUM(PoMoney), 0), @orderTotalProfit = ISNULL(SUM(SaleProfit), 0) FROM #p
    SELECT * FROM (SELECT ROW_NUMBER() OVER (ORDER BY SaleMoney DESC) AS RowNumber, ProductId, ProductName, ProductSpec, ModelNum, ProductCode, SaleCount, SaleMoney, PoMoney, SaleProfit,
                   CASE WHEN PoMoney = 0 THEN 0 ELSE SaleProfit / PoMoney END AS SaleProfitRate, CASE WHEN SaleMoney = 0 THEN 0 ELSE SaleProfit / SaleMoney END AS SaleProfitMoneyRate FROM #p) x
    WHERE ISNULL(@pageSize, 0) <= 0 OR RowNumber BETWEEN (ISNULL(@pageIndex, 1) - 1) * @pageSize + 1 AND ISNULL(@pageIndex, 1) * @pageSize
    ORDER BY RowNumber
    DROP TABLE #p
END
GO

-- Proc_SelectProductInfo_Across: products for cross-level activities
CREATE PROCEDURE [dbo].[Proc_SelectProductInfo_Across]
    @ManufacturersId nvarchar(max) = NULL,
    @QuarazoDataId nvarchar(max) = NULL,
    @ShowShieldAgencyLevel int = NULL,
    @ShowShieldQuarazoDataIds nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL,
    @IsShowShield bit = NULL,
    @IsPromotion bit = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = N'ManufacturersId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @ManufacturersId)) + N' AND ISNULL(Release, 1) = 1 AND ISNULL(IsPutaway, 0) = 1'
    DECLARE @arg2 nvarchar(max)
    SET @arg2 = ISNULL(NULLIF(LTRIM(RTRIM(@OrderByFld)), ''), N'')
    EXEC [dbo].[Proc_PageQuery] @Source = N'View_ProductInfo', @Fields = N'*', @Where = @strWhere, @Filter = @arg1, @OrderBy = @arg2, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_ShoppingCartList: a customer's cart lines with the products and the customer's order price
CREATE PROCEDURE [dbo].[Proc_ShoppingCartList]
    @ManufacturersId nvarchar(max) = NULL,
    @AffidataId nvarchar(max) = NULL,
    @CustomerId nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT s.Id AS CartId, s.CustomerId AS CartCustomerId, s.Count, s.UnitId AS CartUnitId, s.UnitCount AS CartUnitCount, s.Conversion AS CartConversion, s.CustomSpecs AS CartCustomSpecs, s.LiveId AS CartLiveId,
           v.*
    FROM ShoppingCartData s
    INNER JOIN View_Product_Customer_OrderPrice v ON v.Id = s.ProductId AND v.BuyerId = CONVERT(uniqueidentifier, @CustomerId)
    WHERE s.CustomerId = CONVERT(uniqueidentifier, @CustomerId) AND ISNULL(s.Release, 1) = 1
    ORDER BY s.CreateTime DESC
END
GO

-- Proc_SnyFloor: floors of the listed agencies made from a parameter floor (push of a floor to agencies)
CREATE PROCEDURE [dbo].[Proc_SnyFloor]
    @ParameterFloorId nvarchar(max) = NULL,
    @QuarazoDataId uniqueidentifier = NULL,
    @AgencyIds nvarchar(max) = NULL,
    @ApplyTo int = NULL,
    @SynchroType int = NULL,
    @ErrMsg nvarchar(max) = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    SET @ErrMsg = ''
    SELECT f.Id, f.ManufacturersId FROM Floor f
    WHERE CONVERT(nvarchar(50), f.ParameterFloorId) = @ParameterFloorId
      AND CONVERT(nvarchar(50), f.ManufacturersId) IN (SELECT Id FROM dbo.func_splitid(CONVERT(nvarchar(max), @AgencyIds), ','))
END
GO

-- Proc_SpecProductData: spec rows of all SKUs of a SPU (AffiliationId)
CREATE PROCEDURE [dbo].[Proc_SpecProductData]
    @Options nvarchar(max) = NULL,
    @QuarazoDataId uniqueidentifier = NULL,
    @CustomerId uniqueidentifier = NULL,
    @AffiliationId nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT sd.*, p.ProductCode AS SkuCode, p.IsPutaway AS SkuIsPutaway
    FROM ProductSpecData sd
    INNER JOIN ProductData p ON p.Id = sd.ProductId
    WHERE sd.AffiliationId = @AffiliationId AND ISNULL(sd.Release, 1) = 1
    ORDER BY sd.NameOrderIndex, sd.ValueOrderIndex
END
GO

-- Proc_StockList: stock of a holder (@QuarazoDataId) with product fields, optionally of one room
CREATE PROCEDURE [dbo].[Proc_StockList]
    @ManufacturersId nvarchar(max) = NULL,
    @QuarazoDataId nvarchar(max) = NULL,
    @StockRoomId nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL,
    @OrderBy nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = N'CustomerId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @QuarazoDataId)) + CASE WHEN ISNULL(@StockRoomId, '') NOT IN ('', '00000000-0000-0000-0000-000000000000') THEN N' AND RoomId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @StockRoomId)) ELSE N'' END
    DECLARE @arg2 nvarchar(max)
    SET @arg2 = ISNULL(NULLIF(LTRIM(RTRIM(@OrderBy)), ''), N'')
    EXEC [dbo].[Proc_PageQuery] @Source = N'(SELECT s.*, p.Name AS ProductName, p.ProductCode, p.ModelNum, p.ImgName, p.AffiliationId, p.UnitId, p.CategoryId, p.BrandId, p.LabelId, p.MultipleCategoryId, p.Keyword, p.CustomerId AS ProductCustomerId, p.IsFromSupply, p.SupplierId, r.RoomName AS StockRoomName FROM Stock s INNER JOIN ProductData p ON p.Id = s.ProductId LEFT JOIN StockRoom r ON r.Id = s.RoomId) t', @Fields = N'*', @Where = @strWhere, @Filter = @arg1, @OrderBy = @arg2, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_Supplier_AuditProduct: audits suppliers' products (passed when @IsPutaway, which also puts them on sale)
CREATE PROCEDURE [dbo].[Proc_Supplier_AuditProduct]
    @QuarazoDataId uniqueidentifier = NULL,
    @UserAccount nvarchar(max) = NULL,
    @ProductIds nvarchar(max) = NULL,
    @IsPutaway bit = NULL,
    @AuditRemark nvarchar(max) = NULL,
    @IsBathPushAll bit = NULL
AS
BEGIN
    SET NOCOUNT ON
    UPDATE ProductData SET AuditState = CASE WHEN ISNULL(@IsPutaway, 0) = 1 THEN 1 ELSE 2 END, Auditor = @UserAccount, AuditTime = GETDATE(), AuditRemark = @AuditRemark,
           IsPutaway = CASE WHEN ISNULL(@IsPutaway, 0) = 1 THEN CONVERT(bit, 1) ELSE IsPutaway END
    WHERE ManufacturersId = @QuarazoDataId AND SupplierId IS NOT NULL
      AND (ISNULL(@IsBathPushAll, 0) = 1 OR CONVERT(nvarchar(100), Id) IN (SELECT Id FROM dbo.func_splitid(@ProductIds, ',')))
END
GO

-- Proc_Supplier_ConvertProduct: assigns products to a supplier
CREATE PROCEDURE [dbo].[Proc_Supplier_ConvertProduct]
    @ManufacturersId uniqueidentifier = NULL,
    @SupplierId uniqueidentifier = NULL,
    @UserAccount nvarchar(max) = NULL,
    @ProductId bigint = NULL,
    @ProductIds nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    UPDATE ProductData SET SupplierId = @SupplierId
    WHERE ManufacturersId = @ManufacturersId
      AND ((ISNULL(@ProductId, 0) <> 0 AND Id = @ProductId) OR CONVERT(nvarchar(100), Id) IN (SELECT Id FROM dbo.func_splitid(@ProductIds, ',')))
END
GO

-- Proc_Supplier_OrderList: supplier orders (page) and their lines
CREATE PROCEDURE [dbo].[Proc_Supplier_OrderList]
    @QuarazoDataId nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @PageIndex int = NULL,
    @PageSize int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @f nvarchar(max)
    SET @f = N'ManufacturersId = ' + dbo.fun_QuoteSql(@QuarazoDataId) + N' AND ISNULL(Release, 1) = 1'
    EXEC [dbo].[Proc_PageQuery] @Source = N'View_SupplierOrderList', @Fields = N'*', @Where = @strWhere, @Filter = @f, @OrderBy = @OrderByFld, @PageSize = @PageSize, @PageIndex = @PageIndex, @Counts = @Counts OUTPUT
    SELECT d.* FROM View_SupplierOrderDetail d WHERE d.ManufacturersId = CONVERT(uniqueidentifier, @QuarazoDataId)
END
GO

-- Proc_Supplier_OrderPurchase: purchase orders to suppliers (page) and their lines
CREATE PROCEDURE [dbo].[Proc_Supplier_OrderPurchase]
    @QuarazoDataId nvarchar(max) = NULL,
    @SupplierId nvarchar(max) = NULL,
    @FeedbackState int = NULL,
    @strWhere nvarchar(max) = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @PageIndex int = NULL,
    @PageSize int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @f nvarchar(max)
    SET @f = N'ManufacturersId = ' + dbo.fun_QuoteSql(@QuarazoDataId) + N' AND ISNULL(Release, 1) = 1'
    IF ISNULL(@SupplierId, '') NOT IN ('', '00000000-0000-0000-0000-000000000000') SET @f = @f + N' AND SupplierId = ' + dbo.fun_QuoteSql(@SupplierId)
    IF @FeedbackState IS NOT NULL AND @FeedbackState >= 0 SET @f = @f + N' AND FeedbackState = ' + CONVERT(nvarchar(10), @FeedbackState)
    EXEC [dbo].[Proc_PageQuery] @Source = N'View_SupplierOrderList', @Fields = N'*', @Where = @strWhere, @Filter = @f, @OrderBy = @OrderByFld, @PageSize = @PageSize, @PageIndex = @PageIndex, @Counts = @Counts OUTPUT
    SELECT d.* FROM View_SupplierOrderDetail d WHERE d.ManufacturersId = CONVERT(uniqueidentifier, @QuarazoDataId)
END
GO

-- Proc_Supplier_Product: a supplier's products
CREATE PROCEDURE [dbo].[Proc_Supplier_Product]
    @QuarazoDataId nvarchar(max) = NULL,
    @SupplierId nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL,
    @OrderByFld nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = N'ManufacturersId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @QuarazoDataId)) + N' AND CONVERT(nvarchar(50), SupplierId) = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @SupplierId)) + N' AND ISNULL(Release, 1) = 1'
    DECLARE @arg2 nvarchar(max)
    SET @arg2 = ISNULL(NULLIF(LTRIM(RTRIM(@OrderByFld)), ''), N'')
    EXEC [dbo].[Proc_PageQuery] @Source = N'View_ProductInfo', @Fields = N'*', @Where = @strWhere, @Filter = @arg1, @OrderBy = @arg2, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_Supplier_StockList: supplier stock with product fields
CREATE PROCEDURE [dbo].[Proc_Supplier_StockList]
    @ManufacturersId nvarchar(max) = NULL,
    @QuarazoDataId nvarchar(max) = NULL,
    @StockRoomId nvarchar(max) = NULL,
    @strWhere nvarchar(max) = NULL,
    @OrderBy nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = N'CustomerId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @QuarazoDataId)) + CASE WHEN ISNULL(@StockRoomId, '') NOT IN ('', '00000000-0000-0000-0000-000000000000') THEN N' AND RoomId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @StockRoomId)) ELSE N'' END
    DECLARE @arg2 nvarchar(max)
    SET @arg2 = ISNULL(NULLIF(LTRIM(RTRIM(@OrderBy)), ''), N'')
    EXEC [dbo].[Proc_PageQuery] @Source = N'(SELECT s.*, p.Name AS ProductName, p.ProductCode, p.ModelNum, p.ImgName, p.AffiliationId, p.UnitId, p.CategoryId, p.BrandId, p.LabelId, p.MultipleCategoryId, p.Keyword, p.CustomerId AS ProductCustomerId, p.IsFromSupply, p.SupplierId, r.RoomName AS StockRoomName FROM SupplierStock s INNER JOIN ProductData p ON p.Id = s.ProductId LEFT JOIN StockRoom r ON r.Id = s.RoomId) t', @Fields = N'*', @Where = @strWhere, @Filter = @arg1, @OrderBy = @arg2, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_SystemdbInitSetting: initializes a new manufacturer database (0 = OK); the tables come from this script, so nothing is left to do
CREATE PROCEDURE [dbo].[Proc_SystemdbInitSetting]
    @ManufacturersId nvarchar(max) = NULL,
    @QuarazoDataId nvarchar(max) = NULL,
    @SysUserId nvarchar(max) = NULL,
    @powerValues nvarchar(max) = NULL,
    @RunResultState int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    SET @RunResultState = 0
    SELECT @RunResultState AS RunResultState
END
GO

-- Proc_UpdateMultiLevelProductIsAllowPriceName: sets the price-name flag of a product for the listed levels and customers
CREATE PROCEDURE [dbo].[Proc_UpdateMultiLevelProductIsAllowPriceName]
    @ManufacturersId uniqueidentifier = NULL,
    @QuarazoDataId uniqueidentifier = NULL,
    @ProductId bigint = NULL,
    @LevelIds nvarchar(max) = NULL,
    @CustomerIds nvarchar(max) = NULL,
    @NewIsAllowPriceName bit = NULL
AS
BEGIN
    SET NOCOUNT ON
    UPDATE Product_level_mid SET IsAllowPriceName = @NewIsAllowPriceName
    WHERE ProductId = @ProductId AND (ISNULL(@LevelIds, '') = '' OR CONVERT(nvarchar(100), LevelId) IN (SELECT Id FROM dbo.func_splitid(@LevelIds, ',')))
    UPDATE Product_customer_mid SET IsAllowPriceName = @NewIsAllowPriceName
    WHERE ProductId = @ProductId AND CONVERT(nvarchar(100), CustomerId) IN (SELECT Id FROM dbo.func_splitid(@CustomerIds, ','))
END
GO

-- Proc_UpdateMultiLevelProductMarketPrice: passes a new market price on to agencies that kept the old one
CREATE PROCEDURE [dbo].[Proc_UpdateMultiLevelProductMarketPrice]
    @ManufacturersId uniqueidentifier = NULL,
    @QuarazoDataId uniqueidentifier = NULL,
    @ProductId bigint = NULL,
    @OldMarketPrice decimal(18,4) = NULL,
    @NewMarketPrice decimal(18,4) = NULL
AS
BEGIN
    SET NOCOUNT ON
    UPDATE MultiLevelProduct SET MarketPrice = @NewMarketPrice WHERE ManuProductId = @ProductId AND (MarketPrice IS NULL OR MarketPrice = @OldMarketPrice)
END
GO

-- Proc_UpdateMultiLevelProductPutaway: sets the putaway flag of the listed products for the agencies below an account
CREATE PROCEDURE [dbo].[Proc_UpdateMultiLevelProductPutaway]
    @ManufacturersId uniqueidentifier = NULL,
    @QuarazoDataId uniqueidentifier = NULL,
    @ProductIds nvarchar(max) = NULL,
    @IsPutaway bit = NULL,
    @IsContainCur bit = NULL
AS
BEGIN
    SET NOCOUNT ON
    UPDATE MultiLevelProduct SET IsPutaway = @IsPutaway
    WHERE CONVERT(nvarchar(100), ManuProductId) IN (SELECT Id FROM dbo.func_splitid(@ProductIds, ','))
      AND (CustomerId IN (SELECT Id FROM CustomerData WHERE ParentId = @QuarazoDataId) OR (ISNULL(@IsContainCur, 0) = 1 AND CustomerId = @QuarazoDataId))
END
GO

-- Proc_UpdateProductPriceParentChange: marks parent price changes as taken over
CREATE PROCEDURE [dbo].[Proc_UpdateProductPriceParentChange]
    @QuarazoDataId nvarchar(max) = NULL,
    @ProChangeIds nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    UPDATE ProductPriceParentChange SET IsUpdate = 1 WHERE CONVERT(nvarchar(100), Id) IN (SELECT Id FROM dbo.func_splitid(@ProChangeIds, ','))
END
GO

-- Proc_View_ArticleMaterialVisitCustomer: customers who read articles
CREATE PROCEDURE [dbo].[Proc_View_ArticleMaterialVisitCustomer]
    @QuarazoDataId nvarchar(max) = NULL,
    @StaffId nvarchar(max) = NULL,
    @Wheres nvarchar(max) = NULL,
    @PageIndex int = NULL,
    @PageSize int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = N'ManufacturersId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @QuarazoDataId))
    EXEC [dbo].[Proc_PageQuery] @Source = N'View_ArticleMaterialVisitRecordCustomer', @Fields = N'*', @Where = @Wheres, @Filter = @arg1, @OrderBy = N'LastVisitTime DESC', @PageSize = @PageSize, @PageIndex = @PageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_View_ArticleMaterialVisitDailyCustomer: article readers per day
CREATE PROCEDURE [dbo].[Proc_View_ArticleMaterialVisitDailyCustomer]
    @QuarazoDataId nvarchar(max) = NULL,
    @StaffId nvarchar(max) = NULL,
    @Wheres nvarchar(max) = NULL,
    @PageIndex int = NULL,
    @PageSize int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = N'ManufacturersId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @QuarazoDataId))
    EXEC [dbo].[Proc_PageQuery] @Source = N'(SELECT VisitDate, CustomerId, MAX(LastVisitTime) AS LastVisitTime, SUM(PageCount) AS PageCount, COUNT(1) AS DailyCustomerCount, ManufacturersId FROM View_ArticleMaterialVisitRecordDaily GROUP BY VisitDate, CustomerId, ManufacturersId) t', @Fields = N'*', @Where = @Wheres, @Filter = @arg1, @OrderBy = N'VisitDate DESC', @PageSize = @PageSize, @PageIndex = @PageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_View_Logistics_Order: shipments of an order (or the listed shipments)
CREATE PROCEDURE [dbo].[Proc_View_Logistics_Order]
    @ManufacturersId nvarchar(max) = NULL,
    @QuarazoDataId nvarchar(max) = NULL,
    @OrderId bigint = NULL,
    @LogisticsIds nvarchar(max) = NULL,
    @Wheres nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT lg.*, o.OrderNo, o.CustomerId, c.CustomerName
    FROM LogisticsData lg LEFT JOIN OrderData o ON o.Id = lg.OrderId LEFT JOIN CustomerData c ON c.Id = o.CustomerId
    WHERE (ISNULL(@OrderId, 0) = 0 OR lg.OrderId = @OrderId)
      AND (ISNULL(@LogisticsIds, '') = '' OR CONVERT(nvarchar(100), lg.Id) IN (SELECT Id FROM dbo.func_splitid(@LogisticsIds, ',')))
      AND ISNULL(lg.Release, 1) = 1
    ORDER BY lg.OutputTime DESC
END
GO

-- Proc_View_Logistics_Product: the products of one shipment
CREATE PROCEDURE [dbo].[Proc_View_Logistics_Product]
    @ManufacturersId nvarchar(max) = NULL,
    @QuarazoDataId nvarchar(max) = NULL,
    @LogisticsId bigint = NULL,
    @Wheres nvarchar(max) = NULL,
    @OrderBys nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT m.*, p.Name AS ProductName, p.ProductCode, p.ModelNum, p.ImgName, p.Barcode, p.MarketPrice, p.CostPrice, p.CustomerId AS ProductCustomerIdP, op.Price AS OrderUnitPrice, op.OldPrice, ou.Name AS M_UnitName,
           op.Conversion, p.Conversion1, r.RoomName, pb.Name AS ProductBrand, pc.Name AS ProductCategory, pl.Name AS ProductLabel, p.Description AS ProductRemark
    FROM Product_logistics_mid m
    INNER JOIN LogisticsData lg ON lg.Id = m.LogisticsId
    LEFT JOIN ProductData p ON p.Id = m.ProductId
    LEFT JOIN Order_product_mid op ON op.OrderId = lg.OrderId AND op.ProductId = m.ProductId
    LEFT JOIN UnitData ou ON ou.Id = op.UnitId
    LEFT JOIN StockRoom r ON r.Id = m.StockRoomId
    LEFT JOIN BrandData pb ON pb.Id = p.BrandId
    LEFT JOIN ProductCategoryData pc ON pc.Id = p.CategoryId
    LEFT JOIN ProductLabelData pl ON pl.Id = p.LabelId
    WHERE m.LogisticsId = @LogisticsId
    ORDER BY m.OrderIndex
END
GO

-- Proc_View_Order: a manufacturer's orders with customer fields (staff, search text, condition)
CREATE PROCEDURE [dbo].[Proc_View_Order]
    @ManufacturersId nvarchar(max) = NULL,
    @QuarazoDataId nvarchar(max) = NULL,
    @StaffId nvarchar(max) = NULL,
    @Wheres nvarchar(max) = NULL,
    @SearchContent nvarchar(max) = NULL,
    @OrderBys nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @f nvarchar(max)
    SET @f = N'ManufacturersId = ' + dbo.fun_QuoteSql(@ManufacturersId) + N' AND ISNULL(Release, 1) = 1'
    IF ISNULL(@StaffId, '') <> '' AND @StaffId <> '00000000-0000-0000-0000-000000000000'
        SET @f = @f + N' AND (StaffId = ' + dbo.fun_QuoteSql(@StaffId) + N' OR SalesId = ' + dbo.fun_QuoteSql(@StaffId) + N')'
    IF ISNULL(@SearchContent, '') <> ''
        SET @f = @f + N' AND (OrderNo LIKE ' + dbo.fun_QuoteSql(N'%' + @SearchContent + N'%') + N' OR CustomerName LIKE ' + dbo.fun_QuoteSql(N'%' + @SearchContent + N'%') + N')'
    EXEC [dbo].[Proc_PageQuery] @Source = N'View_Order', @Fields = N'*', @Where = @Wheres, @Filter = @f, @OrderBy = @OrderBys, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_View_OrderDetail: order lines of the given orders (and product)
CREATE PROCEDURE [dbo].[Proc_View_OrderDetail]
    @ManufacturersId nvarchar(max) = NULL,
    @QuarazoDataId nvarchar(max) = NULL,
    @SelectType int = NULL,
    @OrderIds nvarchar(max) = NULL,
    @ProductId bigint = NULL,
    @Wheres nvarchar(max) = NULL,
    @OrderBys nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT d.* FROM View_OrderDetail d
    WHERE d.ManufacturersId = CONVERT(uniqueidentifier, @ManufacturersId)
      AND (ISNULL(@OrderIds, '') = '' OR CONVERT(nvarchar(100), d.OrderId) IN (SELECT Id FROM dbo.func_splitid(@OrderIds, ',')))
      AND (ISNULL(@ProductId, 0) = 0 OR d.ProductId = @ProductId)
    ORDER BY d.OrderId, d.OrderIndex
END
GO

-- Proc_View_OrderProductDetail: the lines of one order with product fields
CREATE PROCEDURE [dbo].[Proc_View_OrderProductDetail]
    @ManufacturersId nvarchar(max) = NULL,
    @QuarazoDataId nvarchar(max) = NULL,
    @OrderId bigint = NULL,
    @Wheres nvarchar(max) = NULL,
    @OrderBys nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT d.*, p.Barcode, p.CostPrice, p.MarketPrice, p.Description, p.Conversion1, p.Conversion2, d.UnitId AS OrderUnitId, d.UnitName AS OrderUnitName, d.Conversion AS OrderConversion,
           d.Price AS OrderUnitPrice, p.Name
    FROM View_OrderDetail d
    LEFT JOIN ProductData p ON p.Id = d.ProductId
    WHERE d.OrderId = @OrderId
    ORDER BY d.OrderIndex
END
GO

-- Proc_View_Presell: pre-sale activities of a manufacturer
CREATE PROCEDURE [dbo].[Proc_View_Presell]
    @ManufacturersId nvarchar(max) = NULL,
    @QuarazoDataId nvarchar(max) = NULL,
    @SalesPresellId bigint = NULL,
    @Wheres nvarchar(max) = NULL,
    @OrderBys nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = N'ManufacturersId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @ManufacturersId)) + CASE WHEN ISNULL(@SalesPresellId, 0) > 0 THEN N' AND Id = ' + CONVERT(nvarchar(30), @SalesPresellId) ELSE N'' END
    DECLARE @arg2 nvarchar(max)
    SET @arg2 = ISNULL(NULLIF(LTRIM(RTRIM(@OrderBys)), ''), N'')
    EXEC [dbo].[Proc_PageQuery] @Source = N'SalesPresell', @Fields = N'*', @Where = @Wheres, @Filter = @arg1, @OrderBy = @arg2, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_View_Product: products of a manufacturer with names of unit, brand, category, label
CREATE PROCEDURE [dbo].[Proc_View_Product]
    @ManufacturersId nvarchar(max) = NULL,
    @QuarazoDataId nvarchar(max) = NULL,
    @Wheres nvarchar(max) = NULL,
    @OrderBys nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = N'ManufacturersId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @ManufacturersId)) + N' AND ISNULL(Release, 1) = 1'
    DECLARE @arg2 nvarchar(max)
    SET @arg2 = ISNULL(NULLIF(LTRIM(RTRIM(@OrderBys)), ''), N'OrderIndex DESC, CreateTime DESC')
    EXEC [dbo].[Proc_PageQuery] @Source = N'View_ProductInfo', @Fields = N'*', @Where = @Wheres, @Filter = @arg1, @OrderBy = @arg2, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_View_Product_MultiLevelProduct: products as a multi-level agency resells them (the listed ones)
CREATE PROCEDURE [dbo].[Proc_View_Product_MultiLevelProduct]
    @ManufacturersId uniqueidentifier = NULL,
    @QuarazoDataId uniqueidentifier = NULL,
    @ProductIds nvarchar(max) = NULL,
    @Wheres nvarchar(max) = NULL,
    @OrderBy nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @sql nvarchar(max), @w nvarchar(max), @o nvarchar(max)
    SET @w = LTRIM(RTRIM(ISNULL(@Wheres, '')))
    IF LOWER(LEFT(@w, 4)) = 'and ' SET @w = SUBSTRING(@w, 5, LEN(@w))
    IF @w = '' SET @w = '1=1'
    SET @o = LTRIM(RTRIM(ISNULL(@OrderBy, '')))
    IF @o = '' SET @o = 'OrderIndex DESC'
    SET @sql = N'SELECT * FROM View_Product_MultiLevel_OrderPrice WHERE CustomerId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(50), @QuarazoDataId))
             + CASE WHEN ISNULL(@ProductIds, '') = '' THEN N'' ELSE N' AND CONVERT(nvarchar(100), Id) IN (SELECT Id FROM dbo.func_splitid(' + dbo.fun_QuoteSql(@ProductIds) + N', '',''))' END
             + N' AND ' + @w + N' ORDER BY ' + @o
    EXEC (@sql)
END
GO

-- Proc_View_ProductPromotion_MultiLevel: product promotions of a multi-level agency
CREATE PROCEDURE [dbo].[Proc_View_ProductPromotion_MultiLevel]
    @ManufacturersId nvarchar(max) = NULL,
    @QuarazoDataId nvarchar(max) = NULL,
    @Wheres nvarchar(max) = NULL,
    @OrderBys nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = N'ManufacturersId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @QuarazoDataId))
    DECLARE @arg2 nvarchar(max)
    SET @arg2 = ISNULL(NULLIF(LTRIM(RTRIM(@OrderBys)), ''), N'')
    EXEC [dbo].[Proc_PageQuery] @Source = N'View_ProductPromotionInfo', @Fields = N'*', @Where = @Wheres, @Filter = @arg1, @OrderBy = @arg2, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_View_ShipmentsDetail_Product: shipped products with shipment, order, customer and address fields
CREATE PROCEDURE [dbo].[Proc_View_ShipmentsDetail_Product]
    @ManufacturersId nvarchar(max) = NULL,
    @QuarazoDataId nvarchar(max) = NULL,
    @LogisticsIds nvarchar(max) = NULL,
    @Wheres nvarchar(max) = NULL,
    @OrderBys nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT m.*, lg.OutputNo, lg.OutputTime, lg.ShipmentsTime, lg.State, lg.PrintCount, lg.Remark AS LogisticsRemark, o.OrderNo, o.Remark AS OrderRemark, c.CustomerName, a.Name AS AttributionAreaName,
           p.Name AS ProductName, p.ProductCode, p.ModelNum, p.MarketPrice, p.CostPrice, pb.Name AS BrandName, pc.Name AS CategoryName, pl.Name AS ProductLabel, p.Description AS ProductRemark,
           lc.Name AS LogisticsCompanyName, lc.Linkphone AS LogisticsCompanyLinkphone, ra.Consignee, ra.Address AS ReceiveAddress, ra.Province AS ReceiveProvince, ra.City AS ReceiveCity, ra.Area AS ReceiveArea, ra.Phone AS ReceivePhone
    FROM Product_logistics_mid m
    INNER JOIN LogisticsData lg ON lg.Id = m.LogisticsId
    LEFT JOIN OrderData o ON o.Id = lg.OrderId
    LEFT JOIN CustomerData c ON c.Id = o.CustomerId
    LEFT JOIN AttributionAreaData a ON a.Id = c.AttributionAreaId
    LEFT JOIN ProductData p ON p.Id = m.ProductId
    LEFT JOIN BrandData pb ON pb.Id = p.BrandId
    LEFT JOIN ProductCategoryData pc ON pc.Id = p.CategoryId
    LEFT JOIN ProductLabelData pl ON pl.Id = p.LabelId
    LEFT JOIN LogisticsCompanyData lc ON lc.Id = lg.LogisticsCompany
    LEFT JOIN ReceiveAddressData ra ON ra.Id = o.ReceiveAddressId
    WHERE ISNULL(@LogisticsIds, '') = '' OR CONVERT(nvarchar(100), lg.Id) IN (SELECT Id FROM dbo.func_splitid(@LogisticsIds, ','))
    ORDER BY lg.OutputTime DESC, m.OrderIndex
END
GO

-- Proc_View_Stock_Room: a holder's stock rooms
CREATE PROCEDURE [dbo].[Proc_View_Stock_Room]
    @ManufacturersId nvarchar(max) = NULL,
    @QuarazoDataId nvarchar(max) = NULL,
    @Wheres nvarchar(max) = NULL,
    @OrderBys nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = N'CustomerId = ' + dbo.fun_QuoteSql(CONVERT(nvarchar(max), @QuarazoDataId))
    DECLARE @arg2 nvarchar(max)
    SET @arg2 = ISNULL(NULLIF(LTRIM(RTRIM(@OrderBys)), ''), N'')
    EXEC [dbo].[Proc_PageQuery] @Source = N'StockRoom', @Fields = N'*', @Where = @Wheres, @Filter = @arg1, @OrderBy = @arg2, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @Counts OUTPUT
END
GO

-- Proc_View_WXSmallShopInfo: mini-program shops of a manufacturer
CREATE PROCEDURE [dbo].[Proc_View_WXSmallShopInfo]
    @ManufacturersId nvarchar(max) = NULL,
    @QuarazoDataId nvarchar(max) = NULL,
    @StaffId nvarchar(max) = NULL,
    @Wheres nvarchar(max) = NULL,
    @OrderBys nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @n int
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = N'ManufacturersId = ' + dbo.fun_QuoteSql(@ManufacturersId)
    EXEC [dbo].[Proc_PageQuery] @Source = N'WXSmallShopInfo', @Fields = N'*', @Where = @Wheres, @Filter = @arg1, @OrderBy = @OrderBys, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @n OUTPUT
    SET @Counts = @n
END
GO

-- Proc_View_WXSmallShopInfoApply: mini-program shop applications of a manufacturer
CREATE PROCEDURE [dbo].[Proc_View_WXSmallShopInfoApply]
    @ManufacturersId nvarchar(max) = NULL,
    @QuarazoDataId nvarchar(max) = NULL,
    @StaffId nvarchar(max) = NULL,
    @Wheres nvarchar(max) = NULL,
    @OrderBys nvarchar(max) = NULL,
    @pageSize int = NULL,
    @pageIndex int = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @n int
    DECLARE @arg1 nvarchar(max)
    SET @arg1 = N'ManufacturersId = ' + dbo.fun_QuoteSql(@ManufacturersId)
    EXEC [dbo].[Proc_PageQuery] @Source = N'WXSmallShopInfoApply', @Fields = N'*', @Where = @Wheres, @Filter = @arg1, @OrderBy = @OrderBys, @PageSize = @pageSize, @PageIndex = @pageIndex, @Counts = @n OUTPUT
    SET @Counts = @n
END
GO

-- Proc_VisitRecordsRank: staff ranked by number of visits
CREATE PROCEDURE [dbo].[Proc_VisitRecordsRank]
    @PageIndex int = NULL,
    @PageSize int = NULL,
    @strWhere nvarchar(max) = NULL,
    @Counts int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    EXEC [dbo].[Proc_PageQuery] @Source = N'(SELECT r.CustomerId, st.Name AS StaffName, COUNT(1) AS VisitCount, COUNT(DISTINCT r.VisitCustomerId) AS CustomerCount, r.ManufacturersId, r.QuarazoDataId FROM VisitRecords r LEFT JOIN StaffData st ON st.Id = r.CustomerId WHERE ISNULL(r.Release, 1) = 1 GROUP BY r.CustomerId, st.Name, r.ManufacturersId, r.QuarazoDataId) t', @Fields = N'*', @Where = @strWhere, @Filter = N'', @OrderBy = N'VisitCount DESC', @PageSize = @PageSize, @PageIndex = @PageIndex, @Counts = @Counts OUTPUT
END
GO

