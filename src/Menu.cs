using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Configuration;

namespace Brimeria 
{
	/// <summary>
	/// The Menu user control.
	/// </summary>
	public class Menu : System.Web.UI.UserControl
	{
		private		string		_xmlFile		= System.Configuration.ConfigurationManager.AppSettings["brimeriaStructurePath"];
		private		string		_subFolder		= System.Configuration.ConfigurationManager.AppSettings["brimeriaSubFolder"];
		private		int			_fromLevel		= 1;
		private		int			_toLevel		= 1;
		private		bool		_expandAll		= false;
		private		string		_cssClass		= string.Empty;
		private		string		_activePage		= string.Empty;
		private		string		_html			= string.Empty;

		/// <summary>
		/// Get / set from level to start displaying the menu
		/// </summary>
		public int FromLevel 
		{
			set { _fromLevel = value; }
			get { return _fromLevel; }
		}

		/// <summary>
		/// Get / set to level to stop displaying the menu
		/// </summary>
		public int ToLevel 
		{
			set { _toLevel = value; }
			get { return _toLevel; }
		}

		/// <summary>
		/// Get / set to expand all menu items.
		/// </summary>
		public bool ExpandAll
		{
			set { _expandAll = value; }
			get { return _expandAll; }
		}

		/// <summary>
		/// Get / set for css class in the list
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
			// Without an explicit ActivePage the current request path decides which items are
			// active.
			if( _activePage.Length == 0 )
				_activePage = Request.ServerVariables["SCRIPT_NAME"];
			
			PageStructure ps = new PageStructure(Server.MapPath(_xmlFile), _subFolder, _activePage);

			// Template pages always get a single-level menu, overriding FromLevel and ToLevel.
			if( _activePage.IndexOf("brimeria/templates/") > 0 )
			{
				_fromLevel = 1;
				_toLevel = 1;
			}

			// The control's ID becomes the list's id attribute, so ul markup keeps the same id as
			// the control.
			BulletList bl = ps.GetBulletList(_fromLevel, _toLevel, _expandAll, this.ID, _cssClass);
			
			bl.DataBind();

			// Markup is captured at load, so property changes after Page_Load do not affect
			// output.
			_html = bl.ToString();
		}

		protected override void Render(HtmlTextWriter writer) 
		{
			writer.Write(_html);
		}
	
	}

}
