/*
 * Runs the product listing and lookup queries for the data layer's ProductDataDal class. Each
 * method builds its query in one of three ways: SELECT text against a product view, run through
 * Query; a positional SqlParameter array for a paging stored procedure, run through RunProcedure
 * with @Counts marked Output; or a table expression passed to GetListByPager or ListByPager.
 * Parameter values are assigned by array index, so the order of declarations and assignments must
 * stay matched. No state is shared between calls. Methods that catch exceptions pass them to
 * Comm.ExceptionHandler.HandleException and return null, and the paged ones also set their count
 * to 0, so callers must check for a null table.
 */
namespace BraveRel.DAL {

    using System.Data.SqlClient;
    using System.Data;
    using System;
    using System.Text;

    public partial class ProductDataDal : ProductData {


        #region 滤芯列表
        /// <summary>
        /// 获取商品详情列表
        /// </summary>
        /// <param name="Pid">商品ID</param>
        /// <returns></returns>
        public DataTable GetProductDetailList(long Pid) {

            // The detail rows are keyed by the product's AffiliationId, not by Pid, so this loads
            // the product through a new ProductData instance first; every row in
            // View_ProduceDetail that shares that affiliation is returned, not only rows for Pid.
            string affiliationId = new ProductData().GetModel(Pid).AffiliationId;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM View_ProduceDetail ");
            // A blank or all-space affiliation drops the filter, so the query becomes "select *
            // FROM View_ProduceDetail " and returns every row of the view.
            if (affiliationId.Trim() != "") {
                strSql.Append(" where AffiliationId=@AffiliationId");
                // The affiliation is bound as @AffiliationId rather than placed in the SQL text,
                // so its value is never parsed as SQL.
                SqlParameter[] parameters = { new SqlParameter("@AffiliationId", affiliationId) };
                // Only the first table of the returned DataSet is used; the plain SELECT produces
                // exactly one.
                return this.Query(strSql.ToString(), parameters).Tables[0];
            }
            return this.Query(strSql.ToString()).Tables[0];
        }
        #endregion

        #region 权限是否可见

        /// <summary>
        /// 是否权限可见
        /// </summary>
        /// <param name="manufacturersId">企业ID</param>
        /// <param name="levelId">客户级别</param>
        /// <param name="productId">商品ID</param>
        /// <returns>是否可见</returns>
        public bool IsCanSeeByLevelId(Guid manufacturersId, long levelId, long productId) {

            // Starts as visible, so a result that is missing or empty leaves the product visible;
            // only a value that parses to false hides it.
            bool isCanSee = true;

            // The scalar function is called through a one-column SELECT, so its result arrives as
            // a single-cell table that is read from Rows[0][0] below.
            string sql = "select [dbo].[fun_isCanSeeByLevelId](@ManufacturersId ,@LevelId, @ProductId)";

            // Typed parameters make the Guid travel as uniqueidentifier and the two longs as
            // bigint, matching the function's arguments by name.
            SqlParameter[] parameters = {
                                        new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier),
                                        new SqlParameter("@LevelId",  SqlDbType.BigInt),
                                        new SqlParameter("@ProductId",  SqlDbType.BigInt)
                                    };

            // Values are set by index, so index 0 to 2 must stay in the same order as the
            // declarations above.
            parameters[0].Value = manufacturersId;
            parameters[1].Value = levelId;
            parameters[2].Value = productId;


            DataSet ds = Query(sql, parameters);

            // A SQL NULL comes back as DBNull, whose ToString is an empty string, so a NULL from
            // the function fails this test and keeps the default of true.
            if (ds.Tables != null && ds.Tables[0].Rows != null && !string.IsNullOrEmpty(ds.Tables[0].Rows[0][0].ToString())) {
                // If the cell holds a Boolean, its text is "True" or "False" and bool.Parse reads
                // it back; any other text, such as "1", makes bool.Parse throw, and nothing in
                // this method catches it.
                isCanSee = bool.Parse(ds.Tables[0].Rows[0][0].ToString());
            }

            return isCanSee;

        }

        #endregion

        #region 网站产品参数搜索
        /// <summary>
        /// 开软件获取商品Ids
        /// </summary>
        /// <param name="where">数组参数</param>
        /// <param name="Spencount">规格数量</param>        
        /// <param name="isAgency">True多级代理，Flase普通视图</param>
        /// <returns></returns>
        public DataTable GetSpecProductId(string where, int Spencount, bool isAgency) {
            // Only ProductId is selected; the rows are used as a list of matching product ids.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT [ProductId]");
            // isAgency chooses the multi-level spec view; otherwise the plain spec view is queried
            // with the same condition.
            if (isAgency) {
                strSql.Append(" FROM  View_ProductSpec_MultiLevel ");
            }
            else {
                strSql.Append(" FROM  View_ProductSpec ");
            }
            // An empty condition returns null without querying, so callers must handle null as
            // well as an empty table.
            if (where.ToString() != "") {
                // The condition text is placed into the SQL exactly as given, so it must be valid
                // T-SQL against the chosen view's columns.
                strSql.Append(string.Format(" where {0} ", where));
                // Grouping by ProductId and keeping groups whose row count equals Spencount keeps
                // products that matched the condition exactly that many times; for example, three
                // spec conditions joined by OR with Spencount 3 keep a product only if it has
                // three matching spec rows.
                strSql.Append(string.Format(" GROUP BY [ProductId] HAVING COUNT(ProductId) = {0}", Spencount));
                return this.Query(strSql.ToString()).Tables[0];
            }
            return null;
        }

