using System;
using System.Data;
using System.Data.SqlClient;
using BraveRel.DAL;
using System.Collections.Generic;
using BraveRel.Model;

namespace BraveRel.BLL
{
	/// <summary>
	/// 业务逻辑类SystemSetting 的摘要说明。
	/// </summary>
   public class SystemSetting
    {
        /// <summary>
        /// Every method forwards to this data-layer object. The constructor used decides which
        /// database it reaches.
        /// </summary>
        private readonly BraveRel.DAL.SystemSetting dal;
        public SystemSetting()
        { dal = new BraveRel.DAL.SystemSetting(); }

        /// <summary>
        /// dbName reaches the data layer unchanged. The parameterless constructor relies on the
        /// data layer's default.
        /// </summary>
        public SystemSetting(string dbName)
           { dal = new BraveRel.DAL.SystemSetting(dbName); }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(Guid Id, SqlTransaction tran = null)
        {
            return dal.Exists(Id, tran);
        }

           //是否存在该记录
           public virtual bool Exists(string where)
           {
               return dal.Exists(where);
           }

        /// <summary>
        /// 增加或者更新一条记录
        /// </summary>
        public virtual bool Save(BraveRel.Model.SystemSetting model)
        {
            // Routes through the transaction overload with tran set to null. The one-argument Add
            // and Update are therefore never used by Save, even if overridden.
            return Save(model,null);
        }

           /// <summary>
           /// 增加或者更新一条记录
           /// </summary>
           public virtual bool Save(BraveRel.Model.SystemSetting model, SqlTransaction tran)
           {
               // The existence check is given tran too, so it sees rows written earlier in that
               // transaction. A stored Id means update, any other Id means insert.
               if (Exists(model.Id, tran))
               {
                   return Update(model, tran);
               }
               else
               {
                   return Add(model,tran);
               }
           }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.SystemSetting model)
        {
            return dal.Add(model);
        }

