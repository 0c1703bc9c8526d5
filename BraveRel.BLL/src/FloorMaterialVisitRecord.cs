/*
 * Business logic for visit records that carry manufacturer, customer, item, visit date and time,
 * source and release columns. Nearly every method hands its arguments straight to the one DAL
 * object held in dal, so rules about SQL text, ids and transactions live there. Save is the one
 * method that picks a DAL operation, using Exists on the Int64 Id. Every model-returning reader
 * except GetModel(Int64) fetches a DataTable and converts it with DataTableToList, which parses
 * columns by name. Methods call one another through virtual members, so a subclass override
 * changes every path that goes through it.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Model;
namespace BraveRel.BLL
{
    /// <summary>
    /// 业务逻辑类 物料看样记录
    /// </summary>
    public class FloorMaterialVisitRecord
    {
        /// <summary>
        /// The field initializer runs for every instance. The dbName constructor then assigns a
        /// second DAL over it, which readonly allows because the assignment is inside a
        /// constructor.
        /// </summary>
        private readonly BraveRel.DAL.FloorMaterialVisitRecord dal = new BraveRel.DAL.FloorMaterialVisitRecord();

        public FloorMaterialVisitRecord() { }

        /// <summary>
        /// Has the DAL built with dbName instead of with its parameterless constructor; the name is
        /// passed through unchanged and is not checked here.
        /// </summary>
        public FloorMaterialVisitRecord(string dbName)
        {
            dal = new BraveRel.DAL.FloorMaterialVisitRecord(dbName);
        }

        #region 基本方法

        /// <summary>
        /// 是否存在记录
        /// </summary>
        public virtual bool Exists(Int64 Id, SqlTransaction tran = null)
        {
            // tran defaults to null and is passed on as is; Save calls this overload with its own
            // tran.
            return dal.Exists(Id, tran);
        }

        /// <summary>
        /// 是否存在记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }

        /// <summary>
        /// 添加或修改
        /// </summary>
        public virtual bool Save(BraveRel.Model.FloorMaterialVisitRecord model)
        {
            // Passes a null transaction, so both the existence check and the Add or Update that
            // follows get null for tran.
            return Save(model, null);
        }

        /// <summary>
        /// 添加或修改
        /// </summary>
        public virtual bool Save(BraveRel.Model.FloorMaterialVisitRecord model, SqlTransaction tran)
        {
            // The choice rests on Id alone: a found Id is updated and any other is inserted. The
            // existence check is given tran too, so it sees rows written earlier in that
            // transaction.
            if (Exists(model.Id, tran))
            {
                return Update(model, tran);
            }
            else
            {
                return Add(model, tran);
            }
        }

        /// <summary>
        /// 增加
        /// </summary>
        public virtual bool Add(BraveRel.Model.FloorMaterialVisitRecord model)
        {
            // Calls the DAL overload that takes no transaction, unlike Save(model), which reaches
            // dal.Add(model, null).
            return dal.Add(model);
        }

        /// <summary>
        /// 增加
        /// </summary>
        public virtual bool Add(BraveRel.Model.FloorMaterialVisitRecord model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新
        /// </summary>
        public virtual bool Update(BraveRel.Model.FloorMaterialVisitRecord model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 更新
        /// </summary>
        public virtual bool Update(BraveRel.Model.FloorMaterialVisitRecord model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="setAttSql">要更新的属性和值 如：UserId=1,UserName='11'</param>
        /// <param name="where">where条件  如：UserId=1</param>
        public virtual bool Update(string setAttSql, string where)
        {
            return dal.Update(setAttSql, where);
        }

        /// <summary>
        /// 更新
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }

        /// <summary>
        /// 删除
        /// </summary>
        public virtual bool Delete(Int64 Id)
        {
            return dal.Delete(Id);
        }

        /// <summary>
        /// 删除
        /// </summary>
        public virtual bool Delete(Int64 Id, SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            return dal.DeleteList(ids);
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }

        /// <summary>
        /// 删除
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// 删除
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        #endregion  基本方法


        #region 扩展方法
        public virtual BraveRel.Model.FloorMaterialVisitRecord GetModel(Int64 Id)
        {
            return dal.GetModel(Id);
        }
        /// <summary>
        /// Loads every matching row, converts all of them, then keeps the first: for three matches
        /// the list has three models and models[0] is returned; for none the result is null. Which
        /// row comes first is whatever order the DAL returns.
        /// </summary>
        public virtual BraveRel.Model.FloorMaterialVisitRecord GetModel(string strWhere)
        {
            List<BraveRel.Model.FloorMaterialVisitRecord> models = GetModelList(strWhere);
            return models.Count > 0 ? models[0] : null;
        }

        public virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }

        /// <summary>
        /// Calls dal.GetList directly, unlike GetAllList, so an override of GetList(string) does
        /// not affect this method.
        /// </summary>
        public virtual List<BraveRel.Model.FloorMaterialVisitRecord> GetModelList()
        {
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }

        public virtual List<BraveRel.Model.FloorMaterialVisitRecord> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        /// <summary>
        /// fileNames is passed on as given, but DataTableToList reads Id, ManufacturersId,
        /// CustomerId, ItemId, VisitDate, VisitTime, Source, CreateTime and Release by name, so a
        /// table lacking any of them makes the DataRow indexer throw ArgumentException.
        /// </summary>
        public virtual List<BraveRel.Model.FloorMaterialVisitRecord> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }

        public virtual List<BraveRel.Model.FloorMaterialVisitRecord> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// Builds one new model per row in row order; an empty table gives an empty list, never
        /// null. Each column is read by name, so the table must carry all nine. A column whose text
        /// is empty, as DBNull.ToString() gives, is skipped and the model keeps its initial value.
        /// </summary>
        public virtual List<BraveRel.Model.FloorMaterialVisitRecord> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.FloorMaterialVisitRecord> modelList = new List<BraveRel.Model.FloorMaterialVisitRecord>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.FloorMaterialVisitRecord model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.FloorMaterialVisitRecord();
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        // long.Parse throws FormatException on non-numeric text and
                        // OverflowException beyond the Int64 range; nothing here catches either,
                        // so one bad row ends the whole conversion.
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        // Guid.Parse accepts the usual text forms, with or without braces and
                        // hyphens, and throws FormatException otherwise.
                        model.ManufacturersId=Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId=Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    if (dt.Rows[n]["ItemId"].ToString() != "")
                    {
                        model.ItemId=long.Parse(dt.Rows[n]["ItemId"].ToString());
                    }
                    if (dt.Rows[n]["VisitDate"].ToString() != "")
                    {
                        // The cell travels as text: ToString on the value, then DateTime.Parse,
                        // which throws FormatException if the text is not a date.
                        model.VisitDate=DateTime.Parse(dt.Rows[n]["VisitDate"].ToString());
                    }
                    if (dt.Rows[n]["VisitTime"].ToString() != "")
                    {
                        model.VisitTime=DateTime.Parse(dt.Rows[n]["VisitTime"].ToString());
                    }
                    if (dt.Rows[n]["Source"].ToString() != "")
                    {
                        model.Source=int.Parse(dt.Rows[n]["Source"].ToString());
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime=DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // Only the exact text "1" or any casing of "true" gives true: "True"
                        // lowers to "true" and matches, while "0", "False" or " 1" give false.
                        // Empty text never reaches this test, so Release keeps its initial value.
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
        /// Goes through the virtual GetList(string), so a subclass that overrides it changes this
        /// result too.
        /// </summary>
        public virtual DataTable GetAllList()
        {
            return GetList("");
        }

        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获取分页实体数据
        /// </summary>
        public virtual PageData<BraveRel.Model.FloorMaterialVisitRecord> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // Fetches one page through the virtual paging GetList, converts it with
            // DataTableToList and copies the models into pageData.Items in row order.
            var pageData = new PageData<BraveRel.Model.FloorMaterialVisitRecord>();
            int RecordCount = 0;
            var dt = GetList(strWhere, orderBy, pageSize, pageIndex, out RecordCount);
            foreach (var model in DataTableToList(dt))
            {
                pageData.Items.Add(model);
            }

            // RecordCount is whatever the DAL reported through Counts. It is not computed from
            // Items, so it need not equal Items.Count.
            pageData.RecordCount = RecordCount;
            return pageData;
        }
        #endregion 扩展方法
    }
}
