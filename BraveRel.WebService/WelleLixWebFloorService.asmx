<%@ WebService Language="C#" Class="BraveRel.WebService.UDenwebFloorService" %>
