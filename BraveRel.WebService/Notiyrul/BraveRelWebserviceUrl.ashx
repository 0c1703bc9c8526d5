<%@ WebHandler Language="C#" Class="BraveRel.WebService.Notiyrul.BraveRelWebserviceUrl" %>
