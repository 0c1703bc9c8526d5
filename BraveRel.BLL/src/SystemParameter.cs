using System;
using System.Data;
using System.Data.SqlClient;
using BraveRel.DAL;
using System.Collections.Generic;
using BraveRel.Model;

namespace BraveRel.BLL
{
	/// <summary>
	/// 业务逻辑类SystemParameter 的摘要说明。
	/// </summary>
   public class SystemParameter
    {
        /// <summary>
        /// Every method forwards to this data-layer object. The constructor used decides which
        /// database it reaches.
        /// </summary>
        private readonly BraveRel.DAL.SystemParameter dal;
        public SystemParameter()
        { dal = new BraveRel.DAL.SystemParameter(); }

        /// <summary>
        /// dbName is passed to the data layer untouched. The parameterless form uses the data
        /// layer's default.
        /// </summary>
        public SystemParameter(string dbName)
           { dal = new BraveRel.DAL.SystemParameter(dbName); }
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
        public virtual bool Save(BraveRel.Model.SystemParameter model)
        {
            // Delegates with a null transaction, so the two-argument Add and Update run and the
            // one-argument ones are skipped. Overrides must target the transaction overloads to
            // change saving.
            return Save(model,null);
        }

           /// <summary>
           /// 增加或者更新一条记录
           /// </summary>
           public virtual bool Save(BraveRel.Model.SystemParameter model, SqlTransaction tran)
           {
               // The existence check is given tran too, so it sees rows written earlier in that
               // transaction. An Id already stored leads to Update, any other leads to Add.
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
        public virtual bool Add(BraveRel.Model.SystemParameter model)
        {
            return dal.Add(model);
        }

           /// <summary>
           /// 增加一条数据
           /// </summary>
           public virtual bool Add(BraveRel.Model.SystemParameter model, SqlTransaction tran)
           {
               return dal.Add(model,tran);
           }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SystemParameter model)
        {
            return dal.Update(model);
        }

           /// <summary>
           /// 更新一条数据
           /// </summary>
           public virtual bool Update(BraveRel.Model.SystemParameter model, SqlTransaction tran)
           {
               return dal.Update(model,tran);
           }
           //更新一条数据
           public virtual bool Update(string setAttSql, string where)
           {
               // The SET fragment and the condition go to the data layer as written. Their syntax
               // must suit the statement it builds.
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
            // ids is passed through unchecked, in whatever list format the data layer parses.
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
               // Returns the data layer's integer result, not a bool like the other deletes.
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
        public virtual BraveRel.Model.SystemParameter GetModel(Guid Id)
        {
            return dal.GetModel(Id);
        }
            //得到一个对象实体
           public virtual BraveRel.Model.SystemParameter GetModel(string strWhere)
           {
               // Uses the virtual GetModelList without an order. With several matches the first
               // row returned wins, and null means none matched.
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
        public virtual List<BraveRel.Model.SystemParameter> GetModelList()
        {
            // Calls the data layer directly, so overriding GetList(string) changes GetAllList but
            // not this method.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SystemParameter> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.SystemParameter> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // Narrowing fileNames is only safe if every column read in DataTableToList stays
            // selected. A missing column name makes the row indexer throw.
            DataTable dt = dal.GetList(top,fileNames,strWhere,orderBy);
            return DataTableToList(dt);
        }
           
        /// <summary>
        /// 获得分页数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SystemParameter> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 将表数据转换为实体数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SystemParameter> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.SystemParameter> modelList = new List<BraveRel.Model.SystemParameter>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.SystemParameter model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.SystemParameter();
                    // Empty text, which includes DBNull, skips the assignment and leaves the model
                    // default. Any value that fails to parse throws, and the rows already
                    // converted are lost with the list.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = Guid.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["IsDefault"].ToString() != "")
                    {
                        // True only for "1" or "true" in any letter case. Any other non-empty
                        // value, such as "0" or "Y", gives false.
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
                    // Text columns are copied as is; a null Creater, Code, Name, Caption, Value,
                    // Value2 or ValueType becomes an empty string.
                    model.Creater = dt.Rows[n]["Creater"].ToString();
                    if (dt.Rows[n]["CreatedDate"].ToString() != "")
                    {
                        // Both dates are parsed with the current culture, so their text form must
                        // follow the thread's date settings.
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

        public virtual PageData<BraveRel.Model.SystemParameter> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            var page = new PageData<BraveRel.Model.SystemParameter>();
            int counts = 0;
            // Counts from the data layer becomes RecordCount while Items holds only the rows of
            // the requested page. The 0 above is always overwritten through the out parameter.
            var dt = GetList(strWhere, orderBy, pageSize, pageIndex, out counts);
            var list = DataTableToList(dt);
            foreach (var item in list) page.Items.Add(item);
            page.RecordCount = counts;
            return page;
        }
        #endregion  BasicMethod
    }
}
