<%@ WebService Language="C#" Class="BraveRel.WebService.WelleLixWebStatisticService" %>
