/*
 * Turns decorate-image label rows into Model.LifeDecorateImageLabel objects and forwards every
 * other call to one DAL.LifeDecorateImageLabel instance. Reads return either the DAL's DataTable
 * or a list built by DataTableToList, and GetModel(string) and GetPageData are built on those
 * reads. Save asks Exists and then calls Update or Add, passing the same transaction to both
 * steps. Each label row carries ids, a decimal position pair and integer ordering fields, all
 * parsed from their text form.
 */
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
    /// LifeDecorateImageLabel
    /// </summary>
    public class LifeDecorateImageLabel
    {
        /// <summary>
        /// Created by whichever constructor runs and read-only afterwards. The class holds no other
        /// state, so instances differ only in the DAL object they wrap.
        /// </summary>
        private readonly DAL.LifeDecorateImageLabel dal;
        public LifeDecorateImageLabel()
        {
            dal = new DAL.LifeDecorateImageLabel();
        }
        public LifeDecorateImageLabel(string dbName)
        {
            // dbName only reaches the DAL constructor, and this class never reads it again.
            dal = new DAL.LifeDecorateImageLabel(dbName);
        }
        #region 基础方法
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, System.Data.SqlClient.SqlTransaction tran = null)
        {
            // Save passes its tran here so that the check and the write share one transaction.
            // Other callers may omit it.
            return dal.Exists(Id, tran);
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }

        /// <summary>
        /// 保存一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.LifeDecorateImageLabel model)
        {
            // Delegates to the transactional Save with a null tran. The calls inside are virtual,
            // so subclass overrides of Exists, Update or Add still take part.
            return this.Save(model, null);
        }
        /// <summary>
        /// 保存一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.LifeDecorateImageLabel model, System.Data.SqlClient.SqlTransaction tran)
        {
            // Update runs only when a row with model.Id is found. A new label left at Id zero is
            // added unless Id zero exists. The existence check is given tran too, so it sees rows
            // written earlier in that transaction.
            if (Exists(model.Id, tran))
            {
                //更新其它字段
                return Update(model, tran);
            }
            //执行添加操作
            return Add(model, tran);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.LifeDecorateImageLabel model)
        {
            // Uses the DAL overload without a transaction instead of passing null to the other
            // one.
            return dal.Add(model);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.LifeDecorateImageLabel model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.LifeDecorateImageLabel model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.LifeDecorateImageLabel model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // The two strings reach dal as given, and nothing here checks or joins them.
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id)
        {
            return dal.Delete(Id);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }
        /// <summary>
        /// 批量删除
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // ids is one string of keys, passed on without being split or validated here.
            return dal.DeleteList(ids);
        }
        /// <summary>
        /// 批量删除
        /// </summary>
        public virtual bool DeleteList(string ids, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }
        /// <summary>
        /// 按条件删除
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Returns dal's int result, whereas the single-row and list deletes return a bool.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 按条件删除
        /// </summary>
        public virtual int DeleteByWhere(string where, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.LifeDecorateImageLabel GetModel(long Id)
        {
            return dal.GetModel(Id);
        }
        public virtual BraveRel.Model.LifeDecorateImageLabel GetModel(string strWhere)
        {
            // All matching rows are fetched and converted before the first is taken, so the result
            // follows dal's row order. An empty list gives null.
            List<BraveRel.Model.LifeDecorateImageLabel> list = GetModelList(strWhere);
            if (list.Count > 0)
            {
                return list[0];
            }
            return null;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.LifeDecorateImageLabel> GetModelList()
        {
            // Calls dal directly, so overriding GetList(string) does not change what this returns.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.LifeDecorateImageLabel> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.LifeDecorateImageLabel> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // Even when fileNames narrows the columns, DataTableToList indexes all eight label
            // columns by name, and a missing one makes the row indexer throw.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表(分页)
        /// </summary>
        public virtual List<BraveRel.Model.LifeDecorateImageLabel> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.LifeDecorateImageLabel> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.LifeDecorateImageLabel> modelList = new List<BraveRel.Model.LifeDecorateImageLabel>();
            // dt must not be null, since Rows is read straight away. With zero rows the loop never
            // runs and an empty list comes back.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.LifeDecorateImageLabel model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.LifeDecorateImageLabel();
                    // Each column is read through ToString, so a database null turns into an empty
                    // string, is skipped, and leaves the model's default. "7" becomes 7, while
                    // non-numeric text throws from long.Parse.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["DecorateId"].ToString() != "")
                    {
                        model.DecorateId = long.Parse(dt.Rows[n]["DecorateId"].ToString());
                    }
                    if (dt.Rows[n]["DecorateImageId"].ToString() != "")
                    {
                        model.DecorateImageId = long.Parse(dt.Rows[n]["DecorateImageId"].ToString());
                    }
                    if (dt.Rows[n]["ProductId"].ToString() != "")
                    {
                        model.ProductId = long.Parse(dt.Rows[n]["ProductId"].ToString());
                    }
                    if (dt.Rows[n]["LabelX"].ToString() != "")
                    {
                        // If the column holds a decimal, decimal.ToString and decimal.Parse both
                        // use the current culture. A stored 12.5 therefore reads back as 12.5,
                        // whatever decimal separator that culture uses.
                        model.LabelX = decimal.Parse(dt.Rows[n]["LabelX"].ToString());
                    }
                    if (dt.Rows[n]["LabelY"].ToString() != "")
                    {
                        model.LabelY = decimal.Parse(dt.Rows[n]["LabelY"].ToString());
                    }
                    if (dt.Rows[n]["TextPosition"].ToString() != "")
                    {
                        // TextPosition is stored as the raw parsed int, and this class puts no
                        // range on it.
                        model.TextPosition = int.Parse(dt.Rows[n]["TextPosition"].ToString());
                    }
                    if (dt.Rows[n]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }
                    // Rows are added in table order, so the list keeps the order dal produced.
                    modelList.Add(model);
                }
            }
            return modelList;
        }

        /// <summary>
        /// 获得自定义数据列表(不分页)
        /// </summary>
        public virtual DataTable GetAllList()
        {
            // Routes through the virtual GetList(string) with an empty filter rather than calling
            // dal itself.
            return GetList("");
        }
        /// <summary>
        /// 获得自定义数据列表(分页)
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 获得自定义数据列表(分页)
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName is forwarded as is. The table is returned without going through
            // DataTableToList, so a narrowed column set causes no error here.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 获得分页数据
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.LifeDecorateImageLabel> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            BraveRel.Model.PageData<BraveRel.Model.LifeDecorateImageLabel> pageData = new BraveRel.Model.PageData<BraveRel.Model.LifeDecorateImageLabel>();
            int Counts = 0;
            // The out argument assigns Counts, replacing the zero set above.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            foreach (BraveRel.Model.LifeDecorateImageLabel model in DataTableToList(dt))
            {
                pageData.Items.Add(model);
            }
            // RecordCount is the Counts value from dal, kept apart from Items, which holds just
            // the converted rows of this table.
            pageData.RecordCount = Counts;
            return pageData;
        }
        #endregion  成员方法

    }
}
