/*
 * Maintains product permission rows for manufacturer and product pairs, each row keyed further by
 * level (Type 1), area (Type 2) or customer (Type 3). The public list-based Insert turns a set of
 * selected pairs and their permission entries into three work lists according to operatorType.
 * These are pairs to wipe completely, single rows to delete, and rows to add. A private Insert
 * then applies the lists inside a transaction. The four-list Insert chains a delete pass and an
 * append pass in one transaction. The other methods read a view, table functions and a stored
 * procedure, and report failures as null, false or a zero count after logging them through
 * ExceptionHandler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    public class ProductPermissionDalExt : ProductPermissionDal
    {

        private string _dbName;
        public ProductPermissionDalExt()
            : base()
        {
            _dbName = "";
        }

        public ProductPermissionDalExt(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
        }
        /// <summary>
        /// 根据条件分页查询视图
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public DataTable GetListByView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Paging and the total count come from GetListByPager over View_ProductPermission
                // with all columns; on failure Counts is 0 and null is returned.
                return GetListByPager("View_ProductPermission", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        public DataTable GetDataTable(string sql)
        {
            try
            {
                // Runs the caller's SQL text as-is with no parameters and returns the first result
                // table.
                return base.Query(sql, null).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 插入生产商可屏蔽级差价格
        /// </summary>
        public ReturnData Insert(IList<ProductPermission> manufproList, IList<ProductPermission> propermList, int operatorType, SqlTransaction transparam)
        {
            // The result starts as a failure, and only Result changes later, so the failure
            // Message stays even on success. A null or empty manufproList returns immediately
            // without touching the database.
            ReturnData retValue = new ReturnData() { Result = false, Message = "保存经营屏蔽失败" };
            //预处理 
            if (manufproList == null || manufproList.Count <= 0)
                return retValue;
            IList<ProductPermission> manufpro = null;
            IList<ProductPermission> properm = null;
            IList<ProductPermission> prodPermList = new List<ProductPermission>();//追加数据
            IList<ProductPermission> delPermList = new List<ProductPermission>();//要删除的数据
            IList<ProductPermission> delAllPermList = new List<ProductPermission>();//要先删除的数据
            // Each element is one manufacturer and product pair. properm collects the entries from
            // propermList for that same pair.
            foreach (var properm1 in manufproList)
            {
                properm = new List<ProductPermission>();
                if (propermList != null && propermList.Count > 0)
                    properm = propermList.Where(p => p.ManufacturersId == properm1.ManufacturersId && p.ProductId == properm1.ProductId).ToList();// //本次更新的产品跟生产商权限数据
                properm = properm ?? (properm = new List<ProductPermission>());
                manufpro = new List<ProductPermission>();// //经营屏蔽或价格权限对应设置过的数据
                // Existing rows are loaded only for operatorType 1 or 2. With transparam the read
                // runs on the caller's transaction, so it sees rows already changed in that
                // transaction.
                if ((operatorType == 1) || (operatorType == 2))
                {
                    if (transparam != null)
                        manufpro = DataTableHelper.DataTableToList<ProductPermission>(this.GetList(string.Format("[ManufacturersId]='{0}' and [ProductId] = '{1}'", properm1.ManufacturersId, properm1.ProductId), transparam));
                    else
                        manufpro = DataTableHelper.DataTableToList<ProductPermission>(this.GetList(string.Format("[ManufacturersId]='{0}' and [ProductId] = '{1}'", properm1.ManufacturersId, properm1.ProductId)));
                }
                // A null conversion result becomes an empty list so the comparison loops below
                // simply run zero times.
                manufpro = manufpro ?? (manufpro = new List<ProductPermission>());
                ///新增情况
                if (operatorType == 2)//重写全部
                {
                    // Rewrite mode queues the whole pair for deletion, and the private Insert
                    // deletes every row of that pair before adding.
                    delAllPermList.Add(new ProductPermission() { ManufacturersId = properm1.ManufacturersId, ProductId = properm1.ProductId});
                    foreach (var obj in manufpro)//重写情况：要先删除的数据
                    {
                        delPermList.Add(obj);
                    }
                }
                else if (operatorType == 3) //删除配置信息
                {
                    // Delete mode builds one delete key per supplied entry, taking the pair ids
                    // from the selection and the Type and key columns from the entry.
                    if (properm != null && properm.Count > 0)
                    {
                        foreach (var obj in properm)
                        {
                            delPermList.Add(new ProductPermission() { ManufacturersId = properm1.ManufacturersId,ProductId=properm1.ProductId
                                , CustomerId = obj.CustomerId, AreaId = obj.AreaId, LevelId = obj.LevelId, Type = obj.Type });
                        }
                    }
                }
                //追加的数据
                if (operatorType == 2)//重写情况：追加的数据 
                {
                    // Rewrite mode copies every supplied entry for the pair, so after the wipe the
                    // pair holds exactly these entries.
                    if (propermList != null && propermList.Count > 0)
                    {
                        foreach (var obj in propermList.Where(p => p.ManufacturersId == properm1.ManufacturersId && p.ProductId == properm1.ProductId))
                        {
                            prodPermList.Add(new ProductPermission() { ManufacturersId = properm1.ManufacturersId, ProductId = properm1.ProductId
                                , CustomerId = obj.CustomerId, AreaId = obj.AreaId, LevelId = obj.LevelId, Type = obj.Type });
                        }
                    }
                }
                else if (operatorType == 1)//全部重新设置：追加的数据
                {
                    // Mode 1 adds an entry only when no existing row of the pair has the same Type
                    // and the same key for that Type: LevelId for 1, AreaId for 2, CustomerId for
                    // 3. For example, if a Type 2 row with area A exists, an incoming Type 2 entry
                    // for A is skipped and one for B is added. Entries with other Type values
                    // never match and are always added, and duplicates within the incoming list
                    // are not compared with each other.
                    bool boolFlag = true;
                    if (properm != null && manufpro != null)
                    {
                        foreach (var p in properm)
                        {
                            // Reset for each entry so a match on one entry does not suppress the
                            // next.
                            boolFlag = true;
                            foreach (var m in manufpro)
                            {
                                if (((p.Type == 1) && (m.Type == 1) && (p.LevelId == m.LevelId))
                                    || ((p.Type == 2) && (m.Type == 2) && (p.AreaId == m.AreaId))
                                     || ((p.Type == 3) && (m.Type == 3) && (p.CustomerId == m.CustomerId)))
                                {
                                    boolFlag = false;
                                }
                            }
                            if (boolFlag)
                            {
                                prodPermList.Add(new ProductPermission() { ManufacturersId = properm1.ManufacturersId, ProductId = properm1.ProductId
                                    , CustomerId = p.CustomerId, AreaId = p.AreaId, LevelId = p.LevelId, Type = p.Type });
                            }
                        }
                    }
                }
            }

            // Without a caller transaction the method creates its own and commits or rolls back on
            // the private Insert's result. With transparam, commit and rollback stay with the
            // caller, and this method only reports the outcome.
            if (transparam == null)
            {
                using (SqlConnection connection = new SqlConnection(this.ConnectionString))
                {
                    connection.Open();
                    using (SqlTransaction trans = connection.BeginTransaction())
                    {
                        if (this.Insert(delAllPermList, delPermList, prodPermList, operatorType, trans))
                        {
                            trans.Commit();//提交
                            retValue.Result = true;
                        }
                        else
                        {
                            trans.Rollback();
                            retValue.Result = false;
                        }
                    }
                    connection.Close ();
                }
            }
            else
            {
                if (this.Insert(delAllPermList, delPermList, prodPermList, operatorType, transparam))
                    retValue.Result = true;
                else
                    retValue.Result = false;
            }
            return retValue;
        }

        /// <summary>
        /// The delete pass (mode 3) runs before the append pass (mode 1) on the same transaction,
        /// and each pass runs only when both of its lists are non-empty. Because mode 1 reads
        /// existing rows through this transaction, it sees the fresh deletions and can re-add an
        /// entry that was just removed. A failed pass rolls everything back and returns early,
        /// while the using blocks still dispose the transaction and connection.
        /// </summary>
        public ReturnData Insert(IList<ProductPermission> appendmanufproList, IList<ProductPermission> appendpropermList
               , IList<ProductPermission> delmanufproList, IList<ProductPermission> delpropermList)
        {
            ReturnData retValue = new ReturnData() { Result = false, Message = "保存经营屏蔽失败" };
            using (SqlConnection connection = new SqlConnection(this.ConnectionString))
            {
                connection.Open();
                using (SqlTransaction trans = connection.BeginTransaction())
                {
                    try
                    {
                        if ((delmanufproList != null) && (delmanufproList.Count > 0) && (delpropermList != null) && (delpropermList.Count > 0))
                        {
                            if (!this.Insert(delmanufproList, delpropermList, 3, trans).Result)
                            {
                                trans.Rollback();
                                retValue.Result = false;
                                return retValue;
                            }
                        }
                        if ((appendmanufproList != null) && (appendmanufproList.Count > 0) && (appendpropermList != null) && (appendpropermList.Count > 0))
                        {
                            if (!this.Insert(appendmanufproList, appendpropermList, 1, trans).Result)
                            {
                                trans.Rollback();
                                retValue.Result = false;
                                return retValue;
                            }
                        }
                        trans.Commit();//提交
                        retValue.Result = true;
                    }
                    catch (Exception ex)
                    {
                        Comm.ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                        retValue.Result = false;
                    }
                }
                connection.Close();
            }
            return retValue;
        }

        /// <summary>
        /// Mode 2 deletes whole pairs and mode 3 deletes single rows chosen by the entry's Type;
        /// mode 1 deletes nothing. Entries whose Type is not 1, 2 or 3 produce no delete.
        /// </summary>
        private bool Insert(IList<ProductPermission> delAllPermList, IList<ProductPermission> delPermList, IList<ProductPermission> addPermList, int operatorType, SqlTransaction trans)
        {
            try
            {

                //重写全部情况：先全部删除（只是删除当前选择生产商级别的产品配置），再根据操作方法来添加
                if (operatorType == 2)//重写
                {
                    if (delAllPermList != null)
                    {
                        foreach (var obj in delAllPermList)
                        {
                            this.DeleteByWhere(string.Format("[ManufacturersId]='{0}' and [ProductId] = '{1}'", obj.ManufacturersId, obj.ProductId), trans);
                        }
                    }
                }
                else if (operatorType == 3)//只做删除存在的数据
                {
                    if (delPermList != null)
                    {
                        foreach (var obj in delPermList)
                        {
                            if (obj.Type == 1)//贴标级别
                                this.DeleteByWhere(string.Format("[ManufacturersId]='{0}' and [ProductId] = '{1}' and [LevelId]='{2}'"
                                    , obj.ManufacturersId, obj.ProductId, obj.LevelId), trans);
                            else if (obj.Type == 2)//区域
                                this.DeleteByWhere(string.Format("[ManufacturersId]='{0}' and [ProductId] = '{1}' and [AreaId]='{2}'"
                                    , obj.ManufacturersId, obj.ProductId, obj.AreaId), trans);
                            else if (obj.Type == 3)//客户
                                this.DeleteByWhere(string.Format("[ManufacturersId]='{0}' and [ProductId] = '{1}' and [CustomerId]='{2}'"
                                    , obj.ManufacturersId, obj.ProductId, obj.CustomerId), trans);
                        }
                    }
                }
                // The adds run after the deletes, so in rewrite mode the new rows replace the
                // wiped ones. The first Add that returns false stops the loop and returns false,
                // leaving earlier statements in the transaction for the caller to roll back.
                if (addPermList != null)//重写或者全部重新设置：追加的数据才去做插入操作
                {
                    foreach (var obj in addPermList)
                    {
                        // Each added object receives a new Guid here, which changes the objects
                        // held in the caller's list.
                        obj.Id = Guid.NewGuid();
                        if (!this.Add(obj, trans))
                            return false;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
            return true;
        }

        public DataTable GetList(string strWhere, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM ProductPermission ");
                // Blank or whitespace-only strWhere reads the whole table. A null strWhere throws
                // inside the try, so the method logs the error and returns null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return QueryTran(strSql.ToString(), tran).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }


        public Tuple<DataTable, DataTable> GetListPermission_Customer(Guid quarazoDataId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // The condition text passes through whereSQLFilterKeyWord before being sent to the
                // procedure.
                wheres = BraveRel.Comm.SQLHelper.whereSQLFilterKeyWord(wheres );
                Counts = 0;
                // pageSize and pageIndex are declared as VarChar, so the numbers are sent to the
                // procedure as text.
                SqlParameter[] parameters = {
                    new SqlParameter("@QuarazoDataId",SqlDbType.VarChar,100),
                    new SqlParameter("@strWhere",SqlDbType.VarChar,1000000),//查询条件
                    new SqlParameter("@OrderByFld",SqlDbType.VarChar,500),//排序条件
                    new SqlParameter("@pageSize",SqlDbType.VarChar,50),//pagesize
                    new SqlParameter("@pageIndex",SqlDbType.VarChar,50),//pageIndex
                    new SqlParameter("@Counts",SqlDbType.Int),//总行数
                    };
                parameters[0].Value = quarazoDataId.ToString();
                parameters[1].Value = wheres;
                parameters[2].Value = orderBy;
                parameters[3].Value = pageSize;
                parameters[4].Value = pageIndex;
                parameters[5].Direction = ParameterDirection.Output;
                string storeName = "Proc_Permission_Customer"; //存储过程名字
                int counts_temp;
                // Counts comes from RunProcedure's out value, not from reading the @Counts output
                // parameter here.
                DataSet ds = RunProcedure(storeName, parameters, "ds", out counts_temp);
                DataTable dt1 = null, dt2 = null;
                // The first result set becomes Item1 and the second becomes Item2. Either one is
                // null when the procedure returns fewer sets, and the whole tuple is null after an
                // exception.
                if ((ds.Tables != null) && ds.Tables.Count > 0)
                {
                    dt1 = ds.Tables[0];
                    if (ds.Tables.Count > 1)
                    {
                        dt2 = ds.Tables[1];
                    }
                }
                Counts = counts_temp;
                return Tuple.Create<DataTable, DataTable>(dt1, dt2);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 根据经营区域和客户 获取产品
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public DataTable GetPermissionProduct_bak(Guid quarazoDataId, Guid customerId)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                // Both ids are quoted as strings for the table function, and its last two
                // arguments use the function's defaults.
                strSql.AppendFormat(" FROM dbo.fun_getPermissionProduct_bak('{0}','{1}',default,default) ", quarazoDataId, customerId);
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 根据经营区域和客户 获取产品
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public DataTable GetPermissionProduct(Guid quarazoDataId, Guid customerId)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                // Same call shape as GetPermissionProduct_bak, aimed at fun_getPermissionProduct.
                strSql.AppendFormat(" FROM dbo.fun_getPermissionProduct('{0}','{1}',default,default) ", quarazoDataId, customerId);
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 判断是否有产品权限
        /// </summary>
        /// <returns></returns>
        public bool CheckProductPermission(Guid manuId, Guid customerId, Int64 productId)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // The function receives manufacturer, product and customer in that order, which
                // differs from this method's parameter order. The productId is unquoted and
                // numeric, while the two Guids are quoted.
                strSql.AppendFormat("select dbo.fun_isCanSee('{0}',{1},'{2}') ", manuId, productId, customerId);
                // The scalar result is converted with TransBool and then negated, so the method
                // returns true when the function's value converts to false. Any exception also
                // returns false.
                return !Transform.TransBool(Query(strSql.ToString()).Tables[0].Rows[0][0].ToString());
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
    }
}
