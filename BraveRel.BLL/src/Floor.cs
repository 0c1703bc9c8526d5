/*
 * Wraps one DAL.Floor per instance and forwards existence checks, inserts, updates and deletes to
 * it, most with an optional SqlTransaction so a caller can group several writes. Save calls Exists
 * on the model's Id and then routes to Update or Add with the same transaction. Reads either
 * return the DAL's DataTable as it is or run it through DataTableToList, which builds one
 * Model.Floor per row and leaves a property at its default when its column is empty or NULL.
 * GetModel(string) and GetPageData build on that conversion to give the first match, or a page of
 * models with a count.
 */
namespace BraveRel.BLL
{
    public class Floor
    {
          /// <summary>
          /// Set once in a constructor and read-only afterwards, so every call on an instance
          /// reaches the same DAL object.
          /// </summary>
          private readonly BraveRel.DAL.Floor dal;
          public Floor()
          {
              dal = new BraveRel.DAL.Floor();
          }
          /// <summary>
          /// dbName is handed to the DAL constructor unchanged; the parameterless constructor
          /// relies on the DAL's own default constructor instead.
          /// </summary>
          public Floor(string dbName)
          {
              dal = new BraveRel.DAL.Floor(dbName);
          }
          #region 基本方法
          /// <summary>
          /// 是否存在该记录
          /// </summary>
          public virtual bool Exists(long Id, System.Data.SqlClient.SqlTransaction tran = null)
          {
              // tran defaults to null, which is also what Save(model) ends up passing when the
              // caller gives no transaction.
              return dal.Exists(Id, tran);
          }

          /// <summary>
          /// The where text goes to the DAL untouched, and this overload takes no transaction, so
          /// it can't be given the transaction a caller has opened.
          /// </summary>
          public virtual bool Exists(string where)
          {
              return dal.Exists(where);
          }

          /// <summary>
          /// 增加一条数据
          /// </summary>
          public virtual bool Save(BraveRel.Model.Floor model)
          {
              // Delegates with a null transaction, so both the Exists check and the chosen Add or
              // Update receive tran as null.
              return Save(model, null);
          }
          /// <summary>
          /// 增加一条数据
          /// </summary>
          public virtual bool Save(BraveRel.Model.Floor model, System.Data.SqlClient.SqlTransaction tran)
          {
              // Only the Id picks the branch: an Id with a row is updated, and any other Id is
              // inserted. The existence check is given tran too, so it sees rows written earlier in
              // that transaction.
              if (Exists(model.Id, tran))
              {
                  return this.Update(model, tran);
              }
              else
              {
                  return this.Add(model, tran);
              }
          }

         /// <summary>
         /// The SQL string is passed through as given; nothing in this layer builds or checks it.
         /// </summary>
         public virtual bool InsertExecuteSql(string sql)
          {
              return dal.InsertExecuteSql(sql);
          }

          /// <summary>
          /// 增加一条数据
          /// </summary>
          public virtual bool Add(BraveRel.Model.Floor model)
          {
              return dal.Add(model);
          }
          /// <summary>
          /// 增加一条数据
          /// </summary>
          public virtual bool Add(BraveRel.Model.Floor model, System.Data.SqlClient.SqlTransaction tran)
          {
              return dal.Add(model, tran);
          }

          /// <summary>
          /// 更新一条数据
          /// </summary>
          public virtual bool Update(BraveRel.Model.Floor model)
          {
              return dal.Update(model);
          }
          /// <summary>
          /// 更新一条数据
          /// </summary>
          public virtual bool Update(BraveRel.Model.Floor model, System.Data.SqlClient.SqlTransaction tran)
          {
              return dal.Update(model, tran);
          }

          /// <summary>
          /// setAttSql and where are SQL fragments built by the caller and forwarded untouched;
          /// this layer adds no checks on them.
          /// </summary>
          public virtual bool Update(string setAttSql, string where)
          {
              return dal.Update(setAttSql, where);
          }
        /// <summary>
        /// Same forwarding as the two-string Update, with tran passed along as well.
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
          /// 批量删除数据
          /// </summary>
          public virtual bool DeleteList(string ids)
          {
              // ids travels to the DAL as a single string; this layer does not parse or validate
              // it.
              return dal.DeleteList(ids);
          }
            /// <summary>
          /// 批量删除数据
          /// </summary>
          public virtual bool DeleteList(string ids, System.Data.SqlClient.SqlTransaction tran)
          {
              return dal.DeleteList(ids, tran);
          }
          /// <summary>
          /// 动态条件删除数据
          /// </summary>
          public virtual int DeleteByWhere(string where)
          {
              // Unlike Delete and DeleteList, this returns the DAL's int result rather than a
              // bool.
              return dal.DeleteByWhere(where);
          }
         /// <summary>
          /// 动态条件删除数据
          /// </summary>
          public virtual int DeleteByWhere(string where, System.Data.SqlClient.SqlTransaction tran)
          {
              return dal.DeleteByWhere(where, tran);
          }
          #endregion

