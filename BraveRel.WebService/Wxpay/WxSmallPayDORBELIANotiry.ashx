<%@ WebHandler Language="C#" Class="BraveRel.WebService.Wxpay.WxSmallPayDORBELIANotiry" %>
