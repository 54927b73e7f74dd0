<%@ Page Language="C#" %>
<%@ Register TagPrefix="brimeria" TagName="Header" Src="~/Header.ascx" %>
<%@ Register TagPrefix="brimeria" TagName="Menu" Src="~/Menu.ascx" %>
<%@ Register TagPrefix="brimeria" TagName="NewsList" Src="~/NewsList.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Alla nyheter</title></head>
<body>
	<brimeria:Header runat="server" />
	<brimeria:Menu ID="menu" ToLevel="2" runat="server" />
	<p>All the news of the section.</p>
	<brimeria:NewsList ID="news" Path="nyheter/" Items="3" runat="server" />
</body>
</html>
