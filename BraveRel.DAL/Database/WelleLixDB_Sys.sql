-- Schema of WelleLixDB_Sys, the system database: accounts, manufacturers and their database (sys_dbManager.DBName), login domains, packages and balances, platform settings.
-- Derived from the code: tables and columns from the Model classes and the DAL's SqlParameter
-- definitions and SQL text; views, functions and procedures from their callers.
-- Order: tables, functions, views, procedures. Batches are separated by GO.

-- ===================== Tables =====================

CREATE TABLE [dbo].[AccountManager] (
    [ID] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [Account] varchar(50) NULL,
    [Password] varchar(50) NULL,
    [Type] int NULL,
    [IsBan] bit NULL,
    [ParentId] uniqueidentifier NULL,
    [IsMultiLevel] bit NULL,
    [MaxAccountCount] int NULL,
    [MaxLevel] int NULL,
    [Phone] nvarchar(50) NULL,
    [MaxMultiAccountCount] int NULL
)
GO

CREATE TABLE [dbo].[AIOAppUpdateConfig] (
    [Id] uniqueidentifier NOT NULL DEFAULT newid() PRIMARY KEY,
    [ManufacturesId] uniqueidentifier NULL,
    [HtmlName] nvarchar(max) NULL,
    [AppName] nvarchar(max) NULL,
    [AppLogo] nvarchar(max) NULL,
    [Version] nvarchar(max) NULL,
    [UpdateAniord] bit NULL,
    [Updateios] bit NULL,
    [AniordUrl] nvarchar(max) NULL,
    [WGTUrl] nvarchar(max) NULL,
    [PackageName] nvarchar(max) NULL,
    [DownAniordUrl] nvarchar(max) NULL,
    [DownIOSUrl] nvarchar(max) NULL,
    [VersionAniord] nvarchar(max) NULL,
    [VersionIOS] nvarchar(max) NULL,
    [EnableState] bit NULL,
    [IsVerify] bit NULL,
    [Remark] nvarchar(max) NULL,
    [IsForcedUpdate] bit NULL,
    [IsShowPay] bit NULL,
    [HtmlUrl] nvarchar(max) NULL,
    [Type] int NULL
)
GO

