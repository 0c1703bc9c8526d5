<%@ WebService Language="C#" Class="BraveRel.WebService.UDenwebSmallService" %>
