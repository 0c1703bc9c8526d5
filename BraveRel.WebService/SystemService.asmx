<%@ WebService Language="C#" Class="BraveRel.WebService.WelleLixSystemWebService" %>
