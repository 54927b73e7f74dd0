<%@ Page Language="C#" %>
<%@ Register TagPrefix="brimeria" TagName="Header" Src="~/Header.ascx" %>
<%@ Register TagPrefix="brimeria" TagName="Menu" Src="~/Menu.ascx" %>
<%@ Register TagPrefix="brimeria" TagName="NewsList" Src="~/NewsList.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Sommarfest 2026</title></head>
<body>
	<brimeria:Header runat="server" />
	<brimeria:Menu ID="menu" ToLevel="2" runat="server" />
	<p>The summer party is on 20 June.</p>
	<brimeria:NewsList ID="news" Path="nyheter/" Items="3" runat="server" />
</body>
</html>
