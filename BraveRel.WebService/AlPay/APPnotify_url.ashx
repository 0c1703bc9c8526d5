<%@ WebHandler Language="C#" Class="BraveRel.WebService.AlPay.Appnotify_url" %>
