/*
 * Serves WholeHouseSlideShow records through a business layer that passes nearly every call to one
 * readonly data-access object. Each write has a plain overload and one that takes a
 * SqlTransaction, and Save calls Exists to decide between Update and Add. DataTableToList turns
 * query rows into new models by column name; GetModelList, GetModel(string) and GetPageData all
 * rely on it. GetPageData also carries the total count that the paged query reports. Every member
 * is virtual, and the class calls its own virtual members, so an override can change several
 * operations at once.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Model;

namespace BraveRel.BLL
{
    //WholeHouseSlideShow
    public class WholeHouseSlideShow
    {
        /// <summary>
        /// Assigned once in a constructor; every database call in the class goes through this
        /// object.
        /// </summary>
        private readonly BraveRel.DAL.WholeHouseSlideShow dal;
        /// <summary>
        /// Relies on the data-access type's parameterless constructor to choose the database.
        /// </summary>
        public WholeHouseSlideShow()
        {
            this.dal=new BraveRel.DAL.WholeHouseSlideShow();
        }

        /// <summary>
        /// dbName is handed over unchanged and is not kept on this object.
        /// </summary>
        public WholeHouseSlideShow(string dbName)
        {
            this.dal=new BraveRel.DAL.WholeHouseSlideShow(dbName);
        }


        #region  基本方法

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // tran is null unless supplied, and the value is forwarded unchanged.
            return dal.Exists(Id, tran);
        }

        /// <summary>
        /// 是否存在带条件的数据
        /// </summary>
        /// <param name="where">条件</param>
        /// <returns></returns>
        public virtual bool Exists(string where)
        {
            // The condition string is forwarded without checks or changes.
            return dal.Exists(where);
        }

        /// <summary>
	    /// 保存：当数据库存在则更新，不存在则新增[建议使用Save方法进行新增修改数据]
	    /// </summary>
	    public virtual bool Save(BraveRel.Model.WholeHouseSlideShow model)
        {
            // Calls the transaction overload with null, so both the existence check and the write
            // receive no transaction from this layer.
            return Save(model, null);
        }
        /// <summary>
        /// 保存：当数据库存在则更新，不存在则新增[建议使用Save方法进行新增修改数据]
        /// </summary>
        public virtual bool Save(BraveRel.Model.WholeHouseSlideShow model, SqlTransaction tran)
        {
            // Update or Add is picked only by whether model.Id is found. The check runs in the
            // transaction too, and because all three methods are virtual, an override shifts this
            // choice.
            if (Exists(model.Id, tran))
            {
                return Update(model, tran);
            }
            else
            {
                // Runs whenever no row has model.Id, which covers an unset Id of 0 unless such a
                // row exists; a null model throws before this point.
                return Add(model, tran);
            }
        }
        /// <summary>
        /// 增加一条数据[建议使用Save方法进行新增修改数据]
        /// </summary>
        public virtual bool Add(BraveRel.Model.WholeHouseSlideShow model)
        {
            // Not used by Save, which always picks the overload that takes a transaction.
            return dal.Add(model);
        }
        /// <summary>
        /// 增加一条数据[建议使用Save方法进行新增修改数据]
        /// </summary>
        public virtual bool Add(BraveRel.Model.WholeHouseSlideShow model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.WholeHouseSlideShow model)
        {
            // Save updates through the two-argument overload, not this one.
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.WholeHouseSlideShow model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where pass straight through as text; this layer does not check their
            // content.
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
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
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // ids is one string passed as is; nothing here parses it.
            return dal.DeleteList(ids);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }
        /// <summary>
        /// 根据where条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // The int result comes straight from the data-access call, unlike the bool returned by
            // Delete.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.WholeHouseSlideShow GetModel(long Id)
        {
            // Fetches by key from the data-access layer, so DataTableToList is not involved.
            return dal.GetModel(Id);
        }
        /// <summary>
        /// 根据where语句获取一个实体
        /// </summary>
        public virtual BraveRel.Model.WholeHouseSlideShow GetModel(string strWhere)
        {
            // Builds the whole matching list through the virtual GetModelList and keeps element 0;
            // with no orderBy passed, that is the first row in the query's returned order.
            List<BraveRel.Model.WholeHouseSlideShow> modelList = GetModelList(strWhere);
            if (modelList.Count > 0)
            {
                return modelList[0];
            }
            else
            {
                // An empty match gives null instead of throwing.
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
            return dal.GetList(top,fileNames, strWhere, orderBy);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.WholeHouseSlideShow> GetModelList()
        {
            // Uses dal.GetList directly, so an override of GetList(string) does not affect this
            // method.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.WholeHouseSlideShow> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.WholeHouseSlideShow> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top,fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.WholeHouseSlideShow> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is set by the data-access call and returned unchanged alongside the converted
            // rows.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }


        /// <summary>
        ///  DataTable转换成实体
        /// </summary>
        public virtual List<BraveRel.Model.WholeHouseSlideShow> DataTableToList(DataTable dt)
        {
            // A null dt throws as soon as Rows is read; an empty table returns an empty list.
            List<BraveRel.Model.WholeHouseSlideShow> modelList = new List<BraveRel.Model.WholeHouseSlideShow>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.WholeHouseSlideShow model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.WholeHouseSlideShow();
                    // A NULL cell prints as "", which skips the parse and leaves the default;
                    // unparsable text throws FormatException, and a missing column throws
                    // ArgumentException.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        // Guid.Parse accepts only text in a GUID format and throws FormatException
                        // otherwise.
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    // SlideImg and Creater are taken as text with no empty check, so NULL becomes
                    // "".
                    model.SlideImg = dt.Rows[n]["SlideImg"].ToString();
                    model.Creater = dt.Rows[n]["Creater"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["UpdateTime"].ToString() != "")
                    {
                        // UpdateTime has its own check, so a NULL here leaves the default even
                        // when CreateTime is set; both dates lose sub-second parts through the
                        // current-culture ToString and Parse round trip.
                        model.UpdateTime = DateTime.Parse(dt.Rows[n]["UpdateTime"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // Matches "1" or, ignoring case, "true", so a bit column that prints
                        // "True" becomes true; "0", "False" and any other non-empty text become
                        // false.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }

                    // Models are added in row order, one per row.
                    modelList.Add(model);
                }
            }
            return modelList;
        }

        /// <summary>
        /// 获得所有数据记录
        /// </summary>
        public virtual DataTable GetAllList()
        {
            // Goes through the virtual GetList(string), so an override affects this method but not
            // GetModelList().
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
            // fldName is passed on untouched; its meaning is decided below this layer.
            return dal.GetList(fldName,strWhere, orderBy, pageSize, pageIndex,out Counts);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.WholeHouseSlideShow> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // The page is assembled from the virtual paged GetList and DataTableToList, so
            // overriding either changes it.
            BraveRel.Model.PageData<BraveRel.Model.WholeHouseSlideShow> pageData = new PageData<BraveRel.Model.WholeHouseSlideShow>();
            // This value is replaced by the out argument before it is read.
            int counts = 0;
            DataTable ds = GetList(strWhere, orderBy, pageSize, pageIndex, out counts);

            List<BraveRel.Model.WholeHouseSlideShow> list = this.DataTableToList(ds);
            foreach (var model in list)
            {
                pageData.Items.Add(model);
            }
            // RecordCount is Counts, not the item total; for example, Counts 12 with 5 rows
            // returned gives RecordCount 12 and five Items.
            pageData.RecordCount = counts;

            return pageData;
        }
        #endregion  基本方法
    }
}
