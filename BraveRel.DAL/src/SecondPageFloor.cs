/*
 * Reads and writes rows of the SecondPageFloor table as BraveRel.Model.SecondPageFloor objects.
 * Each statement is built here and run through the inherited BaseDal helpers Exists,
 * ExecuteSqlTran, Query and GetListByPager. Each overload without a SqlTransaction forwards null
 * to the transactional one, so every operation has one implementation. The caller supplies Id on
 * insert, and GetModel maps its row inline instead of through a separate mapper. Id-keyed
 * statements bind typed parameters, DeleteList rebuilds its id list from parsed numbers, and the
 * where, set, field and order strings are placed into the SQL as given. Each try block reports
 * exceptions to ExceptionHandler.HandleException and returns false, 0 or null.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using BraveRel.Model;
using BraveRel.Comm;
using System.Collections.Generic;

namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:SecondPageFloor
    /// </summary>
    public class SecondPageFloor : BaseDal
    {
        #region  BasicMethod

        /// <summary>
        /// Uses BaseDal's own parameterless constructor.
        /// </summary>
        public SecondPageFloor()
            : base()
        { }

        /// <summary>
        /// Passes dbname to BaseDal unchanged.
        /// </summary>
        public SecondPageFloor(string dbname)
            : base(dbname)
        { }


        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // Counts rows with the given Id using a bound BigInt parameter and hands the query,
            // with the optional transaction, to the inherited Exists overload. A caught exception
            // returns false, the same as a missing row.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from SecondPageFloor");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception E)
            {
                ExceptionHandler.HandleException(E);
                return false;
            }
        }
        /// <summary>
        /// 是否存在符合条件的记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            // The condition is appended only when it is not blank, so an empty string asks whether
            // the table has any rows. A null where throws on Trim, and the catch returns false.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from SecondPageFloor");
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                return Exists(strSql.ToString(), null);
            }
            catch (Exception E)
            {
                ExceptionHandler.HandleException(E);
                return false;
            }
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.SecondPageFloor model)
        {
            // Forwards a null transaction to the overload below.
            return Add(model, null);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.SecondPageFloor model, SqlTransaction tran)
        {
            try
            {
                // Id is in the column list, so the caller must set model.Id before inserting.
                // Nothing here generates the key or reads one back.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into SecondPageFloor(");
                strSql.Append("Id,ManufacturersId,FloorClass,FloorName,FloorNameImg,IsShowFloorName,Alignment,IsShowFloor,TemplateId,ImgUrl,LinkUrl,ApplyTo,SortNumber,CreateTime,DisplayNum,Type,ActivityId");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@FloorClass,@FloorName,@FloorNameImg,@IsShowFloorName,@Alignment,@IsShowFloor,@TemplateId,@ImgUrl,@LinkUrl,@ApplyTo,@SortNumber,@CreateTime,@DisplayNum,@Type,@ActivityId");
                strSql.Append(") ");


                // Each value below is set by array index, so this array, the column list and the
                // assignments must stay in the same order. Inserting a column means shifting every
                // later index.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@FloorClass", SqlDbType.Int,4),
					new SqlParameter("@FloorName", SqlDbType.VarChar,50),
					new SqlParameter("@FloorNameImg", SqlDbType.VarChar,100),
					new SqlParameter("@IsShowFloorName", SqlDbType.Bit,1),
					new SqlParameter("@Alignment", SqlDbType.VarChar,50),
					new SqlParameter("@IsShowFloor", SqlDbType.Bit,1),
					new SqlParameter("@TemplateId", SqlDbType.Int,4),
					new SqlParameter("@ImgUrl", SqlDbType.VarChar,100),
					new SqlParameter("@LinkUrl", SqlDbType.VarChar,1000),
					new SqlParameter("@ApplyTo", SqlDbType.Int,4),
					new SqlParameter("@SortNumber", SqlDbType.Int,4),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@DisplayNum", SqlDbType.Int,4),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@ActivityId", SqlDbType.BigInt,8)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.FloorClass;
                parameters[3].Value = model.FloorName;
                parameters[4].Value = model.FloorNameImg;
                parameters[5].Value = model.IsShowFloorName;
                parameters[6].Value = model.Alignment;
                parameters[7].Value = model.IsShowFloor;
                parameters[8].Value = model.TemplateId;
                parameters[9].Value = model.ImgUrl;
                parameters[10].Value = model.LinkUrl;
                parameters[11].Value = model.ApplyTo;
                parameters[12].Value = model.SortNumber;
                // CreateTime is sent as it stands. Unlike the Activity class, there is no
                // MinValue-to-NULL mapping, so an unset CreateTime is passed as DateTime.MinValue.
                parameters[13].Value = model.CreateTime;
                parameters[14].Value = model.DisplayNum;
                parameters[15].Value = model.Type;
                parameters[16].Value = model.ActivityId;

                // True only when ExecuteSqlTran's result is positive; a caught exception returns
                // false.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception E)
            {
                ExceptionHandler.HandleException(E);
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SecondPageFloor model)
        {
            // Forwards a null transaction to the overload below.
            return Update(model, null);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SecondPageFloor model, SqlTransaction tran)
        {
            try
            {
                // Every column except CreateTime is rewritten from the model. Id appears in both
                // the set list and the where clause with the same @Id value, so this method cannot
                // change a row's key. Unset model properties overwrite stored values, so start
                // from a fully loaded model.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update SecondPageFloor set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" FloorClass = @FloorClass , ");
                strSql.Append(" FloorName = @FloorName , ");
                strSql.Append(" FloorNameImg = @FloorNameImg , ");
                strSql.Append(" IsShowFloorName = @IsShowFloorName , ");
                strSql.Append(" Alignment = @Alignment , ");
                strSql.Append(" IsShowFloor = @IsShowFloor , ");
                strSql.Append(" TemplateId = @TemplateId , ");
                strSql.Append(" ImgUrl = @ImgUrl , ");
                strSql.Append(" LinkUrl = @LinkUrl , ");
                strSql.Append(" ApplyTo = @ApplyTo , ");
                strSql.Append(" SortNumber = @SortNumber , ");
                strSql.Append(" DisplayNum = @DisplayNum , ");
                strSql.Append(" Type = @Type , ");
                strSql.Append(" ActivityId = @ActivityId  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // With no CreateTime parameter, DisplayNum, Type and ActivityId sit at indexes 13,
                // 14 and 15, one lower than in Add.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@FloorClass", SqlDbType.Int,4),
					new SqlParameter("@FloorName", SqlDbType.VarChar,50),
					new SqlParameter("@FloorNameImg", SqlDbType.VarChar,100),
					new SqlParameter("@IsShowFloorName", SqlDbType.Bit,1),
					new SqlParameter("@Alignment", SqlDbType.VarChar,50),
					new SqlParameter("@IsShowFloor", SqlDbType.Bit,1),
					new SqlParameter("@TemplateId", SqlDbType.Int,4),
					new SqlParameter("@ImgUrl", SqlDbType.VarChar,100),
					new SqlParameter("@LinkUrl", SqlDbType.VarChar,1000),
					new SqlParameter("@ApplyTo", SqlDbType.Int,4),
					new SqlParameter("@SortNumber", SqlDbType.Int,4),
					new SqlParameter("@DisplayNum", SqlDbType.Int,4),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@ActivityId", SqlDbType.BigInt,8)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.FloorClass;
                parameters[3].Value = model.FloorName;
                parameters[4].Value = model.FloorNameImg;
                parameters[5].Value = model.IsShowFloorName;
                parameters[6].Value = model.Alignment;
                parameters[7].Value = model.IsShowFloor;
                parameters[8].Value = model.TemplateId;
                parameters[9].Value = model.ImgUrl;
                parameters[10].Value = model.LinkUrl;
                parameters[11].Value = model.ApplyTo;
                parameters[12].Value = model.SortNumber;
                parameters[13].Value = model.DisplayNum;
                parameters[14].Value = model.Type;
                parameters[15].Value = model.ActivityId;

                // True only when ExecuteSqlTran's result is positive.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception E)
            {
                ExceptionHandler.HandleException(E);
                return false;
            }
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Forwards a null transaction to the overload below.
            return Update(setAttSql, where, null);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // setAttSql and where are inserted verbatim. For example, "SortNumber = 2" and "Id
                // = 8" give UPDATE SecondPageFloor SET SortNumber = 2 WHERE Id = 8. An empty where
                // leaves a bare WHERE, which is not valid SQL.
                string strSql = string.Format("UPDATE SecondPageFloor  SET {0} WHERE {1}", setAttSql, where);
                if (ExecuteSqlTran(tran, strSql) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception E)
            {
                ExceptionHandler.HandleException(E);
                return false;
            }
        }


        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id)
        {
            // Forwards a null transaction to the overload below.
            return Delete(Id, null);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            try
            {
                // Deletes by key using a bound BigInt parameter; the result is true only when
                // ExecuteSqlTran returns a positive number.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SecondPageFloor ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception E)
            {
                ExceptionHandler.HandleException(E);
                return false;
            }
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // Forwards a null transaction to the overload below.
            return DeleteList(ids, null);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                // Each comma-separated entry is trimmed of spaces, then of single quotes. It is
                // kept only if it parses as a long, and is re-printed from the parsed number. For
                // example, " 3, '7',x" keeps 3 and 7, drops x, and gives where ID in (3,7). A null
                // ids is treated as an empty string.
                List<string> safeIds = new List<string>();
                foreach (string item in (ids ?? "").Split(','))
                {
                    long parsedId;
                    if (long.TryParse(item.Trim().Trim('\''), out parsedId))
                    {
                        safeIds.Add(parsedId.ToString());
                    }
                }
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SecondPageFloor ");
                // When no entry parses, the list is empty and the statement reads in (), which is
                // not valid SQL.
                strSql.Append(" where ID in (" + string.Join(",", safeIds) + ")  ");
                if (ExecuteSqlTran(tran, strSql.ToString()) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception E)
            {
                ExceptionHandler.HandleException(E);
                return false;
            }
        }
        /// <summary>
        /// 按条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Forwards a null transaction to the overload below.
            return DeleteByWhere(where, null);
        }

        /// <summary>
        /// 按条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                // Returns ExecuteSqlTran's result directly, or 0 when an exception is caught. The
                // condition is placed after where as given, so an empty one leaves a bare where.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SecondPageFloor ");
                strSql.Append(string.Format(string.Format(" where {0} ", where)));
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception E)
            {
                ExceptionHandler.HandleException(E);
                return 0;
            }
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.SecondPageFloor GetModel(long Id)
        {

            try
            {
                // The columns are listed explicitly, and the inline mapping below reads each one
                // by name. Adding a column means changing both this list and the mapping.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, ManufacturersId, FloorClass, FloorName, FloorNameImg, IsShowFloorName, Alignment, IsShowFloor, TemplateId, ImgUrl, LinkUrl, ApplyTo, SortNumber, CreateTime, DisplayNum, Type, ActivityId  ");
                strSql.Append("  from SecondPageFloor ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;


                // The model is created before the query but returned only when a row exists. No
                // row, or a caught exception, yields null.
                BraveRel.Model.SecondPageFloor model = new BraveRel.Model.SecondPageFloor();
                DataSet ds = Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {

                    // Only the first row is read. Number, Guid, bool and date columns are parsed
                    // only when their text is non-empty. Because DBNull prints as an empty string,
                    // a NULL column leaves its property at the default.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["FloorClass"].ToString() != "")
                    {
                        model.FloorClass = int.Parse(ds.Tables[0].Rows[0]["FloorClass"].ToString());
                    }
                    // Text columns are copied with ToString, so a NULL value becomes an empty
                    // string rather than null.
                    model.FloorName = ds.Tables[0].Rows[0]["FloorName"].ToString();
                    model.FloorNameImg = ds.Tables[0].Rows[0]["FloorNameImg"].ToString();
                    if (ds.Tables[0].Rows[0]["IsShowFloorName"].ToString() != "")
                    {
                        // "1" or any casing of "true" gives true. A bit column read as bool prints
                        // "True" or "False", so stored true maps to true and anything else to
                        // false. IsShowFloor below follows the same rule.
                        if ((ds.Tables[0].Rows[0]["IsShowFloorName"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsShowFloorName"].ToString().ToLower() == "true"))
                        {
                            model.IsShowFloorName = true;
                        }
                        else
                        {
                            model.IsShowFloorName = false;
                        }
                    }
                    model.Alignment = ds.Tables[0].Rows[0]["Alignment"].ToString();
                    if (ds.Tables[0].Rows[0]["IsShowFloor"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsShowFloor"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsShowFloor"].ToString().ToLower() == "true"))
                        {
                            model.IsShowFloor = true;
                        }
                        else
                        {
                            model.IsShowFloor = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["TemplateId"].ToString() != "")
                    {
                        model.TemplateId = int.Parse(ds.Tables[0].Rows[0]["TemplateId"].ToString());
                    }
                    model.ImgUrl = ds.Tables[0].Rows[0]["ImgUrl"].ToString();
                    model.LinkUrl = ds.Tables[0].Rows[0]["LinkUrl"].ToString();
                    if (ds.Tables[0].Rows[0]["ApplyTo"].ToString() != "")
                    {
                        model.ApplyTo = int.Parse(ds.Tables[0].Rows[0]["ApplyTo"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["SortNumber"].ToString() != "")
                    {
                        model.SortNumber = int.Parse(ds.Tables[0].Rows[0]["SortNumber"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["DisplayNum"].ToString() != "")
                    {
                        model.DisplayNum = int.Parse(ds.Tables[0].Rows[0]["DisplayNum"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(ds.Tables[0].Rows[0]["Type"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ActivityId"].ToString() != "")
                    {
                        model.ActivityId = long.Parse(ds.Tables[0].Rows[0]["ActivityId"].ToString());
                    }

                    // The model is returned here while still inside the row-found branch.
                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception E)
            {
                ExceptionHandler.HandleException(E);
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
                // An empty strWhere selects the whole table with every column. A null strWhere
                // throws on Trim, and the catch returns null.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM SecondPageFloor ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }

                // Only the first table of the DataSet is returned.
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception E)
            {
                ExceptionHandler.HandleException(E);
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
                // A top of 0 or less omits TOP, and fileNames becomes the select list. For
                // example, 3, "Id,FloorName", "ActivityId=4" and "SortNumber" give select top 3
                // Id,FloorName FROM SecondPageFloor where ActivityId=4 order by SortNumber.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  SecondPageFloor ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // order by is always appended, so orderBy must not be empty.
                strSql.Append(" order by " + orderBy);

                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception E)
            {
                ExceptionHandler.HandleException(E);
                return null;
            }
        }

        #endregion  BasicMethod

        #region 附加 SP_PagingView

        #region 表查询

        /// <summary>
        /// 分页获得数据列表及记录总数
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Paging and the total row count come from the inherited GetListByPager with all
                // columns. On an exception, Counts is set to 0 so the out parameter is assigned
                // before null is returned.
                return GetListByPager("SecondPageFloor", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception E)
            {
                ExceptionHandler.HandleException(E);

                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 指定字段名称查询
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same as the overload above, but fldName chooses the columns returned.
                return GetListByPager("SecondPageFloor", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception E)
            {
                ExceptionHandler.HandleException(E);

                Counts = 0;
                return null;
            }
        }

        #endregion

        #endregion 附加 SP_PagingView
    }
}