CREATE TABLE [dbo].[AlipayLog_Sys] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [Buyer_email] nvarchar(50) NULL,
    [OrderNo] varchar(50) NULL,
    [ProceedsId] bigint NULL,
    [Buyer_pay_amount] decimal(18,2) NULL,
    [Out_trade_no] nvarchar(50) NULL,
    [Total_amount] decimal(18,2) NULL,
    [Trade_no] nvarchar(200) NULL,
    [LogDate] datetime NULL,
    [Msg] nvarchar(500) NULL,
    [Code] varchar(30) NULL,
    [Total_fee] varchar(50) NULL,
    [CreateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[AppUpdateConfig] (
    [Id] uniqueidentifier NOT NULL DEFAULT newid() PRIMARY KEY,
    [ManufacturesId] uniqueidentifier NULL,
    [HtmlName] nvarchar(max) NULL,
    [AppName] nvarchar(max) NULL,
    [AppLogo] nvarchar(max) NULL,
    [Version] nvarchar(max) NULL,
    [UpdateAniord] bit NULL,
    [Updateios] bit NULL,
    [AniordUrl] nvarchar(max) NULL,
    [WGTUrl] nvarchar(max) NULL,
    [PackageName] nvarchar(max) NULL,
    [DownAniordUrl] nvarchar(max) NULL,
    [DownIOSUrl] nvarchar(max) NULL,
    [VersionAniord] nvarchar(max) NULL,
    [VersionIOS] nvarchar(max) NULL,
    [EnableState] int NULL,
    [IsVerify] bit NULL,
    [Remark] nvarchar(max) NULL,
    [IsForcedUpdate] bit NULL,
    [IsHiddenScanCodeIOS] bit NULL,
    [CertificateExpirTime] datetime NULL,
    [IsPublishAndroid] bit NULL,
    [IsRemind] bit NULL,
    [PrivatefileUrl] nvarchar(max) NULL,
    [UserAgreementUrl] nvarchar(max) NULL,
    [AppPackage] nvarchar(max) NULL,
    [APushAppId] nvarchar(max) NULL,
    [APushAppKey] nvarchar(max) NULL,
    [APushAppSecret] nvarchar(max) NULL,
    [APushMasterSecret] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[AttachmentData] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [SaveName] nvarchar(200) NULL,
    [OldName] nvarchar(200) NULL,
    [Size] bigint NULL,
    [Category] int NULL,
    [ItemId] uniqueidentifier NULL,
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

CREATE TABLE [dbo].[ButtJointDataLog] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [ManufacturersName] varchar(100) NULL,
    [JsonData] varchar(max) NULL,
    [TrialTimes] int NULL,
    [ServerUrl] varchar(200) NULL,
    [TypeName] varchar(50) NULL,
    [CreateTime] datetime NULL,
    [UpdateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[ButtJointDataSetting] (
    [Id] uniqueidentifier NOT NULL DEFAULT newid() PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [ServiceUrl] nvarchar(500) NULL,
    [IsEnabel] bit NULL
)
GO

CREATE TABLE [dbo].[CacheData] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [CacheContent] nvarchar(max) NULL,
    [CreateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[DistributionBalance] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [TotalAmount] decimal(18,2) NULL,
    [SurplusAmount] decimal(18,2) NULL,
    [Release] bit NULL,
    [Creater] nvarchar(max) NULL,
    [CreateTime] datetime NULL,
    [Modifier] nvarchar(max) NULL,
    [ModifyTime] datetime NULL,
    [WatercourseAmount] decimal(18,2) NULL,
    [NoArriveAmount] decimal(18,2) NULL,
    [WaitArriveTime] datetime NULL
)
GO

CREATE TABLE [dbo].[DistributionCommissionQueue] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [OrderId] bigint NULL,
    [CommissionGrantId] bigint NULL,
    [GrantLogId] bigint NULL,
    [DistributorId] bigint NULL,
    [DistributorLevel] int NULL,
    [IsTiming] bit NULL,
    [Amount] money NULL,
    [PrePaymentTime] datetime NULL,
    [ActualPaymentTime] datetime NULL,
    [State] int NULL,
    [Release] bit NULL,
    [Remark] varchar(100) NULL,
    [DistributorOpenId] varchar(200) NULL,
    [TraceNo] varchar(100) NULL,
    [APPID] varchar(100) NULL,
    [MCHID] varchar(100) NULL,
    [WxKey] varchar(100) NULL,
    [WxDescription] varchar(100) NULL,
    [Creater] varchar(50) NULL,
    [CreateTime] datetime NULL,
    [Modifier] varchar(50) NULL,
    [ModifyTime] datetime NULL
)
GO

CREATE TABLE [dbo].[DistributionRecharge] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [PaymentNo] varchar(50) NULL,
    [RechargeMoney] money NULL,
    [Channel] int NULL,
    [PaymentType] int NULL,
    [PaymentTime] datetime NULL,
    [State] int NULL,
    [Remark] varchar(200) NULL,
    [AttachmentNum] int NULL,
    [PaymentRemark] varchar(200) NULL,
    [Release] bit NULL,
    [Creater] varchar(50) NULL,
    [CreateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[EDBalance] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [InvoiceRecordId] uniqueidentifier NULL,
    [TotalQty] int NULL,
    [SurplusQty] int NULL,
    [Creater] varchar(50) NULL,
    [CreatedDate] datetime NULL,
    [Modifier] varchar(50) NULL,
    [ModifierDate] datetime NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[EDPackage] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [PackageName] varchar(50) NULL,
    [PackageContent] varchar(100) NULL,
    [EDMoney] decimal(18,2) NULL,
    [EDQty] int NULL,
    [SortNumber] int NULL,
    [Creater] varchar(50) NULL,
    [CreatedDate] datetime NULL,
    [Modifier] varchar(50) NULL,
    [ModifierDate] datetime NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[EDRecharge] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [EDOrderNo] varchar(50) NULL,
    [RechargeMoney] decimal(18,2) NULL,
    [RechargeQty] int NULL,
    [Creater] varchar(50) NULL,
    [CreatedDate] datetime NULL,
    [State] int NULL,
    [InvoiceState] int NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[FileContainerTotal] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [Account] nvarchar(50) NULL,
    [Name] nvarchar(50) NULL,
    [TotalSize] decimal(18,2) NULL,
    [UseSize] decimal(18,2) NULL,
    [NoUseSize] decimal(18,2) NULL,
    [Order] decimal(18,2) NULL,
    [Product] decimal(18,2) NULL,
    [Bankroll] decimal(18,2) NULL,
    [Advertisement] decimal(18,2) NULL,
    [Database] decimal(18,2) NULL,
    [Other] decimal(18,2) NULL,
    [State] bit NULL,
    [UpdateDate] datetime NULL
)
GO

CREATE TABLE [dbo].[ImageSearchBalance] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [InvoiceRecordId] uniqueidentifier NULL,
    [TotalQty] int NULL,
    [SurplusQty] int NULL,
    [Creater] nvarchar(max) NULL,
    [CreatedDate] datetime NULL,
    [Modifier] nvarchar(max) NULL,
    [ModifierDate] datetime NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[ImageSearchPackage] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [PackageName] varchar(50) NULL,
    [PackageContent] varchar(100) NULL,
    [Money] decimal(18,2) NULL,
    [Qty] int NULL,
    [SortNumber] int NULL,
    [Creater] varchar(50) NULL,
    [CreatedDate] datetime NULL,
    [Modifier] varchar(50) NULL,
    [ModifierDate] datetime NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[ImageSearchRecharge] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [OrderNo] varchar(50) NULL,
    [RechargeMoney] decimal(18,2) NULL,
    [RechargeQty] int NULL,
    [Creater] varchar(50) NULL,
    [CreatedDate] datetime NULL,
    [State] int NULL,
    [InvoiceState] int NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[InvoiceRecord] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [OrderNo] nvarchar(max) NULL,
    [SMSRechargeId] uniqueidentifier NULL,
    [Title] nvarchar(max) NULL,
    [TaxesNo] nvarchar(max) NULL,
    [InvoiceContent] nvarchar(max) NULL,
    [InvoiceAmount] decimal(18,2) NULL,
    [Recipients] nvarchar(max) NULL,
    [Mobile] nvarchar(max) NULL,
    [Province] int NULL,
    [City] int NULL,
    [Area] int NULL,
    [Adress] nvarchar(max) NULL,
    [State] int NULL,
    [Release] bit NULL,
    [Remark] nvarchar(max) NULL,
    [Creater] nvarchar(max) NULL,
    [CreateTime] datetime NULL,
    [Modifier] nvarchar(max) NULL,
    [ModifierDate] datetime NULL,
    [InvoiceType] int NULL
)
GO

CREATE TABLE [dbo].[KdApiEOrder] (
    [LogisticsCompanyCode] nvarchar(50) NOT NULL PRIMARY KEY,
    [LogisticsCompanyName] nvarchar(max) NULL,
    [CustomerName] nvarchar(max) NULL,
    [CustomerPwd] nvarchar(max) NULL,
    [MonthCode] nvarchar(max) NULL,
    [SendSite] nvarchar(max) NULL,
    [LogisticCode] nvarchar(max) NULL,
    [ExpType] nvarchar(max) NULL,
    [PayType] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[KdApiURL] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ApiType] nvarchar(max) NULL,
    [EBusinessID] nvarchar(max) NULL,
    [AppKey] nvarchar(max) NULL,
    [ReqURL] nvarchar(max) NULL,
    [IsEnable] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[LiveFlowBalance] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [InvoiceRecordId] uniqueidentifier NULL,
    [TotalFlow] decimal(18,2) NULL,
    [SurplusFlow] decimal(18,2) NULL,
    [Creater] varchar(50) NULL,
    [CreatedDate] datetime NULL,
    [Modifier] varchar(50) NULL,
    [ModifierDate] datetime NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[LiveFlowInvoiceRecord] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [OrderNo] nvarchar(max) NULL,
    [LiveFlowRechargeId] uniqueidentifier NULL,
    [Title] varchar(50) NULL,
    [TaxesNo] varchar(50) NULL,
    [InvoiceContent] varchar(100) NULL,
    [InvoiceAmount] decimal(18,2) NULL,
    [Recipients] varchar(50) NULL,
    [Mobile] varchar(50) NULL,
    [Province] int NULL,
    [City] int NULL,
    [Area] int NULL,
    [Adress] varchar(100) NULL,
    [State] int NULL,
    [Release] bit NULL,
    [Remark] varchar(500) NULL,
    [Creater] varchar(50) NULL,
    [CreateTime] datetime NULL,
    [Modifier] varchar(50) NULL,
    [ModifierDate] datetime NULL
)
GO

