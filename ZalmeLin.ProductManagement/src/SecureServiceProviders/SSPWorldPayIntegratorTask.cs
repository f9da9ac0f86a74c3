/*
 * Configures a payment account through an embedded browser, driven step by step. SetUp creates an
 * internet connector, takes the entity from the object editor, resets step to 0 and loads the
 * admin page. Each loaded page then reaches PorcessDocument, which acts according to step and
 * advances it. Step 0 finds the installation config input and posts back with its name, step 1
 * fills in the callback and store-builder fields, and step 2 waits for the config input to
 * reappear before calling Finish. Dispose releases the connector.
 */
using System.Collections;
using System.Text.RegularExpressions;
using mshtml;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.ProductManagement.SecureServiceProviders
{
	/// <summary>
	/// Summary description for SSPWorldPayIntegratorTask.
	/// </summary>
	public class SSPWorldPayIntegratorTask : IntegratorTask
	{
		#region Fields

		private SSPWorldPayEntity sspWorldPayEntity = null;

		/// <summary>
		/// Progress marker: 0 means looking for the config input, 1 means on the settings form, 2
		/// means waiting to return, 3 means finished. A page that matches nothing leaves it
		/// unchanged, so the next load tries again.
		/// </summary>
		private int step = 0;

		private string opInstConfigName = string.Empty;

		private IInternetConnector internetConnector = null;		

		#endregion

		/// <summary>
		/// 	Initializes a new instance of the <see cref="SSPWorldPayIntegratorTask" /> class.
		/// </summary>
		public SSPWorldPayIntegratorTask()
		{
			this.internetConnector = null;
		}

		/// <summary>
		/// 	Sets up.
		/// </summary>
		protected override void SetUp()
		{
			this.internetConnector = InternetConnectionUtils.CreateInternetConnector();
			
			base.SetUp();

			this.sspWorldPayEntity = (SSPWorldPayEntity) this.ObjectEditor.RequireModel( typeof ( SSPWorldPayEntity ) );
			this.step = 0;
			this.Navigate( new System.Uri( @"https://select.worldpay.com/wcc/admin" ), new DictionaryEntry[0] );
		}

		/// <summary>
		/// 	Porcesses the document.
		/// </summary>
		protected override void PorcessDocument()
		{
			base.PorcessDocument();

			// [.]* matches only literal dots, zero or more of them, so any input name containing
			// op-instConfig- qualifies.
			Regex opInstConfigReg = new Regex( @"op-instConfig-[.]*" );

			if ( this.step == 0 )
			{
				IHTMLInputElement el = this.GetInputElementByName( opInstConfigReg );

				if ( el != null )
				{
					this.opInstConfigName = el.name;
					this.step = 1;
					this.Messages.Show( "#before_update_settings" );
					// Posts back two fields with empty values: jscheck and the matched input's
					// name.
					DictionaryEntry[] t = new DictionaryEntry[2];
					t[0] = new DictionaryEntry( "jscheck", "" );
					t[1] = new DictionaryEntry( this.opInstConfigName, "" );
					this.Navigate( new System.Uri( @"https://select.worldpay.com/wcc/admin" ), t );
				}
			}
			else if ( this.step == 1 )
			{
				this.SetInputStringValueByName( "callbackURL", "http://<WPDISPLAY ITEM=MC_callback>" );
				this.SetInputCheckboxValueByName( "callbackEnabled", true );
				this.SetInputCheckboxValueByName( "useCbResp", true );
				this.SetInputCheckboxValueByName( "storebuilder", true );
				this.SetInputStringValueByName( "storebuilderOther", "ZalmeLin 2006" );

				this.step = 2;
				this.Messages.Show( "#after_update_settings" );
			}
			else if ( this.step == 2 )
			{
				if ( null != this.GetInputElementByName( opInstConfigReg ) )
				{
					this.step = 3;
					this.Messages.Show( "#complete" );
					this.Finish();
				}
			}
		}

		/// <summary>
		/// 	Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">
		/// 	<code>true</code> if managed resources should be disposed; otherwise, <code>false</code>.
		/// </param>
		protected override void Dispose( bool disposing )
		{
			// Still null when SetUp never ran.
			if ( null != this.internetConnector )
			{
				this.internetConnector.Dispose();
			}
			base.Dispose( disposing );
		}
	}
}
