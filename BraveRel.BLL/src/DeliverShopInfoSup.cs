using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;


namespace BraveRel.BLL
{
	/// <summary>
	/// 业务逻辑层：配送门店补充表
	/// </summary> 
	public class DeliverShopInfoSup
	{
		/// <summary>
		/// This class wraps the supplementary shop table. Every member delegates to this DAL
		/// instance, which is set once at construction.
		/// </summary>
		private readonly BraveRel.DAL.DeliverShopInfoSup dal;

		/// <summary>
		/// 构造函数
		/// </summary>
		public DeliverShopInfoSup()
		{
            dal = new BraveRel.DAL.DeliverShopInfoSup();
		}

		/// <summary>
		/// 构造函数 可以指定库名获取DataBase实例
		/// </summary>
		/// <param name="dbName">DataBase实例名</param>
		public DeliverShopInfoSup(string dbName)
		{
            // The DAL receives dbName to choose the database instance.
            dal = new BraveRel.DAL.DeliverShopInfoSup(dbName);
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
		public virtual bool Save( BraveRel.Model.DeliverShopInfoSup model )
        {
            // A null transaction is passed through to Exists, Add and Update.
            return Save(model, null);
		}

        /// <summary>
        /// 添加/修改记录
        /// </summary>
        /// <param name="model"></param>
        /// <param name="tran">事务</param>
        /// <returns></returns>
        public virtual bool Save(BraveRel.Model.DeliverShopInfoSup model, SqlTransaction tran)
        {
            // model.Id alone chooses Update or Add. The existence check is given tran too, so it
            // sees rows written earlier in that transaction. Save dispatches through virtual
            // members, so overriding them changes its behaviour.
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
		public virtual bool Add( BraveRel.Model.DeliverShopInfoSup model )
            {
                return dal.Add(model);
            }

        /// <summary>
        /// 增加一条记录
        /// </summary>
        /// <param name="model">实体对象</param>
        /// <param name="tran">事务</param>
        /// <returns>true or false</returns>
        public virtual bool Add(BraveRel.Model.DeliverShopInfoSup model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

		/// <summary>
		/// 更新一条记录
		/// </summary>
		/// <param name="model">实体对象</param>
		/// <returns>true or false</returns>
		public virtual bool Update( BraveRel.Model.DeliverShopInfoSup model )
            {
                return dal.Update(model);
            }

        /// <summary>
        /// 更新一条记录
        /// </summary>
        /// <param name="model">实体对象</param>
        /// <param name="tran">事务</param>
        /// <returns>true or false</returns>
        public virtual bool Update(BraveRel.Model.DeliverShopInfoSup model, SqlTransaction tran)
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
            // Gives back the DAL's int result, not a bool.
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
        public virtual BraveRel.Model.DeliverShopInfoSup GetModel(long Id)
        {
            return dal.GetModel(Id);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns>实体对象</returns>
        public virtual BraveRel.Model.DeliverShopInfoSup GetModel(string strWhere)
        {
            // Maps all matching rows and keeps the first in the DAL's order, or returns null when
            // none match.
            List<BraveRel.Model.DeliverShopInfoSup> list = this.GetModelList(strWhere);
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
        public virtual List<BraveRel.Model.DeliverShopInfoSup> GetModelList()
		{
            // Goes straight to the DAL, so an override of GetList is not used.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
		}

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.DeliverShopInfoSup> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
		/// <summary>
		/// 获得前几行数据
		/// </summary>
        public virtual List<BraveRel.Model.DeliverShopInfoSup> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // DataTableToList needs every mapped column in the table, including AuditState and
            // AuditRemark. A fileNames value that leaves one out makes the indexer throw
            // ArgumentException.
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
        public virtual List<BraveRel.Model.DeliverShopInfoSup> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The DAL fills Counts, and the list holds only the requested page.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 模型填充
        /// </summary>
        /// <param name="dt">datatable</param>
        /// <returns></returns>
        public virtual List<BraveRel.Model.DeliverShopInfoSup> DataTableToList(DataTable dt)
        {
            // The table must not be null, because dt.Rows is read unchecked. Each row becomes one
            // entity, in table order.
            List<BraveRel.Model.DeliverShopInfoSup> list = new List<BraveRel.Model.DeliverShopInfoSup>();
            //循环行  
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.DeliverShopInfoSup model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.DeliverShopInfoSup();

                    // NULL becomes "" through ToString, so the property keeps its default and
                    // Parse never sees it.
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
                    // The int columns throw FormatException on non-numeric text and
                    // OverflowException beyond int range.
                    if (dt.Rows[n]["QuarazoType"].ToString() != "")
                    {
                        model.QuarazoType = int.Parse(dt.Rows[n]["QuarazoType"].ToString());
                    }
                    // String columns are copied without the check, so NULL reads as "".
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

                    // The label and category ids are kept as text, with no parsing.
                    model.ShopLabelId = dt.Rows[n]["ShopLabelId"].ToString();
                    model.ShopCategoryId = dt.Rows[n]["ShopCategoryId"].ToString();

                    model.ShopDescription = dt.Rows[n]["ShopDescription"].ToString();
                    model.OtherInfo = dt.Rows[n]["OtherInfo"].ToString();
                    // A NULL AuditState leaves the default value and is not distinguished from a
                    // stored value equal to that default.
                    if (dt.Rows[n]["AuditState"].ToString() != "")
                    {
                        model.AuditState = int.Parse(dt.Rows[n]["AuditState"].ToString());
                    }
                    model.AuditRemark = dt.Rows[n]["AuditRemark"].ToString();
                    if (dt.Rows[n]["IsChange"].ToString() != "")
                    {
                        // "1" or any casing of "true" gives true. Any other non-empty text, such
                        // as "0" or "False", gives false. NULL leaves the default.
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
                        // Fractional seconds are lost in the ToString and Parse round trip under
                        // the current culture.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // Same flag rule as IsChange.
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
        public virtual BraveRel.Model.PageData<BraveRel.Model.DeliverShopInfoSup> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // RecordCount is the DAL's total for all pages. It is not the size of Items, which
            // holds one page only.
            BraveRel.Model.PageData<BraveRel.Model.DeliverShopInfoSup> res = new BraveRel.Model.PageData<BraveRel.Model.DeliverShopInfoSup>();
            int recordcount = 0;
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out recordcount);

            // Virtual GetList and DataTableToList are used, so subclasses can change how the page
            // is built.
            foreach (BraveRel.Model.DeliverShopInfoSup model in this.DataTableToList(dt))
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