CREATE TABLE [dbo].[LiveFlowPackage] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [PackageName] varchar(50) NULL,
    [PackageContent] varchar(100) NULL,
    [LiveFlowMoney] decimal(18,2) NULL,
    [LiveFlow] int NULL,
    [SortNumber] int NULL,
    [Creater] varchar(50) NULL,
    [CreatedDate] datetime NULL,
    [Modifier] varchar(50) NULL,
    [ModifierDate] datetime NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[LiveFlowRecharge] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [InvoiceRecordId] uniqueidentifier NULL,
    [LiveFlowOrderNo] nvarchar(max) NULL,
    [RechargeMoney] decimal(18,2) NULL,
    [RechargeFlow] int NULL,
    [Creater] nvarchar(max) NULL,
    [CreatedDate] datetime NULL,
    [State] int NULL,
    [InvoiceState] int NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[LiveFlowUseBalance] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [LiveId] bigint NULL,
    [UseFlow] decimal(18,2) NULL,
    [Creater] nvarchar(max) NULL,
    [CreateDate] datetime NULL
)
GO

CREATE TABLE [dbo].[LoginDomainData] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [QuarazoDataId] uniqueidentifier NULL,
    [LoginDomain] nvarchar(max) NULL,
    [IsSkipLoginPage] bit NULL
)
GO

