<%@ WebService Language="C#" Class="BraveRel.WebService.LifehouseService" %>
