<%@ WebService Language="C#" Class="BraveRel.WebService.UDenwebPromotionService" %>
