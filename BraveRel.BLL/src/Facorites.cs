/*
 * Business-layer front for Facorites records keyed by a long Id. Every operation goes through one
 * BraveRel.DAL.Facorites object, and a constructor can bind that object to a named database.
 * Writes and deletes pass straight through, with an optional SqlTransaction. Save picks Update or
 * Add after an Exists check inside the same transaction. Reads either return the data layer's
 * DataTable or turn it into models with DataTableToList, which reads columns by name;
 * GetModel(string) and GetPageData are built on those conversions.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.DAL;
namespace BraveRel.BLL
{
	public class Facorites
	{
		/// <summary>
		/// The parameterless constructor uses the object created here. The dbName constructor
		/// replaces it, which C# allows for a readonly field only inside a constructor.
		/// </summary>
		private readonly BraveRel.DAL.Facorites dal=new BraveRel.DAL.Facorites();

        public Facorites()
        { }

        public Facorites(string dbName)
        {
            // This runs after the field initializer, so a default data-layer object is created
            // first and then replaced by one built for dbName.
            this.dal = new BraveRel.DAL.Facorites(dbName);
        }

		#region  BasicMethod
        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // tran defaults to null, the same value Save(model) passes, so plain calls run without
            // a transaction.
            return dal.Exists(Id, tran);
        }
        /// <summary>
        /// 某个属性是否存在
        /// </summary>
        /// <param name="where"></param> 
        /// <returns></returns>
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.Facorites model)
        {
            return Save(model, null);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.Facorites model, SqlTransaction tran)
        {
            // The same tran goes to Exists and to the chosen write. A model whose long Id matches
            // an existing row is updated; any other model is added. These are virtual calls, so
            // overriding Exists, Update or Add changes this logic.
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
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.Facorites model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.Facorites model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.Facorites model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.Facorites model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 按条件更新某个字段 
        /// </summary>
        /// <param name="setAttSql">设置属性的SQL语句，属性之间以逗号分隔</param>
        /// <param name="where"></param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where reach the data layer unchanged, and its bool result is returned.
            return dal.Update(setAttSql, where);
        }

        /// <summary>
        /// 按条件更新某个字段 
        /// </summary>
        /// <param name="setAttSql">设置属性的SQL语句，属性之间以逗号分隔</param>
        /// <param name="where"></param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id)
        {
            // The long key here matches the model Id that DataTableToList reads with long.Parse.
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
        /// 删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // ids is passed on as one unsplit string, in whatever format the data layer expects.
            return dal.DeleteList(ids);
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }

        /// <summary>
        /// 根据条件删除数据 
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the data layer's int result, unlike the bool-returning deletes.
            return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// 根据条件删除数据 
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.Facorites GetModel(long Id)
        {
            return dal.GetModel(Id);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.Facorites GetModel(string strWhere)
        {
            // Converts every matching row but keeps only the first, so row order decides the
            // result; an empty list gives null.
            List<BraveRel.Model.Facorites> models = GetModelList(strWhere);
            if (models.Count > 0)
            {
                return models[0];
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
        public virtual List<BraveRel.Model.Facorites> GetModelList()
        {
            // An empty filter string is sent, and the resulting table is converted to models.
            DataTable dt = dal.GetList("");
            List<BraveRel.Model.Facorites> models = DataTableToList(dt);
            return models;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.Facorites> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            List<BraveRel.Model.Facorites> models = DataTableToList(dt);
            return models;
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.Facorites> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // DataTableToList reads Id, ManufacturersId, CustomerId, ItemId, Type, CreateTime,
            // Remark and Release by name. A fileNames list without any of these makes the DataRow
            // indexer throw ArgumentException.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            List<BraveRel.Model.Facorites> models = DataTableToList(dt);
            return models;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.Facorites> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is filled by the data layer and passed out unchanged.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.Facorites> models = DataTableToList(dt);
            return models;
        }

        /// <summary>
        /// 转换为泛型（DataTable To List<BraveRel.Model.Facorites>
        /// </summary>
        public virtual List<BraveRel.Model.Facorites> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.Facorites> modelList = new List<BraveRel.Model.Facorites>();
            // dt must not be null, because reading Rows on a null table throws
            // NullReferenceException.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.Facorites model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.Facorites();
                    // DBNull turns into "" through ToString, so an empty cell is skipped and the
                    // model keeps its default value.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        // long.Parse throws FormatException on non-numeric text and
                        // OverflowException outside the long range; either one aborts the whole
                        // list.
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    if (dt.Rows[n]["ItemId"].ToString() != "")
                    {
                        // ItemId is parsed as a long but Type as an int, so a Type above
                        // 2147483647 throws OverflowException.
                        model.ItemId = long.Parse(dt.Rows[n]["ItemId"].ToString());
                    }
                    if (dt.Rows[n]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(dt.Rows[n]["Type"].ToString());
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    // Remark is copied without the empty check, so a DBNull becomes "".
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // "1" or "true" in any letter case gives true; other non-empty text such
                        // as "0" gives false.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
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
            // Returns the unconverted table for an empty filter.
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
        /// 获得数据列表
        /// </summary>
        public virtual PageData<BraveRel.Model.Facorites> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.Facorites> result = new PageData<BraveRel.Model.Facorites>();
            int count = 0;
            // This goes through the virtual paging GetList of this class, so overriding it affects
            // GetPageData.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out count);
            List<BraveRel.Model.Facorites> modelList = DataTableToList(dt);
            foreach (BraveRel.Model.Facorites model in modelList)
            {
                result.Items.Add(model);
            }
            // RecordCount is the Counts value from the paging call, separate from how many models
            // Items received.
            result.RecordCount = count;
            return result;
        }


        #endregion  BasicMethod

    }
}
