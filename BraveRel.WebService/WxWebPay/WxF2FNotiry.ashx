<%@ WebHandler Language="C#" Class="BraveRel.WebService.WxWebPay.WxF2FNotiry" %>
