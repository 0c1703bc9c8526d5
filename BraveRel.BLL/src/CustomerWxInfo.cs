using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;


namespace BraveRel.BLL
{
	/// <summary>
	/// 业务逻辑层：客户与微信对接表
	/// </summary> 
	public class CustomerWxInfo
	{
		/// <summary>
		/// Every member below delegates to this DAL instance. It is fixed once in the constructor,
		/// so one CustomerWxInfo object always works against the same database.
		/// </summary>
		private readonly BraveRel.DAL.CustomerWxInfo dal;

		/// <summary>
		/// 构造函数
		/// </summary>
		public CustomerWxInfo()
		{
            dal = new BraveRel.DAL.CustomerWxInfo();
		}

		/// <summary>
		/// 构造函数 可以指定库名获取DataBase实例
		/// </summary>
		/// <param name="dbName">DataBase实例名</param>
		public CustomerWxInfo(string dbName)
		{
            // dbName is handed to the DAL to choose the database instance. The parameterless
            // constructor leaves that choice to the DAL.
            dal = new BraveRel.DAL.CustomerWxInfo(dbName);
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
		/// (一般用于自动生成demo代码、小数据量,客户端调用)
		/// </summary>
		/// <param name="model">实体对象</param>
		/// <returns>true or false</returns>
		public virtual bool Save( BraveRel.Model.CustomerWxInfo model )
        {
            // Passes a null transaction, so the existence check and the write both receive tran =
            // null.
            return Save(model, null);
		}

        /// <summary>
        /// 添加/修改记录
        /// </summary>
        /// <param name="model"></param>
        /// <param name="tran">事务</param>
        /// <returns></returns>
        public virtual bool Save(BraveRel.Model.CustomerWxInfo model, SqlTransaction tran)
        {
            // Only model.Id decides the branch: an Id already stored goes to Update, and any other
            // Id goes to Add. The existence check is given tran too, so it sees rows written
            // earlier in that transaction. The calls go through virtual members, so an override of
            // Exists, Add or Update changes what Save does.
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
		public virtual bool Add( BraveRel.Model.CustomerWxInfo model )
            {
                return dal.Add(model);
            }

        /// <summary>
        /// 增加一条记录
        /// </summary>
        /// <param name="model">实体对象</param>
        /// <param name="tran">事务</param>
        /// <returns>true or false</returns>
        public virtual bool Add(BraveRel.Model.CustomerWxInfo model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

		/// <summary>
		/// 更新一条记录
		/// </summary>
		/// <param name="model">实体对象</param>
		/// <returns>true or false</returns>
		public virtual bool Update( BraveRel.Model.CustomerWxInfo model )
            {
                return dal.Update(model);
            }

        /// <summary>
        /// 更新一条记录
        /// </summary>
        /// <param name="model">实体对象</param>
        /// <param name="tran">事务</param>
        /// <returns>true or false</returns>
        public virtual bool Update(BraveRel.Model.CustomerWxInfo model, SqlTransaction tran)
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
            // Returns the DAL's int result, not a bool like the other deletes.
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
        public virtual BraveRel.Model.CustomerWxInfo GetModel(long Id)
        {
            return dal.GetModel(Id);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns>实体对象</returns>
        public virtual BraveRel.Model.CustomerWxInfo GetModel(string strWhere)
        {
            // Maps every matching row before taking the first. Which row comes first depends on
            // the order the DAL returns. Returns null when nothing matches.
            List<BraveRel.Model.CustomerWxInfo> list = this.GetModelList(strWhere);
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
        public virtual List<BraveRel.Model.CustomerWxInfo> GetModelList()
		{
            // Calls the DAL directly, not the virtual GetList, so an override of GetList is not
            // used here.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
		}

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.CustomerWxInfo> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
		/// <summary>
		/// 获得前几行数据
		/// </summary>
        public virtual List<BraveRel.Model.CustomerWxInfo> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // DataTableToList reads every mapped column by name. fileNames must therefore include
            // all of them, or the row indexer throws ArgumentException.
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
        public virtual List<BraveRel.Model.CustomerWxInfo> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is filled by the DAL, while the list holds only the requested page.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 模型填充
        /// </summary>
        /// <param name="dt">datatable</param>
        /// <returns></returns>
        public virtual List<BraveRel.Model.CustomerWxInfo> DataTableToList(DataTable dt)
        {
            // Converts rows to entities in table order. A null table gives an empty list. A
            // missing column throws ArgumentException, and text that does not parse throws
            // FormatException.
            List<BraveRel.Model.CustomerWxInfo> list = new List<BraveRel.Model.CustomerWxInfo>();
            if (dt == null)
            {
                return list;
            }
            //循环行  
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.CustomerWxInfo model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.CustomerWxInfo();

                    // DBNull.ToString() returns "", so a NULL column leaves the property at its
                    // default instead of reaching Parse.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        // Guid.Parse accepts the usual Guid text forms that a uniqueidentifier
                        // column produces through ToString.
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    // String columns skip the check, so a NULL here becomes "" and never null.
                    model.WXSmallOpenId = dt.Rows[n]["WXSmallOpenId"].ToString();
                    model.Nickname = dt.Rows[n]["Nickname"].ToString();
                    model.WXPhoto = dt.Rows[n]["WXPhoto"].ToString();
                    model.avatarUrl = dt.Rows[n]["avatarUrl"].ToString();
                    if (dt.Rows[n]["UpdateTime"].ToString() != "")
                    {
                        // The value makes a round trip through ToString and Parse in the current
                        // culture. The default format drops fractional seconds, so 12:00:00.750
                        // comes back as 12:00:00.000.
                        model.UpdateTime = DateTime.Parse(dt.Rows[n]["UpdateTime"].ToString());
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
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
        public virtual BraveRel.Model.PageData<BraveRel.Model.CustomerWxInfo> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // RecordCount comes from the DAL's total and not from Items.Count. With pageSize 20
            // and 45 matches, page 3 holds 5 items while RecordCount stays 45.
            BraveRel.Model.PageData<BraveRel.Model.CustomerWxInfo> res = new BraveRel.Model.PageData<BraveRel.Model.CustomerWxInfo>();
            int recordcount = 0;
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out recordcount);

            // Goes through the virtual GetList and DataTableToList, so overrides of either shape
            // the page.
            foreach (BraveRel.Model.CustomerWxInfo model in this.DataTableToList(dt))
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
