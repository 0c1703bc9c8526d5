/*
 * Keeps the authorization a manufacturer and customer obtained from an official account: the
 * authorizer's app id, the access and refresh tokens, the token lifetime and the granted
 * permission list. The snake_case property names work the same way as the others, each a get/set
 * over its own field.
 */
using System;
using System.ComponentModel.DataAnnotations;
namespace BraveRel.Model
{
	/// <summary>
	/// manufacturersauthorization:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public partial class ManuAuthorizationInfo
	{
		public ManuAuthorizationInfo()
		{}
		#region Model
		private long _id;
		private Guid _manufacturersid;
		private Guid _customerid;
		private string _authorizer_appid;
		private string _authorizer_access_token;
		/// <summary>
		/// The lifetime in seconds is kept as a string, so a caller must parse it, for example
		/// "7200" to 7200, before using it in time arithmetic. No issue time is stored alongside
		/// it.
		/// </summary>
		private string _access_token_expires_in;
		private string _authorizer_refresh_token;
		private string _func_info;
		/// <summary>
		/// 自增长ID
		/// </summary>
		public long Id
		{
			set{ _id=value;}
			get{return _id;}
		}

		public string IdStr
		{
			get
			{
				return Id.ToString();
			}
		}
		/// <summary>
		/// 厂家ID
		/// </summary>
		public Guid ManufacturersId
		{
			set{ _manufacturersid=value;}
			get{return _manufacturersid;}
		}
		/// <summary>
		/// 客户ID
		/// </summary>
		public Guid CustomerId
		{
			set{ _customerid=value;}
			get{return _customerid;}
		}
		/// <summary>
		/// 授权方（公众号）的 appid
		/// </summary>
		public string authorizer_appid
		{
			set{ _authorizer_appid=value;}
			get{return _authorizer_appid;}
		}
		/// <summary>
		/// 接口调用令牌（在授权的公众号具备API权限时，才有此返回值）
		/// </summary>
		public string authorizer_access_token
		{
			set{ _authorizer_access_token=value;}
			get{return _authorizer_access_token;}
		}
		/// <summary>
		/// authorizer_access_token的有效期（秒）
		/// </summary>
		public string access_token_expires_in
		{
			set{ _access_token_expires_in=value;}
			get{return _access_token_expires_in;}
		}
		/// <summary>
		/// 接口调用令牌（在具备API权限时，才有此返回值，刷新接口请保存此返回值）
		/// </summary>
		public string authorizer_refresh_token
		{
			set{ _authorizer_refresh_token=value;}
			get{return _authorizer_refresh_token;}
		}
		/// <summary>
		/// 成功授权的权限列表
		/// </summary>
		public string func_info
		{
			// The permission list is a single string that this class does not parse.
			set{ _func_info=value;}
			get{return _func_info;}
		}
		#endregion Model

	}
}
