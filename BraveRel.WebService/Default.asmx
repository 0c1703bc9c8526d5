<%@ WebService Language="C#" Class="BraveRel.WebService.WelleLixLifehouseWebService" %>
