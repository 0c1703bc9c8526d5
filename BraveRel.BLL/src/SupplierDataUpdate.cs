/*
 * Business-layer access to records of what a manufacturer added, changed or deleted, with every
 * operation passed to one DAL object. Results come back as DataTables or as model lists.
 * DataTableToList parses the numeric, GUID and time columns and copies the text columns ItemId and
 * Remark as they are. Transactional overloads forward their SqlTransaction. Save checks Exists on
 * that transaction before choosing Update or Add.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
    /// SupplierDataUpdate（厂家新增修改删除的基础信息）
    /// </summary>
    public class SupplierDataUpdate
    {
        /// <summary>
        /// Created by the constructor and shared by all methods; it is the only state this class
        /// holds.
        /// </summary>
        private readonly BraveRel.DAL.SupplierDataUpdate dal;
        public SupplierDataUpdate()
        {
            dal = new BraveRel.DAL.SupplierDataUpdate();
        }
        public SupplierDataUpdate(string dbName)
        {
            // The given name only selects which DAL instance is built. It is not kept here.
            dal = new BraveRel.DAL.SupplierDataUpdate(dbName);
        }

        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(Int64 Id, System.Data.SqlClient.SqlTransaction tran = null)
        {
            // A null tran, the default, is passed on unchanged. Save(model) relies on this.
            return dal.Exists(Id, tran);
        }
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.SupplierDataUpdate model)
        {
            // Both the Exists test and the write then run without a transaction, as two separate
            // calls.
            return this.Save(model, null);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.SupplierDataUpdate model, System.Data.SqlClient.SqlTransaction tran)
        {
            // Insert or update is chosen by model.Id alone. The existence check is given tran too,
            // so it sees rows written earlier in that transaction.
            if (this.Exists(model.Id, tran))
            {
                return this.Update(model, tran);
            }
            else
            {
                return this.Add(model, tran);
            }
        }
        public virtual bool Add(BraveRel.Model.SupplierDataUpdate model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 增加一条数据(采用事务)
        /// </summary>
        public virtual bool Add(BraveRel.Model.SupplierDataUpdate model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SupplierDataUpdate model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 更新一条数据(采用事务)
        /// </summary>
        public virtual bool Update(BraveRel.Model.SupplierDataUpdate model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新属性
        /// </summary>
        /// <param name="setAttSql">“列名=值,列名=值”</param>
        /// <param name="where">条件sql语句(不带where)</param>
        public virtual bool Update(string setAttSql, string where)
        {
            // Neither string is validated or parsed here. The DAL receives exactly what the caller
            // wrote.
            return dal.Update(setAttSql, where);
        }

        /// <summary>
        /// 更新属性(采用事务)
        /// </summary>
        /// <param name="setAttSql">“列名=值,列名=值”</param>
        /// <param name="where">条件sql语句(不带where)</param>
        public virtual bool Update(string setAttSql, string where, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Int64 Id)
        {
            return dal.Delete(Id);
        }

        /// <summary>
        /// 删除一条数据(采用事务)
        /// </summary>
        public virtual bool Delete(Int64 Id, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        /// <param name="ids">多个id用英文逗号分割</param>
        public virtual bool DeleteList(string ids)
        {
            // The id list travels as one comma-separated string. Splitting it is not done at this
            // layer.
            return dal.DeleteList(ids);
        }
        /// <summary>
        /// 批量删除数据(采用事务)
        /// </summary>
        /// <param name="ids">多个id用英文逗号分割</param>
        public virtual bool DeleteList(string ids, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }

        /// <summary>
        /// 条件删除
        /// </summary>
        /// <param name="where">sql条件(不带where)</param>
        /// <returns>删除的记录数</returns>
        public virtual int DeleteByWhere(string where)
        {
            // The returned number is whatever row count the DAL reports.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 条件删除(采用事务)
        /// </summary>
        /// <param name="where">sql条件(不带where)</param>
        /// <returns>删除的记录数</returns>
        public virtual int DeleteByWhere(string where, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.SupplierDataUpdate GetModel(Int64 Id)
        {

            // The DAL result, including whatever it returns for an unknown Id, is handed back
            // unchanged.
            return dal.GetModel(Id);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.SupplierDataUpdate GetModel(string strWhere)
        {
            // Maps every matching row before taking the first. Which row is first depends on the
            // DAL query's order.
            List<BraveRel.Model.SupplierDataUpdate> modelList = GetModelList(strWhere);
            if (modelList.Count > 0)
            {
                return modelList[0];
            }
            else
            {
                // A condition with no match gives null, so callers must check before use.
                return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SupplierDataUpdate> GetModelList()
        {
            // Reaches the DAL directly instead of going through the virtual GetList(string), so
            // overriding that method has no effect here.
            DataTable dt = dal.GetList(""); ;
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SupplierDataUpdate> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere); ;
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.SupplierDataUpdate> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // The typed mapping reads eight columns by name. A fileNames list that omits Id,
            // ItemId, Remark or any other one makes mapping throw.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SupplierDataUpdate> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The DAL fills Counts before the page rows are converted to models.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 对象实体绑定数据
        /// </summary>
        public virtual List<BraveRel.Model.SupplierDataUpdate> DataTableToList(DataTable dt)
        {
            // No rows give an empty list rather than null, and a null table throws at dt.Rows.
            List<BraveRel.Model.SupplierDataUpdate> modelList = new List<BraveRel.Model.SupplierDataUpdate>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.SupplierDataUpdate model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.SupplierDataUpdate();
                    // DBNull prints as an empty string and leaves Id at its default. Any other
                    // non-integer text makes long.Parse throw and ends the whole conversion.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["AgencyId"].ToString() != "")
                    {
                        model.AgencyId = Guid.Parse(dt.Rows[n]["AgencyId"].ToString());
                    }
                    // ItemId is kept as text, not parsed, so a DBNull becomes an empty string
                    // here.
                    model.ItemId = dt.Rows[n]["ItemId"].ToString();
                    if (dt.Rows[n]["Category"].ToString() != "")
                    {
                        model.Category = int.Parse(dt.Rows[n]["Category"].ToString());
                    }
                    // Like Category, this is parsed with int.Parse only when non-empty.
                    // Non-numeric text throws.
                    if (dt.Rows[n]["OperationType"].ToString() != "")
                    {
                        model.OperationType = int.Parse(dt.Rows[n]["OperationType"].ToString());
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    // Copied as text with no empty check, so a missing remark is an empty string,
                    // not null.
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    modelList.Add(model);
                }
            }
            return modelList;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetAllList()
        {
            // Routed through the virtual GetList(string), so a subclass override also governs this
            // result.
            return GetList("");
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }



        /// <summary>
        /// 分页获取真实对象数据列表
        /// </summary>
        public virtual PageData<BraveRel.Model.SupplierDataUpdate> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.SupplierDataUpdate> pageData = new PageData<BraveRel.Model.SupplierDataUpdate>();
            int counts = 0;
            // counts starts at 0 but is overwritten by the out value from the paging query.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out counts);
            List<BraveRel.Model.SupplierDataUpdate> dataList = DataTableToList(dt);
            foreach (BraveRel.Model.SupplierDataUpdate model in dataList)
            {
                pageData.Items.Add(model);
            }
            // RecordCount comes from the DAL's reported count, not from the number of items on
            // this page.
            pageData.RecordCount = counts;
            return pageData;
        }



        #endregion  BasicMethod
    }
}
