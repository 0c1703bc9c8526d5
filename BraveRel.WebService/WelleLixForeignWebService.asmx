<%@ WebService Language="C#" Class="BraveRel.WebService.WelleLixForeignWebService" %>
