<%@ WebHandler Language="C#" Class="BraveRel.WebService.WxWebPay.WxPayNotiryUrl" %>
