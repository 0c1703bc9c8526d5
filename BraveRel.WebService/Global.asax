<%@ Application Language="C#" Inherits="BraveRel.WebService.Global" %>
