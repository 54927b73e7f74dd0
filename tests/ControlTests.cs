/*
 * Checks each control's output end to end: a PageStructure is built over an XML structure file and
 * asked for a header or a BulletList, which is DataBind-ed and then compared by its ToString with
 * exact HTML. The menu and header tests read structure.xml; the news tests read an inline
 * structure written once to a temporary file.
 */
using System;
using System.IO;
using Xunit;

namespace Brimeria.Tests
{
	/// <summary>
	/// Each control's job, through PageStructure and BulletList the way the control calls them.
	/// </summary>
	public class ControlTests
	{
		/// <summary>
		/// Resolved against the test's base directory, so structure.xml has to sit beside the test
		/// assembly at run time.
		/// </summary>
		private static readonly string SiteStructure = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "structure.xml");

		// A page outside the news folder, and in it a folder of its own and a page that is not public.
		private const string NewsXml =
			"<s><p n=\"other.aspx\" f=\"0\" v=\"1\" mn=\"Other\"/><p n=\"news\" f=\"1\" v=\"1\" mn=\"News\"><p n=\"hidden.aspx\" f=\"0\" v=\"0\" mn=\"Hidden\"/>" +
			"<p n=\"2025\" f=\"1\" v=\"1\" mn=\"2025\"><p n=\"a.aspx\" f=\"0\" v=\"1\" mn=\"A\"/><p n=\"b.aspx\" f=\"0\" v=\"1\" mn=\"B\"/></p>" +
			"<p n=\"c.aspx\" f=\"0\" v=\"1\" mn=\"C\"/><p n=\"d.aspx\" f=\"0\" v=\"1\" mn=\"D\"/>" +
			"</p></s>";

		private static readonly string NewsFile = Write(NewsXml);

		/// <summary>
		/// Internal so that MenuRuleTests can write its own structure the same way; returns the
		/// temporary file's path.
		/// </summary>
		internal static string Write( string xml )
		{
			string file = Path.GetTempFileName();
			File.WriteAllText(file, xml);
			return file;
		}

		private static string News( int items )
		{
			// With items 3 the public pages under news/ give A and B from the 2025 folder, then C.
			// D is past the limit, the page with v="0" is dropped, and other.aspx lies outside the
			// path.
			BulletList list = new PageStructure(NewsFile, "", "").GetNewsList("news/", items, "news", "");
			list.DataBind();
			return list.ToString();
		}

		[Fact]
		public void MenuOpensTheActiveSectionAndMarksThePage()
		{
			// Lists levels 1 to 2 around the current page, with id and class set on the outer
			// list. The page's section opens with class dir_active, and the page itself gets class
			// active.
			BulletList list = new PageStructure(SiteStructure, "", "/nyheter/sommarfest.aspx").GetBulletList(1, 2, false, "menu", "nav");
			list.DataBind();

			Assert.Equal(
				"<ul id=\"menu\" class=\"nav\">\n" +
				"<li><a href=\"/Default.aspx\">Start</a></li>\n" +
				"<li class=\"dir_active\"><a href=\"/nyheter/default.aspx\">Nyheter&nbsp;&amp;&nbsp;press</a>\n<ul>\n" +
				"<li><a href=\"/nyheter/default.aspx\">Alla&nbsp;nyheter</a></li>\n" +
				"<li class=\"active\"><a href=\"/nyheter/sommarfest.aspx\">Sommarfest&nbsp;2026</a></li>\n" +
				"</ul>\n</li>\n</ul>\n",
				list.ToString());
		}

		[Fact]
		public void HeaderShowsTheSectionNameOrAvdelningAtTheRootOrOutsideTheStructure()
		{
			Assert.Equal("Nyheter&nbsp;&amp;&nbsp;press", new PageStructure(SiteStructure, "", "/nyheter/sommarfest.aspx").GetHeader());
			Assert.Equal("Avdelning", new PageStructure(SiteStructure, "", "/Default.aspx").GetHeader());
			Assert.Equal("Avdelning", new PageStructure(SiteStructure, "", "/okand.aspx").GetHeader());
		}

		[Fact]
		public void NewsListShowsThePublicPagesUnderThePathUpToItems()
		{
			Assert.Equal(
				"<ul id=\"news\">\n" +
				"<li><a href=\"/news/2025/a.aspx\">A</a></li>\n" +
				"<li><a href=\"/news/2025/b.aspx\">B</a></li>\n" +
				"<li><a href=\"/news/c.aspx\">C</a></li>\n" +
				"</ul>\n",
				News(3));
		}

		[Fact]
		public void NewsListStopsAtItemsWhenAFolderFillsIt()
		{
			Assert.Equal(
				"<ul id=\"news\">\n<li><a href=\"/news/2025/a.aspx\">A</a></li>\n<li><a href=\"/news/2025/b.aspx\">B</a></li>\n</ul>\n",
				News(2));
		}
	}
}