CREATE TABLE [dbo].[ManufacturersData] (
    [Id] uniqueidentifier NOT NULL DEFAULT newid() PRIMARY KEY,
    [Account] nvarchar(max) NULL,
    [Password] nvarchar(max) NULL,
    [Name] nvarchar(50) NULL,
    [DepartmentId] bigint NULL,
    [Position] nvarchar(50) NULL,
    [Phone] nvarchar(50) NULL,
    [Email] nvarchar(100) NULL,
    [QQ] nvarchar(50) NULL,
    [Isban] bit NULL,
    [CreateTime] datetime NULL,
    [Parent] uniqueidentifier NULL,
    [CompanyInfoId] bigint NULL,
    [AccountType] int NULL,
    [IsMultiLevel] bit NULL,
    [MaxLevel] int NULL,
    [LevelNum] int NULL,
    [Release] bit NULL,
    [MaxAccountCount] int NULL,
    [MaxMultiAccountCount] int NULL,
    [MaxAgencyCount] int NULL,
    [MaxMultiSKUProCount] int NULL,
    [MaxSupplierCount] int NULL,
    [IsSkipLoginPage] bit NULL,
    [ContractBeginTime] datetime NULL,
    [ContractEndTime] datetime NULL,
    [CompanyDescription] nvarchar(max) NULL,
    [FunctionType] int NULL,
    [QYBBeginTime] datetime NULL,
    [QYBEndTime] datetime NULL,
    [QYBUploadSKUCount] int NULL,
    [QYBDistributeSKUCount] int NULL,
    [IsLoginDomain] bit NULL,
    [Description] nvarchar(500) NULL,
    [loginDomain] nvarchar(200) NULL
)
GO

CREATE TABLE [dbo].[ManuImgOriginal] (
    [Mid] uniqueidentifier NULL,
    [IsOriginal] bit NULL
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

CREATE TABLE [dbo].[OperationLog] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [ManufacturersName] varchar(200) NULL,
    [Position] varchar(1024) NULL,
    [Action] varchar(50) NULL,
    [ActionName] varchar(100) NULL,
    [Type] int NULL,
    [Message] varchar(max) NULL,
    [CreateTime] datetime NULL,
    [AccountId] uniqueidentifier NULL,
    [AccountName] nvarchar(50) NULL
)
GO

CREATE TABLE [dbo].[Power] (
    [Id] uniqueidentifier NOT NULL DEFAULT newid() PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [PowerNos] nvarchar(max) NULL,
    [IsEnable] bit NULL
)
GO

