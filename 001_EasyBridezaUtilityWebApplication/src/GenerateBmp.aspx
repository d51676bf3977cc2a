<%@ Page Language="C#" AutoEventWireup="true" Inherits="EasyBridezaUtilityWebApplication.GenerateBmp" %>
