using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
	/// <summary>
    /// 微信公众号配置
	/// </summary>
	public class WeixPublicNumDal:WeixPublicNum
	{
        /// <summary>
        /// 构造函数
        /// </summary>
        public WeixPublicNumDal()
            : base()
        {

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbname"></param>
		public WeixPublicNumDal(string dbname)
            : base(dbname)
		{
           
		}
        		
	}
}