CREATE TABLE [dbo].[ProductAllPushState] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [QuarazoDataId] uniqueidentifier NULL,
    [OperatorId] uniqueidentifier NULL,
    [PushState] int NULL,
    [CreateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[ProSKUBalance] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [InvoiceRecordId] uniqueidentifier NULL,
    [TotalQty] int NULL,
    [SurplusQty] int NULL,
    [Creater] varchar(50) NULL,
    [CreatedDate] datetime NULL,
    [Modifier] varchar(50) NULL,
    [ModifierDate] datetime NULL,
    [Release] bit NULL,
    [IsAllowSelfPurchase] bit NULL,
    [IsAllowUploadPro] bit NULL
)
GO

CREATE TABLE [dbo].[ProSKUData] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [QuarazoDataId] uniqueidentifier NULL,
    [SKUQty] int NULL,
    [Release] bit NULL,
    [BeginTime] datetime NULL,
    [EndTime] datetime NULL,
    [Remark] nvarchar(300) NULL
)
GO

CREATE TABLE [dbo].[ProSKURecharge] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [RechargeBatchId] uniqueidentifier NULL,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [InvoiceRecordId] uniqueidentifier NULL,
    [ProSKUOrderNo] nvarchar(50) NULL,
    [RechargeMoney] decimal(18,2) NULL,
    [RechargeQty] int NULL,
    [Creater] nvarchar(50) NULL,
    [CreatedDate] datetime NULL,
    [State] int NULL,
    [InvoiceState] int NULL,
    [Release] bit NULL,
    [PurchaseMethod] int NULL,
    [EffectiveTimeBegin] datetime NULL,
    [EffectiveTimeEnd] datetime NULL,
    [Remark] nvarchar(500) NULL,
    [OriginalRechargeId] uniqueidentifier NULL,
    [CustomerName] nvarchar(50) NULL,
    [ManufacturersName] nvarchar(50) NULL,
    [TransactionId] nvarchar(50) NULL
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

CREATE TABLE [dbo].[SceneCustom] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [SceneId] uniqueidentifier NULL,
    [IsHide] bit NULL,
    [UpdateTime] datetime NULL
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

CREATE TABLE [dbo].[SceneTop] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [SceneId] uniqueidentifier NULL,
    [Parent] uniqueidentifier NULL,
    [UpdateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[SMSBalance] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [InvoiceRecordId] uniqueidentifier NULL,
    [TotalQty] int NULL,
    [SurplusQty] int NULL,
    [Creater] varchar(50) NULL,
    [CreatedDate] datetime NULL,
    [Modifier] varchar(50) NULL,
    [ModifierDate] datetime NULL,
    [Release] bit NULL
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

CREATE TABLE [dbo].[SMSPackage] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [PackageName] varchar(50) NULL,
    [PackageContent] varchar(100) NULL,
    [SMSMoney] decimal(18,2) NULL,
    [SMSQty] int NULL,
    [SortNumber] int NULL,
    [Creater] varchar(50) NULL,
    [CreatedDate] datetime NULL,
    [Modifier] varchar(50) NULL,
    [ModifierDate] datetime NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[SMSRecharge] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [SMSOrderNo] varchar(50) NULL,
    [RechargeMoney] decimal(18,2) NULL,
    [RechargeQty] int NULL,
    [Creater] varchar(50) NULL,
    [CreatedDate] datetime NULL,
    [State] int NULL,
    [InvoiceState] int NULL,
    [Release] bit NULL
)
GO

CREATE TABLE [dbo].[sys_dbManager] (
    [ID] bigint NOT NULL PRIMARY KEY,
    [MID] uniqueidentifier NULL,
    [ConnectionString] nvarchar(500) NULL,
    [DbName] nvarchar(50) NULL
)
GO