          #region 简单方法
          /// <summary>
          /// 得到一个对象实体
          /// </summary>
          public virtual BraveRel.Model.Floor GetModel(long Id)
          {
              
              // The DAL returns the model directly, so the parsing rules in DataTableToList play
              // no part in this overload.
              return dal.GetModel(Id);
          }
         /// <summary>
          /// 得到一个对象实体
          /// </summary>
          public virtual BraveRel.Model.Floor GetModel(string strWhere)
          {
              // Fetches and converts every matching row, then keeps only the first, so a broad
              // filter pays for converting rows that are thrown away; which row comes first
              // follows the row order of the DAL's table.
              System.Collections.Generic.List<BraveRel.Model.Floor> list = GetModelList(strWhere);
              // Null is returned both when no row matches and when the conversion received no
              // table at all.
              if (list != null && list.Count > 0)
              { return list[0];
              }
              return null;
          }

          /// <summary>
          /// 获得数据列表
          /// </summary>
          public virtual System.Data.DataTable GetList(string strWhere)
          {
              return dal.GetList(strWhere);
          }
          /// <summary>
          /// 获得前几行数据
          /// </summary>
          public virtual System.Data.DataTable GetList(int top, string fileNames,string strWhere, string orderBy)
            {
              return dal.GetList(top,fileNames, strWhere, orderBy);
          }

          /// <summary>
          /// 获得数据列表
          /// </summary>
          public virtual System.Collections.Generic.List<BraveRel.Model.Floor> GetModelList()
          {
              // Calls the DAL directly instead of this.GetList, so an override of GetList(string)
              // does not change what this returns.
              System.Data.DataTable ds = dal.GetList("");
              return
                DataTableToList(ds);
          }
          /// <summary>
          /// 获得数据列表
          /// </summary>
         public virtual System.Collections.Generic.List<BraveRel.Model.Floor> GetModelList(string strWhere)
          {
             System.Data.DataTable ds = dal.GetList(strWhere);
              return
                DataTableToList(ds);
          }
          /// <summary>
          /// 获得前几行数据
          /// </summary>
         public virtual System.Collections.Generic.List<BraveRel.Model.Floor> GetModelList(int top,string fileNames, string strWhere, string orderBy)
          {
            // If the returned table lacks any column that DataTableToList reads without a Columns
            // check, the conversion throws ArgumentException, so these arguments must yield all of
            // those columns.
            System.Data.DataTable ds = dal.GetList(top,fileNames, strWhere, orderBy);
          
              return
                DataTableToList(ds);
          }
            /// <summary>
          /// 分页获取数据列表
          /// </summary>
         public virtual System.Collections.Generic.List<BraveRel.Model.Floor> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
         {
              // Counts is filled by the DAL call itself; the list holds only the rows of the table
              // that call returned.
              System.Data.DataTable ds = dal.GetList(strWhere, orderBy,  pageSize,  pageIndex, out Counts);
              return
                DataTableToList(ds);
          }

