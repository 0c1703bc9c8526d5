/*
 * Department logic over a tree in which each DepartmentData's Parent holds its parent's Id. The
 * child lookups load a list once and recurse over it in memory, so each lookup runs one list
 * query. CheckAndDelete gathers a department and all its descendants and refuses if a staff row
 * with Release=1 points at any of them. Otherwise it removes the whole set with one DAL call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.DAL;
using System.Data;
using BraveRel.Model.Enum;

namespace BraveRel.BLL
{
    public class DepartmentDataBll : DepartmentData
    {
        private string _dbName;
        private DepartmentDataDal departmentDal;
        /// <summary>
        /// Null until CheckAndDelete creates it; no other member uses it.
        /// </summary>
        private StaffDataDal staffDal;

        /// <summary>
        /// 构造函数
        /// </summary>
        public DepartmentDataBll()
        {
            _dbName = "";
            this.departmentDal = new DepartmentDataDal();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public DepartmentDataBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            this.departmentDal = new DepartmentDataDal(dbName);
        }

        /// <summary>
        /// 更新排序
        /// </summary>
        /// <param name="id">编号</param>
        /// <returns></returns>
        public bool UpdateSort(long id)
        {
            return this.departmentDal.UpdateSort(id);
        }

        /// <summary>
        /// 删除部门和子部门
        /// </summary>
        /// <param name="id">部门Id</param>
        public ReturnData CheckAndDelete(long id)
        {
            staffDal = new StaffDataDal(_dbName);
            ReturnData result = new ReturnData();
            bool flag = true;
            //获取编号
            List<long> sourceId = new List<long>();
            // GetModelList is called without a where argument, and descendants are searched only
            // in what it returns.
            List<Model.DepartmentData> sourceAll = GetModelList();
            sourceId.Add(id);
            // Depth-first order. Example: id 1 with children 2 and 3, where 2 has child 4, gives
            // [1, 2, 4, 3].
            sourceId.AddRange(GetChildId(id, sourceAll));
            for (int i = 0; i < sourceId.Count(); i++)
            {
                // One Exists query per id, stopping at the first department still in use.
                if (staffDal.Exists(string.Format("[DepartmentId]={0} AND [Release]=1", sourceId[i])))
                {
                    flag = false;
                    break;
                }
            }
            if (!flag)
            {
                result.Message = "该该部门或子部门正在使用，不能删除";
                return result;
            }

            // The root id is in sourceId too, so the DAL deletes the department along with its
            // descendants.
            if (this.departmentDal.DeleteOwnAndChild(sourceId))
            {
                result.Result = true;
            }
            else
            {
                result.Message = "删除失败，刷新重试";
            }
            return result;
        }




        /// <summary>
        /// 获取子部门
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public List<Model.DepartmentData> GetChild(long id, Guid manuId)
        {
            // Only released departments of the given manufacturer take part.
            List<Model.DepartmentData> departList = GetModelList(string.Format("[Release]=1 AND [ManufacturersId]='{0}'", manuId));
            // A department with children yields only its descendants, not itself. A leaf yields
            // itself, loaded by GetModel, or an empty list if it does not exist.
            if (departList.Where(a => a.Parent == id).ToList().Count() > 0)
            {
                return GetChild(id, departList);
            }
            else
            {
                Model.DepartmentData data = GetModel(id);
                if (data == null)
                {
                    return new List<Model.DepartmentData>();
                }
                return new List<Model.DepartmentData>() { data };
            }
        }

        /// <summary>
        /// 获取子部门
        /// </summary>
        public List<Model.DepartmentData> GetChild(long id, List<Model.DepartmentData> sourceList)
        {
            List<Model.DepartmentData> result = new List<Model.DepartmentData>();
            // Parent links must form a tree, since each child is expanded again with no visited
            // check. The output is depth-first, with each child followed by its own descendants.
            List<Model.DepartmentData> resultTemp1 = sourceList.Where(a => a.Parent == id).ToList();
            for (int i = 0; i < resultTemp1.Count(); i++)
            {
                result.Add(resultTemp1[i]);
                result.AddRange(GetChild(resultTemp1[i].Id, sourceList));
            }
            return result;
        }

        /// <summary>
        /// 获取子部门编号
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public List<long> GetChildId(long id, List<Model.DepartmentData> sourceList)
        {
            List<long> result = new List<long>();
            // Same traversal and order as GetChild, collecting only Ids.
            List<Model.DepartmentData> resultTemp1 = sourceList.Where(a => a.Parent == id).ToList();
            for (int i = 0; i < resultTemp1.Count(); i++)
            {
                result.Add(resultTemp1[i].Id);
                result.AddRange(GetChildId(resultTemp1[i].Id, sourceList));
            }
            return result;
        }

        /// <summary>
        /// 获取最大编号
        /// </summary>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public int GetOrderIndexMax(string wheres)
        {
            // The caller's where clause is passed to the DAL unchanged.
            return departmentDal.GetOrderIndexMax(wheres);
        }

    }
}
