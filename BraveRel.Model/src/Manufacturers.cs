using System;

namespace BraveRel.Model
{
    //厂家信息表 
    /// <summary>
    ///     厂家信息表  实体类
    /// </summary>
    [Serializable]
    public class Manufacturers
    {
        /// <summary>
        ///     Id
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        ///     账号
        /// </summary>
        public string Account { get; set; }

        /// <summary>
        ///     密码
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        ///     姓名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        ///     部门Id
        /// </summary>
        public long DepartmentId { get; set; }

        /// <summary>
        /// DepartmentId and CompanyInfoId are longs and are shown as strings so they survive
        /// clients that keep JSON numbers as doubles.
        /// </summary>
        public string DepartmentIdStr
        {
            get { return DepartmentId.ToString(); }
        }

        /// <summary>
        ///     职位 暂时不用
        /// </summary>
        public string Position { get; set; }

        /// <summary>
        ///     手机 暂时不用
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        ///     邮件 暂时不用
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        ///     QQ 暂时不用
        /// </summary>
        public string QQ { get; set; }

        /// <summary>
        ///     暂时不用
        /// </summary>
        public bool Isban { get; set; }

        /// <summary>
        ///     创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        ///     直属上级Id
        /// </summary>
        public Guid Parent { get; set; }

        /// <summary>
        ///     公司信息Id
        /// </summary>
        public long CompanyInfoId { get; set; }

        public string CompanyInfoIdStr
        {
            get { return CompanyInfoId.ToString(); }
        }

        /// <summary>
        ///     账号类型 0、总账号 1、多级体系账号 2、分级体系账号
        /// </summary>
        public int AccountType { get; set; }

        /// <summary>
        ///     启用多级体系
        /// </summary>
        public bool IsMultiLevel { get; set; }

        /// <summary>
        ///     最大级数
        /// </summary>
        public int MaxLevel { get; set; }

        /// <summary>
        ///     已经创建级数
        /// </summary>
        public int LevelNum { get; set; }

        /// <summary>
        ///     是否发布
        /// </summary>
        public bool Release { get; set; }

        /// <summary>
        ///     最大可创建分级账号数量
        /// </summary>
        public int MaxAccountCount { get; set; }

        /// <summary>
        /// 允许创建多级体系的人数额度
        /// </summary>
        public int MaxMultiAccountCount { get; set; }

        /// <summary>
        /// 允许创建代理商的数量额度
        /// </summary>
        public int MaxAgencyCount { get; set; }

        /// <summary>
        /// 允许创建多货源模式 可选 SKU的数量额度
        /// </summary>
        public int MaxMultiSKUProCount { get; set; }

        /// <summary>
        /// 允许创建供应商的数量额度
        /// </summary>
        public int MaxSupplierCount { get; set; }

        /// <summary>
        /// 跳过登录页
        /// </summary>
        public bool IsSkipLoginPage { get; set; }

        /// <summary>
        /// 合同开始时间
        /// </summary>
        public string ContractBeginTime { get; set; }

        /// <summary>
        /// 合同结束时间
        /// </summary>
        public string ContractEndTime { get; set; }

        /// <summary>
        /// 公司概要说明
        /// </summary>
        public string CompanyDescription { get; set; }

        /// <summary>
        /// 功能类型
        /// </summary>
        public int FunctionType { get; set; }

        /// <summary>
        /// 启用轻易宝开始时间
        /// </summary>
        public DateTime QYBBeginTime { get; set; }

        /// <summary>
        /// 启用轻易宝结束时间
        /// </summary>
        public DateTime QYBEndTime { get; set; }

        /// <summary>
        /// 轻易宝最大上架SKU数量
        /// </summary>
        public int QYBUploadSKUCount { get; set; }

        public int QYBDistributeSKUCount { get; set; }

        public bool IsLoginDomain { get; set; }
    }
}
