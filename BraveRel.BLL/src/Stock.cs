/*
 * Gives typed access to stock rows keyed by a Guid Id, each carrying manufacturer, customer and
 * room Guids, a long ProductId and a set of decimal quantities. Write, delete and query calls go
 * unchanged to the DAL object in dal, and list and paging results are turned into Model.Stock
 * objects by DataTableToList. Save uses Exists, given the same transaction, to choose between
 * Update and Add. GetModel(string) and GetPageData are built from the list methods. The dal field
 * is set once in a constructor and is the only state.
 */
using BraveRel.Model;
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace BraveRel.BLL
{
    /// <summary>
    /// Business-layer wrapper over BraveRel.DAL.Stock for per-product stock rows keyed by a Guid Id,
    /// each carrying manufacturer, customer and room Guids. Every call goes straight to the single
    /// DAL instance in dal.
    /// </summary>
    public class Stock
    {
        /// <summary>
        /// Read by every data method. The class holds no other state.
        /// </summary>
        private readonly BraveRel.DAL.Stock dal;
        public Stock()
        {
            dal =new BraveRel.DAL.Stock();
        }

        /// <summary>
        /// dbName goes to the DAL constructor unchanged.
        /// </summary>
        public Stock(string dbName)
        {
            dal =new BraveRel.DAL.Stock(dbName);
        }

        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(System.Guid Id, SqlTransaction tran = null)
        {
            // tran defaults to null, so Save can pass its own transaction, null included, through
            // this one overload.
            return dal.Exists(Id, tran);
        }


        /// <summary>
        /// 是否存在该记录（指定条件）
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public virtual bool Exists(string where)
        {
            // The where text goes to the DAL as a condition string.
            return dal.Exists(where);
        }

        /// <summary>
        /// 增加或修改一条数据  Id on duplicate key update
        /// </summary>
        public virtual bool Save(BraveRel.Model.Stock model)
        {
            // This calls the transaction overload, so both forms share one upsert path.
            return Save(model,null);
        }
        public virtual bool Save(BraveRel.Model.Stock model, SqlTransaction tran)
        {
            // Update when Exists finds model.Id, otherwise Add. The existence check is given tran
            // too, so it sees rows written earlier in that transaction.
            if (Exists(model.Id, tran))
            {
                // The existing row is overwritten through Update, and its bool is returned as is.
                return Update(model,tran);
            }
            // Reached only when Exists returned false. The bool from Add is returned unchanged.
            return Add(model,tran);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.Stock model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.Stock model, SqlTransaction tran)
        {
            return dal.Add(model,tran);
        }


        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.Stock model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.Stock model, SqlTransaction tran)
        {
            return dal.Update(model,tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="setAttSql">要更新的属性SQL语句，如"attr1=value1,attr2=value2"</param>
        /// <param name="where">条件SQL语句，如"id=1"</param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where go to the DAL as text, and its bool is returned unchanged.
            return dal.Update(setAttSql,where);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="setAttSql">要更新的属性SQL语句，如"attr1=value1,attr2=value2"</param>
        /// <param name="where">条件SQL语句，如"id=1"</param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql,where,tran);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(System.Guid Id)
        {
            return dal.Delete(Id);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(System.Guid Id, SqlTransaction tran)
        {
            return dal.Delete(Id,tran);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // ids is one string. How it is split into keys is decided by the DAL.
            return dal.DeleteList(ids);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids,tran);
        }
        /// <summary>
        /// 条件删除
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the DAL's int rather than a bool, unlike the other delete methods.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 条件删除
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where,tran);
        }

        #endregion  BasicMethod

        #region  ExtensionMethod

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.Stock GetModel(System.Guid Id)
        {

            // The key lookup goes straight to the DAL and does not use DataTableToList.
            return dal.GetModel(Id);
        }

  
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.Stock GetModel(string strWhere)
        {
            // Every row matching strWhere is fetched and mapped, and then only the first is kept.
            List<BraveRel.Model.Stock> models = GetModelList(strWhere);
            // No match gives null. With several matches, models[0] is whichever row the DAL
            // returned first.
            if (models.Count <= 0)
            {
                return null;
            }
            return models[0];
          }
        #endregion  ExtensionMethod
        #region  获取 == list col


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
        public virtual List<BraveRel.Model.Stock> GetModelList()
        {
            // Passes an empty condition, the same value GetAllList uses.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.Stock> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.Stock> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // The table must contain every column DataTableToList reads, CustomSafeQty included,
            // or the DataRow indexer throws ArgumentException.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.Stock> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is set by the DAL and handed straight back to the caller.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 将DataTable的数据转换为这个列表的Model
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public virtual List<BraveRel.Model.Stock> DataTableToList(DataTable dt)
        {
            // The list is created first, so a null table and a table with no rows both give an
            // empty list, not null.
            List<BraveRel.Model.Stock> modelList = new List<BraveRel.Model.Stock>();
            if (dt==null)
            {
                return modelList;
            }
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.Stock model;
                // Each row adds exactly one model, so the list keeps the table's order and row
                // count.
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.Stock();
                    // A DBNull value prints as an empty string, so null columns are skipped and
                    // keep the model's defaults. Non-empty text that is not a Guid makes
                    // Guid.Parse throw FormatException.
                    if(dt.Rows[n]["Id"].ToString()!="")
                    {
                        model.Id= System.Guid.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if(dt.Rows[n]["ManufacturersId"].ToString()!="")
                    {
                        model.ManufacturersId= System.Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if(dt.Rows[n]["CustomerId"].ToString()!="")
                    {
                        model.CustomerId= System.Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    if(dt.Rows[n]["RoomId"].ToString()!="")
                    {
                        model.RoomId= System.Guid.Parse(dt.Rows[n]["RoomId"].ToString());
                    }
                    if(dt.Rows[n]["ProductId"].ToString()!="")
                    {
                        // ProductId is parsed as long. Text beyond long's range throws
                        // OverflowException.
                        model.ProductId=long.Parse(dt.Rows[n]["ProductId"].ToString());
                    }
                    if(dt.Rows[n]["StockQty"].ToString()!="")
                    {
                        // Quantities and Price are printed and parsed with the current culture, so
                        // the scale survives. For example, 12.500 prints as "12.500" and parses
                        // back to 12.500 with its three decimals.
                        model.StockQty=decimal.Parse(dt.Rows[n]["StockQty"].ToString());
                    }
                    if(dt.Rows[n]["FactQty"].ToString()!="")
                    {
                        model.FactQty=decimal.Parse(dt.Rows[n]["FactQty"].ToString());
                    }
                    if(dt.Rows[n]["SafeQty"].ToString()!="")
                    {
                        model.SafeQty=decimal.Parse(dt.Rows[n]["SafeQty"].ToString());
                    }
                    if(dt.Rows[n]["HighQty"].ToString()!="")
                    {
                        model.HighQty=decimal.Parse(dt.Rows[n]["HighQty"].ToString());
                    }
                    if(dt.Rows[n]["LowQty"].ToString()!="")
                    {
                        model.LowQty=decimal.Parse(dt.Rows[n]["LowQty"].ToString());
                    }
                    if(dt.Rows[n]["InTransitQty"].ToString()!="")
                    {
                        model.InTransitQty=decimal.Parse(dt.Rows[n]["InTransitQty"].ToString());
                    }
                    if(dt.Rows[n]["Price"].ToString()!="")
                    {
                        model.Price=decimal.Parse(dt.Rows[n]["Price"].ToString());
                    }
                    if(dt.Rows[n]["State"].ToString()!="")
                    {
                        // State is parsed as int. Text that is not a whole number throws
                        // FormatException.
                        model.State=int.Parse(dt.Rows[n]["State"].ToString());
                    }
                    // Remark is copied without a check, so a null column becomes an empty string.
                    model.Remark= dt.Rows[n]["Remark"].ToString();
                    if(dt.Rows[n]["UpdateTime"].ToString()!="")
                    {
                        // A DateTime column prints through its default format, which has no
                        // fractional seconds, so 08:00:05.400 comes back as 08:00:05.
                        model.UpdateTime=DateTime.Parse(dt.Rows[n]["UpdateTime"].ToString());
                    }
                    if(dt.Rows[n]["CreateTime"].ToString()!="")
                    {
                        model.CreateTime=DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if(dt.Rows[n]["Release"].ToString()!="")
                    {
                        // "1", or "true" in any letter case, gives true, and any other non-empty
                        // text, such as "0" or "False", gives false.
                        if((dt.Rows[n]["Release"].ToString()=="1")||(dt.Rows[n]["Release"].ToString().ToLower()=="true"))
                        {
                            model.Release=true;
                        }
                        else
                        {
                            model.Release=false;
                        }
                    }
                    // CustomSafeQty is read without a Columns.Contains check, so the table must
                    // have this column.
                    if(dt.Rows[n]["CustomSafeQty"].ToString()!="")
                    {
                        model.CustomSafeQty=decimal.Parse(dt.Rows[n]["CustomSafeQty"].ToString());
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
            // Returns the same table as GetList(""), without turning it into models.
            return GetList("");
        }


        #endregion  获取 == list end



        #region  获取 == 分页==

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere,orderBy,pageSize,pageIndex,out Counts);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName goes to the DAL alongside the paging arguments.
            return dal.GetList(fldName,strWhere,orderBy,pageSize,pageIndex,out Counts);
        }

        /// <summary>
        /// 获取分页列表
        /// </summary>
        public virtual PageData<BraveRel.Model.Stock> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // Built from the virtual GetList and DataTableToList, so a subclass overriding either
            // one changes this result.
            PageData<BraveRel.Model.Stock> pageData =new PageData<Model.Stock>();
            int Counts = 0;
            var dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            foreach (Model.Stock model in DataTableToList(dt))
            {
                pageData.Items.Add(model);
            }
            // RecordCount takes the DAL's Counts value, not Items.Count.
            pageData.RecordCount = Counts;
            return pageData;
        }

        #endregion  DataGrid==
    }
}
