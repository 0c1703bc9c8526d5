<%@ WebHandler Language="C#" Class="BraveRel.WebService.AlPay.Appreturn_url" %>
