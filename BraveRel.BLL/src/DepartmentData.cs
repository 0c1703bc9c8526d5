using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;


namespace BraveRel.BLL
{
	/// <summary>
	/// 业务逻辑层：部门
	/// </summary> 
	public class DepartmentData
	{
		/// <summary>
		/// Every member delegates to this DAL instance, which is chosen once in the constructor.
		/// </summary>
		private readonly BraveRel.DAL.DepartmentData dal;

		/// <summary>
		/// 构造函数
		/// </summary>
		public DepartmentData()
		{
            dal = new BraveRel.DAL.DepartmentData();
		}

		/// <summary>
		/// 构造函数 可以指定库名获取DataBase实例
		/// </summary>
		/// <param name="dbName">DataBase实例名</param>
		public DepartmentData(string dbName)
		{
            // dbName goes to the DAL, which uses it to choose the database instance.
            dal = new BraveRel.DAL.DepartmentData(dbName);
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
		public virtual bool Save( BraveRel.Model.DepartmentData model )
        {
            // Supplies a null transaction to the path that does both the check and the write.
            return Save(model, null);
		}

        /// <summary>
        /// 添加/修改记录
        /// </summary>
        /// <param name="model"></param>
        /// <param name="tran">事务</param>
        /// <returns></returns>
        public virtual bool Save(BraveRel.Model.DepartmentData model, SqlTransaction tran)
        {
            // The branch depends only on model.Id: a stored Id is updated, and any other Id is
            // inserted. The existence check is given tran too, so it sees rows written earlier in
            // that transaction. Exists, Update and Add are virtual, so overrides alter Save.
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
		public virtual bool Add( BraveRel.Model.DepartmentData model )
            {
                return dal.Add(model);
            }

        /// <summary>
        /// 增加一条记录
        /// </summary>
        /// <param name="model">实体对象</param>
        /// <param name="tran">事务</param>
        /// <returns>true or false</returns>
        public virtual bool Add(BraveRel.Model.DepartmentData model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

		/// <summary>
		/// 更新一条记录
		/// </summary>
		/// <param name="model">实体对象</param>
		/// <returns>true or false</returns>
		public virtual bool Update( BraveRel.Model.DepartmentData model )
            {
                return dal.Update(model);
            }

        /// <summary>
        /// 更新一条记录
        /// </summary>
        /// <param name="model">实体对象</param>
        /// <param name="tran">事务</param>
        /// <returns>true or false</returns>
        public virtual bool Update(BraveRel.Model.DepartmentData model, SqlTransaction tran)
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
            // Returns the DAL's int result rather than a bool.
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
        public virtual BraveRel.Model.DepartmentData GetModel(long Id)
        {
            return dal.GetModel(Id);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns>实体对象</returns>
        public virtual BraveRel.Model.DepartmentData GetModel(string strWhere)
        {
            // Maps every match, then returns the first in the DAL's row order, or null for no
            // match.
            List<BraveRel.Model.DepartmentData> list = this.GetModelList(strWhere);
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
        public virtual List<BraveRel.Model.DepartmentData> GetModelList()
		{
            // Bypasses the virtual GetList and calls the DAL directly.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
		}

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.DepartmentData> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
		/// <summary>
		/// 获得前几行数据
		/// </summary>
        public virtual List<BraveRel.Model.DepartmentData> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // fileNames must cover every column read in DataTableToList, including Parent,
            // OrderIndex and LevelNum. A missing one throws ArgumentException.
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
        public virtual List<BraveRel.Model.DepartmentData> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is set by the DAL, and the list is one page of the result.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 模型填充
        /// </summary>
        /// <param name="dt">datatable</param>
        /// <returns></returns>
        public virtual List<BraveRel.Model.DepartmentData> DataTableToList(DataTable dt)
        {
            // No null guard, so a null table throws NullReferenceException at dt.Rows. Rows map
            // one to one in table order.
            List<BraveRel.Model.DepartmentData> list = new List<BraveRel.Model.DepartmentData>();
            //循环行  
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.DepartmentData model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.DepartmentData();

                    // NULL reads as "" and is skipped, leaving the property at its default.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    // Name is copied as text, so a NULL name becomes "".
                    model.Name = dt.Rows[n]["Name"].ToString();
                    if (dt.Rows[n]["Parent"].ToString() != "")
                    {
                        // Parent is parsed as long, the same width as Id. A NULL Parent leaves the
                        // property's default.
                        model.Parent = long.Parse(dt.Rows[n]["Parent"].ToString());
                    }
                    // OrderIndex and LevelNum parse as int. Bad text throws FormatException, and
                    // out-of-range text throws OverflowException.
                    if (dt.Rows[n]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }
                    if (dt.Rows[n]["LevelNum"].ToString() != "")
                    {
                        model.LevelNum = int.Parse(dt.Rows[n]["LevelNum"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // "1" or "true" in any casing gives true, so a bit column's "True" maps to
                        // true. Other non-empty text gives false, and NULL leaves the default.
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
        public virtual BraveRel.Model.PageData<BraveRel.Model.DepartmentData> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // RecordCount holds the DAL's total match count, not Items.Count. With pageSize 10 and
            // 23 matches, page 3 has 3 items and RecordCount 23.
            BraveRel.Model.PageData<BraveRel.Model.DepartmentData> res = new BraveRel.Model.PageData<BraveRel.Model.DepartmentData>();
            int recordcount = 0;
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out recordcount);

            // Calls the virtual GetList and DataTableToList, so overrides of either apply here.
            foreach (BraveRel.Model.DepartmentData model in this.DataTableToList(dt))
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
