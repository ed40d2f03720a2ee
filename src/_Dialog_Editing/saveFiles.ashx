<%@ WebHandler Language="C#" Class="Sample.saveFiles" %>
