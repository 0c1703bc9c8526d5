<%@ WebService Language="C#" Class="BraveRel.WebService.UDenwebCartService" %>
