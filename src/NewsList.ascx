<%@ Control Language="C#" AutoEventWireup="true" Inherits="Brimeria.NewsList" %>
