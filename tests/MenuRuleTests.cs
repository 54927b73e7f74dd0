/*
 * Pins the rules of GetStructure that the menu rests on. Each test renders one small inline
 * structure through Menu, with a/x.aspx as the current page.
 */
using System;
using Xunit;

namespace Brimeria.Tests
{
	/// <summary>
	/// The rules of PageStructure.GetStructure that the menu rests on.
	/// </summary>
	public class MenuRuleTests
	{
		private const string Xml =
			"<s><p n=\"Default.aspx\" f=\"0\" v=\"1\" mn=\"Start\"/>" +
			"<p n=\"a\" f=\"1\" v=\"1\" mn=\"A\"><p n=\"default.aspx\" f=\"0\" v=\"1\" mn=\"\"/>" +
			"<p n=\"x.aspx\" f=\"0\" v=\"1\" mn=\"X\"/><p n=\"hidden.aspx\" f=\"0\" v=\"0\" mn=\"Hidden\"/></p>" +
			"<p n=\"b\" f=\"1\" v=\"1\" mn=\"B\"><p n=\"y.aspx\" f=\"0\" v=\"1\" mn=\"Y\"/></p></s>";

		private static readonly string XmlFile = ControlTests.Write(Xml);

		private static string Menu( int fromLevel, int toLevel, bool expandAll, string subFolder = "" )
		{
			// The current page carries the subfolder, as in "/site/a/x.aspx". Empty id and class
			// give a bare <ul>.
			BulletList list = new PageStructure(XmlFile, subFolder, "/" + subFolder + "a/x.aspx").GetBulletList(fromLevel, toLevel, expandAll, "", "");
			list.DataBind();
			return list.ToString();
		}

		[Fact]
		public void FromLevelTwoListsOnlyTheActiveSectionsPages()
		{
			Assert.Equal(
				"<ul>\n<li><a href=\"/a/default.aspx\">a/default.aspx</a></li>\n<li class=\"active\"><a href=\"/a/x.aspx\">X</a></li>\n</ul>\n",
				Menu(2, 2, false));
		}

		[Fact]
		public void ToLevelOneGivesNoNestedList()
		{
			// Splitting on "<ul" gives one piece more than the number of lists, so a count of one
			// means no nested list.
			Assert.Equal(1, Menu(1, 1, false).Split(new[] { "<ul" }, StringSplitOptions.None).Length - 1);
		}

		[Fact]
		public void ExpandAllOpensTheOtherSections()
		{
			// Section b holds no current page, so it stays closed unless expandAll is set.
			Assert.DoesNotContain("y.aspx", Menu(1, 2, false));
			Assert.Contains("<a href=\"/b/y.aspx\">Y</a>", Menu(1, 2, true));
		}

		[Fact]
		public void APageThatIsNotVisibleIsLeftOut()
		{
			Assert.DoesNotContain("hidden.aspx", Menu(1, 2, true));
		}

		[Fact]
		public void AnEmptyTitleFallsBackToThePagesKey()
		{
			Assert.Contains(">a/default.aspx</a>", Menu(1, 2, false));
		}

		[Fact]
		public void TheSubFolderStandsBeforeEveryLinkAndIsCutOffTheActivePage()
		{
			string html = Menu(1, 2, false, "site/");

			// The active mark still lands on x with the subfolder in the current page's path.
			Assert.Contains("<li class=\"active\"><a href=\"/site/a/x.aspx\">X</a></li>", html);
			// Equal piece counts mean that every href begins with /site/.
			Assert.Equal(html.Split(new[] { "href=\"" }, StringSplitOptions.None).Length, html.Split(new[] { "href=\"/site/" }, StringSplitOptions.None).Length);
		}
	}
}
