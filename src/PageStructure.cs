/*
 * Loads an XML site structure and answers menu, list and heading queries relative to one active
 * page. Nested elements mirror folders, each with attributes f (folder when "1"), n (name
 * segment), v (shown when "1") and mn (URL-encoded title). Keys join the n values with "/" after
 * each folder, so folder about holding team.aspx gives about/team.aspx. The constructor reduces
 * the active page to that key form for the later comparisons.
 */
using System;
using System.Xml;
using System.Web;

namespace Brimeria 
{
	public class PageStructure
	{
		private	string xmlFile		= string.Empty;
		private	XmlDocument xmlDoc	= new XmlDocument();
		private	string subFolder	= string.Empty;
		private	string activePage	= string.Empty;
		private	string html			= string.Empty;

		public PageStructure( string xmlFile, string subFolder, string activePage ) 
		{
			this.xmlFile = xmlFile;
			xmlDoc.XmlResolver = null;
			xmlDoc.Load(xmlFile);
			this.subFolder = subFolder;
			activePage = activePage.Replace("brimeria/fileversions/", "");
			// Only the length of subFolder is cut, not its text; with subFolder "site/",
			// "/site/about/team.aspx" becomes "/about/team.aspx", and the next step gives
			// "about/team.aspx".
			if(activePage.Length > 0)
				activePage = activePage.Substring(subFolder.Length);
			if(activePage.StartsWith("/"))
				activePage = activePage.Substring(1);
			this.activePage = activePage;
		}

		public BulletList GetBulletList( int fromLevel, int toLevel, bool expandAll, string id, string cssClass ) 
		{
			Page page = GetStructure(new Page(), xmlDoc.DocumentElement, fromLevel, toLevel, expandAll, "");
			BulletList bulletList = new BulletList(id, cssClass, page);
			return bulletList;
		}

		public BulletList GetNewsList( string path, int items, string id, string cssClass ) 
		{
			Page page = GetStructurePath(new Page(), xmlDoc.DocumentElement, "", path, items);
			BulletList bulletList = new BulletList(id, cssClass, page);
			return bulletList;
		}

		public string GetHeader() 
		{
			XmlNode xnode				 = FindNode(xmlDoc.DocumentElement, "");
			string mainHeader			 = string.Empty;

			// A page directly under the root, or one that the structure does not hold (FindNode then
			// returns the root itself), has no section name, so a fixed label is used.
			if( xnode.Equals(xmlDoc.DocumentElement) || xnode.ParentNode.Equals(xmlDoc.DocumentElement) )
			{
				mainHeader		= "Avdelning";
			}
			else
			{
				mainHeader = xnode.ParentNode.Attributes.GetNamedItem("mn").InnerText;
			}

			// Titles are stored URL-encoded in the system default code page; after decoding they
			// are HTML-encoded and spaces become non-breaking, keeping the label from wrapping.
			mainHeader = HttpUtility.UrlDecode(mainHeader, System.Text.Encoding.Default);
			mainHeader = HttpUtility.HtmlEncode(mainHeader);
			mainHeader = mainHeader.Replace(" ", "&nbsp;");

			return mainHeader;
		}

		private Page GetStructure( Page page, XmlNode node, int fromLevel, int toLevel, bool expandAll, string parentKey )
		{
			// Children of the root are level 1, plus one per folder in the key, so
			// "about/team.aspx" is level 2.
			int _level					= GetLevel(parentKey) + 1;
			int _activeLevel			= GetLevel(activePage) + 1;

			foreach( XmlNode xnode in node )
			{
				bool isDirectory		= false;
				if( xnode.Attributes.GetNamedItem("f").InnerText == "1" )
					isDirectory			= true;

				string key				= parentKey + xnode.Attributes.GetNamedItem("n").InnerText;
				
				bool isInTheActivePath	= false;
				// An item is on the active path when its folder is a case-sensitive prefix of the
				// active page and it is no deeper; every top-level item qualifies.
				if( Left(activePage, GetPath(key).Length) == GetPath(key) && _level <= _activeLevel )
					isInTheActivePath	= true;
					
				if( isDirectory )
					key					+= "/";

				string url				= key;
				if( isDirectory )
					url					+= "default.aspx";

				bool isActive			= false;
				// Folder keys end in "/", so a folder is active whenever the active page lies
				// inside it, compared without case.
				if( Left(activePage.ToLower(), key.Length) == key.ToLower() )
					isActive				= true;

				// Visible items show when on the active path or, with expandAll, below fromLevel;
				// an active folder above toLevel shows even when not visible.
				if( (xnode.Attributes.GetNamedItem("v").InnerText == "1" && (isInTheActivePath || (expandAll && _level > fromLevel))) || (isActive && isDirectory && _level < toLevel) )
				{
					string title		= HttpUtility.UrlDecode(xnode.Attributes.GetNamedItem("mn").InnerText, System.Text.Encoding.Default);
					
					title			= HttpUtility.HtmlEncode(title);
					title			= title.Replace(" ", "&nbsp;");
					
					if( title == string.Empty )
						title			= key;
					
					Page containerPage	= new Page();

					// Items outside fromLevel to toLevel are not added and their shown children
					// attach to the current page, so with fromLevel 2 top folders' children become
					// top items.
					if( _level >= fromLevel && _level <= toLevel )
					{
					    containerPage.url		= "/"+subFolder+url;
					    containerPage.title		= title;
					    containerPage.isDirectory = isDirectory;
					    containerPage.isActive	= isActive;

					    page.children.Add(containerPage);
					} 
					else
					{
					    containerPage = page;
					}

					if (isDirectory && (_level + 1) <= toLevel)
					{
					    GetStructure(containerPage, xnode, fromLevel, toLevel, expandAll, key);
					}
				}

			}

			return page;
		}
		
