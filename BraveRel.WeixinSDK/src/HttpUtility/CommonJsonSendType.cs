using BraveRel.WeixinSDK.Entities;
using BraveRel.WeixinSDK.Helpers;
using System.Web.Script.Serialization;

namespace BraveRel.WeixinSDK.HttpUtility
{
	/// <summary>
	/// Http提交类型
	/// </summary>
	public enum CommonJsonSendType
	{
		/// <summary>
		/// 以get方式提交
		/// </summary>
		GET,
		/// <summary>
		/// 以post方式提交，使用https
		/// </summary>
		POST
	}
}
