using System.Windows.Forms;
using Microsoft.Win32;

using BrameRia.MivaBex;

namespace BrameRia.ZalreVel.SearchDlg
{
	/// <summary>
	/// Struktur, die Proxy-Informationen enthält
	/// </summary>
	public struct ProxyInfo
	{
		/// <summary>
		/// Every field is assigned here because a struct constructor in this C# version must set
		/// all fields before returning. The default parameterless constructor still exists and
		/// leaves strings null and the port zero.
		/// </summary>
		public ProxyInfo( bool useProxy, bool useAuth, 
			string ProxyServer, int ProxyPort, 
			string ProxyUser, string ProxyPwd )
		{
			this.useProxy	= useProxy;
			this.useAuth	= useAuth;
			this.ProxyServer	= ProxyServer;
			this.ProxyPort		= ProxyPort;
			this.ProxyUser		= ProxyUser;
			this.ProxyPwd		= ProxyPwd;
		}

		public bool useProxy;
		public bool useAuth;
		public string ProxyServer;
		public int ProxyPort;
		public string ProxyUser;
		public string ProxyPwd;

	} // ProxyInfo 

	/// <summary>
	/// Struktur für Feeds
	/// </summary>
	public struct Feeds
	{
		public Feeds( string _link, bool _active, string _tag)
		{
			link	= _link;
			active	= _active;
			tag		= _tag;
			// The description starts as an empty string, not null, so callers can use it without a
			// null check.
			descr	= "";
			
		} // Feeds
		
		public string link;
		public bool active;
		public string tag;
		public string descr;

	} // Feeds

	/// <summary>
	/// Struktur für RssFeeds, bestehend aus einem Tag und dem zugehörigen XML-Dokument
	/// </summary>
	public struct XmlDocTag
	{
		/// <summary>
		/// Tag and document are only stored together; the document may be null.
		/// </summary>
		public XmlDocTag( string tag, G10XmlDocument xdoc)
		{
			this.tag	= tag;
			this.xdoc	= xdoc;
		} // XmlDocTag

		public string tag;
		public G10XmlDocument xdoc;
		
	} // XmlDocTag
} // BrameRia.ZalreVel.SearchDlg
