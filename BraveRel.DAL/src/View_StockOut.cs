/*
 * Reads the View_StockOut view, and never writes it, through helpers inherited from BaseDal.
 * Exists counts rows, either by a parameterised Id or by a raw where clause. GetModel maps the
 * first row for an Id into a BraveRel.Model.View_StockOut. The GetList overloads return a
 * DataTable: unfiltered or filtered, limited by top with a column list, or paged through
 * GetListByPager. Every method handles its own exceptions through ExceptionHandler and returns
 * false, null or a zero count, so for Exists and GetModel an error cannot be told apart from a
 * missing row.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;
namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:View_StockOut
	/// </summary>
	public class View_StockOut:BaseDal
	{
		/// <summary>
		/// The parameterless constructor hands BaseDal a null database name, and the other
		/// constructor forwards dbname.
		/// </summary>
		public View_StockOut():base(null)
		{}
		public View_StockOut(string dbname):base(dbname)
		{}
		#region  BasicMethod


        /// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id)
		{
            try
            {
                // The Id is bound as a UniqueIdentifier parameter. The inherited two-argument
                // Exists runs the count(1) query and yields the result returned here.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from View_StockOut");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");


                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;


                return Exists(strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
		}


        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            try
            {
                // The where text is added after "where" exactly as given, and only when it is
                // non-blank, so a blank value checks whether the view has any row. A null value
                // throws on Trim and returns false.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from View_StockOut");
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                return Exists(strSql.ToString(), null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.View_StockOut GetModel(Guid Id)
        {
            try
            {
                // Each column read in the mapping below must be named in this select list. RoomIds
                // is read here and has no counterpart in the View_StockIn model mapping.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, BillStatusName, RoomId, RoomName, RoomIds, SupplierId, SupplierName, Remark, CreateMan, CreateTime, Release, ManufacturersId, OrderId, CustomerId, BillId, BillNo, BillDate, BillTypeId, BillTypeName, BillStatusId  ");
                strSql.Append("  from View_StockOut ");
                strSql.Append(" where Id=@Id ");

                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

                BraveRel.Model.View_StockOut model = new BraveRel.Model.View_StockOut();
                DataSet ds = Query(strSql.ToString(), parameters);
                // When no row matches, null is returned. A DBNull column turns into an empty
                // string through ToString, and the checks below then skip parsing and leave that
                // property at the model's default.
                if (ds.Tables[0].Rows.Count > 0)
                {

                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = Guid.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    model.BillStatusName = ds.Tables[0].Rows[0]["BillStatusName"].ToString();
                    if (ds.Tables[0].Rows[0]["RoomId"].ToString() != "")
                    {
                        model.RoomId = Guid.Parse(ds.Tables[0].Rows[0]["RoomId"].ToString());
                    }
                    model.RoomName = ds.Tables[0].Rows[0]["RoomName"].ToString();
                    // RoomIds is copied as text and is not parsed, so a DBNull value becomes an
                    // empty string.
                    model.RoomIds = ds.Tables[0].Rows[0]["RoomIds"].ToString();
                    if (ds.Tables[0].Rows[0]["SupplierId"].ToString() != "")
                    {
                        model.SupplierId = Guid.Parse(ds.Tables[0].Rows[0]["SupplierId"].ToString());
                    }
                    model.SupplierName = ds.Tables[0].Rows[0]["SupplierName"].ToString();
                    model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                    model.CreateMan = ds.Tables[0].Rows[0]["CreateMan"].ToString();
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        // Release is true for "1" or for "true" in any letter case. Other
                        // non-empty values, for example "0", give false, and an empty value leaves
                        // the model's default.
                        if ((ds.Tables[0].Rows[0]["Release"].ToString() == "1") || (ds.Tables[0].Rows[0]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["OrderId"].ToString() != "")
                    {
                        // OrderId is parsed as a long, while BillTypeId and BillStatusId below are
                        // parsed as int.
                        model.OrderId = long.Parse(ds.Tables[0].Rows[0]["OrderId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["BillId"].ToString() != "")
                    {
                        model.BillId = Guid.Parse(ds.Tables[0].Rows[0]["BillId"].ToString());
                    }
                    model.BillNo = ds.Tables[0].Rows[0]["BillNo"].ToString();
                    if (ds.Tables[0].Rows[0]["BillDate"].ToString() != "")
                    {
                        model.BillDate = DateTime.Parse(ds.Tables[0].Rows[0]["BillDate"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["BillTypeId"].ToString() != "")
                    {
                        // If any Parse call fails, control jumps to the catch, and the method
                        // returns null and no partial model.
                        model.BillTypeId = int.Parse(ds.Tables[0].Rows[0]["BillTypeId"].ToString());
                    }
                    model.BillTypeName = ds.Tables[0].Rows[0]["BillTypeName"].ToString();
                    if (ds.Tables[0].Rows[0]["BillStatusId"].ToString() != "")
                    {
                        model.BillStatusId = int.Parse(ds.Tables[0].Rows[0]["BillStatusId"].ToString());
                    }
                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Selects all columns of the view, with strWhere appended as raw SQL when it is
                // non-blank. A null strWhere throws on Trim, which is caught and returns null.
                strSql.Append("select * ");
                strSql.Append(" FROM View_StockOut ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // top is included only when it is above 0, but order by is appended in every case.
                // For example, top 5, fileNames "Id, BillNo", a blank strWhere and orderBy
                // "BillNo" give select  top 5 Id, BillNo FROM  View_StockOut  order by BillNo. A
                // blank orderBy leaves a trailing "order by", and the method returns null.
                strSql.Append("select ");
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  View_StockOut ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                strSql.Append(" order by " + orderBy);


                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 获得分页数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // strWhere passes through SQLHelper.whereSQLFilterKeyWord before paging. The
                // overload with fldName skips this step.
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);

                // Returns one page with all columns. pageSize and pageIndex are forwarded
                // unchanged, and GetListByPager assigns Counts.
                return GetListByPager("View_StockOut", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                // Counts is assigned 0 here because an out parameter must be set before the method
                // returns null.
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 获得分页数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // fldName sets the columns returned for the page, and strWhere is passed through
                // exactly as given.
                return GetListByPager("View_StockOut", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
		#endregion  BasicMethod
	}
}