        /// <summary>
        /// 获取商品Id DT
        /// </summary>
        /// <param name="strSql">SQL语句</param>
        /// <returns></returns>
        public DataTable GetSpecProductDt(string strSql) {

            // The caller supplies the complete SQL statement, which runs unchanged; an empty
            // string returns null instead of a table.
            if (strSql.ToString() != "") {
                return this.Query(strSql.ToString()).Tables[0];
            }
            return null;
        }
        #endregion

        #region 产品详细列表
        /// <summary>
        /// 调用分页存储过程
        /// </summary>
        /// <param name="manufacturersId">企业Id</param>
        /// <param name="quarazoDataId">销往区域Id</param>
        /// <param name="where">where条件</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="counts">总记录数</param>
        /// <returns>符合记录的数据集</returns>
        public DataTable GetProductList(Guid manufacturersId, Guid quarazoDataId, string where, string orderBy, int pageSize, int pageIndex, out int counts) {
            // The try covers parameter setup and the call, so any failure, including a procedure
            // error, ends in the catch below.
            try {
                where = Comm.SQLHelper.whereSQLFilterKeyWord(where);
                // Gives counts a value before the procedure runs; RunProcedure assigns it again
                // through its own out argument.
                counts = 0;
                // Every input is declared VarChar, including the Guids and the paging numbers, so
                // the procedure receives them all as text; only @Counts is an Int.
                SqlParameter[] parameters = {
                                        new SqlParameter("@ManufacturersId", SqlDbType.VarChar, 100),
                                        new SqlParameter("@QuarazoDataId", SqlDbType.VarChar, 100),
                                        new SqlParameter("@Wheres", SqlDbType.VarChar, 1000000),
                                        new SqlParameter("@OrderBys", SqlDbType.VarChar, 500),
                                        new SqlParameter("@pageSize", SqlDbType.VarChar, 50),
                                        new SqlParameter("@pageIndex", SqlDbType.VarChar, 50),
                                        new SqlParameter("@Counts", SqlDbType.Int)
                                    };
                // Guids are sent in their default hyphenated text form, for example
                // "xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx".
                parameters[0].Value = manufacturersId.ToString();
                parameters[1].Value = quarazoDataId.ToString();
                parameters[2].Value = where;
                parameters[3].Value = orderBy;
                // pageSize and pageIndex are ints assigned to VarChar parameters, so they are
                // converted to their decimal text, such as 20 becoming "20".
                parameters[4].Value = pageSize;
                parameters[5].Value = pageIndex;
                // @Counts is an output parameter, and its value is what comes back to the caller
                // through RunProcedure's out counts argument.
                parameters[6].Direction = ParameterDirection.Output;

                // "ds" is the name given to the result table inside the returned DataSet; only
                // Tables[0], the first result set of Proc_View_Product, is returned.
                return base.RunProcedure("Proc_View_Product", parameters, "ds", out counts).Tables[0];
            }
            catch (Exception ex) {
                // The exception is handled here and not rethrown, so a failed query looks to the
                // caller like a null table with counts 0.
                Comm.ExceptionHandler.HandleException(ex);
                counts = 0;
                return null;
            }
        }

        #region 获取产品列表（促销品配置）
        /// <summary>
        /// 调用分页存储过程，(促销品配置)
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="fields">选择的字段</param>
        /// <param name="orderByFields">排序字段</param>
        /// <param name="count">返回记录的总数</param>
        /// <returns>符合记录的数据集</returns>
        public DataTable GetProducPormtionListPage(string sql, int pageSize, int pageIndex, string fields, string orderByFields, out int count) {
            // Passes every argument through unchanged to ListByPager: sql is the source to page
            // over, fields the select list, and orderByFields the sort used to cut pages.
            return this.ListByPager(sql, pageSize, pageIndex, fields, orderByFields, out count);
        }
        #endregion

        #region 获取合并产品列表
        /// <summary>
        /// 调用分页存储过程，得到合并产品
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="fields">选择的字段</param>
        /// <param name="orderByFields">排序字段</param>
        /// <param name="count">返回记录的总数</param>
        /// <returns>符合记录的数据集</returns>
        public DataTable GetProductMergeList(string sql, int pageSize, int pageIndex, string fields, string orderByFields, out int count) {
            // Forwards to ListByPager exactly as GetProducPormtionListPage does; only the method
            // name differs, so both return the same result for the same arguments.
            return this.ListByPager(sql, pageSize, pageIndex, fields, orderByFields, out count);
        }
        #endregion

        #region 得到产品规格设置的数据表

        /// <summary>
        /// 调用分页存储过程，得到产品规格设置的数据表
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="fields">选择的字段</param>
        /// <param name="orderByFields">排序字段</param>
        /// <param name="count">返回记录的总数</param>
        /// <returns>符合记录的数据集</returns>
        public DataTable GetProductDataTableList(string sql, int pageSize, int pageIndex, string fields, string orderByFields, out int count) {
            // Another unchanged call to ListByPager; the product spec table comes from whatever
            // sql the caller passes, not from anything chosen here.
            return this.ListByPager(sql, pageSize, pageIndex, fields, orderByFields, out count);
        }

        #endregion

        #region 得到产品列表of规格

