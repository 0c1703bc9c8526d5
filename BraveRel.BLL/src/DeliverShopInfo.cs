using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;


namespace BraveRel.BLL
{
	/// <summary>
	/// 业务逻辑层：配送门店
	/// </summary> 
	public class DeliverShopInfo
	{
		/// <summary>
		/// Every member delegates to this DAL instance, which is set once in the constructor and
		/// never replaced.
		/// </summary>
		private readonly BraveRel.DAL.DeliverShopInfo dal;

		/// <summary>
		/// 构造函数
		/// </summary>
		public DeliverShopInfo()
		{
            dal = new BraveRel.DAL.DeliverShopInfo();
		}

		/// <summary>
		/// 构造函数 可以指定库名获取DataBase实例
		/// </summary>
		/// <param name="dbName">DataBase实例名</param>
		public DeliverShopInfo(string dbName)
		{
            // dbName is passed straight to the DAL to choose the database instance.
            dal = new BraveRel.DAL.DeliverShopInfo(dbName);
		}


		#region Basic Method

		/// <summary>
		/// 是否存在记录
		/// </summary>
		/// <param name="Id">Id</param>
		/// <returns>true or false</returns>
		public virtual bool Exists( long Id, SqlTransaction tran = null)
		{
			return dal.Exists(Id, tran);
		}

		/// <summary>
		/// 是否存在记录
		/// </summary>
		/// <param name="where">查询条件</param>
		/// <returns>true or false</returns>
		public virtual bool Exists( string where )
		{
			return dal.Exists( where );
		}

		/// <summary>
		/// 添加修改记录<br />
		/// (一般用于自动生成demo代码、小数据量,客户端调-商家端填写资料)
		/// </summary>
		/// <param name="model">实体对象</param>
		/// <returns>true or false</returns>
		public virtual bool Save( BraveRel.Model.DeliverShopInfo model )
        {
            // Passes a null transaction on to Exists, Add and Update.
            return Save(model, null);
		}

        /// <summary>
        /// 添加/修改记录
        /// </summary>
        /// <param name="model"></param>
        /// <param name="tran">事务</param>
        /// <returns></returns>
        public virtual bool Save(BraveRel.Model.DeliverShopInfo model, SqlTransaction tran)
        {
            // Insert or update is decided by model.Id alone. The existence check is given tran too,
            // so it sees rows written earlier in that transaction. Because Exists, Update and Add
            // are virtual, overriding any of them changes Save.
            if (this.Exists(model.Id, tran))
            {
                return this.Update(model, tran);
            }
            else
            {
                return this.Add(model, tran);
            }
        }

		/// <summary>
		/// 增加一条记录
		/// </summary>
		/// <param name="model">实体对象</param>
		/// <returns>true or false</returns>
		public virtual bool Add( BraveRel.Model.DeliverShopInfo model )
            {
                return dal.Add(model);
            }

