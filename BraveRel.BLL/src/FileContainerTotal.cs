/*
 * Business-layer access to FileContainerTotal records keyed by a Guid Id, plus a
 * configuration-driven check on unused storage. IsUseSize reads settings under "utility" and
 * "FileContainerSetting", loads the record whose id matches the given Guid through GetModelList,
 * and compares the unused share of TotalSize with a configured percentage. The other methods pass
 * through to one BraveRel.DAL.FileContainerTotal object, optionally inside a SqlTransaction. List
 * reads turn DataTables into models through DataTableToList, which here also accepts a null table.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Comm;
using System.Linq;
using BraveRel.DAL;
using BraveRel.Model;
namespace BraveRel.BLL
{
	/// <summary>
	/// 文件容器大小
	/// </summary>
	public class FileContainerTotal
	{
		/// <summary>
		/// The parameterless constructor uses this object; the dbName constructor replaces it,
		/// which a readonly field allows only inside a constructor.
		/// </summary>
		private readonly BraveRel.DAL.FileContainerTotal dal=new BraveRel.DAL.FileContainerTotal();

        public FileContainerTotal()
        { }

        public FileContainerTotal(string dbName)
        {
            // This runs after the field initializer, so the default data-layer object is created
            // first and then replaced by one for dbName.
            this.dal = new BraveRel.DAL.FileContainerTotal(dbName);
        }

		#region  BasicMethod
        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public virtual bool Exists(Guid Id, SqlTransaction tran = null)
        {
            // tran defaults to null, matching what Save(model) passes.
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
        /// 可用空间是否低于设置
        /// </summary>
        /// <param name="mid"></param>
        /// <returns></returns>
        public virtual ReturnData IsUseSize(Guid mid)
        {
            // Result starts false. It stays false when no record matches mid, when the record's Id
            // is Guid.Empty, or when the unused share is below the limit. Message and ReturnObj
            // are set only in the prompt case further down.
            var returnObj = new ReturnData() { Result = false };
            var checkMidSpace = ConfigHelper.GetConfig("utility", "FileContainerSetting", "IsCheckMidSpace").TransInt32(0);
            // Only a converted value of exactly 1 turns the check on. Any other value takes the
            // else branch and returns Result true with no message.
            if (checkMidSpace == 1)
            {
                var limitPercentage = ConfigHelper.GetConfig("utility", "FileContainerSetting", "LimitPercentage").TransDecimal(10m);
                // A limit of zero or less skips the comparison and also returns Result true.
                if (limitPercentage > decimal.Zero)
                {
                    // The Guid is formatted into the filter text in its hyphenated form, inside
                    // quotes.
                    var where = string.Format(" id='{0}' ", mid);
                    var total = this.GetModelList(where);
                    if (total != null && total.Count > 0)
                    {
                        //一个商家只有一条数据记录
                        var model = total.FirstOrDefault();
                        if (model != null && model.Id != Guid.Empty)
                        {
                            // NoUseSize and TotalSize are doubles, so the division keeps its
                            // fraction before the cast to decimal. Example: TotalSize 200 and
                            // NoUseSize 30 give 15. A TotalSize of 0 or less gives 0, which never
                            // meets a positive limit.
                            var noUsePer = model.TotalSize > 0 ? (decimal)((model.NoUseSize / model.TotalSize) * 100) : 0m;
                            // With a limit of 10, a share of 15 sets Result to true, while a share
                            // of 5 leaves it false with no message.
                            if (noUsePer >= limitPercentage)
                            {
                                returnObj.Result = true;
                                var promptPercentage = ConfigHelper.GetConfig("utility", "FileContainerSetting", "PromptPercentage").TransDecimal(20m);
                                // A passing result can still carry a warning. With a prompt
                                // setting of 20, a share of 15 sets Message to the below-20% text
                                // and ReturnObj to 20, while 25 returns true with no message. If
                                // the prompt value is not above the limit, no share can reach this
                                // branch.
                                if (noUsePer < promptPercentage)
                                {
                                    returnObj.Message = "可用空间低于" + promptPercentage + "%";
                                    returnObj.ReturnObj = promptPercentage;
                                }
                            }
                        }
                    }
                }
                else
                {
                    returnObj.Result = true;
                }
            }
            else
            {
                returnObj.Result = true;
            }
            return returnObj;
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.FileContainerTotal model)
        {
            return Save(model, null);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.FileContainerTotal model, SqlTransaction tran)
        {
            // Exists and the chosen write share tran. A matching Guid Id leads to Update;
            // otherwise Add runs. Both are virtual calls, so overrides change this outcome.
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
        public virtual bool Add(BraveRel.Model.FileContainerTotal model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.FileContainerTotal model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.FileContainerTotal model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.FileContainerTotal model, SqlTransaction tran)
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
            // The SET fragment and the condition reach the data layer unchanged, and its bool is
            // returned.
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
        /// 删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // ids stays one unsplit string, in the format the data layer expects.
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
            // Returns the data layer's int, unlike the bool-returning deletes.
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
        public virtual BraveRel.Model.FileContainerTotal GetModel(Guid Id)
        {
            return dal.GetModel(Id);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.FileContainerTotal GetModel(string strWhere)
        {
            // Converts every matching row and keeps only the first. No match returns null.
            List<BraveRel.Model.FileContainerTotal> models = GetModelList(strWhere);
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
        public virtual List<BraveRel.Model.FileContainerTotal> GetModelList()
        {
            // Sends an empty filter string and converts the result to models.
            DataTable dt = dal.GetList("");
            List<BraveRel.Model.FileContainerTotal> models = DataTableToList(dt);
            return models;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.FileContainerTotal> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            List<BraveRel.Model.FileContainerTotal> models = DataTableToList(dt);
            return models;
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.FileContainerTotal> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // DataTableToList reads Id, Advertisement, Database, Other, State, UpdateDate,
            // Account, Name, TotalSize, UseSize, NoUseSize, Order, Product and Bankroll by name.
            // fileNames must include them all, or the DataRow indexer throws ArgumentException.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            List<BraveRel.Model.FileContainerTotal> models = DataTableToList(dt);
            return models;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.FileContainerTotal> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts comes from the data layer unchanged.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.FileContainerTotal> models = DataTableToList(dt);
            return models;
        }

        /// <summary>
        /// 转换为泛型（DataTable To List<BraveRel.Model.FileContainerTotal>
        /// </summary>
        public virtual List<BraveRel.Model.FileContainerTotal> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.FileContainerTotal> modelList = new List<BraveRel.Model.FileContainerTotal>();
            // A null table returns the empty list before Rows is read. GetPageData and the
            // GetModelList overloads then give empty results when the data layer hands back null.
            if (dt == null)
            {
                return modelList;
            }            
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.FileContainerTotal model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.FileContainerTotal();
                    // DBNull becomes "" through ToString, so empty cells are skipped and the model
                    // keeps its defaults.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = Guid.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["Advertisement"].ToString() != "")
                    {
                        // The size columns use double.Parse with the current culture; text that is
                        // not a number throws FormatException and aborts the whole list.
                        model.Advertisement = double.Parse(dt.Rows[n]["Advertisement"].ToString());
                    }
                    if (dt.Rows[n]["Database"].ToString() != "")
                    {
                        model.Database = double.Parse(dt.Rows[n]["Database"].ToString());
                    }
                    if (dt.Rows[n]["Other"].ToString() != "")
                    {
                        model.Other = double.Parse(dt.Rows[n]["Other"].ToString());
                    }
                    if (dt.Rows[n]["State"].ToString() != "")
                    {
                        // State is true for "1" or "true" in any letter case. Other non-empty text
                        // such as "0" sets it to false.
                        if ((dt.Rows[n]["State"].ToString() == "1") || (dt.Rows[n]["State"].ToString().ToLower() == "true"))
                        {
                            model.State = true;
                        }
                        else
                        {
                            model.State = false;
                        }
                    }
                    if (dt.Rows[n]["UpdateDate"].ToString() != "")
                    {
                        model.UpdateDate = DateTime.Parse(dt.Rows[n]["UpdateDate"].ToString());
                    }
                    // Account and Name are copied without the empty check, so DBNull becomes "".
                    model.Account = dt.Rows[n]["Account"].ToString();
                    model.Name = dt.Rows[n]["Name"].ToString();
                    if (dt.Rows[n]["TotalSize"].ToString() != "")
                    {
                        // An empty TotalSize leaves the model's default. That value then meets the
                        // TotalSize > 0 test in IsUseSize, which yields a share of 0 for anything
                        // not positive.
                        model.TotalSize = double.Parse(dt.Rows[n]["TotalSize"].ToString());
                    }
                    if (dt.Rows[n]["UseSize"].ToString() != "")
                    {
                        model.UseSize = double.Parse(dt.Rows[n]["UseSize"].ToString());
                    }
                    if (dt.Rows[n]["NoUseSize"].ToString() != "")
                    {
                        // NoUseSize is the numerator of the percentage IsUseSize computes.
                        model.NoUseSize = double.Parse(dt.Rows[n]["NoUseSize"].ToString());
                    }
                    if (dt.Rows[n]["Order"].ToString() != "")
                    {
                        model.Order = double.Parse(dt.Rows[n]["Order"].ToString());
                    }
                    if (dt.Rows[n]["Product"].ToString() != "")
                    {
                        model.Product = double.Parse(dt.Rows[n]["Product"].ToString());
                    }
                    if (dt.Rows[n]["Bankroll"].ToString() != "")
                    {
                        model.Bankroll = double.Parse(dt.Rows[n]["Bankroll"].ToString());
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
            // This overload lets the caller choose fldName. Its table is returned without
            // conversion, so the column list above does not apply.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual PageData<BraveRel.Model.FileContainerTotal> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.FileContainerTotal> result = new PageData<BraveRel.Model.FileContainerTotal>();
            int count = 0;
            // This calls the virtual paging GetList of this class, so an override of it also
            // changes GetPageData.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out count);
            List<BraveRel.Model.FileContainerTotal> modelList = DataTableToList(dt);
            foreach (BraveRel.Model.FileContainerTotal model in modelList)
            {
                result.Items.Add(model);
            }
            // RecordCount carries the Counts value from the paging call, not the number of models
            // in Items.
            result.RecordCount = count;
            return result;
        }


        #endregion  BasicMethod



    }
}
