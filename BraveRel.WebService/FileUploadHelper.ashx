<%@ WebHandler Language="C#" Class="BraveRel.WebService.AIOFileUploadPath" %>
