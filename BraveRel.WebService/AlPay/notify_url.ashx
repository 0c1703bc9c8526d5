<%@ WebHandler Language="C#" Class="BraveRel.WebService.AlPay.notify_url" %>
