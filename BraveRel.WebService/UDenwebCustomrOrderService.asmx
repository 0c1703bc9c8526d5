<%@ WebService Language="C#" Class="BraveRel.WebService.UDenwebCustomrOrderService" %>
