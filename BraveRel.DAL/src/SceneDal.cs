/*
 * Manages the Scene table, a tree of up to three levels linked through Parent and ordered by
 * OrderIndex. Reordering runs either as one parameterised batch or, for the IsTop flag, as a
 * transaction that clears the flag among siblings before saving the chosen scene. GetSortSQL only
 * builds SQL text that flattens the tree into rows. The transaction-aware GetModel and GetList
 * overloads let callers read Scene rows inside a transaction they already hold.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    public class SceneDal : Scene
    {
        public SceneDal() : base() { }
        public SceneDal(string dbkey) : base(dbkey) { }
        /// <summary>
        /// Returns the base GetIntMax over Scene.OrderIndex, with wheres passed through as its
        /// filter.
        /// </summary>
        public int GetOrderIndexMax(string wheres)
        {
            return GetIntMax("Scene", "OrderIndex", wheres);
        }
        //移动
        public bool UpdateSort(Guid id)
        {
            StringBuilder strSql = new StringBuilder();
            // Moves the scene to the front of its level: every scene with the same LevelNum,
            // itself included, moves down one, then it takes 0. With orders 0, 1, 2 and the target
            // at 2, the result is 1, 2, 0. Scenes under other parents at that level shift too,
            // since only LevelNum is matched.
            strSql.Append(@"
        UPDATE Scene SET orderIndex = orderIndex + 1 WHERE levelNum =(SELECT  levelNum From Scene WHERE id = @id)  
        UPDATE Scene SET orderIndex = 0 WHERE id = @id");
            SqlParameter[] para = { new SqlParameter("@id", SqlDbType.UniqueIdentifier) };
            para[0].Value = id;
            // True when the base ExecuteSql reports a positive count for the batch.
            return ExecuteSql(strSql.ToString(), para) > 0;
        }
        //修改
        public bool UpdateSort(Model.Scene model)
        {
            // The model is flagged before saving, so the Update below writes IsTop as true.
            model.IsTop = true;
            bool result = false;
            using (SqlConnection conn = new SqlConnection(this.ConnectionString))
            {
                conn.Open();
                using (SqlTransaction sqlt = conn.BeginTransaction())
                {
                    try
                    {
                        // Level-one scenes have no parent to group by, so the flag is cleared
                        // across the whole first level; deeper scenes clear it only among children
                        // of the same Parent.
                        if (model.LevelNum == 1)
                        {//判断是否是第一级
                            int second = this.ExecuteSqlTran(sqlt, "UPDATE Scene SET IsTop=0 where LevelNum=1");
                            // A count of zero is accepted, since a group may hold no flagged
                            // scene; only a negative count aborts.
                            if (second < 0)
                            {
                                sqlt.Rollback();
                                return false;
                            }
                        }
                        else
                        {
                            int second = this.ExecuteSqlTran(sqlt, string.Format("UPDATE Scene SET IsTop=0 where Parent='{0}'", model.Parent));
                            if (second < 0)
                            {
                                sqlt.Rollback();
                                return false;
                            }
                        }
                        // The save runs in the same transaction, so a failed save also restores
                        // the cleared flags.
                        if (!this.Update(model, sqlt))
                        {
                            sqlt.Rollback();
                            return false;
                        }
                        else
                        {
                            sqlt.Commit();
                            result = true;
                        }
                    }
                    catch
                    {
                        // Exceptions are swallowed here and the method returns false.
                        sqlt.Rollback();
                    }
                }
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="idList">子集列表</param>
        /// <returns></returns>
        public bool DeleteOwnAndChild(List<Guid> idList, Guid affiliationId, int category)
        {
            // All deletes share one transaction: an empty list commits nothing and returns true,
            // and a failing Delete rolls back every earlier one.
            bool result = false;
            using (SqlConnection conn = new SqlConnection(this.ConnectionString))
            {
                conn.Open();
                using (SqlTransaction sqlt = conn.BeginTransaction())
                {
                    try
                    {
                        for (int i = 0; i < idList.Count(); i++)
                        {
                            Delete(idList[i], sqlt);
                        }
                        sqlt.Commit();
                        result = true;
                    }
                    catch
                    {
                        sqlt.Rollback();
                    }
                }
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// Builds, without running it, a query that flattens the Scene tree into one row per
        /// deepest node, numbered by OrderIndex level by level.
        /// </summary>
        public string GetSortSQL(Guid id)
        {
            StringBuilder strSQL = new StringBuilder();
            // Guid.Empty means the whole tree: level-one scenes are left-joined to their level-two
            // children and those to their level-three children, and ISNULL picks the deepest Id
            // and Name present. If A has child B, which has child D, and a second child C with no
            // children, the rows are D and C in order of B's and C's OrderIndex; A appears only
            // when it has no children.
            if (id == Guid.Empty)
            {
                strSQL.Append(@"select 
ROW_NUMBER() over(order by s1.OrderIndex, s2.OrderIndex, s3.OrderIndex) as rowIndex, s1.ManufacturersId, s1.AffiliationId, ISNull(ISNull(s3.Id, s2.Id),s1.Id) as Id, ISNull(ISNull(s3.Name, s2.Name),s1.Name) as Name 
from (
    select * from Scene s1 where LevelNum = 1) as s1 LEFT OUTER JOIN (
    select * from Scene s2 where LevelNum = 2) as s2 on s1.Id = s2.Parent LEFT OUTER JOIN (
    select * from Scene s3 where LevelNum = 3) as s3 on s2.Id = s3.Parent");
            }
            else
            {
                Model.Scene scene = GetModel(id);
                if (scene != null)
                {
                    // A missing scene or a LevelNum outside 1 to 3 leaves the builder empty, so an
                    // empty string is returned.
                    switch (scene.LevelNum)
                    {
                        case 1:
                            strSQL.AppendFormat(@"select
ROW_NUMBER() over(order by s1.OrderIndex, s2.OrderIndex, s3.OrderIndex) as rowIndex, s1.ManufacturersId, s1.AffiliationId, ISNull(ISNull(s3.Id, s2.Id),s1.Id) as Id, ISNull(ISNull(s3.Name, s2.Name),s1.Name) as Name 
from (
    select * from Scene s1 where LevelNum = 1 and s1.Id = '{0}') 
  as s1 LEFT OUTER JOIN (
    select * from Scene s2 where LevelNum = 2) 
  as s2 on s1.Id = s2.Parent LEFT OUTER JOIN (
    select * from Scene s3 where LevelNum = 3 )
  as s3 on s2.Id = s3.Parent", id);
                            break;
                        case 2:
                            strSQL.AppendFormat(@"select
ROW_NUMBER() over(order by s2.OrderIndex, s3.OrderIndex) as rowIndex, s2.ManufacturersId, s2.AffiliationId, ISNull(s3.Id, s2.Id) as Id, ISNull(s3.Name, s2.Name) as Name 
from (
    select * from Scene s2 where LevelNum = 2 and s2.Id = '{0}') 
  as s2 LEFT OUTER JOIN (
    select * from Scene s3 where LevelNum = 3 )
  as s3 on s2.Id = s3.Parent", id);
                            break;
                        // At the third level the query returns just the scene's own row.
                        case 3:
                            strSQL.AppendFormat(@" select
ROW_NUMBER() over(order by s3.OrderIndex) as rowIndex, s3.ManufacturersId, s3.AffiliationId, s3.Id as Id, s3.Name as Name 
from ( select * from Scene s3 where LevelNum = 3 and s3.Id = '{0}') as s3", id);
                            break;
                    }
                }
            }
            return strSQL.ToString();
        }

        /// <summary>
        ///  获得单条数据
        /// </summary>
        /// <param name="sceneId"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public Model.Scene GetModel(Guid sceneId, SqlTransaction tran)
        {
            // The Id is matched as quoted Guid text inside the filter passed to the string
            // overload.
            string strWhere = string.Format("Id='{0}'", sceneId);
            return GetModel(strWhere, tran);
        }

        /// <summary>
        /// 获得单条数据
        /// </summary>
        /// <param name="where"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public Model.Scene GetModel(string where, SqlTransaction tran)
        {
            // Returns the first converted row; when the list is null or empty, a new empty Scene
            // is returned instead of null.
            IList<Model.Scene> userlist = DataTableHelper.DataTableToList<Model.Scene>(GetList(where, tran));
            if (userlist != null && userlist.Count > 0)
            {
                return userlist[0];
            }
            else
            {
                return new Model.Scene();
            }
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public DataTable GetList(string strWhere, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM Scene ");
                // A blank filter returns every Scene row; a null filter throws on Trim and, like
                // any failed query, ends in the catch, which returns null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // The caller's transaction is passed to QueryTran, so this read can run inside
                // that transaction.
                return QueryTran(strSql.ToString(), tran).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
    }
}
