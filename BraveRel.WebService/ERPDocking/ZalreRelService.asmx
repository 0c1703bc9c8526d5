<%@ WebService Language="C#" Class="BraveRel.WebService.ERPDocking.ZalreRelService" %>
