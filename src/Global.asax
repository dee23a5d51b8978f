<%@ Application Inherits="FurnyishStore.MvcApplication" Language="C#" %>
