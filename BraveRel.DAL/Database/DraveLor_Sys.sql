-- Schema of DraveLor_Sys: kiosk (AIO) authorization codes and file records.
-- Derived from the code: tables and columns from the Model classes and the DAL's SqlParameter
-- definitions and SQL text; views, functions and procedures from their callers.
-- Order: tables, functions, views, procedures. Batches are separated by GO.

-- ===================== Tables =====================

CREATE TABLE [dbo].[AIOAuthorizationCode] (
    [Id] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManufacturersId] uniqueidentifier NULL,
    [SerialNumber] nvarchar(100) NULL,
    [AuthorizationCode] nvarchar(500) NULL,
    [IsChecked] bit NULL,
    [Validity] datetime NULL,
    [CreateTime] datetime NULL,
    [LastUpdateTime] datetime NULL,
    [Creater] nvarchar(50) NULL,
    [Verifier] nvarchar(50) NULL,
    [Verifytime] datetime NULL,
    [Release] bit NULL,
    [AIOUrl] nvarchar(500) NULL,
    [IsUpdate] bit NULL DEFAULT 0,
    [ApplyDesc] nvarchar(max) NULL,
    [Remark] nvarchar(max) NULL,
    [ApkPackageName] nvarchar(200) NULL,
    [ApkFirstActivity] nvarchar(200) NULL,
    [OnLineState] bit NULL DEFAULT 0,
    [TriggerDate] datetime NULL,
    [TriggerTime] int NULL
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

