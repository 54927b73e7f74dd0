/*
 * Writes the current section name as an h2 heading. On load it takes the active page from
 * ActivePage or, when unset, the request's script path, and asks PageStructure for the section
 * name using the structure file and subfolder from app settings. It buffers the markup, which
 * Render later writes.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Configuration;

namespace Brimeria 
{
	/// <summary>
	/// The Header user control.
	/// </summary>
	public class Header : System.Web.UI.UserControl
	{
		private		string		_xmlFile = System.Configuration.ConfigurationManager.AppSettings["brimeriaStructurePath"];
		private		string		_subFolder = System.Configuration.ConfigurationManager.AppSettings["brimeriaSubFolder"];
		private		string		_cssClass = string.Empty;
		private		string		_activePage = string.Empty;
		private		StringBuilder _html = new StringBuilder();

		/// <summary>
		/// Get / set for css class for the header
		/// </summary>
		public string CssClass
		{
			set { _cssClass = value; }
			get { return _cssClass; }
		}

		/// <summary>
		/// Get / set activepage. The page to set as active
		/// </summary>
		public string ActivePage
		{
			set { _activePage = value; }
			get { return _activePage; }
		}
	
		protected void Page_Load(object sender, EventArgs e)
		{
			if( _activePage.Length == 0 )
				_activePage = Request.ServerVariables["SCRIPT_NAME"];

			string header = string.Empty;

			// Paths under brimeria/templates/ skip the structure lookup and get a fixed label.
			if( _activePage.IndexOf("brimeria/templates/") < 0 )
			{
				// MapPath turns the configured virtual path into a file path.
				PageStructure ps = new PageStructure(Server.MapPath(_xmlFile), _subFolder, _activePage);
				header = ps.GetHeader();
			}
			else
			{
				header = "Avdelning";
			}

			_html.Append("<h2");
			if(_cssClass.Length > 0)
				_html.Append(" class=\"" + _cssClass + "\"");
			// A looked-up name arrives already HTML-encoded by GetHeader.
			_html.Append(">" + header + "</h2>");
		}


		protected override void Render(HtmlTextWriter writer) 
		{
			writer.Write(_html);
		}
	}
}