           /// <summary>
           /// 增加一条数据
           /// </summary>
           public virtual bool Add(BraveRel.Model.SystemSetting model, SqlTransaction tran)
           {
               return dal.Add(model,tran);
           }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SystemSetting model)
        {
            return dal.Update(model);
        }

           /// <summary>
           /// 更新一条数据
           /// </summary>
           public virtual bool Update(BraveRel.Model.SystemSetting model, SqlTransaction tran)
           {
               return dal.Update(model,tran);
           }

           //更新一条数据
           public virtual bool Update(string setAttSql, string where)
           {
               // setAttSql and where go to the data layer verbatim and must suit the statement it
               // builds.
               return dal.Update(setAttSql, where);
           }

           //更新一条数据
           public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
           {
               return dal.Update(setAttSql, where, tran);
           }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid Id)
        {
            return dal.Delete(Id);
        }

           /// <summary>
           /// 删除一条数据
           /// </summary>
           public virtual bool Delete(Guid Id, SqlTransaction tran)
           {
               return dal.Delete(Id, tran);
           }
           /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // The ids string is passed through without checks; its format is set by the data
            // layer.
            return dal.DeleteList(ids);
        }

           /// <summary>
           /// 批量删除数据
           /// </summary>
           public virtual bool DeleteList(string ids, SqlTransaction tran)
           {
               return dal.DeleteList(ids, tran);
           }


           //删除
           public virtual int DeleteByWhere(string where)
           {
               // Returns the data layer's integer result rather than the bool of the other delete
               // methods.
               return dal.DeleteByWhere(where);
           }

           //删除
           public virtual int DeleteByWhere(string where, SqlTransaction tran)
           {
               return dal.DeleteByWhere(where, tran);
           }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.SystemSetting GetModel(Guid Id)
        {
            return dal.GetModel(Id);
        }
            //得到一个对象实体
           public virtual BraveRel.Model.SystemSetting GetModel(string strWhere)
           {
               // Relies on the virtual GetModelList and asks for no order. With several matches
               // the first row returned is used, and null means no match.
               var list = GetModelList(strWhere);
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
        //获得前几行数据
           public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
           {
               return dal.GetList(top, fileNames, strWhere, orderBy);
           }

           /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SystemSetting> GetModelList()
        {
            // Goes straight to the data layer, so an override of GetList(string) affects
            // GetAllList but not this list.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SystemSetting> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.SystemSetting> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // Every column read in DataTableToList must be among fileNames, or the row indexer
            // throws on the missing name.
            DataTable dt = dal.GetList(top,fileNames,strWhere,orderBy);
            return DataTableToList(dt);
        }
        
        /// <summary>
        /// 获得分页数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SystemSetting> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 将表数据转换为实体数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SystemSetting> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.SystemSetting> modelList = new List<BraveRel.Model.SystemSetting>();
            // A null table gives an empty list, the same as a table with no rows.
            if (dt == null)
            {
                return modelList;
            }
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.SystemSetting model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.SystemSetting();
                    // DBNull becomes an empty string, so null columns keep the model defaults.
                    // Unparsable text throws out of the whole call, so no partial list is
                    // returned.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = Guid.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    // Text columns are copied unchecked; a null Code, Name, Caption, Value,
                    // Value2, ValueType, Creater, Modifier or Value3 becomes an empty string.
                    model.Code = dt.Rows[n]["Code"].ToString();
                    model.Name = dt.Rows[n]["Name"].ToString();
                    model.Caption = dt.Rows[n]["Caption"].ToString();
                    if (dt.Rows[n]["ParentId"].ToString() != "")
                    {
                        model.ParentId = Guid.Parse(dt.Rows[n]["ParentId"].ToString());
                    }
                    model.Value = dt.Rows[n]["Value"].ToString();
                    model.Value2 = dt.Rows[n]["Value2"].ToString();
                    model.ValueType = dt.Rows[n]["ValueType"].ToString();
                    if (dt.Rows[n]["SortNumber"].ToString() != "")
                    {
                        model.SortNumber = int.Parse(dt.Rows[n]["SortNumber"].ToString());
                    }
                    if (dt.Rows[n]["IsDefault"].ToString() != "")
                    {
                        // Only "1" or "true" in any letter case sets true. Any other non-empty
                        // text, for example "0" or "no", sets false.
                        if ((dt.Rows[n]["IsDefault"].ToString() == "1") || (dt.Rows[n]["IsDefault"].ToString().ToLower() == "true"))
                        {
                            model.IsDefault = true;
                        }
                        else
                        {
                            model.IsDefault = false;
                        }
                    }
                    if (dt.Rows[n]["State"].ToString() != "")
                    {
                        model.State = int.Parse(dt.Rows[n]["State"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    model.Creater = dt.Rows[n]["Creater"].ToString();
                    if (dt.Rows[n]["CreatedDate"].ToString() != "")
                    {
                        // CreatedDate and ModifierDate are parsed in the current culture, so their
                        // text form must follow the thread's date settings.
                        model.CreatedDate = DateTime.Parse(dt.Rows[n]["CreatedDate"].ToString());
                    }
                    model.Modifier = dt.Rows[n]["Modifier"].ToString();
                    if (dt.Rows[n]["ModifierDate"].ToString() != "")
                    {
                        model.ModifierDate = DateTime.Parse(dt.Rows[n]["ModifierDate"].ToString());
                    }
                    if (dt.Rows[n]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(dt.Rows[n]["Type"].ToString());
                    }
                    model.Value3 = dt.Rows[n]["Value3"].ToString();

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
            return GetList("");
        }

        //获取数据列表
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        public virtual PageData<BraveRel.Model.SystemSetting> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            var page = new PageData<BraveRel.Model.SystemSetting>();
            int counts = 0;
            // RecordCount holds the count returned through the out parameter; Items holds just the
            // requested page. The initial 0 is always replaced by the callee.
            var dt = GetList(strWhere, orderBy, pageSize, pageIndex, out counts);
            var list = DataTableToList(dt);
            foreach (var item in list) page.Items.Add(item);
            page.RecordCount = counts;
            return page;
        }
        #endregion  BasicMethod
    }
}
