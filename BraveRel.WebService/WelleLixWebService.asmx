<%@ WebService Language="C#" Class="BraveRel.WebService.WelleLixWebService" %>