        /// <summary>
        /// A null table gives null and a table with no rows gives an empty list; otherwise the
        /// result has one model per row, in row order. Every column except IsSameManuShopTemplate
        /// is read by name without a Columns check, so a table missing one of them throws
        /// ArgumentException.
        /// </summary>
        public virtual System.Collections.Generic.List<BraveRel.Model.Floor> DataTableToList(System.Data.DataTable dt)
          {
              if (dt == null)
              {
                  return null;
              }
              System.Collections.Generic.List<BraveRel.Model.Floor> modelList = new System.Collections.Generic.List<Model.Floor>();
              int rowsCount = dt.Rows.Count;
              if (rowsCount > 0)
              {
                  BraveRel.Model.Floor model;
                  for (int n = 0; n < rowsCount; n++)
                  {
                      model = new BraveRel.Model.Floor();
                      // A NULL column arrives as DBNull, whose ToString is "", so this test leaves
                      // Id at its default rather than failing in long.Parse; text that isn't a
                      // number still throws FormatException and stops the whole conversion.
                      if (dt.Rows[n]["Id"].ToString() != "")
                      {
                          model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                      }
                      if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                      {
                          // Guid.Parse throws FormatException for text that isn't a GUID, and the
                          // exception leaves the method, so no partial list is returned.
                          model.ManufacturersId = System.Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                      }
                      if (dt.Rows[n]["FloorClass"].ToString() != "")
                      {
                          model.FloorClass = int.Parse(dt.Rows[n]["FloorClass"].ToString());
                      }
                      // Text columns skip the empty test, so a NULL FloorName becomes "" rather
                      // than null; Alignment, ImgUrl and LinkUrl below behave the same way.
                      model.FloorName = dt.Rows[n]["FloorName"].ToString();
                      if (dt.Rows[n]["IsShowFloorName"].ToString() != "")
                      {
                          // Only "1" or "true" in any casing gives true; a bit column reads back
                          // as "True" and matches after ToLower. Any other non-empty text, such as
                          // "0" or "False", gives false, and empty text leaves the default.
                          if ((dt.Rows[n]["IsShowFloorName"].ToString() == "1") || (dt.Rows[n]["IsShowFloorName"].ToString().ToLower() == "true"))
                          {
                              model.IsShowFloorName = true;
                          }
                          else
                          {
                              model.IsShowFloorName = false;
                          }
                      }
                      model.Alignment = dt.Rows[n]["Alignment"].ToString();
                      if (dt.Rows[n]["IsShowFloor"].ToString() != "")
                      {
                          // Same mapping as IsShowFloorName: "1" or case-insensitive "true" is
                          // true, and any other non-empty text is false.
                          if ((dt.Rows[n]["IsShowFloor"].ToString() == "1") || (dt.Rows[n]["IsShowFloor"].ToString().ToLower() == "true"))
                          {
                              model.IsShowFloor = true;
                          }
                          else
                          {
                              model.IsShowFloor = false;
                          }
                      }
                      if (dt.Rows[n]["TemplateId"].ToString() != "")
                      {
                          model.TemplateId = int.Parse(dt.Rows[n]["TemplateId"].ToString());
                      }
                      model.ImgUrl = dt.Rows[n]["ImgUrl"].ToString();
                      model.LinkUrl = dt.Rows[n]["LinkUrl"].ToString();
                      if (dt.Rows[n]["ApplyTo"].ToString() != "")
                      {
                          model.ApplyTo = int.Parse(dt.Rows[n]["ApplyTo"].ToString());
                      }
                      if (dt.Rows[n]["SortNumber"].ToString() != "")
                      {
                          model.SortNumber = int.Parse(dt.Rows[n]["SortNumber"].ToString());
                      }
                      if (dt.Rows[n]["CreateTime"].ToString() != "")
                      {
                          // DateTime.Parse reads the text under the current culture; a DateTime
                          // column converts through ToString in that same culture, so the two
                          // agree, while a text column must already match that culture's format.
                          model.CreateTime = System.DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                      }
                      if (dt.Rows[n]["DisplayNum"].ToString() != "")
                      {
                          model.DisplayNum = int.Parse(dt.Rows[n]["DisplayNum"].ToString());
                      }
                      if (dt.Rows[n]["Type"].ToString() != "")
                      {
                          model.Type = int.Parse(dt.Rows[n]["Type"].ToString());
                      }
                      if (dt.Rows[n]["ParameterFloorId"].ToString() != "")
                      {
                          // Parsed as long like Id, so text beyond the long range throws
                          // OverflowException.
                          model.ParameterFloorId = long.Parse(dt.Rows[n]["ParameterFloorId"].ToString());
                      }
                      // Columns.Contains is tested first, so a table without this column still
                      // converts and the property keeps its default; none of the other columns
                      // have this guard.
                      if(dt.Columns.Contains("IsSameManuShopTemplate") && dt.Rows[n]["IsSameManuShopTemplate"].ToString() != "")
                      {
                          if ((dt.Rows[n]["IsSameManuShopTemplate"].ToString() == "1") || (dt.Rows[n]["IsSameManuShopTemplate"].ToString().ToLower() == "true"))
                          {
                              model.IsSameManuShopTemplate = true;
                          }
                          else
                          {
                              model.IsSameManuShopTemplate = false;
                          }
                      }
                      modelList.Add(model);
                  }
              }
              return modelList;
          }

        public virtual System.Data.DataTable GetAllList()
          {
            // Goes through the virtual GetList(string) with an empty filter string, so an override
            // of that method changes this result too.
            return GetList("");
          }

          /// <summary>
          /// 分页获取数据列表
          /// </summary>
          public virtual System.Data.DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
          {
              // Counts is whatever the DAL reports alongside the table it returns.
              return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
          }
         /// <summary>
        /// 分页获取列表数据
        /// </summary>
         public virtual System.Data.DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
         {
              // Same as the five-argument GetList, with fldName forwarded to the DAL as an extra
              // first argument.
              return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
          }
        public virtual BraveRel.Model.PageData<BraveRel.Model.Floor> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
         {
             // Builds on the virtual GetList and DataTableToList, so overrides of either change
             // the page produced here.
             BraveRel.Model.PageData<BraveRel.Model.Floor> pageData = new Model.PageData<Model.Floor>();
             // The 0 is only an initial value; the out argument of GetList overwrites it.
             int count = 0;
             System.Data.DataTable ds = GetList(strWhere, orderBy, pageSize, pageIndex, out count);
             foreach (BraveRel.Model.Floor model in DataTableToList(ds))
             {
                 pageData.Items.Add(model);
             }
             // RecordCount is the count reported by the DAL, not derived from the items added
             // above.
             pageData.RecordCount = count;
             return pageData;
         }

          #endregion
    }
}
