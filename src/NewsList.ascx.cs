/*
 * Shows a news list taken from a page structure file, with its markup built during page load and
 * written out in place of the control's normal rendering. Page_Load reads the file path and
 * subfolder from app settings, asks PageStructure for the list, and caches its string form for
 * Render.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Brimeria
{
    public class NewsList : System.Web.UI.UserControl
    {
        private string _xmlFile = System.Configuration.ConfigurationManager.AppSettings["brimeriaStructurePath"];
        private string _subFolder = System.Configuration.ConfigurationManager.AppSettings["brimeriaSubFolder"];
        private string _path = string.Empty;
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        /// <summary>
        /// Without a value set by the page, three items are requested.
        /// </summary>
        private int _items = 3;
        public int Items
        {
            get { return _items; }
            set { _items = value; }
        }

        private string _cssClass = string.Empty;
        public string CssClass
        {
            get { return _cssClass; }
            set { _cssClass = value; }
        }

        private string _html = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            PageStructure ps = new PageStructure(Server.MapPath(_xmlFile), _subFolder, "");
            BulletList list = ps.GetNewsList(_path, _items, this.ID, _cssClass);
            list.DataBind();
            // If Page_Load does not run, Render writes an empty string.
            _html = list.ToString();
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // The base Render is not called, so child controls produce no output.
            writer.Write(_html);
        }
    }
}
