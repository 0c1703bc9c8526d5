/*
 * Replaces the whole slide-show list of one manufacturer in a single transaction. Existing rows
 * for that ManufacturersId are deleted first. Each supplied item is then re-added with its
 * position as OrderIndex, the given account as creator, the current time, Release set and an empty
 * remark.
 */
using System;
using System.Collections.Generic;
using BraveRel.Model;
using BraveRel.Comm;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
    public class MemberPointSlideShowDal : MemberPointSlideShow
    {
        private string _dbName;

        public MemberPointSlideShowDal()
        {
            _dbName = "";
        }
        public MemberPointSlideShowDal(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
        }


        /// <summary>
        /// 保存展示数据
        /// </summary>
        /// <returns></returns>
        public bool SaveData(Guid quarazoDataId, string userAccount, List<Model.MemberPointSlideShow> list)
        {
            // 启用事务    
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // Deleting all existing rows first means the call always replaces the set
                        // rather than merging into it; an empty list leaves the manufacturer with
                        // no slides.
                        DeleteByWhere(string.Format("ManufacturersId='{0}'", quarazoDataId), trans);
                        // The order of the incoming list becomes the stored order: the first item
                        // gets 0, the second 1, and so on.
                        int orderindex = 0;
                        foreach (var item in list)
                        {
                            // Only items without an Id get a fresh one, so existing Ids are kept
                            // when rows are re-inserted after the delete.
                            if (item.Id == 0)
                            {
                                item.Id = GetRandomId.CreateModelId();
                            }
                            item.ManufacturersId = quarazoDataId;
                            item.OrderIndex = orderindex++;
                            item.Creater = userAccount;
                            item.CreateTime = System.DateTime.Now;
                            item.Release = true;
                            item.Remark = "";
                            // A single failed Add undoes the delete and every earlier Add.
                            if (!this.Add(item, trans))
                            {
                                trans.Rollback();
                                return false;
                            }
                        }

                        trans.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // Any exception, including one from a null list, rolls back the delete as
                        // well, so the previous slides remain.
                        trans.Rollback();
                        ExceptionHandler.HandleException(ex);
                        return false;
                    }
                }
            }
        }

    }
}
