/*
 * Business layer over system parameter (enumeration) records. Sorting, max order index, default
 * flag and deletion are all handed to SystemParameterDal. Deleting a pay method first asks
 * CustomerDataDal whether any released customer record still refers to it. The database name given
 * to the constructor is kept so that the DAL created per call targets the same database.
 */
using System;
using BraveRel.Model;
using BraveRel.DAL;
using BraveRel.Comm;
using LitJson;

namespace BraveRel.BLL
{
	/// <summary>
	/// 系统枚举数据表数据访问类
	/// </summary>
    public class SystemParameterBll : SystemParameter
    {
        /// <summary>
        /// Empty with the parameterless constructor. Passed to the CustomerDataDal built in
        /// CheckAndDeletePayMethod.
        /// </summary>
        private string _dbName;
        private SystemParameterDal sysparamDal;
        /// <summary>
        /// Assigned only inside CheckAndDeletePayMethod, and each call replaces it.
        /// </summary>
        private CustomerDataDal customerDal;
        public SystemParameterBll()
        {
            _dbName = "";
            sysparamDal = new SystemParameterDal();
        }

        public SystemParameterBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            sysparamDal = new SystemParameterDal(dbName);
        }

        /// <summary>
        /// 上移下移数据
        /// </summary>
        /// <param name="id">枚举类型的Id</param>
        /// <param name="code">枚举类型Code</param>
        /// <param name="mid">当前制造商Id</param>
        /// <param name="affiliationId">当前用户Id</param>
        /// <returns></returns>
        public bool UpdateSort(Guid id, string code, Guid mid, Guid affiliationId)
        {
            // Pure pass-through; the swap of order positions is done entirely in the DAL.
            return sysparamDal.UpdateSort(id, code, mid, affiliationId);
        }

        /// <summary>
        /// 获取某一个类型中最大的排序
        /// </summary>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public int GetOrderIndexMax(string wheres)
        {
            // The filter text is handed to the DAL unchanged, so the caller must build a valid
            // condition.
            return sysparamDal.GetOrderIndexMax(wheres);
        }

        /// <summary>
        /// 设置默认值
        /// </summary>
        /// <param name="id">枚举类型的Id</param>
        /// <param name="code">枚举类型Code</param>
        /// <param name="mid">当前制造商Id</param>
        /// <param name="affiliationId">当前用户Id</param>
        /// <returns></returns>
        public bool SetDefault(Guid id, string code, Guid mid, Guid affiliationId)
        {
            return sysparamDal.SetDefault(id, code, mid, affiliationId);
        }

        /// <summary>
        /// 验证并删除
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ReturnData CheckAndDeletePayMethod(Guid id)
        {
            // Built per call from _dbName so the usage check reads the same database as
            // sysparamDal.
            customerDal = new CustomerDataDal(_dbName);
            var result = new ReturnData();
            // Only customers with Release = 1 block deletion. The Guid is written into the filter
            // as its hyphenated text.
            if (customerDal.Exists(string.Format("[PayMethod]='{0}' AND [Release]=1", id)))
            {
                // Result is not set on this path, and the delete is never attempted while the
                // method is referenced.
                result.Message = "该支付方式正在使用，不能删除";
                return result;
            }
            if (sysparamDal.Delete(id))
            {
                result.Result = true;
                return result;
            }
            else
            {
                // A false return from the DAL delete gives this message with Result left unset.
                result.Message = "删除失败，刷新重试";
                return result;
            }
        }
    }
}