        /// <summary>
        /// 增加一条记录
        /// </summary>
        /// <param name="model">实体对象</param>
        /// <param name="tran">事务</param>
        /// <returns>true or false</returns>
        public virtual bool Add(BraveRel.Model.DeliverShopInfo model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

		/// <summary>
		/// 更新一条记录
		/// </summary>
		/// <param name="model">实体对象</param>
		/// <returns>true or false</returns>
		public virtual bool Update( BraveRel.Model.DeliverShopInfo model )
            {
                return dal.Update(model);
            }

        /// <summary>
        /// 更新一条记录
        /// </summary>
        /// <param name="model">实体对象</param>
        /// <param name="tran">事务</param>
        /// <returns>true or false</returns>
        public virtual bool Update(BraveRel.Model.DeliverShopInfo model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新符合where条件记录中指定的字段值
        /// </summary>
        /// <param name="setAttSql"></param>
        /// <param name="where"></param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql, string where)
            {
                return dal.Update(setAttSql, where);
            }

        /// <summary>
        /// 更新符合where条件记录中指定的字段值
        /// </summary>
        /// <param name="setAttSql"></param>
        /// <param name="where"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }

		/// <summary>
		/// 根据主键删除一条记录
		/// </summary>
		/// <param name="Id">Id</param>
		/// <returns>true or false</returns>
		public virtual bool Delete( long Id )
            {
                return dal.Delete(Id);
            }

        /// <summary>
        /// 根据主键删除一条记录
        /// </summary>
        /// <param name="Id">Id</param>
        /// <param name="tran">事务</param>
        /// <returns>true or false</returns>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }

        /// <summary>
        /// 根据ID列表ids 批量删除
        /// </summary>
        /// <param name="ids">以逗号分割的ID</param>
        /// <returns>true or false</returns>
        public virtual bool DeleteList(string ids)
        {
            return dal.DeleteList(ids);
        }

        /// <summary>
        /// 根据ID列表ids 批量删除
        /// </summary>
        /// <param name="ids">以逗号分割的ID</param>
        /// <param name="tran">数据库连接对象(事务处理)</param>
        /// <returns>true or false</returns>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }

        /// <summary>
        /// 更具条件where语句 批量删除
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the DAL's int result, whereas Delete and DeleteList return bool.
            return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// 更具条件where语句 批量删除
        /// </summary>
        /// <param name="where"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

		#endregion

		#region Extend Method

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        /// <param name="Id">Id</param>
        /// <returns>实体对象</returns>
        public virtual BraveRel.Model.DeliverShopInfo GetModel(long Id)
        {
            return dal.GetModel(Id);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns>实体对象</returns>
        public virtual BraveRel.Model.DeliverShopInfo GetModel(string strWhere)
        {
            // Loads and maps all matching rows, then keeps only the first. The result is null when
            // the list is empty.
            List<BraveRel.Model.DeliverShopInfo> list = this.GetModelList(strWhere);
            if (list.Count > 0)
            {
                return list[0];
            }
            return null;
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList( string strWhere )
		{
			return dal.GetList( strWhere );
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
        public virtual DataTable GetList( int top, string fileNames, string strWhere, string orderBy )
		{
			return dal.GetList( top, fileNames, strWhere, orderBy );
		}


		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.DeliverShopInfo> GetModelList()
		{
            // Uses the DAL directly, so an override of GetList does not affect this list.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
		}

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.DeliverShopInfo> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
		/// <summary>
		/// 获得前几行数据
		/// </summary>
        public virtual List<BraveRel.Model.DeliverShopInfo> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // Every column that DataTableToList reads must be named in fileNames. Otherwise the
            // indexer throws ArgumentException for the first absent one.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        /// <param name="PageSize">每页条数</param>
        /// <param name="PageIndex">页码(下标从1位置开始)</param>
        /// <param name="strWhere">查询条件</param>
        /// <param name="filedOrder">排序(不用带order by)</param>
        /// <param name="recordcount">总记录条数</param>
        /// <returns></returns>
        public virtual List<BraveRel.Model.DeliverShopInfo> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts comes from the DAL as an out value, and the returned list holds only one
            // page.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 模型填充
        /// </summary>
        /// <param name="dt">datatable</param>
        /// <returns></returns>
        public virtual List<BraveRel.Model.DeliverShopInfo> DataTableToList(DataTable dt)
        {
            // dt.Rows is read without a null check, so a null table throws NullReferenceException.
            // Rows map in table order.
            List<BraveRel.Model.DeliverShopInfo> list = new List<BraveRel.Model.DeliverShopInfo>();
            //循环行  
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.DeliverShopInfo model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.DeliverShopInfo();

                    // A NULL column turns into "" through ToString and is skipped, leaving the
                    // property at its default.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["QuarazoDataId"].ToString() != "")
                    {
                        model.QuarazoDataId = Guid.Parse(dt.Rows[n]["QuarazoDataId"].ToString());
                    }
                    // QuarazoType, Province, City and Area parse as int. Non-numeric text throws
                    // FormatException, and a value beyond int range throws OverflowException.
                    if (dt.Rows[n]["QuarazoType"].ToString() != "")
                    {
                        model.QuarazoType = int.Parse(dt.Rows[n]["QuarazoType"].ToString());
                    }
                    // Text columns take ToString directly, so NULL becomes "".
                    model.ShopName = dt.Rows[n]["ShopName"].ToString();
                    model.ShopLogo = dt.Rows[n]["ShopLogo"].ToString();
                    if (dt.Rows[n]["Province"].ToString() != "")
                    {
                        model.Province = int.Parse(dt.Rows[n]["Province"].ToString());
                    }
                    if (dt.Rows[n]["City"].ToString() != "")
                    {
                        model.City = int.Parse(dt.Rows[n]["City"].ToString());
                    }
                    if (dt.Rows[n]["Area"].ToString() != "")
                    {
                        model.Area = int.Parse(dt.Rows[n]["Area"].ToString());
                    }
                    model.Address = dt.Rows[n]["Address"].ToString();

                    // ShopLabelId and ShopCategoryId stay as strings without parsing, so the
                    // column's own format passes through unchanged.
                    model.ShopLabelId = dt.Rows[n]["ShopLabelId"].ToString();
                    model.ShopCategoryId = dt.Rows[n]["ShopCategoryId"].ToString();

                    model.ShopDescription = dt.Rows[n]["ShopDescription"].ToString();
                    model.OtherInfo = dt.Rows[n]["OtherInfo"].ToString();
                    if (dt.Rows[n]["ConcernQty"].ToString() != "")
                    {
                        // A NULL count leaves the property at its default rather than forcing a
                        // value.
                        model.ConcernQty = int.Parse(dt.Rows[n]["ConcernQty"].ToString());
                    }
                    if (dt.Rows[n]["VirtualQty"].ToString() != "")
                    {
                        model.VirtualQty = int.Parse(dt.Rows[n]["VirtualQty"].ToString());
                    }
                    // "1", or "true" in any casing (for example "True" from a bit column), gives
                    // true. "0", "False" and any other non-empty text give false. NULL leaves the
                    // default.
                    if (dt.Rows[n]["IsChange"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsChange"].ToString() == "1") || (dt.Rows[n]["IsChange"].ToString().ToLower() == "true"))
                        {
                            model.IsChange = true;
                        }
                        else
                        {
                            model.IsChange = false;
                        }
                    }
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // Round trip through current-culture ToString and Parse. Milliseconds are
                        // lost because the default format has whole seconds only.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    // Release uses the same rule as IsChange.
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }

                    list.Add(model);
                }
            }
            return list;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetAllList()
        {
            return GetList("");
        }

        #region 分页
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        /// <param name="PageSize">每页条数</param>
        /// <param name="PageIndex">页码(下标从1位置开始)</param>
        /// <param name="strWhere">查询条件</param>
        /// <param name="filedOrder">排序(不用带order by)</param>
        /// <param name="recordcount">总记录条数</param>
        /// <returns></returns>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 分页获取数据列表【支持指定字段名】
        /// </summary>
        /// <param name="fldName">需要返回的列</param>
        /// <param name="PageSize">每页条数</param>
        /// <param name="PageIndex">页码(下标从1位置开始)</param>
        /// <param name="strWhere">查询条件</param>
        /// <param name="filedOrder">排序(不用带order by)</param>
        /// <param name="recordcount">总记录条数</param>
        /// <returns></returns>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        /// <param name="PageSize">每页条数</param>
        /// <param name="PageIndex">页码(下标从1位置开始)</param>
        /// <param name="strWhere">查询条件</param>
        /// <param name="orderBy">排序(不用带order by)</param>
        /// <param name="recordcount">总记录条数</param>
        /// <returns></returns>
        public virtual BraveRel.Model.PageData<BraveRel.Model.DeliverShopInfo> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // RecordCount takes the DAL's total, so it can exceed Items.Count. A last page of 5
            // items can still report 45.
            BraveRel.Model.PageData<BraveRel.Model.DeliverShopInfo> res = new BraveRel.Model.PageData<BraveRel.Model.DeliverShopInfo>();
            int recordcount = 0;
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out recordcount);

            // Uses the virtual GetList and DataTableToList, so overrides of them apply here.
            foreach (BraveRel.Model.DeliverShopInfo model in this.DataTableToList(dt))
            {
                res.Items.Add(model);
            }

            res.RecordCount = recordcount;
            return res;
        }
        #endregion

		#endregion
	}
}