		private Page GetStructurePath( Page page, XmlNode node, string parentKey, string path, int items )
		{
			foreach( XmlNode xnode in node )
			{
				bool isDirectory		= false;
				if( xnode.Attributes.GetNamedItem("f").InnerText == "1" )
					isDirectory			= true;

				string key				= parentKey + xnode.Attributes.GetNamedItem("n").InnerText;
				
				bool isInTheActivePath	= false;
				// Folders are always descended whatever their visibility, so matching visible
				// pages from every depth are flattened into one list.
				if( Left(key, path.Length).Equals(path) )
					isInTheActivePath	= true;
					
				if( isDirectory )
					key					+= "/";

				string url				= key;

				bool isPublic			= false;
				if( xnode.Attributes.GetNamedItem("v").InnerText == "1" )
					isPublic = true;


				Page containerPage;
				
				if( !isDirectory && isInTheActivePath && isPublic )
				{
					string title	= HttpUtility.UrlDecode(xnode.Attributes.GetNamedItem("mn").InnerText, System.Text.Encoding.Default);
					
					title			= HttpUtility.HtmlEncode(title);
					
					if( title == string.Empty )
						title		= key;

					containerPage				= new Page();
					containerPage.url		= "/"+subFolder+url;
					containerPage.title		= title;
					containerPage.isDirectory	= isDirectory;
					containerPage.isActive	= false;

					page.children.Add(containerPage);
				}
				else
				{
					containerPage = page;
				}
				
				if (isDirectory )
				{
					GetStructurePath(containerPage, xnode, key, path, items);
				}

				// Stops once the list reaches items, also when a folder's pages filled it; a count
				// of zero or less never matches, so every match is then collected.
				if(page.children.Count == items)
					return page;

				 
			}

			return page;
		}

		private XmlNode FindNode( XmlNode node, string parentKey )
		{
			foreach( XmlNode xnode in  node )
			{
				bool isDirectory	= false;
				
				if( xnode.Attributes.GetNamedItem("f").InnerText == "1" )
					isDirectory		= true;
				
				string key			= parentKey + xnode.Attributes.GetNamedItem("n").InnerText;
				
				if( isDirectory )
					key				+= "/";
					
				// An exact match, ignoring case, returns this element; a folder prefix is
				// descended, and with no match the searched container is returned.
				if( activePage.ToLower() == key.ToLower() )
					return xnode;
					
				if( Left(activePage.ToLower(), key.Length) == key.ToLower() )
					return FindNode(xnode, key);

			}
			return node;
		}

		private int GetLevel( string key ) 
		{
			int counter	= 0;
			for( int i=1; i < key.Length; i++ )
				if( key.Substring(i, 1) == "/" )
					counter++;

			return counter;
		}
		
		/// <summary>
		/// Drops the last slash and what follows: "about/team.aspx" gives "about", and a key with
		/// no slash gives an empty string.
		/// </summary>
		private	string GetPath( string key )
		{
			if( key.LastIndexOf("/") >= 0 )
			{
				int pos		= key.LastIndexOf("/");
				return key.Substring(0, pos);
			}
			else
			{
				return "";
			}
		}

		private	string Left( string str, int i )
		{
			// A length beyond the string gives an empty string, so a key longer than the active
			// page never equals its prefix.
			try
			{
				return str.Substring(0, i);
			}
			catch( ArgumentOutOfRangeException )
			{
				return string.Empty;
			}
		}

		private	string Right( string str, int i )
		{
			// Returns the last i characters; when i exceeds the length or is negative the whole
			// string comes back.
			try
			{
				return str.Substring(str.Length-i, str.Length-(str.Length-i));
			}
			catch( ArgumentOutOfRangeException )
			{
				return str;
			}
		}

	}

}