CREATE TABLE [dbo].[sys_user] (
    [usercode] nvarchar(50) NOT NULL PRIMARY KEY,
    [PassWord] nvarchar(50) NULL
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

CREATE TABLE [dbo].[WeixPayLog_Sys] (
    [WeixPayLogId] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [CustomerId] uniqueidentifier NULL,
    [OrderNo] varchar(50) NULL,
    [Buyer_code] nvarchar(100) NULL,
    [Buyer_Pay_amount] decimal(18,2) NULL,
    [Total_amount] decimal(18,2) NULL,
    [Trade_no] nvarchar(50) NULL,
    [LogDate] datetime NULL,
    [Msg] nvarchar(500) NULL,
    [Code] varchar(50) NULL,
    [ProceedsId] bigint NULL,
    [Transaction_id] nvarchar(50) NULL,
    [CreateTime] datetime NULL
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

CREATE TABLE [dbo].[WXComponentAuthorized] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [Authorizer_appid] varchar(50) NULL,
    [Authorizer_access_token] varchar(200) NULL,
    [Authorizer_access_token_expires] varchar(50) NULL,
    [Authorizer_refresh_token] varchar(200) NULL,
    [Func_info] varchar(max) NULL,
    [Nick_name] varchar(50) NULL,
    [Head_img] varchar(500) NULL,
    [Service_type_info] varchar(50) NULL,
    [Verify_type_info] varchar(50) NULL,
    [User_name] varchar(50) NULL,
    [Principal_name] varchar(200) NULL,
    [Alias] varchar(50) NULL,
    [Business_info] varchar(200) NULL,
    [Qrcode_url] varchar(500) NULL,
    [Description] varchar(500) NULL,
    [UpdateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[WXComponentConfig] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [AppId] varchar(50) NULL,
    [AppSecret] varchar(50) NULL,
    [Token] varchar(50) NULL,
    [EncodingAesKey] varchar(50) NULL,
    [ComponentVerifyTicket] varchar(150) NULL,
    [ComponentAccessToken] varchar(200) NULL,
    [ComponentAccessTokenExpires] varchar(50) NULL,
    [Remark] varchar(500) NULL,
    [CreateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[WXComponentSmallPublish] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [ManufacturersName] varchar(50) NULL,
    [AgentId] uniqueidentifier NULL,
    [AgentName] varchar(50) NULL,
    [CompanyName] varchar(50) NULL,
    [CreditCode] varchar(50) NULL,
    [PersonaName] varchar(50) NULL,
    [LegalPersonaWechat] varchar(50) NULL,
    [ComponentPhone] varchar(50) NULL,
    [PersonaPhone] varchar(50) NULL,
    [SmallName] varchar(50) NULL,
    [HeadImg] varchar(50) NULL,
    [LicenseImg] varchar(100) NULL,
    [CreateTime] datetime NULL,
    [State] int NULL,
    [Step] int NULL,
    [AppId] varchar(50) NULL,
    [UserName] varchar(50) NULL,
    [Description] varchar(50) NULL,
    [PublishLog] varchar(max) NULL,
    [ErrorLog] varchar(1000) NULL,
    [Remark] varchar(2000) NULL,
    [HeadImgMediaId] varchar(100) NULL,
    [LicenseImgMediaId] varchar(100) NULL,
    [OtherMediaId] varchar(100) NULL,
    [Signature] varchar(200) NULL,
    [Domains] varchar(max) NULL,
    [Webviewdomain] varchar(max) NULL,
    [AuditId] varchar(50) NULL,
    [Wording] nvarchar(10) NULL,
    [Ver] varchar(50) NULL,
    [VerDesc] varchar(200) NULL
)
GO

CREATE TABLE [dbo].[WXSmallComponentAuthorized] (
    [id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [Component_appid] nvarchar(50) NULL,
    [Status] nvarchar(50) NULL,
    [Msg] nvarchar(500) NULL,
    [Name] nvarchar(100) NULL,
    [Code] nvarchar(50) NULL,
    [Legal_persona_name] nvarchar(50) NULL,
    [Legal_persona_wechat] nvarchar(50) NULL,
    [Authorizer_userName] nvarchar(50) NULL,
    [Authorizer_appid] nvarchar(50) NULL,
    [Authorizer_access_token] nvarchar(200) NULL,
    [Authorizer_access_token_expires] nvarchar(50) NULL,
    [Authorizer_refresh_token] nvarchar(200) NULL,
    [CreateTime] datetime NULL,
    [Auth_code] nvarchar(200) NULL,
    [AuthXMLData] nvarchar(max) NULL,
    [UpdateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[WxSmallPayApply] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [QuarazoDataId] uniqueidentifier NULL,
    [BusinessLicenseImg] nvarchar(200) NULL,
    [AccountName] nvarchar(100) NULL,
    [BankName] nvarchar(100) NULL,
    [BankAccount] nvarchar(100) NULL,
    [LegalPersonIDCardImg1] nvarchar(200) NULL,
    [LegalPersonIDCardImg2] nvarchar(200) NULL,
    [MerchantName] nvarchar(100) NULL,
    [AdministratorName] nvarchar(50) NULL,
    [AdminPhone] nvarchar(50) NULL,
    [AdminEmail] nvarchar(100) NULL,
    [AdminIDCard] nvarchar(50) NULL,
    [State] int NULL,
    [UpdateTime] datetime NULL,
    [CreateTime] datetime NULL,
    [HasPaid] bit NULL,
    [PaymentAmount] money NULL,
    [PaymentTime] datetime NULL,
    [LinkmanPhone] nvarchar(50) NULL,
    [LinkmanName] nvarchar(50) NULL,
    [PaymentRemark] nvarchar(200) NULL,
    [SignedSate] int NULL,
    [EffectiveTimeEnd] datetime NULL,
    [RefuseReason] nvarchar(200) NULL,
    [ManufacturersId] uniqueidentifier NULL,
    [AgencyName] nvarchar(100) NULL,
    [AgencyLevelNum] int NULL,
    [AgencyAccount] nvarchar(50) NULL
)
GO

CREATE TABLE [dbo].[WxSmallPayApplyPaidDetail] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [QuarazoDataId] uniqueidentifier NULL,
    [ApplyId] bigint NULL,
    [PaymentTime] datetime NULL,
    [PaymentAmount] money NULL,
    [LinkmanPhone] nvarchar(50) NULL,
    [LinkmanName] nvarchar(50) NULL,
    [PaymentRemark] nvarchar(200) NULL,
    [SettlementState] int NULL,
    [SettlementAmount] money NULL,
    [SignedSate] int NULL,
    [EffectiveTimeEnd] datetime NULL,
    [SettingTime] datetime NULL,
    [TransactionId] nvarchar(50) NULL,
    [PayOrderNo] nvarchar(50) NULL
)
GO

CREATE TABLE [dbo].[WxSmallPayAuth] (
    [ID] uniqueidentifier NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [ParentId] uniqueidentifier NULL,
    [StaffId] uniqueidentifier NULL,
    [LevelNum] int NULL,
    [ShopName] nvarchar(50) NULL,
    [CustomerName] nvarchar(50) NULL,
    [LinkmanName] nvarchar(50) NULL,
    [LinkmanPhone] nvarchar(50) NULL,
    [IsMultiLevel] bit NULL,
    [State] int NULL,
    [PayChannelState] int NULL,
    [IsFirstAuth] bit NULL,
    [AuthBeginTime] datetime NULL,
    [AuthEndTime] datetime NULL,
    [CreateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[WxSmallPayAuthLog] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [QuarazoDataId] uniqueidentifier NULL,
    [CreateTime] datetime NULL,
    [Creater] nvarchar(50) NULL,
    [Type] int NULL,
    [Remark] nvarchar(max) NULL,
    [AuthRemark] nvarchar(100) NULL,
    [PaymentAmount] money NULL,
    [PaymentRemark] nvarchar(2000) NULL,
    [PaymentType] int NULL,
    [TransactionId] nvarchar(50) NULL,
    [PayOrderNo] nvarchar(50) NULL
)
GO

CREATE TABLE [dbo].[WXSmallShopInfoConfig] (
    [ManufacturersId] uniqueidentifier NOT NULL DEFAULT newid() PRIMARY KEY,
    [QuarazoDataId] uniqueidentifier NULL,
    [AppId] nvarchar(max) NULL,
    [AppSecret] nvarchar(max) NULL,
    [Page] nvarchar(max) NULL,
    [OriginalId] nvarchar(max) NULL,
    [IsLiveBroadcastWeixin] bit NULL
)
GO

CREATE TABLE [dbo].[YilianyunAuthorized] (
    [Id] bigint NOT NULL PRIMARY KEY,
    [ClientId] nvarchar(50) NULL,
    [ClientType] int NULL,
    [Machine_Code] nvarchar(50) NULL,
    [Access_Token] nvarchar(200) NULL,
    [Refresh_Token] nvarchar(200) NULL,
    [ExpiressEndTime] nvarchar(50) NULL,
    [UpdateTime] datetime NULL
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

-- fun_GetUpperAccountId: quoted, comma separated ids of an account's parents ('parent','grandparent',...).
CREATE FUNCTION [dbo].[fun_GetUpperAccountId](@AccountId uniqueidentifier)
RETURNS nvarchar(max)
AS
BEGIN
    DECLARE @ids nvarchar(max), @cur uniqueidentifier, @parent uniqueidentifier, @n int
    SET @ids = ''
    SET @cur = @AccountId
    SET @n = 0
    WHILE @cur IS NOT NULL AND @n < 30
    BEGIN
        SET @parent = NULL
        SELECT @parent = ParentId FROM AccountManager WHERE ID = @cur
        IF @parent IS NULL OR @parent = @cur OR @parent = '00000000-0000-0000-0000-000000000000' BREAK
        SET @ids = @ids + CASE WHEN @ids = '' THEN '' ELSE ',' END + '''' + CONVERT(nvarchar(36), @parent) + ''''
        SET @cur = @parent
        SET @n = @n + 1
    END
    RETURN @ids
END
GO

-- fun_GetLowerAccountId: quoted, comma separated ids of all accounts below an account.
CREATE FUNCTION [dbo].[fun_GetLowerAccountId](@AccountId uniqueidentifier)
RETURNS nvarchar(max)
AS
BEGIN
    DECLARE @ids nvarchar(max), @lv int, @id uniqueidentifier
    DECLARE @t TABLE (Id uniqueidentifier, Lv int, Done bit)
    INSERT INTO @t (Id, Lv, Done) SELECT ID, 1, 0 FROM AccountManager WHERE ParentId = @AccountId AND ID <> @AccountId
    SET @lv = 1
    WHILE @lv < 30 AND EXISTS (SELECT 1 FROM @t WHERE Lv = @lv)
    BEGIN
        INSERT INTO @t (Id, Lv, Done)
        SELECT a.ID, @lv + 1, 0 FROM AccountManager a
        WHERE a.ParentId IN (SELECT Id FROM @t WHERE Lv = @lv) AND a.ID NOT IN (SELECT Id FROM @t) AND a.ID <> @AccountId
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


-- ===================== Views =====================

-- View_WxSmallPayApply_Manufacturers: paid details of mini-program payment applications with the application and manufacturer fields
CREATE VIEW [dbo].[View_WxSmallPayApply_Manufacturers]
AS
SELECT d.[Id],
       d.[ManufacturersId],
       d.[QuarazoDataId],
       d.[ApplyId],
       d.[PaymentTime],
       d.[PaymentAmount],
       d.[LinkmanPhone],
       d.[LinkmanName],
       d.[PaymentRemark],
       d.[SettlementState],
       d.[SettlementAmount],
       d.[SignedSate],
       d.[EffectiveTimeEnd],
       d.[SettingTime],
       d.[TransactionId],
       d.[PayOrderNo],
       m.Name AS [ManufacturersName],
       a.MerchantName AS [MerchantName],
       a.AccountName AS [AccountName],
       a.State AS [ApplyState]
FROM [dbo].[WxSmallPayApplyPaidDetail] d
    LEFT JOIN WxSmallPayApply a ON a.Id = d.ApplyId
    LEFT JOIN ManufacturersData m ON m.Id = d.ManufacturersId
GO

-- View_DistributionRecharge: distribution recharges
CREATE VIEW [dbo].[View_DistributionRecharge]
AS
SELECT r.[Id],
       r.[ManufacturersId],
       r.[CustomerId],
       r.[PaymentNo],
       r.[RechargeMoney],
       r.[Channel],
       r.[PaymentType],
       r.[PaymentTime],
       r.[State],
       r.[Remark],
       r.[AttachmentNum],
       r.[PaymentRemark],
       r.[Release],
       r.[Creater],
       r.[CreateTime]
FROM [dbo].[DistributionRecharge] r
GO

-- View_DistributionRecharge_Statistics: recharge sums per customer (state 2 arrived, 1 not yet)
CREATE VIEW [dbo].[View_DistributionRecharge_Statistics]
AS
SELECT r.ManufacturersId, r.CustomerId,
       SUM(CASE WHEN r.State = 2 THEN r.RechargeMoney ELSE 0 END) AS TotalAmount,
       SUM(CASE WHEN r.State = 1 THEN r.RechargeMoney ELSE 0 END) AS NoArriveAmount,
       COUNT(1) AS RechargeCount
FROM DistributionRecharge r
WHERE ISNULL(r.Release, 1) = 1
GROUP BY r.ManufacturersId, r.CustomerId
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

