namespace Brimeria 
{

	public class Page {
		public string url;
		public string title; 
		/// <summary>
		/// Unused; url carries the full link.
		/// </summary>
		public string directory;
		public bool isDirectory;
		public bool isVisible;
		public bool isActive;
		public System.Collections.ArrayList children = new System.Collections.ArrayList();

		public Page() {
		}
	}
}