        /// <summary>
        /// 调用分页存储过程，得到产品列表of规格
        /// </summary>
        /// <param name="wheres">Where条件</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="Counts">总记录数</param>
        /// <returns>符合记录的数据集</returns>
        public DataTable GetProductListApplySpec(string wheres, string orderBy, int pageSize, int pageIndex, out int Counts) {
            try {
                // The where text goes through whereSQLFilterKeyWord before reaching the pager, so
                // the filtered value, not the caller's original, is what gets applied.
                wheres = Comm.SQLHelper.whereSQLFilterKeyWord(wheres);

                StringBuilder sql = new StringBuilder();
                // The source is a derived table aliased t, limited to rows of View_ProductInfo
                // with SpecCount above 1, so paging and the caller's conditions only ever see
                // products with more than one spec.
                sql.Append(" (SELECT * FROM View_ProductInfo WHERE SpecCount>1) t ");
                // "*" selects every column of t; wheres and orderBy are applied by GetListByPager
                // on top of the SpecCount filter, and the total arrives through Counts.
                return this.GetListByPager(sql.ToString(), "*", wheres, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex) {
                Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        #endregion

        #region 获取有库存记录的产品

        /// <summary>
        /// 获取有库存记录的产品
        /// </summary>
        /// <param name="quarazoDataId">销往区域ID</param>
        /// <param name="customerId">登录客户ID</param>
        /// <param name="isOrderWhere">是否转序令单控制 true是 false不是</param>
        /// <param name="roomId">当前库房ID</param>
        /// <param name="wheres">查询条件</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="Counts">总记录数</param>
        /// <returns></returns>
        public DataTable GetListFromView_Distribution(
            Guid quarazoDataId, Guid customerId, bool isOrderWhere, Guid roomId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts) {
            try {
                // Counts is set before the parameter array is built, so it already has a value if
                // anything below throws.
                Counts = 0;
                // These nine parameters are matched to Proc_Distribution_Product by name, but the
                // values below are set by index, so any parameter added here needs its assignment
                // index moved with it.
                SqlParameter[] parameters = {
                                        new SqlParameter("@QuarazoDataId", SqlDbType.VarChar, 100),
                                        new SqlParameter("@CustomerId", SqlDbType.VarChar, 100),
                                        new SqlParameter("@strWhere",SqlDbType.VarChar,1000000),
                                        new SqlParameter("@IsOrderWhere",SqlDbType.Bit,1),
                                        new SqlParameter("@StockRoomId", SqlDbType.VarChar, 100),
                                        new SqlParameter("@OrderByFld",SqlDbType.VarChar,500),
                                        new SqlParameter("@pageSize", SqlDbType.VarChar, 50),
                                        new SqlParameter("@pageIndex", SqlDbType.VarChar, 50),
                                         new SqlParameter("@Counts", SqlDbType.Int)
                                    };
                // An empty region Guid is sent as an empty string instead of its text form; any
                // other Guid is sent as text.
                parameters[0].Value = quarazoDataId == System.Guid.Empty ? "" : quarazoDataId.ToString();
                parameters[1].Value = customerId.ToString();
                // The wheres text goes to @strWhere exactly as given; this method does not run it
                // through whereSQLFilterKeyWord.
                parameters[2].Value = wheres;
                // The bool goes into a Bit parameter, so true is sent as 1 and false as 0.
                parameters[3].Value = isOrderWhere;
                // An empty stock-room Guid is sent as an empty string, in the same way as the
                // region at index 0.
                parameters[4].Value = roomId == System.Guid.Empty ? "" : roomId.ToString();
                parameters[5].Value = orderBy;
                parameters[6].Value = pageSize;
                parameters[7].Value = pageIndex;
                // Index 8 is @Counts; it must stay last and Output so RunProcedure can return the
                // total through Counts.
                parameters[8].Direction = ParameterDirection.Output;

                // Only the first result set is returned; on failure the catch returns null with
                // Counts 0.
                return base.RunProcedure("Proc_Distribution_Product", parameters, "ds", out Counts).Tables[0];
            }
            catch (Exception ex) {
                Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }


        /// <summary>
        /// 获取有库存记录的产品
        /// </summary>
        /// <param name="quarazoDataId">销往区域ID</param>
        /// <param name="customerId">登录客户ID</param>
        /// <param name="isOrderWhere">是否转序令单控制 true是 false不是</param>
        /// <param name="roomId">当前库房ID</param>
        /// <param name="wheres">查询条件</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="Counts">总记录数</param>
        /// <returns></returns>
        public DataTable GetListFromView_Distribution_SKU(
            Guid quarazoDataId, Guid customerId, bool isOrderWhere, Guid roomId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts) {
            try {
                // This method matches GetListFromView_Distribution parameter for parameter; the
                // only difference is the procedure it calls.
                Counts = 0;
                SqlParameter[] parameters = {
                                        new SqlParameter("@QuarazoDataId", SqlDbType.VarChar, 100),
                                        new SqlParameter("@CustomerId", SqlDbType.VarChar, 100),
                                        new SqlParameter("@strWhere",SqlDbType.VarChar,1000000),
                                        new SqlParameter("@IsOrderWhere",SqlDbType.Bit,1),
                                        new SqlParameter("@StockRoomId", SqlDbType.VarChar, 100),
                                        new SqlParameter("@OrderByFld",SqlDbType.VarChar,500),
                                        new SqlParameter("@pageSize", SqlDbType.VarChar, 50),
                                        new SqlParameter("@pageIndex", SqlDbType.VarChar, 50),
                                         new SqlParameter("@Counts", SqlDbType.Int)
                                    };
                // As in the non-SKU method, empty region and room Guids are sent as empty strings,
                // while customerId is always sent as text.
                parameters[0].Value = quarazoDataId == System.Guid.Empty ? "" : quarazoDataId.ToString();
                parameters[1].Value = customerId.ToString();
                parameters[2].Value = wheres;
                parameters[3].Value = isOrderWhere;
                parameters[4].Value = roomId == System.Guid.Empty ? "" : roomId.ToString();
                parameters[5].Value = orderBy;
                parameters[6].Value = pageSize;
                parameters[7].Value = pageIndex;
                parameters[8].Direction = ParameterDirection.Output;

                // Proc_Distribution_Product_SKU receives the same nine parameters as
                // Proc_Distribution_Product, so both procedures must keep the same parameter
                // names.
                return base.RunProcedure("Proc_Distribution_Product_SKU", parameters, "ds", out Counts).Tables[0];
            }
            catch (Exception ex) {
                Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }


        /// <summary>
        /// 多级销售获取有库存记录的产品
        /// </summary>
        /// <param name="quarazoDataId">销往区域ID</param>
        /// <param name="customerId">登录客户ID</param>
        /// <param name="isOrderWhere">是否转序令单控制 true是 false不是</param>
        /// <param name="roomId">当前库房ID</param>
        /// <param name="wheres">查询条件</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="Counts">总记录数</param>
        /// <returns></returns>
        public DataTable GetListFromViewForAgency_Distribution(
            Guid quarazoDataId, Guid customerId, bool isOrderWhere, Guid roomId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts) {
            try {

                // The multi-level variant builds the same nine parameters, with the same
                // empty-Guid handling, as the two methods above.
                Counts = 0;
                SqlParameter[] parameters = {
                                        new SqlParameter("@QuarazoDataId", SqlDbType.VarChar, 100),
                                        new SqlParameter("@CustomerId", SqlDbType.VarChar, 100),
                                        new SqlParameter("@strWhere",SqlDbType.VarChar,1000000),
                                        new SqlParameter("@IsOrderWhere",SqlDbType.Bit,1),
                                        new SqlParameter("@StockRoomId", SqlDbType.VarChar, 100),
                                        new SqlParameter("@OrderByFld",SqlDbType.VarChar,500),
                                        new SqlParameter("@pageSize", SqlDbType.VarChar, 50),
                                        new SqlParameter("@pageIndex", SqlDbType.VarChar, 50),
                                         new SqlParameter("@Counts", SqlDbType.Int)
                                    };
                // An empty region Guid is sent as an empty string; a set Guid is sent as text.
                parameters[0].Value = quarazoDataId == System.Guid.Empty ? "" : quarazoDataId.ToString();
                parameters[1].Value = customerId.ToString();
                parameters[2].Value = wheres;
                parameters[3].Value = isOrderWhere;
                parameters[4].Value = roomId == System.Guid.Empty ? "" : roomId.ToString();
                parameters[5].Value = orderBy;
                parameters[6].Value = pageSize;
                parameters[7].Value = pageIndex;
                parameters[8].Direction = ParameterDirection.Output;

                // Only the procedure name separates this from GetListFromView_Distribution; the
                // paging inputs and the @Counts output are handled the same way.
                return base.RunProcedure("Proc_Distribution_MultiLevelProduct", parameters, "ds", out Counts).Tables[0];
            }
            catch (Exception ex) {
                Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }


        /// <summary>
        /// 多级销售获取有库存记录的产品
        /// </summary>
        /// <param name="quarazoDataId">销往区域ID</param>
        /// <param name="customerId">登录客户ID</param>
        /// <param name="isOrderWhere">是否转序令单控制 true是 false不是</param>
        /// <param name="roomId">当前库房ID</param>
        /// <param name="wheres">查询条件</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="Counts">总记录数</param>
        /// <returns></returns>
        public DataTable GetListFromViewForAgency_Distribution_SKU(
            Guid quarazoDataId, Guid customerId, bool isOrderWhere, Guid roomId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts) {
            try {

                // The multi-level SKU variant; its setup is the same as the three methods above.
                Counts = 0;
                SqlParameter[] parameters = {
                                        new SqlParameter("@QuarazoDataId", SqlDbType.VarChar, 100),
                                        new SqlParameter("@CustomerId", SqlDbType.VarChar, 100),
                                        new SqlParameter("@strWhere",SqlDbType.VarChar,1000000),
                                        new SqlParameter("@IsOrderWhere",SqlDbType.Bit,1),
                                        new SqlParameter("@StockRoomId", SqlDbType.VarChar, 100),
                                        new SqlParameter("@OrderByFld",SqlDbType.VarChar,500),
                                        new SqlParameter("@pageSize", SqlDbType.VarChar, 50),
                                        new SqlParameter("@pageIndex", SqlDbType.VarChar, 50),
                                         new SqlParameter("@Counts", SqlDbType.Int)
                                    };
                parameters[0].Value = quarazoDataId == System.Guid.Empty ? "" : quarazoDataId.ToString();
                parameters[1].Value = customerId.ToString();
                parameters[2].Value = wheres;
                parameters[3].Value = isOrderWhere;
                // An empty room Guid is sent as an empty string, as in the other distribution
                // methods.
                parameters[4].Value = roomId == System.Guid.Empty ? "" : roomId.ToString();
                parameters[5].Value = orderBy;
                parameters[6].Value = pageSize;
                parameters[7].Value = pageIndex;
                parameters[8].Direction = ParameterDirection.Output;

                // Calls the multi-level SKU procedure; a null return means the call failed and was
                // handled in the catch.
                return base.RunProcedure("Proc_Distribution_MultiLevelProduct_SKU", parameters, "ds", out Counts).Tables[0];
            }
            catch (Exception ex) {
                Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        #endregion

        /// <summary>
        /// 获取有库存记录的产品
        /// </summary>
        /// <param name="wheres">查询条件</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="Counts">总记录数</param>
        /// <returns></returns>
        public DataTable GetListFromView(string wheres, string orderBy, int pageSize, int pageIndex, out int Counts) {
            try {
                // Pages over the whole of View_ProductInfo with every column; wheres is passed
                // through unchanged, and any failure returns null with Counts 0.
                return GetListByPager("View_ProductInfo", "*", wheres, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex) {
                Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 获取有库存记录的产品
        /// </summary>
        /// <param name="customerId">客户ID</param>
        /// <param name="wheres">查询条件</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="Counts">总记录数</param>
        /// <returns></returns>
        public DataTable GetViewProductInfoListPermission(Guid customerId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts) {
            try {
                //权限排除不可见商品
                string tableOrView = "(select  View_ProductInfo.* from View_ProductInfo LEFT OUTER JOIN ( select pp.ProductId from ProductPermission pp     left join        (select ManufacturersId, Id, CustomerName, (case when attributionAreaId = 0 then - 1 else attributionAreaId end) attributionAreaId,levelId        from customerdata        where charindex(ltrim(Id),[dbo].[fun_GetMultiLevelId]('" + customerId.ToString() + "')) > 0      ) cd     on cd.ManufacturersId = pp.ManufacturersId and(cd.Id = pp.CustomerId or cd.attributionAreaId = pp.AreaId or cd.levelId = pp.LevelId)     where cd.Id is not null ) propp1 ON View_ProductInfo.Id = propp1.ProductId where propp1.ProductId is null) vp ";

                // The exclusion result is aliased vp, and GetListByPager applies wheres, orderBy
                // and paging on top of it, so the count covers only visible products.
                return GetListByPager(tableOrView, "*", wheres, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex) {
                Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 获取产品带权限
        /// </summary>
        /// <param name="customerId">客户ID</param>
        /// <param name="wheres">查询条件</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="Counts">总记录数</param>
        /// <returns></returns>
        public DataTable GetProductListPermission(Guid customerId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts) {
            try {
                // This variant runs wheres through whereSQLFilterKeyWord; the View_ProductInfo
                // permission method above passes it unchanged.
                wheres = Comm.SQLHelper.whereSQLFilterKeyWord(wheres);
                //权限排除不可见商品
                string tableOrView = "(select  ProductData.* from ProductData LEFT OUTER JOIN ( select pp.ProductId from ProductPermission pp     left join        (select ManufacturersId, Id, CustomerName, (case when attributionAreaId = 0 then - 1 else attributionAreaId end) attributionAreaId,levelId        from customerdata        where charindex(ltrim(Id),[dbo].[fun_GetMultiLevelId]('" + customerId.ToString() + "')) > 0      ) cd     on cd.ManufacturersId = pp.ManufacturersId and(cd.Id = pp.CustomerId or cd.attributionAreaId = pp.AreaId or cd.levelId = pp.LevelId)     where cd.Id is not null ) propp1 ON ProductData.Id = propp1.ProductId where propp1.ProductId is null) vp ";

                // Paged over the derived table vp; Counts is the total of products left after the
                // exclusion and the caller's conditions.
                return GetListByPager(tableOrView, "*", wheres, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex) {
                Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }


        /// <summary>
        /// 获取有库存记录的产品
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns></returns>
        public DataTable GetListFromView(string strWhere) {
            try {
                // An unpaged query with no count, returning every matching row in one table.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM View_ProductInfo ");
                // A blank strWhere leaves the query as "select *  FROM View_ProductInfo ", so
                // every row of the view is returned.
                if (strWhere.Trim() != "") {
                    // The condition is appended to the SQL text exactly as given.
                    strSql.Append(" where " + strWhere);
                }
                return this.Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex) {
                // On failure this overload returns null with no count, since it has no out
                // parameter.
                Comm.ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取有库存记录的产品
        /// </summary>
        /// <param name="quarazoDataId">销往区域ID</param>
        /// <param name="customerId">登录客户ID</param>
        /// <param name="searchContent">查询的类容 为空是不查询</param>
        /// <param name="isCategorySearch">是否根据产品类别查询 true 是 false 否</param>
        /// <param name="multproCategoryIds">多产品类别条件ID的字符串，以 | 拼接</param>
        /// <param name="proCategoryIds">产品类别条件ID的字符串，以“,”拼接</param>
        /// <param name="proAndCategoryIds">产品类别条件ID的字符串，以“,”拼接 and</param>
        /// <param name="isOrderWhere">是否转序令单控制 true是 false不是</param>
        /// <param name="roomId">当前库房ID</param>
        /// <param name="wheres">查询条件</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="Counts">总记录数</param>
        /// <returns></returns>
        public DataTable GetListFromView(
            Guid quarazoDataId, Guid customerId, string searchContent, bool isCategorySearch, string multproCategoryIds, string proCategoryIds, string proAndCategoryIds, bool isOrderWhere, Guid roomId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts) {
            try {
                // The where text is filtered before binding; searchContent and the three category
                // id strings are bound without filtering.
                wheres = Comm.SQLHelper.whereSQLFilterKeyWord(wheres);
                Counts = 0;
                // Fourteen parameters, with @Counts last as Output; @OrderByFld is declared
                // 1000000 long here, compared with 500 in the distribution methods.
                SqlParameter[] parameters = {
                                        new SqlParameter("@QuarazoDataId", SqlDbType.VarChar, 100),
                                        new SqlParameter("@CustomerId", SqlDbType.VarChar, 100),
                                        new SqlParameter("@strSearch", SqlDbType.VarChar, 1000000),
                                        new SqlParameter("@IsCategorySearch", SqlDbType.Bit, 1),
                                        new SqlParameter("@strMultProCategoryIds", SqlDbType.VarChar, 1000000),
                                        new SqlParameter("@strProCategoryIds", SqlDbType.VarChar, 1000000),
                                        new SqlParameter("@strAndProCategoryIds", SqlDbType.VarChar, 1000000),
                                        new SqlParameter("@strWhere", SqlDbType.VarChar, 1000000),
                                        new SqlParameter("@IsOrderWhere",SqlDbType.Bit,1),
                                        new SqlParameter("@StockRoomId", SqlDbType.VarChar, 100),
                                        new SqlParameter("@OrderByFld",SqlDbType.VarChar,1000000),
                                        new SqlParameter("@pageSize", SqlDbType.VarChar, 50),
                                        new SqlParameter("@pageIndex", SqlDbType.VarChar, 50),
                                         new SqlParameter("@Counts", SqlDbType.Int)
                                    };
                // An empty region Guid becomes an empty string, as in the distribution methods.
                parameters[0].Value = quarazoDataId == System.Guid.Empty ? "" : quarazoDataId.ToString();
                parameters[1].Value = customerId.ToString();
                parameters[2].Value = searchContent;
                parameters[3].Value = isCategorySearch;
                // The category id strings are passed as built by the caller; the parameter docs
                // describe them as joined with "|" or ",".
                parameters[4].Value = multproCategoryIds;
                parameters[5].Value = proCategoryIds;
                parameters[6].Value = proAndCategoryIds;
                parameters[7].Value = wheres;
                parameters[8].Value = isOrderWhere;
                // An empty room Guid becomes an empty string; indexes 9 to 13 here follow the
                // search and category parameters, so they differ from the distribution methods'
                // indexes.
                parameters[9].Value = roomId == System.Guid.Empty ? "" : roomId.ToString();
                parameters[10].Value = orderBy;
                parameters[11].Value = pageSize;
                parameters[12].Value = pageIndex;
                parameters[13].Direction = ParameterDirection.Output;

                // Runs Proc_Product_OrderPrice_SKU and returns its first result set, with the
                // total in Counts.
                return base.RunProcedure("Proc_Product_OrderPrice_SKU", parameters, "ds", out Counts).Tables[0];
            }
            catch (Exception ex) {
                Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }


        /// <summary>
        /// 获取商品列表信息（SKU/SPU）
        /// </summary>
        /// <param name="ManufacturersId">厂商ID</param>
        /// <param name="QuarazoDataId">客户区域ID</param>
        /// <param name="CustomerId">客户ID</param>
        /// <param name="IsSupply">是否供应</param>
        /// <param name="IsShowSKU">是否显示SKU还是SKU</param>
        /// <param name="ProWhereJson">商品条件转换的JSON字符串</param>
        /// <param name="PorOrderByJson">商品排序条件转换的JSON字符串</param>
        /// <param name="PageIndex">第几页</param>
        /// <param name="PageSize">每页显示的记录数</param>
        /// <param name="Counts">记录总数[out]</param>
        /// <returns>获取商品列表信息</returns>
        public DataTable GetProductInfoList_SKUSPU(Guid ManufacturersId, Guid QuarazoDataId, Guid CustomerId, bool IsSupply, bool IsShowSKU, string ProWhereJson, string PorOrderByJson, int PageIndex, int PageSize, out int Counts) {
            try {
                // The JSON condition string goes through the same keyword filter as plain where
                // text before it is bound.
                ProWhereJson = Comm.SQLHelper.whereSQLFilterKeyWord(ProWhereJson);
                Counts = 0;
                // In this array pageIndex comes before pageSize, the reverse of most methods here,
                // so indexes 7 and 8 must keep that order.
                SqlParameter[] parameters = {
                                        new SqlParameter("@ManufacturersId", SqlDbType.VarChar, 100),
                                        new SqlParameter("@QuarazoDataId", SqlDbType.VarChar, 100),
                                        new SqlParameter("@CustomerId", SqlDbType.VarChar, 100),
                                        new SqlParameter("@IsSupply", SqlDbType.Bit, 1),
                                        new SqlParameter("@IsShowSKU", SqlDbType.Bit, 1),
                                        new SqlParameter("@ProWhereJson", SqlDbType.VarChar, 1000000),
                                        new SqlParameter("@PorOrderByJson", SqlDbType.VarChar, 1000000),
                                        new SqlParameter("@pageIndex", SqlDbType.VarChar, 50),
                                        new SqlParameter("@pageSize", SqlDbType.VarChar, 50),
                                         new SqlParameter("@Counts", SqlDbType.Int)
                                    };
                // The manufacturer, region and customer Guids are all sent as text, including
                // Guid.Empty, with no conversion to an empty string.
                parameters[0].Value = ManufacturersId.ToString();
                parameters[1].Value = QuarazoDataId.ToString();
                parameters[2].Value = CustomerId.ToString();
                // IsSupply and IsShowSKU go into Bit parameters, as 1 or 0.
                parameters[3].Value = IsSupply;
                parameters[4].Value = IsShowSKU;
                parameters[5].Value = ProWhereJson;
                parameters[6].Value = PorOrderByJson;
                // PageIndex goes to index 7 and PageSize to index 8, to match the swapped
                // declaration order above.
                parameters[7].Value = PageIndex;
                parameters[8].Value = PageSize;
                parameters[9].Direction = ParameterDirection.Output;

                DataSet dsData = RunProcedure("Proc_ProductInfoList_SKUSPU", parameters, "ds", out Counts);
                // This method checks that the DataSet exists and has a table before indexing it,
                // returning null if not, while the distribution methods index Tables[0] directly.
                return dsData != null && dsData.Tables.Count > 0 ? dsData.Tables[0] : null;
            }
            catch (Exception ex) {
                // this.DataBase is passed to HandleException before the exception itself, so the
                // handler receives both the database object and the error.
                Comm.ExceptionHandler.HandleException(this.DataBase);
                Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        #region 多规格显示

        /// <summary>
        /// 获取商品列表信息（SKU/SPU）
        /// </summary>
        /// <param name="ManufacturersId">厂商ID</param>
        /// <param name="QuarazoDataId">客户区域ID</param>
        /// <param name="CustomerId">客户ID</param>
        /// <param name="IsSupply">是否供应</param>
        /// <param name="IsShowSKU">是否显示SKU还是SKU</param>
        /// <param name="ProWhereJson">商品条件转换的JSON字符串</param>
        /// <param name="PorOrderByJson">商品排序条件转换的JSON字符串</param>
        /// <param name="PageIndex">第几页</param>
        /// <param name="PageSize">每页显示的记录数</param>
        /// <param name="Counts">记录总数[out]</param>
        /// <returns>获取商品列表信息</returns>
        public DataTable GetProductInfoMultiList_SKUSPU(Guid ManufacturersId, Guid QuarazoDataId, Guid CustomerId, bool IsSupply, bool IsShowSKU, string ProWhereJson, string PorOrderByJson, int PageIndex, int PageSize, out int Counts) {
            try {
                // The multi-spec version takes and binds exactly the same inputs as
                // GetProductInfoList_SKUSPU.
                ProWhereJson = Comm.SQLHelper.whereSQLFilterKeyWord(ProWhereJson);
                Counts = 0;
                // Same ten parameters, again with pageIndex before pageSize and @Counts last as
                // Output.
                SqlParameter[] parameters = {
                                        new SqlParameter("@ManufacturersId", SqlDbType.VarChar, 100),
                                        new SqlParameter("@QuarazoDataId", SqlDbType.VarChar, 100),
                                        new SqlParameter("@CustomerId", SqlDbType.VarChar, 100),
                                        new SqlParameter("@IsSupply", SqlDbType.Bit, 1),
                                        new SqlParameter("@IsShowSKU", SqlDbType.Bit, 1),
                                        new SqlParameter("@ProWhereJson", SqlDbType.VarChar, 1000000),
                                        new SqlParameter("@PorOrderByJson", SqlDbType.VarChar, 1000000),
                                        new SqlParameter("@pageIndex", SqlDbType.VarChar, 50),
                                        new SqlParameter("@pageSize", SqlDbType.VarChar, 50),
                                         new SqlParameter("@Counts", SqlDbType.Int)
                                    };
                parameters[0].Value = ManufacturersId.ToString();
                parameters[1].Value = QuarazoDataId.ToString();
                parameters[2].Value = CustomerId.ToString();
                parameters[3].Value = IsSupply;
                parameters[4].Value = IsShowSKU;
                parameters[5].Value = ProWhereJson;
                parameters[6].Value = PorOrderByJson;
                // Index 7 is pageIndex and index 8 is pageSize, matching the declarations.
                parameters[7].Value = PageIndex;
                parameters[8].Value = PageSize;
                parameters[9].Direction = ParameterDirection.Output;

                // Only the procedure name differs from the single-list version; its result gets
                // the same null and empty-table check.
                DataSet dsData = RunProcedure("Proc_ProductInfoMultiList_SKUSPU", parameters, "ds", out Counts);
                return dsData != null && dsData.Tables.Count > 0 ? dsData.Tables[0] : null;
            }
            catch (Exception ex) {
                // Unlike the single-list version, only the exception is passed to the handler
                // here.
                Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        #endregion

        /// <summary>
        /// 用于前台列表页面显示的商品信息必须根据各种供应商的供应要求进行订单控制
        /// 此方法只用于得到价格，不要分页、搜索、SKU规格和其它字段
        /// </summary>
        /// <param name="manufacturersId">厂商Id</param>
        /// <param name="quarazoDataId">销向区域Id</param>
        /// <param name="customerId">客户ID</param>
        /// <param name="proWhereJson">Where条件</param>
        /// <param name="orderByFld">排序字段</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">每页记录数, 0 表示不返回数据</param>
        /// <returns>符合条件的数据集</returns>
        public DataTable GetProductOrderPriceSKUSimple(Guid manufacturersId, Guid quarazoDataId, Guid customerId, string proWhereJson, string orderByFld, int pageIndex, int pageSize) {
            try {
                // The JSON condition is filtered before binding, as in the SKUSPU methods.
                proWhereJson = Comm.SQLHelper.whereSQLFilterKeyWord(proWhereJson);

                // There is no @Counts parameter, so this method returns no total and has no out
                // argument.
                SqlParameter[] parameters = {
                                        new SqlParameter("@ManufacturersId", SqlDbType.VarChar, 100),
                                        new SqlParameter("@QuarazoDataId", SqlDbType.VarChar, 100),
                                        new SqlParameter("@CustomerId", SqlDbType.VarChar, 100),
                                        new SqlParameter("@ProWhereJson", SqlDbType.VarChar, 1000000),
                                        new SqlParameter("@OrderByFld",SqlDbType.VarChar,1000000),
                                        new SqlParameter("@pageSize", SqlDbType.VarChar, 50),
                                        new SqlParameter("@pageIndex", SqlDbType.VarChar, 50),
                                    };
                // The Guids are sent as text with no empty-Guid conversion.
                parameters[0].Value = manufacturersId.ToString();
                parameters[1].Value = quarazoDataId.ToString();
                parameters[2].Value = customerId.ToString();
                parameters[3].Value = proWhereJson;
                parameters[4].Value = orderByFld;
                // pageSize is declared and assigned before pageIndex here, so index 5 is size and
                // index 6 is index.
                parameters[5].Value = pageSize;
                parameters[6].Value = pageIndex;

                // RunProcedureOutDataSet is used because there is no output count to read; only
                // the first result set is returned.
                return base.RunProcedureOutDataSet("Proc_Product_OrderPrice_SKU_Simple", parameters).Tables[0];
            }
            catch (Exception ex) {
                // On failure the result is null; there is no count to reset.
                Comm.ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取商品信息列表
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="customerId"></param>
        /// <param name="searchContent">查询的类容 为空是不查询</param>
        /// <param name="isCategorySearch">是否根据产品类别查询 true 是 false 否</param>
        /// <param name="multproCategoryIds">多产品类别条件ID的字符串，以 | 拼接</param>
        /// <param name="proCategoryIds">产品类别条件ID的字符串，以“,”拼接</param>
        /// <param name="proAndCategoryIds">产品类别条件ID的字符串，以“,”拼接 and</param>
        /// <param name="isOrderWhere"></param>
        /// <param name="roomId"></param>
        /// <param name="wheres"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public DataTable GetProcProductInfo(
            Guid quarazoDataId, Guid customerId, bool isOrderWhere, string searchContent, bool isCategorySearch, string multproCategoryIds, string proCategoryIds, string proAndCategoryIds,
            Guid roomId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts) {
            try {
                // The where text is filtered; searchContent and the category strings are bound as
                // given.
                wheres = Comm.SQLHelper.whereSQLFilterKeyWord(wheres);
                Counts = 0;
                // The order here differs from the GetListFromView overload: @strWhere comes third,
                // before the search and category parameters, and the values below follow this
                // order.
                SqlParameter[] parameters = {
                                        new SqlParameter("@QuarazoDataId", SqlDbType.VarChar, 100),
                                        new SqlParameter("@CustomerId", SqlDbType.VarChar, 100),
                                        new SqlParameter("@strWhere",SqlDbType.VarChar,1000000),
                                         new SqlParameter("@strSearch", SqlDbType.VarChar, 1000000),
                                        new SqlParameter("@IsCategorySearch", SqlDbType.Bit, 1),
                                        new SqlParameter("@strMultProCategoryIds", SqlDbType.VarChar, 1000000),
                                        new SqlParameter("@strProCategoryIds", SqlDbType.VarChar, 1000000),
                                        new SqlParameter("@strAndProCategoryIds", SqlDbType.VarChar, 1000000),
                                        new SqlParameter("@IsOrderWhere",SqlDbType.Bit,1),
                                        new SqlParameter("@StockRoomId", SqlDbType.VarChar, 100),
                                        new SqlParameter("@OrderByFld",SqlDbType.VarChar,500),
                                        new SqlParameter("@pageSize", SqlDbType.VarChar, 50),
                                        new SqlParameter("@pageIndex", SqlDbType.VarChar, 50),
                                         new SqlParameter("@Counts", SqlDbType.Int)
                                    };
                // quarazoDataId is always sent as its text form here, including Guid.Empty, unlike
                // the distribution methods, which send an empty string.
                parameters[0].Value = quarazoDataId.ToString();
                parameters[1].Value = customerId.ToString();
                // Index 2 is @strWhere and index 3 is @strSearch in this array, the reverse of
                // their order in the GetListFromView overload.
                parameters[2].Value = wheres;
                parameters[3].Value = searchContent;
                parameters[4].Value = isCategorySearch;
                parameters[5].Value = multproCategoryIds;
                parameters[6].Value = proCategoryIds;
                parameters[7].Value = proAndCategoryIds;
                // isOrderWhere comes third in the argument list but binds at index 8, after the
                // category parameters.
                parameters[8].Value = isOrderWhere;
                // An empty room Guid becomes an empty string; the region above gets no such
                // conversion.
                parameters[9].Value = roomId == System.Guid.Empty ? "" : roomId.ToString();
                parameters[10].Value = orderBy;
                parameters[11].Value = pageSize;
                parameters[12].Value = pageIndex;
                parameters[13].Direction = ParameterDirection.Output;

                // Runs Proc_Product_Info and returns its first result set, with the total from
                // @Counts in Counts; a failure returns null with Counts 0.
                return base.RunProcedure("Proc_Product_Info", parameters, "ds", out Counts).Tables[0];
            }
            catch (Exception ex) {
                Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        #endregion
    }
}
