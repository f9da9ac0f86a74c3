/*
 * Configuration entity for a secure service provider. It holds two email strings, names
 * SSPPayPalEditorTask as the editor task type for the base class and reports a sort order of 0.
 */
using System;
using ZalmeLin.Framework;
using ZalmeLin.ProductManagement.SecureServiceProviders;

namespace ZalmeLin.ProductManagement
{
	/// <summary>
	/// Summary description for SSPPayPal.
	/// </summary>
	public class SSPPayPalEntity : AbstractSspConfigurationEntity
	{
		private string	email;
		private string	configuredEmail;

		public SSPPayPalEntity()
		{
			
		}

		public string Email 
		{
			get 
			{
				return email;
			}
			set 
			{
				email = value;
			}
		}

		public string ConfiguredEmail 
		{
			get 
			{
				return configuredEmail;
			}
			set 
			{
				configuredEmail = value;
			}
		}

		/// <summary>
		/// Tells the base class which editor task type edits this configuration.
		/// </summary>
		public override Type EditorTaskType
		{
			get 
			{
				return typeof(SSPPayPalEditorTask);
			}
		}

		public override int SortOrder
		{
			get 
			{
				return 0;
			}
		}
	}
}
