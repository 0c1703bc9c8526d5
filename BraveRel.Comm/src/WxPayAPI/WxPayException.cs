/*
 * Error that WxPayData throws on empty XML or a bad signature.
 */
using System;

namespace WxPayAPI
{
    /// <summary>
    /// 微信支付数据错误（空XML、签名不符）
    /// </summary>
    public class WxPayException : Exception
    {
        public WxPayException(string msg) : base(msg)
        {
        }
    }
}
