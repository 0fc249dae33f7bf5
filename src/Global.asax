<%@ Application Inherits="ShoppingCartApplication.MvcApplication" Language="C#" %>
