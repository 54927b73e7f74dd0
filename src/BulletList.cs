/*
 * Turns a tree of Page objects into nested HTML unordered lists. DataBind writes the markup into a
 * buffer that Render and ToString both emit, so it must run first; each further call appends
 * another copy.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Security.Permissions;

namespace Brimeria
{
	/// <summary>
	/// The BulletList control.
	/// </summary>
	public class BulletList : WebControl
	{
		private	Page		_dataSource	= null;
		private	StringBuilder _html		= new StringBuilder();
		private	string _id	= string.Empty;
		private	string _cssClass = string.Empty;

		public BulletList( string id, string cssClass, Page page )
		{
			_id = id;
			_cssClass = cssClass;
			_dataSource = page;
		}

		private void CreateBulletList()
		{
			_html.Append("<ul");
			if( _id != string.Empty )
				_html.Append(" id=\"" + _id + "\"");
			if( _cssClass != string.Empty )
				_html.Append(" class=\"" + _cssClass + "\"");
			_html.Append(">\n");
			// An empty parent keeps the top call from opening a nested list, so top-level items
			// sit directly in the outer ul.
			BuildBulletList(new Page(), _dataSource);
			_html.Append("</ul>\n");
		}

		private void BuildBulletList( Page parent, Page page )
		{
			// In recursive calls the parent always holds the child being expanded, so a nested ul
			// opens inside that child's open li and the block below closes both.
			if( parent.children.Count > 0 )
				_html.Append("\n<ul>\n");

			string	liClass = string.Empty;

			foreach( Page child in page.children )
			{
				liClass = "";

				if( child.isActive && child.isDirectory )
					liClass = " class=\"dir_active\"";

				if( child.isActive && !child.isDirectory )
					liClass = " class=\"active\"";

				_html.Append("<li" + liClass + "><a href=\"" + child.url + "\">" + child.title + "</a>");

				if( child.children.Count > 0 )
					BuildBulletList(page, child);
				else
					_html.Append("</li>\n");

			}

			if( parent.children.Count > 0 )
				_html.Append("</ul>\n</li>\n");

		}

		public override void DataBind() 
		{
			base.OnDataBinding(System.EventArgs.Empty);
			CreateBulletList();
		}

		protected override void Render(HtmlTextWriter writer) 
		{
			writer.Write(_html.ToString());
		}

		public override string ToString()
		{
			return _html.ToString();
		}
	}
	
}
