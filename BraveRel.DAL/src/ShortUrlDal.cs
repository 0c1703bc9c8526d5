/*
 * Inserts short URL rows and returns the generated identity. The one-argument overload passes a
 * null transaction to the two-argument one, which builds a parameterised insert and hands it to
 * the base ExecuteSqlTranAndGetIdentify.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    public class ShortUrlDal : ShortUrl
    {
        public ShortUrlDal() : base() { }
        public ShortUrlDal(string dbName) : base(dbName) { }
        /// <summary>
        /// 增加一条数据,并获取自增的Id
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public object AddAndGetIdentify(Model.ShortUrl model)
        {
            return AddAndGetIdentify(model, null);
        }
        /// <summary>
        /// 增加一条数据,并返回自增的Id
        /// </summary>
        /// <param name="model"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public object AddAndGetIdentify(Model.ShortUrl model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into ShortUrl(");
                strSql.Append("Url,Type,CreateTime,ExpiringTime");
                strSql.Append(") values (");
                strSql.Append("@Url,@Type,@CreateTime,@ExpiringTime");
                strSql.Append(") ");
                // SCOPE_IDENTITY in the same batch returns the identity this insert created in
                // this scope, not one created by a trigger or another session.
                strSql.Append(";select SCOPE_IDENTITY()");

                // Url is sent as SqlDbType.Text and Type as a four-byte Int, with both times as
                // DateTime.
                SqlParameter[] parameters = {
					new SqlParameter("@Url", SqlDbType.Text),
					new SqlParameter("@Type", SqlDbType.Int,4),					
					new SqlParameter("@CreateTime",SqlDbType.DateTime),
                    new SqlParameter("@ExpiringTime",SqlDbType.DateTime)};
                parameters[0].Value = model.Url;
                parameters[1].Value = model.Type;
                parameters[2].Value = model.CreateTime;
                parameters[3].Value = model.ExpiringTime;
                return ExecuteSqlTranAndGetIdentify(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                // Null is returned when anything throws, so callers should treat null as a failed
                // insert.
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
    }
}
