/*
 * Holds one points rule set for a ManufacturersId. Each way of earning points has a bool switch
 * paired with an int amount: register, shopping, pull-new, deposit, distribution and distribution
 * recommend. It also holds a daily cap, and flash-sale and crowdfunding thresholds with two bool
 * switches each. A description, remark, release flag and create and update audit fields complete
 * it. The class applies none of these rules and does not enforce MaxPointPerDay, so code that
 * awards points must read each switch before its amount.
 */
namespace BraveRel.Model
{
    using System;
    
    [Serializable]
    public class MemberPointRule
    {
        private long _id;
        private Guid _manufacturersid;
        /// <summary>
        /// Each Is* switch and its *Point amount are independent. IsRegister false with
        /// RegisterPoint 10 still stores 10, so readers must test the switch, not the amount, to
        /// see whether a rule applies.
        /// </summary>
        private bool _isregister;
        private int _registerpoint;
        /// <summary>
        /// Shopping, pull-new and deposit follow the same switch-and-amount pattern as register,
        /// with no link between the pairs.
        /// </summary>
        private bool _isshopping;
        private int _shoppingpoint;
        private bool _ispullnew;
        private int _pullnewpoint;
        private bool _isdeposit;
        private int _depositpoint;
        /// <summary>
        /// IsDistribution and DistributionPoint are separate from the distribution recommend pair
        /// further down. Changing one pair leaves the other as it was.
        /// </summary>
        private bool _isdistribution;
        private int _distributionpoint;
        /// <summary>
        /// MaxPointPerDay is a plain int. The default 0 is stored like any other value, and the
        /// class gives it no meaning.
        /// </summary>
        private int _maxpointperday;
        /// <summary>
        /// FlashSaleThreshold and CrowdfundingThreshold are ints with no comparison logic here. The
        /// two bools that follow each threshold are separate flags that the class does not tie to
        /// it.
        /// </summary>
        private int _flashsalethreshold;
        private bool _flashsaleagencytwo;
        private bool _flashsaleagencythree;
        private int _crowdfundingthreshold;
        private bool _crowdfundingtwo;
        private bool _crowdfundingthree;
        /// <summary>
        /// RuleDescription is free text and is not built from the numeric settings. Changing a
        /// point amount does not update it.
        /// </summary>
        private string _ruledescription;
        private string _remark;
        private bool _release;
        private string _creater;
        /// <summary>
        /// CreateTime and UpdateTime both start at DateTime.MinValue. Setting one never touches the
        /// other, and Modifier changes only when assigned.
        /// </summary>
        private DateTime _createtime;
        private string _modifier;
        private DateTime _updatetime;
        /// <summary>
        /// This pair uses the same switch-and-amount pairing as IsDistribution and
        /// DistributionPoint but holds separate values. Turning one switch on leaves the other as
        /// it was.
        /// </summary>
        private bool _isdistributionrecommend;

        private int _distributionrecommendpoint;
        /// <summary>
        /// _rulerange is a bare int with no named values here, and nothing in the class narrows or
        /// checks it.
        /// </summary>
        private int _rulerange;
        public long Id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }
        
        public string IdStr
        {
            get
            {
                return this.Id.ToString();
            }
        }
        
        public Guid ManufacturersId
        {
            get
            {
                return this._manufacturersid;
            }
            set
            {
                this._manufacturersid = value;
            }
        }
        
        public bool IsRegister
        {
            get
            {
                return this._isregister;
            }
            set
            {
                this._isregister = value;
            }
        }
        
        public int RegisterPoint
        {
            get
            {
                return this._registerpoint;
            }
            set
            {
                this._registerpoint = value;
            }
        }
        
        public bool IsShopping
        {
            get
            {
                return this._isshopping;
            }
            set
            {
                this._isshopping = value;
            }
        }
        
        public int ShoppingPoint
        {
            get
            {
                return this._shoppingpoint;
            }
            set
            {
                this._shoppingpoint = value;
            }
        }
        
        public bool IsPullnew
        {
            get
            {
                return this._ispullnew;
            }
            set
            {
                this._ispullnew = value;
            }
        }
        
        public int PullnewPoint
        {
            get
            {
                return this._pullnewpoint;
            }
            set
            {
                this._pullnewpoint = value;
            }
        }
        
        public bool IsDeposit
        {
            get
            {
                return this._isdeposit;
            }
            set
            {
                this._isdeposit = value;
            }
        }
        
        public int DepositPoint
        {
            get
            {
                return this._depositpoint;
            }
            set
            {
                this._depositpoint = value;
            }
        }
        
        public bool IsDistribution
        {
            get
            {
                return this._isdistribution;
            }
            set
            {
                this._isdistribution = value;
            }
        }
        
        public int DistributionPoint
        {
            get
            {
                return this._distributionpoint;
            }
            set
            {
                this._distributionpoint = value;
            }
        }
        
        public int MaxPointPerDay
        {
            get
            {
                return this._maxpointperday;
            }
            set
            {
                this._maxpointperday = value;
            }
        }
        
        public int FlashSaleThreshold
        {
            get
            {
                return this._flashsalethreshold;
            }
            set
            {
                this._flashsalethreshold = value;
            }
        }
        
        public bool FlashSaleAgencyTwo
        {
            get
            {
                return this._flashsaleagencytwo;
            }
            set
            {
                this._flashsaleagencytwo = value;
            }
        }
        
        public bool FlashSaleAgencyThree
        {
            get
            {
                return this._flashsaleagencythree;
            }
            set
            {
                this._flashsaleagencythree = value;
            }
        }
        
        public int CrowdfundingThreshold
        {
            get
            {
                return this._crowdfundingthreshold;
            }
            set
            {
                this._crowdfundingthreshold = value;
            }
        }
        
        public bool CrowdfundingTwo
        {
            get
            {
                return this._crowdfundingtwo;
            }
            set
            {
                this._crowdfundingtwo = value;
            }
        }
        
        public bool CrowdfundingThree
        {
            get
            {
                return this._crowdfundingthree;
            }
            set
            {
                this._crowdfundingthree = value;
            }
        }
        
        public string RuleDescription
        {
            get
            {
                return this._ruledescription;
            }
            set
            {
                this._ruledescription = value;
            }
        }
        
        public string Remark
        {
            get
            {
                return this._remark;
            }
            set
            {
                this._remark = value;
            }
        }
        
        public bool Release
        {
            get
            {
                return this._release;
            }
            set
            {
                this._release = value;
            }
        }
        
        public string Creater
        {
            get
            {
                return this._creater;
            }
            set
            {
                this._creater = value;
            }
        }
        
        public DateTime CreateTime
        {
            get
            {
                return this._createtime;
            }
            set
            {
                this._createtime = value;
            }
        }
        
        public string Modifier
        {
            get
            {
                return this._modifier;
            }
            set
            {
                this._modifier = value;
            }
        }
        
        public DateTime UpdateTime
        {
            get
            {
                return this._updatetime;
            }
            set
            {
                this._updatetime = value;
            }
        }
        
        public bool IsDistributionRecommend
        {
            get
            {
                return this._isdistributionrecommend;
            }
            set
            {
                this._isdistributionrecommend = value;
            }
        }

        public int DistributionRecommendPoint
        {
            get
            {
                return this._distributionrecommendpoint;
            }
            set
            {
                this._distributionrecommendpoint = value;
            }
        }
        
        public int RuleRange
        {
            get
            {
                return this._rulerange;
            }
            set
            {
                this._rulerange = value;
            }
        }
    }
}
