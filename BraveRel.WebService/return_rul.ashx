<%@ WebHandler Language="C#" Class="BraveRel.WebService.return_rul" %>
