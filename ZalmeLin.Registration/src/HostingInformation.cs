/*
 * Holds the FTP, HTML directory and commerce settings of a hosted site as an EntityObject. The
 * default constructor fills every string with an empty string and creates empty parameter tables
 * and a bare object for Tree, so no member starts null. The full constructor stores whatever it is
 * given, nulls included. Both constructors set the commerce context through its property, so the
 * splitting rule in that setter applies at construction too. The parameter tables and Tree have no
 * setters and can only be supplied at construction.
 */
using System.Collections;

using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Registration
{
	/// <summary>
	/// Summary description for HostingInformation.
	/// </summary>
	public class HostingInformation : EntityObject
	{

		#region Constructor
		public HostingInformation()
		{
			this.ftpServerName = string.Empty;
			this.ftpUserName = string.Empty;
			this.ftpPassword = string.Empty;
			this.htmlDirectory = string.Empty;
			this.cartClassName = string.Empty;
			this.CommerceEngineContext = string.Empty;
			this.commerceStockItemFactory = string.Empty;

			this.webServerParameters = new Hashtable();
			this.ftpServerParameters = new Hashtable();
			
			this.tree = new object();
		}

		public HostingInformation(
			string ftpServerName, string ftpUserName, string ftpPassword, string htmlDirectory, string cartClassName,
			string commerceEngineContext, string commerceStockItemFactory, 
			Hashtable webServerParameters, Hashtable ftpServerParameters, object tree)
		{
			this.ftpServerName = ftpServerName;
			this.ftpUserName = ftpUserName;
			this.ftpPassword = ftpPassword;
			this.htmlDirectory = htmlDirectory;
			this.cartClassName = cartClassName;
			this.CommerceEngineContext = commerceEngineContext;
			this.commerceStockItemFactory = commerceStockItemFactory;

			this.webServerParameters = webServerParameters;
			this.ftpServerParameters = ftpServerParameters;

			this.tree = tree;
		}
		#endregion Constructor

		#region Properties

		public string FtpPassword
		{
			set{ftpPassword = value;}
			get{return ftpPassword;}		
		}

		public string FtpServerName
		{
			set{ ftpServerName = value;}
			get{return ftpServerName;}		
		}

		public string FtpUserName
		{
			set{ ftpUserName = value;}
			get{return ftpUserName;}		
		}

		public string HtmlDirectory
		{
			set{htmlDirectory = value;}
			get{return htmlDirectory;}		
		}

		public string CartClassName
		{
			set{ cartClassName = value;}
			get{return cartClassName;}		
		}

		public string CommerceEngineContext
		{
			set{
				// When splitting the value by slashes yields exactly one part, that part is
				// stored; with two or more parts the original value is kept unchanged.
				string[] parts = SlashSeparatedPathUtils.BreakAParts(value);
				commerceEngineContext = parts.Length == 1 ? parts[0] : value;
			}
			get{ return commerceEngineContext;}		
		}

		public string CommerceStockItemFactory
		{
			set{ commerceStockItemFactory = value;}
			get{ return commerceStockItemFactory;}		
		}

		public Hashtable WebServerParameters
		{
			// Returns a shallow copy, so adding or removing entries on the result leaves the
			// stored table untouched. A null table passed to the full constructor makes this
			// getter throw.
			get{ return (Hashtable)webServerParameters.Clone();}
		}

		public Hashtable FtpServerParameters
		{
			get{ return (Hashtable)ftpServerParameters.Clone();}
		}

		public object Tree
		{
			get{ return tree;}
		}
		#endregion Properties

		#region Members
		private string ftpServerName;
		private string ftpUserName;
		private string ftpPassword;

		private Hashtable webServerParameters;
		private Hashtable ftpServerParameters;

		private object tree;

		private string htmlDirectory;

		private string cartClassName;
		private string commerceEngineContext;
		private string commerceStockItemFactory;
		#endregion Members
	}
}
