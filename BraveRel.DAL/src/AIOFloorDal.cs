/*
 * Saves a manufacturer's page background images and floors, with each floor's detail items, in one
 * SQL transaction keyed by the manufacturer Guid. The floors and details already stored are read
 * first, before the transaction opens. Inside the transaction, background images are added or
 * updated by Id. Stored floors and details whose Id is missing from the incoming lists are
 * deleted. The incoming floors are then added or updated, and each floor's details are written
 * after it so they can take its Id. Any failed add or update rolls back everything and returns a
 * result with Result false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Redis;
using System.Web;

namespace BraveRel.DAL
{
    /// <summary>
    /// Row access for floors comes from the base class: GetList, Add, Update, Delete and
    /// ConnectionString are all inherited members.
    /// </summary>
    public class AIOFloorDal : AIOFloor
    {
        public AIOFloorDal() : base()
        {
            // The parameterless constructor stores an empty key, and that key is passed unchanged
            // to the helper data-access objects built in InsertOrUpdate.
            _dbName = "";
        }

        public AIOFloorDal(string dbkey)
            : base(dbkey)
        {
            this._dbName = dbkey;
        }

        /// <summary>
        /// Database key given to AIOPageBackGround and AIOFloorDetail, so the helpers use the same
        /// key this instance was built with.
        /// </summary>
        string _dbName;
        /// <summary>
        /// These helper fields are re-created on every InsertOrUpdate call and are shared state of
        /// the instance for the length of that call.
        /// </summary>
        AIOPageBackGround pagebgDal;
        AIOFloorDetail floordetailDal;

        /// <summary>
        /// Returns a ReturnData whose Result is true only after a commit; every other path keeps
        /// the preset failure message or replaces it with a more specific one.
        /// </summary>
        public ReturnData InsertOrUpdate(Guid affidataId, IList<Model.AIOPageBackGround> pagebglist, IList<Model.AIOFloor> floorlist)
        {
            ReturnData result = new ReturnData { Result = false, Message = "保存失败" };

            // A null or empty list on either side is rejected before any database work is done.
            if (pagebglist == null || pagebglist.Count <= 0 || floorlist == null || floorlist.Count <= 0)
            {
                result.Message = "页面背景图或信息图不能为空";
                return result;
            }

            #region 插入数据到数据库

            using (SqlConnection connection = new SqlConnection(this.ConnectionString))
            {
                pagebgDal = new AIOPageBackGround(_dbName);
                floordetailDal = new AIOFloorDetail(_dbName);

                // The old floors and their details are read through separate queries outside the
                // transaction, so they reflect the state before this save starts.
                var oldfloorlist = GetList(string.Format("ManufacturersId='{0}'", affidataId)).DataTableToList<Model.AIOFloor>();
                IList<Model.AIOFloorDetail> oldfloordetailist = new List<Model.AIOFloorDetail>();
                if (oldfloorlist != null && oldfloorlist.Count > 0)
                {
                    // The FloorId filter uses the floors' IdStr values joined by commas, giving a
                    // condition such as FloorId in(5,7).
                    string ids = string.Join(",", oldfloorlist.Select(f => f.IdStr));
                    oldfloordetailist = floordetailDal.GetList(string.Format("FloorId in({0})", ids)).DataTableToList<Model.AIOFloorDetail>();
                }

                // The connection must be open before BeginTransaction, and every add, update and
                // delete below is passed this transaction.
                connection.Open();// 可以先open 然后再开启事务
                using (SqlTransaction trans = connection.BeginTransaction())
                {
                    try
                    {
                        #region 代码行

                        foreach (Model.AIOPageBackGround pagebg in pagebglist)
                        {
                            // An Id above zero marks a row that already exists; any other value is
                            // treated as new and gets a generated Id before the insert.
                            if (pagebg.Id > 0)
                            {
                                //更新页面背景图
                                if (!pagebgDal.Update(pagebg, trans))
                                {
                                    trans.Rollback();
                                    connection.Close();
                                    result.Message = "页面背景图信息有误！";
                                    return result;
                                }
                            }
                            else
                            {
                                pagebg.Id = GetRandomId.CreateModelId();
                                if (!pagebgDal.Add(pagebg, trans))
                                {
                                    trans.Rollback();
                                    connection.Close();
                                    result.Message = "页面背景图信息有误！";
                                    return result;
                                }
                            }
                        }

                        #region Floor子项一起提交

                        // All incoming details are flattened into one list, so a detail that moves
                        // to another floor still matches its old Id and is not deleted.
                        var newfloordetailist = new List<Model.AIOFloorDetail>();
                        foreach (Model.AIOFloor newfloor in floorlist)
                        {
                            foreach (Model.AIOFloorDetail floordetail in newfloor.FloorDetailList)
                            {
                                newfloordetailist.Add(floordetail);
                            }
                        }


                        #endregion

                        //提交修改或新增的floor信息
                        //删除不存在的floor
                        var deletefloorlist = oldfloorlist.GroupJoin(floorlist, oldfloor => oldfloor.Id, newfloor => newfloor.Id, (oldfloor, emptynewfloor) => new { oldfloor = oldfloor, emptynewfloor = emptynewfloor })
                                                .SelectMany(a => a.emptynewfloor.DefaultIfEmpty(), (a, newfloor) => new { a.oldfloor, newfloor })
                                                .Where(f => f.newfloor == default(Model.AIOFloor));
                        // This is a left anti-join on Id. For old floors {5,7} and incoming floors
                        // {5,0}, only 7 has no match and is deleted. The new floor with Id 0 is
                        // added later.
                        foreach (var deletefloor in deletefloorlist)
                        {
                            Delete(deletefloor.oldfloor.Id, trans);
                        }

                        //删除不存在的floordetail
                        var deletefloordetaillist = oldfloordetailist.GroupJoin(newfloordetailist, oldfloordetail => oldfloordetail.Id, newfloordetail => newfloordetail.Id, (oldfloordetail, emptynewfloordetail) => new { oldfloordetail = oldfloordetail, emptynewfloordetail = emptynewfloordetail })
                                                .SelectMany(a => a.emptynewfloordetail.DefaultIfEmpty(), (a, newfloordetail) => new { a.oldfloordetail, newfloordetail })
                                                .Where(f => f.newfloordetail == default(Model.AIOFloorDetail));
                        // Incoming details whose Id is not above zero never match an old Id, so
                        // they add rows and protect none from deletion.
                        foreach (var deletefloordetail in deletefloordetaillist)
                        {
                            floordetailDal.Delete(deletefloordetail.oldfloordetail.Id, trans);
                        }

                        //更新和新增floor floordetail
                        foreach (Model.AIOFloor floor in floorlist)
                        {
                            // The floors are written before their details, because new floors get
                            // their Id here and the details need that Id next.
                            if (floor.Id > 0)
                            {
                                //更新
                                if (!this.Update(floor, trans))
                                {
                                    trans.Rollback();
                                    connection.Close();
                                    result.Message = "页面图信息有误！";
                                    return result;
                                }
                            }
                            else
                            {
                                //新增
                                floor.Id = GetRandomId.CreateModelId();
                                // New floors get the current time and a Type of 1; updated floors
                                // keep whatever values the caller supplied.
                                floor.CreateTime = DateTime.Now;
                                floor.Type = 1;
                                if (!this.Add(floor, trans))
                                {
                                    trans.Rollback();
                                    connection.Close();
                                    result.Message = "页面图信息有误！";
                                    return result;
                                }
                            }

                            if (floor.FloorDetailList != null && floor.FloorDetailList.Count > 0)
                            {
                                foreach (Model.AIOFloorDetail floordetail in floor.FloorDetailList)
                                {
                                    // Every detail is set to point at its parent floor before it
                                    // is saved, including details that already existed.
                                    floordetail.FloorId = floor.Id;

                                    if (floordetail.Id > 0)
                                    {
                                        //更新
                                        if (!floordetailDal.Update(floordetail, trans))
                                        {
                                            trans.Rollback();
                                            connection.Close();
                                            result.Message = "页面图有误！";
                                            return result;
                                        }
                                    }
                                    else
                                    {
                                        //新增
                                        floordetail.Id = GetRandomId.CreateModelId();

                                        if (!floordetailDal.Add(floordetail, trans))
                                        {
                                            trans.Rollback();
                                            connection.Close();
                                            result.Message = "页面图有误！";
                                            return result;
                                        }
                                    }
                                }
                            }
                        }

                        #endregion

                        // The commit is reached only when every add and update returned true.
                        trans.Commit();

                        result.Result = true;

                    }
                    catch (Exception ex)
                    {
                        // An exception is logged and rolled back, and the method returns the
                        // default failure message.
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                    }
                }
                // 事务执行完毕之后，只关闭数据库连接，SqlConnection会自动关闭连接
                connection.Close();
            }

            #endregion

            return result;
        }
    }
}
