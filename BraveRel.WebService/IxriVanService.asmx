<%@ WebService Language="C#" Class="BraveRel.WebService.IxriVanService" %>
