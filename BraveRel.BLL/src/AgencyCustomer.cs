/*
 * Business-layer access to the table that links a manufacturer id to a customer id, with every
 * call delegated to one DAL instance. Reads return either DataTables or lists of models.
 * DataTableToList builds the models, parsing the Id, the two GUID columns and the creation time
 * from each row. Transactional overloads pass their SqlTransaction through to the DAL. Save uses
 * Exists on that transaction to choose between Update and Add.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
namespace BraveRel.BLL
{
    /// <summary>
    /// AgencyCustomer（代理商和客户的关系表）
    /// </summary>
    public class AgencyCustomer
    {
        /// <summary>
        /// The only state of the class. Both constructors create it, and every method reaches the
        /// database through it.
        /// </summary>
        private readonly BraveRel.DAL.AgencyCustomer dal;
        public AgencyCustomer()
        {
            dal = new BraveRel.DAL.AgencyCustomer();
        }
        public AgencyCustomer(string dbName)
        {
            // The name is handed unchanged to the DAL constructor and is not stored here.
            dal = new BraveRel.DAL.AgencyCustomer(dbName);
        }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(Int64 Id, System.Data.SqlClient.SqlTransaction tran = null)
        {
            // Both Save overloads reach this with a possibly null tran, and the null is forwarded
            // unchanged.
            return dal.Exists(Id, tran);
        }
        public virtual bool Exists(string where)
        {
            // The condition string is forwarded without any check at this layer.
            return dal.Exists(where);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.AgencyCustomer model)
        {
            // With a null transaction, the existence test and the write that follows run as
            // separate operations.
            return this.Save(model, null);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.AgencyCustomer model, System.Data.SqlClient.SqlTransaction tran)
        {
            // Decides between update and insert by model.Id alone, so two links for the same pair
            // with different Ids are both kept. The existence check is given tran too, so it sees
            // rows written earlier in that transaction.
            if (this.Exists(model.Id, tran))
            {
                return this.Update(model, tran);
            }
            else
            {
                return this.Add(model, tran);
            }
        }
        public virtual bool Add(BraveRel.Model.AgencyCustomer model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 增加一条数据(采用事务)
        /// </summary>
        public virtual bool Add(BraveRel.Model.AgencyCustomer model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.AgencyCustomer model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 更新一条数据(采用事务)
        /// </summary>
        public virtual bool Update(BraveRel.Model.AgencyCustomer model, System.Data.SqlClient.SqlTransaction tran)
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
            // setAttSql and where are forwarded verbatim, so their syntax must already be right
            // when they reach this call.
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
            // The comma-separated id text reaches the DAL as one string. No id is parsed here.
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
        public virtual BraveRel.Model.AgencyCustomer GetModel(Int64 Id)
        {

            // Returns the DAL's result for this Id as it is, with no conversion here.
            return dal.GetModel(Id);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.AgencyCustomer GetModel(string strWhere)
        {
            // All matching links are mapped first, then the first one is returned; an empty match
            // gives null below.
            List<BraveRel.Model.AgencyCustomer> modelList = GetModelList(strWhere);
            if (modelList.Count > 0)
            {
                return modelList[0];
            }
            else
            {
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
        public virtual List<BraveRel.Model.AgencyCustomer> GetModelList()
        {
            // Reads through the DAL directly, bypassing the virtual GetList(string). An override
            // of GetList(string) therefore leaves this list unchanged.
            DataTable dt = dal.GetList("");;
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.AgencyCustomer> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);;
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.AgencyCustomer> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // The mapping below reads Id, ManufacturersId, CustomerId and CreateTime by name.
            // fileNames must keep those four columns, or mapping throws.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.AgencyCustomer> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The out count is set by the DAL before the rows are converted.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 对象实体绑定数据
        /// </summary>
        public virtual List<BraveRel.Model.AgencyCustomer> DataTableToList(DataTable dt)
        {
            // Zero rows produce an empty, non-null list, and a null table throws at dt.Rows.
            List<BraveRel.Model.AgencyCustomer> modelList = new List<BraveRel.Model.AgencyCustomer>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.AgencyCustomer model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.AgencyCustomer();
                    // DBNull shows up as an empty string after ToString, which leaves Id at its
                    // default. Text that is not an integer makes long.Parse throw and stops the
                    // whole mapping.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    // Each GUID column is parsed only when non-empty. A malformed value throws
                    // from Guid.Parse.
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // Parsed with the current culture from the text ToString produced for the
                        // stored value.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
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
            // Goes through the virtual GetList(string), so a subclass override applies here,
            // unlike in GetModelList().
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
        public virtual PageData<BraveRel.Model.AgencyCustomer> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.AgencyCustomer> pageData = new PageData<BraveRel.Model.AgencyCustomer>();
            int counts = 0;
            // The page rows come from the virtual paging GetList, and counts receives the DAL's
            // out value.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out counts);
            List<BraveRel.Model.AgencyCustomer> dataList = DataTableToList(dt);
            foreach (BraveRel.Model.AgencyCustomer model in dataList)
            {
                pageData.Items.Add(model);
            }
            // RecordCount is taken from the DAL count rather than from Items.Count.
            pageData.RecordCount = counts;
            return pageData;
        }



        #endregion  BasicMethod
    }
}
