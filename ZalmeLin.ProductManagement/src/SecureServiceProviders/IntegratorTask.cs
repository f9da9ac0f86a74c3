/*
 * Drives an embedded browser through a series of web pages and fills in their forms on behalf of a
 * subclass. A bound browser control reads Uri and PostData, which change only through Navigate,
 * and Navigate announces each change through PostDataChanged and UriChanged. When a page loads,
 * the control hands back its HTML document, and AfterDocumentChanged runs PorcessDocument, where a
 * subclass inspects the page and fills fields with the lookup and setter helpers. Every lookup
 * helper needs Document to be set.
 */
namespace ZalmeLin.ProductManagement.SecureServiceProviders
{
	using System;
	using System.ComponentModel;
	using System.Text.RegularExpressions;
	using System.Windows.Forms;
	using System.Collections;
	using System.Collections.Specialized;
	
	using mshtml;
	using Janus.Windows.GridEX.EditControls;
	using ZalmeLin.Framework;
	using ZalmeLin.Framework.Components;
	using ZalmeLin.Framework.EditFlow;
	using ZalmeLin.Framework.CommonUtils;
	using ZalmeLin.Registration;

	/// <summary>
	/// Summary description for IntegratorTask.
	/// </summary>
	public class IntegratorTask : Task
	{
		#region Framework
        public IntegratorTask(IContainer container)
		{
			container.Add( this );
			InitializeComponent();
		}

		public IntegratorTask()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

        /// <summary>
        /// Raised by Navigate after the post data has been replaced, always before UriChanged.
        /// </summary>
        public event EventHandler PostDataChanged;
        public event EventHandler UriChanged;

		protected override void SetUp()
		{
			base.SetUp ();
			// The license is fetched once here, and subclasses read it through License, so it
			// stays null until base SetUp has run.
			this.license = LicenseUtils.RequireValidLicense();
		}

		private IContainer components = null;
		private HTMLDocument document = null;
		private Uri uri = null;
		private NameValueCollection postData = new NameValueCollection();
		private ILicense license = null;
		#endregion Framework

		public ILicense License
		{
			get
			{
				return this.license;
			}
		}

		public HTMLDocument Document
		{
			get
			{
				return this.document;
			}
			set
			{
				// Setting a new document immediately triggers page processing.
				this.document = value;
				this.AfterDocumentChanged ();
			}
		}

		/// <summary>
		/// Runs PorcessDocument only when a document is present. Any exception it throws goes to
		/// ExceptionHandler instead of back to the caller, so a failing page step does not break
		/// the browser event that delivered the page.
		/// </summary>
		public void AfterDocumentChanged()
		{
			if ( this.document != null )
			{
				try
				{
					this.PorcessDocument ();
				}
				catch ( Exception x )
				{
					ExceptionHandler.HandleException ( this, x );
				}
			}
		}

		protected virtual void PorcessDocument()
		{

		}

		/// <summary>
		/// Does nothing when no element has this id or the element is not an input.
		/// </summary>
		private void SetInputValueById( string inputId, string value)
		{
			HTMLInputElement input = 
				(HTMLInputElement) this.GetElementById ( inputId, typeof ( HTMLInputElement ));
			if (input != null)
			{
				input.value = value;
			}
		}

		protected void SetInputStringValueById ( string id, string value )
		{
			this.SetInputValueById ( id, value );
		}

		protected void SetInputCheckboxValueById( string id, bool value)
		{
			HTMLInputElement input = 
				(HTMLInputElement) this.GetElementById ( id, typeof ( HTMLInputElement ));
			if (input != null)
			{
				input.@checked = value;
			}
		}

		private void SetInputValueByName( string name, string value)
		{
			HTMLInputElement input = 
				(HTMLInputElement) this.GetElementByName ( name, typeof ( HTMLInputElement ));
			if (input != null)
			{
				input.value = value;
			}
		}

		protected void SetInputStringValueByName ( string name, string value )
		{
			this.SetInputValueByName ( name, value );
		}

		protected void SetInputCheckboxValueByName( string name, bool value)
		{
			HTMLInputElement input = 
				(HTMLInputElement) this.GetElementByName ( name, typeof ( HTMLInputElement ));
			if (input != null)
			{
				input.@checked = value;
			}
		}

		/// <summary>
		/// Looks only at the first element with the name, so it returns null when that element is
		/// not of elemType, even if a later one would match.
		/// </summary>
		protected IHTMLElement GetElementByName( string name, Type elemType )
		{
			IHTMLElementCollection elements = document.getElementsByName (name);
			if ( elements.length > 0 )
			{
				IHTMLElement elem = (IHTMLElement)elements.item ( 0,0 );
				if ( elemType.IsAssignableFrom ( elem.GetType () ))
				{
					return elem;
				}
			}
			return null;
		}

		/// <summary>
		/// Scans every input element in document order and returns the first whose name matches the
		/// pattern. Unnamed inputs are skipped, and it returns null when none match.
		/// </summary>
		protected IHTMLInputElement GetInputElementByName ( Regex regex )
		{
			IHTMLElementCollection elements = document.getElementsByTagName ( "input" );
			for ( int i = 0; i < elements.length; i++ )
			{
				IHTMLInputElement element = (IHTMLInputElement)elements.item ( i, i );
				if ( element.name != null && regex.IsMatch ( element.name ) )
				{
					return element;
				}
			}
			return null;
		}

		/// <summary>
		/// Returns null both when the id is absent and when the element is not assignable to
		/// elemType, so callers cannot tell the two cases apart.
		/// </summary>
		protected IHTMLElement GetElementById( string id, Type elemType )
		{
			IHTMLElement elem = document.getElementById ( id );
			if ( elem != null )
			{
				if ( elemType.IsAssignableFrom ( elem.GetType () ))
				{
					return elem;
				}
			}
			return null;
		}

		public Uri Uri
		{
			get
			{
				return this.uri;
			}
		}

		/// <summary>
		/// Replaces the post data with the given pairs and then raises PostDataChanged before
		/// UriChanged, so a listener that loads the new address already sees the matching fields.
		/// With no postParams, the request carries no fields.
		/// </summary>
		protected void Navigate ( Uri uri, params DictionaryEntry [] postParams )
		{
			this.uri = uri;

			this.postData.Clear ();
			foreach ( DictionaryEntry postParam in postParams )
			{
				// Keys and values must be strings or the cast throws, and a repeated key is added
				// as a further value under the same name.
				this.postData.Add ( (string)postParam.Key, (string)postParam.Value );
			}

			if ( this.PostDataChanged != null )
			{
				this.PostDataChanged ( this, EventArgs.Empty );
			}

			if ( this.UriChanged != null )
			{
				this.UriChanged ( this, EventArgs.Empty );
			}
		
			
		}

		public NameValueCollection PostData
		{
			get
			{
				return this.postData;
			}
			set
			{
				// Replacing the collection here raises no PostDataChanged.
				this.postData = value;
			}
		}

		protected override bool CanCancel()
		{
			// Cancelling is allowed only when the user answers Yes to the not-completed question.
			return this.Messages.AskQuestion ( "#not_completed" ) == DialogResult.Yes;
		}
	}
}
