<%@ WebService Language="C#" Class="BraveRel.WebService.aioservice" %>
