/*
 * Wraps the BrandData table keyed by a long Id by forwarding calls to one BraveRel.DAL.BrandData
 * object made in the constructor. Writes come with and without a
 * System.Data.SqlClient.SqlTransaction, and Save chooses Add or Update by calling Exists. Queries
 * return the DAL's DataTable or a model list from DataTableToList. That conversion requires some
 * columns, but it checks whether the later ones exist, so tables without them still convert.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
    /// 品牌表.
    /// </summary>
    public class BrandData
    {
        /// <summary>
        /// Assigned once in a constructor, so every call on the instance uses the same DAL object.
        /// </summary>
        private readonly BraveRel.DAL.BrandData dal;
        public BrandData()
        {
            dal = new BraveRel.DAL.BrandData();
        }
        public BrandData(string dbName)
        {
            // dbName is handed to the DAL constructor unchanged.
            dal = new BraveRel.DAL.BrandData(dbName);
        }

        /// <summary>
        /// 指定Id记录是否存在
        /// </summary>
        public virtual bool Exists(long Id, System.Data.SqlClient.SqlTransaction tran = null)
        {
            // The default null tran is what the one-argument Save passes down.
            return dal.Exists(Id, tran);
        }
        /// <summary>
        /// 指定条件记录是否存在
        /// </summary>
        public virtual bool Exists(string where)
        {
            // Forwards the condition text unchanged, and this overload has no transaction
            // parameter.
            return dal.Exists(where);
        }

        /// <summary>
        /// 检测组件是否存在，不存在则增加，存在则修改
        /// </summary>
        public virtual bool Save(BraveRel.Model.BrandData model)
        {
            // Passes null, so Exists and the chosen write both get a null transaction.
            return Save(model, null);
        }
        /// <summary>
        /// 检测组件是否存在，不存在则增加，存在则修改
        /// </summary>
        public virtual bool Save(BraveRel.Model.BrandData model, System.Data.SqlClient.SqlTransaction tran)
        {
            // Only Id decides between Add and Update. The existence check is given tran too, so it
            // sees rows written earlier in that transaction.
            bool falg = Exists(model.Id, tran);
            if (falg == false)
            {
                return Add(model, tran);
            }
            else
            {
                return Update(model, tran);
            }
        }

        /// <summary>
        /// 增加组件
        /// </summary>
        public virtual bool Add(BraveRel.Model.BrandData model)
        {
            return dal.Add(model);
        }
        public virtual bool Add(BraveRel.Model.BrandData model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新组件
        /// </summary>
        public virtual bool Update(BraveRel.Model.BrandData model)
        {
            return dal.Update(model);
        }
        public virtual bool Update(BraveRel.Model.BrandData model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新符合条件的记录
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where reach the DAL as raw text, so the caller must write them in the
            // form the DAL expects.
            return dal.Update(setAttSql, where);
        }
        public virtual bool Update(string setAttSql, string where, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }

        /// <summary>
        /// 根据Id删除记录
        /// </summary>
        public virtual bool Delete(long Id)
        {
            return dal.Delete(Id);
        }
        public virtual bool Delete(long Id, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // ids is one string, and the DAL decides how it is read.
            return dal.DeleteList(ids);
        }
        public virtual bool DeleteList(string ids, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }

        /// <summary>
        /// 删除满足条件的所有记录
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the DAL's int, not the bool the other delete methods give.
            return dal.DeleteByWhere(where);
        }
        public virtual int DeleteByWhere(string where, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

        /// <summary>
        /// 根据id得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.BrandData GetModel(long Id)
        {

            // Goes to the DAL directly, not through DataTableToList as GetModel(string) does.
            return dal.GetModel(Id);
        }
        /// <summary>
        /// 根据表达式得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.BrandData GetModel(string strWhere)
        {
            // Converts all matching rows and keeps the first. With no orderBy, that is whichever
            // row the DAL returns first.
            List<BraveRel.Model.BrandData> li = GetModelList(strWhere);
            if (li.Count > 0)
            {
                return li[0];
            }
            else
            {
                // No match gives null, so callers must test the result.
                return null;
            }
        }

        /// <summary>
        /// 列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        /// <summary>
        /// 指定列Top列表
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.BrandData> GetModelList()
        {
            // Calls the DAL itself, so overriding this class's GetList(string) does not affect it.
            DataTable ds = dal.GetList("");
            return DataTableToList(ds);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.BrandData> GetModelList(string strWhere)
        {
            DataTable ds = dal.GetList(strWhere);
            return DataTableToList(ds);
        }
        /// <summary>
        /// 指定列Top获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.BrandData> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // fileNames may leave out QuarazoDataId, CustomerId, IsAgency, ItemId or BrandImg,
            // since those are checked for below, but it must keep Id, ManufacturersId, Name,
            // OrderIndex and Release, or the conversion throws.
            DataTable ds = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(ds);
        }
        /// <summary>
        /// 根据分页获取数据列表
        /// </summary>
        public virtual List<BraveRel.Model.BrandData> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts comes from the DAL and is passed out unchanged.
            DataTable ds = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(ds);
        }
        /// <summary>
        /// 将DataTable转换为List
        /// </summary>
        public virtual List<BraveRel.Model.BrandData> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.BrandData> modelList = new List<BraveRel.Model.BrandData>();
            // No null check, so a null table throws here, and zero rows give an empty list.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.BrandData model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.BrandData();
                    // A NULL cell becomes an empty string through ToString, so the check leaves Id
                    // at its model default. Non-numeric text or a value beyond the long range
                    // throws.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    // Name is copied without a check, so NULL arrives as an empty string.
                    model.Name = dt.Rows[n]["Name"].ToString();
                    if (dt.Rows[n]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // "1" or any casing of "true" gives true, so "True" from a bit column
                        // becomes true. Other non-empty text, such as "0", gives false.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    // Checking the column first means a table without it leaves the property at
                    // its default instead of throwing. The same applies to the four columns after
                    // it.
                    if (dt.Columns.Contains("QuarazoDataId")&&dt.Rows[n]["QuarazoDataId"].ToString() != "")
                    {
                        model.QuarazoDataId = Guid.Parse(dt.Rows[n]["QuarazoDataId"].ToString());
                    }
                    if (dt.Columns.Contains("CustomerId") && dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    if (dt.Columns.Contains("IsAgency") && dt.Rows[n]["IsAgency"].ToString() != "")
                    {
                        // Unlike Release, this uses bool.Parse, which accepts "True" or "False" in
                        // any casing but throws a FormatException on "1" or "0".
                        model.IsAgency = bool.Parse(dt.Rows[n]["IsAgency"].ToString());
                    }
                    if (dt.Columns.Contains("ItemId") && dt.Rows[n]["ItemId"].ToString() != "")
                    {
                        // ItemId and BrandImg are set only when non-empty, so a NULL or empty cell
                        // keeps the model's starting value rather than an empty string as with
                        // Name.
                        model.ItemId = dt.Rows[n]["ItemId"].ToString();
                    }
                    if (dt.Columns.Contains("BrandImg") && dt.Rows[n]["BrandImg"].ToString() != "")
                    {
                        model.BrandImg = dt.Rows[n]["BrandImg"].ToString();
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
            // Uses the virtual GetList(string), so an override of that method also changes what
            // this returns.
            return GetList("");
        }
        /// <summary>
        /// 根据分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 根据某字段分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName is forwarded unchanged, and the DAL decides how it affects the paging.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 得到一个PageData对象
        /// </summary>
        public virtual PageData<BraveRel.Model.BrandData> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.BrandData> pd = new PageData<BraveRel.Model.BrandData>();
            // Only a starting value, replaced through the out argument on the next line.
            int Counts = 0;
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            // Each converted row goes into pd.Items, and RecordCount then takes the count the DAL
            // reported for the query.
            foreach (var item in DataTableToList(dt))
            {
                pd.Items.Add(item);
            }
            pd.RecordCount = Counts;
            return pd;
        }
    }
}
