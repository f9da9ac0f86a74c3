/*
 * Steps the browser through the provider's pages to turn on payment notifications for the store. A
 * step counter and the page's cmd field decide what happens on each load. At step 0 it fills the
 * login e-mail, and at step 1 it shows a notice and moves to the notification settings page. At
 * step 2 it ticks the notification box and fills the order-complete address, and at step 3 it
 * reports success and finishes.
 */
namespace ZalmeLin.ProductManagement.SecureServiceProviders
{
	using System;
	using System.ComponentModel;
	
	using mshtml;
	using ZalmeLin.Framework;
	using ZalmeLin.Framework.CommonUtils;
	using ZalmeLin.Framework.EditFlow;

	/// <summary>
	/// Summary description for SSPPayPalIntegratorTask.
	/// </summary>
	public class SSPPayPalIntegratorTask : IntegratorTask
	{
		private SSPPayPalEntity sspPayPalEntity = null;
		private int step = 0;
		private IInternetConnector internetConnector = null;

		public SSPPayPalIntegratorTask()
		{
			this.internetConnector = null;
		}

		protected override void SetUp()
		{
			// Created before base SetUp and the first Navigate, and held until Dispose.
			this.internetConnector = InternetConnectionUtils.CreateInternetConnector ();
			base.SetUp();
			this.sspPayPalEntity = (SSPPayPalEntity)this.ObjectEditor.RequireModel ( typeof ( SSPPayPalEntity ));
			this.step = 0;
			this.Navigate ( 
				new Uri ( "https://www.paypal.com/cgi-bin/webscr?cmd=_login-run" ));
		}

		private string Cmd
		{
			get
			{
				HTMLInputElement cmdInput = (HTMLInputElement)this.GetElementByName ( "cmd", typeof ( HTMLInputElement ));
				if ( cmdInput == null )
				{
					return string.Empty;
				}
				else
				{
					return cmdInput.value;
				}
			}
		}

		/// <summary>
		/// A null command matches any page, an empty string matches a page whose cmd is missing or
		/// empty, and any other value must equal cmd exactly.
		/// </summary>
		private bool IsCmdEquals ( string requireCommand )
		{
			if ( requireCommand == null )
			{
				return true;
			}
			else if ( requireCommand == string.Empty )
			{
				return StringUtils.IsEmpty ( this.Cmd );
			}
			else
			{
				return this.Cmd == requireCommand;
			}

		}

		protected override void PorcessDocument()
		{
			base.PorcessDocument ();
			// A page whose cmd does not fit the current step leaves the step unchanged, so reloads
			// and unrelated pages are ignored until the expected page arrives.
			if ( this.step == 0 && this.IsCmdEquals ( "_login-submit" ))
			{
				this.SetInputStringValueById ( "login_email", this.sspPayPalEntity.Email );
				this.step = 1;
			}
			else if ( this.step == 1 && this.IsCmdEquals ( "_recent-update" ))
			{
				this.Messages.Show ( "#before_update_settings" );
				this.Navigate ( 
					new Uri ( "https://www.paypal.com/uk/cgi-bin/webscr?cmd=_profile-ipn-notify-edit" ));
				this.step = 2;
			}
			else if ( this.step == 2 && this.IsCmdEquals ( "_profile-ipn-pref-submit" ))
			{
				this.SetInputCheckboxValueById ( "ipn", true );
				this.SetInputStringValueById ( "ipn_url", this.License.OrderCompleteUrl );
				this.Messages.Show ( "#after_update_settings", this.License.OrderCompleteUrl );
				this.step = 3;
			}
			else if ( this.step == 3 && this.IsCmdEquals ( "_profile-ipn-notify-edit" ))
			{
				this.step = 4;
				this.Messages.Show ( "#complete" );
				this.Finish ();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if ( this.internetConnector != null )
			{
				this.internetConnector.Dispose ();
			}
			base.Dispose (disposing);
		}
	}
}
