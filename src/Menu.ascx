<%@ Control Language="C#" AutoEventWireup="true" Inherits="Brimeria.Menu" %>
