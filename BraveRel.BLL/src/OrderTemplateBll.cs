using System;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.DAL;

namespace BraveRel.BLL
{
    /// <summary>
    /// 订单类型表
    /// </summary>
    public class OrderTemplateBll : OrderTemplate
    {
        /// <summary>
        /// 数据库路径 
        /// </summary>
        private string _dbName;

        /// <summary>
        /// 订单类型的数据访问类
        /// </summary>
        private OrderTemplateDal dal;

        /// <summary>
        /// 构造函数
        /// </summary>
        public OrderTemplateBll()
        {
            this._dbName = "";//默认数据库
            dal = new OrderTemplateDal();
        }


        /// <summary>
        /// 构造函数,带数据库名
        /// </summary>
        /// <param name="dbName">数据库名</param>
        public OrderTemplateBll(string dbName)
            : base(dbName)
        {
            // The field, the base and the DAL all take the same name; keep them in step when
            // adding constructors.
            _dbName = dbName;
            dal = new OrderTemplateDal(dbName);
        }

        /// <summary>
        /// 根据订单类型id获取订单类型名称
        /// </summary>
        /// <param name="id">订单类型id</param>
        /// <returns>订单类型名称</returns>
        public string GetTemplateName(long id)
        {
            return dal.GetTemplateName(id);
        }

        /// <summary>
        /// 设置订单类型排序
        /// </summary>
        /// <param name="id">订单类型ID</param>
        /// <param name="category">分类</param>
        /// <param name="mid">订单类型ID</param>
        /// <param name="affiliationId">分销商ID</param>
        /// <returns>true时，订单类型排序设置成功     false时，订单类型排序设置失败</returns>
        public bool UpdateSort(long id, int category, Guid mid, Guid affiliationId)
        {
            // No checks are made here on id, category or the two Guids; all are forwarded as is,
            // and the DAL's result decides success.
            return dal.UpdateSort(id, category, mid, affiliationId);
        }

        /// <summary>
        /// 设置订单类型默认值
        /// </summary>
        /// <param name="id">订单类型ID</param>
        /// <param name="category">类型</param>
        /// <param name="mid">订单类型ID</param>
        /// <param name="affiliationId">分销商ID</param>
        /// <returns>true时，设置订单类型默认值成功，false时，设置订单类型默认值失败</returns>
        public bool SetDefault(long id, int category, Guid mid, Guid affiliationId)
        {
            // Same pass-through as UpdateSort: the arguments are not checked, and the bool comes
            // straight from the DAL.
            return dal.SetDefault(id, category, mid, affiliationId);
        }

        /// <summary>
        /// 获取该字段排序的最大值
        /// </summary>
        /// <param name="wheres">类型条件</param>
        /// <returns>排序的最大值</returns>
        public int GetSortNumberMax(string wheres)
        {
            // The condition text reaches the DAL unchanged, so callers must build it in the form
            // the DAL expects.
            return dal.GetSortNumberMax(wheres);
        }
    }
}
