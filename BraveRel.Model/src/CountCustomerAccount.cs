using System;

namespace BraveRel.Model
{
    /// <summary>
    /// Flat summary of a customer account that joins profile, contract, banking, distribution and
    /// account-usage figures for listing.
    /// </summary>
    public class CountCustomerAccount
    {
        /// <summary>
        /// ID
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// 厂商ID
        /// </summary>
        public Guid ManufacturersId { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustomerName { get; set; }

        /// <summary>
        /// 客户编码
        /// </summary>
        public string CustomeCode { get; set; }

        /// <summary>
        /// 省份
        /// </summary>
        public int Province { get; set; }

        /// <summary>
        /// 城市
        /// </summary>
        public int City { get; set; }

        /// <summary>
        /// 区
        /// </summary>
        public int Area { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public string Address { get; set; }

     
        /// <summary>
        /// 邮编
        /// </summary>
        public string Zipcode { get; set; }

        /// <summary>
        /// 公司固话
        /// </summary>
        public string CompanyPhone { get; set; }

        /// <summary>
        /// 传真
        /// </summary>
        public string Fax { get; set; }

        /// <summary>
        /// 合同有效期开始时间
        /// </summary>
        public DateTime SignedBeginTime { get; set; }

        /// <summary>
        /// Contract validity end, paired with SignedBeginTime.
        /// </summary>
        public DateTime SignedEndTime { get; set; }

        /// <summary>
        /// 联系人姓名
        /// </summary>
        public string LinkmanName { get; set; }

        /// <summary>
        /// 职位
        /// </summary>
        public string Position { get; set; }

        /// <summary>
        /// 固话
        /// </summary>
        public string LinkmanPhone { get; set; }

        /// <summary>
        /// 邮箱
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// QQ
        /// </summary>
        public string QQ { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 账号
        /// </summary>
        public string Account { get; set; }

        /// <summary>
        /// 密码
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// 银行账户名称
        /// </summary>
        public string BankAccountName { get; set; }

        /// <summary>
        /// 开户行
        /// </summary>
        public string BankName { get; set; }

        /// <summary>
        /// 银行账号
        /// </summary>
        public string BankAccount { get; set; }

        /// <summary>
        /// 发票抬头
        /// </summary>
        public string InvoiceTitle { get; set; }

        /// <summary>
        /// 纳税人识别号
        /// </summary>
        public string TaxpayerCode { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 直接解绑
        /// </summary>
        public bool Release { get; set; }

        /// <summary>
        /// 是否启用
        /// </summary>
        public bool IsBan { get; set; }

        /// <summary>
        /// 归属区域
        /// </summary>
        public long AttributionAreaId { get; set; }

        /// <summary>
        /// 等级
        /// </summary>
        public long LevelId { get; set; }

        /// <summary>
        /// 仓库
        /// </summary>
        public long WarehouseId { get; set; }

        /// <summary>
        /// 保证金
        /// </summary>
        public decimal Deposit { get; set; }

        /// <summary>
        /// 业务代表
        /// </summary>
        public Guid StaffId { get; set; }

        /// <summary>
        /// 是否开启多级分销权限
        /// </summary>
        public bool IsMultiLevel { get; set; }

        /// <summary>
        /// 多级账户最大级数
        /// </summary>
        public int LevelNum { get; set; }

        /// <summary>
        /// 父级账户ID
        /// </summary>
        public Guid ParentId { get; set; }

        /// <summary>
        /// Numeric counterpart kept next to the Guid ParentId; the two must not be mixed up.
        /// </summary>
        public long Parent { get; set; }

        /// <summary>
        /// 账户类型 0授权账户 1多级账户
        /// </summary>
        public int AccountType { get; set; }

        /// <summary>
        /// 物流公司
        /// </summary>
        public string LogisticsCompanys { get; set; }

        /// <summary>
        /// 付款方式
        /// </summary>
        public int PaymentMethod { get; set; }

        /// <summary>
        /// Guid form of the payment method, separate from the integer PaymentMethod and from
        /// PaymethodName.
        /// </summary>
        public Guid PayMethod { get; set; }


        /// <summary>
        /// 归属区域
        /// </summary>
        public string AttributionAreaName { get; set; }

        /// <summary>
        /// 等级
        /// </summary>
        public string LevelName { get; set; }

        /// <summary>
        /// 业务代表
        /// </summary>
        public string StaffName { get; set; }

        /// <summary>
        /// 付款方式
        /// </summary>
        public string PaymethodName { get; set; }


        /// <summary>
        /// 物流公司
        /// </summary>
        public string ComPanyName { get; set; }

        /// <summary>
        /// 多级关系 客户名称
        /// </summary>
        public string MultiLevelName { get; set; }


        /// <summary>
        /// 总账号
        /// </summary>
        public int AccountTotal { get; set; }

        /// <summary>
        /// 授权账户-已用账户
        /// </summary>
        public int UseTotal { get; set; }

        /// <summary>
        /// 授权账户-未用账户
        /// </summary>
        public int NoUseTotal { get; set; }

        /// <summary>
        /// 多级账户 总账号
        /// </summary>
        public int AccountTotalN { get; set; }

        /// <summary>
        /// 多级账户 已用
        /// </summary>
        public int UseTotalN { get; set; }

        /// <summary>
        /// 多级账户 未用
        /// </summary>
        public int NoUseTotalN { get; set; }
    }
}
