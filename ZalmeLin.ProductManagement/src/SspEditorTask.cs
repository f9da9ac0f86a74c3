/*
 * Opens a secure service provider for editing and builds its configuration entity, and on commit
 * applies that entity back to the provider. Name and URL pass straight through to the edited
 * provider.
 */
using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.ProductManagement
{
	/// <summary>
	/// Summary description for SspEditorTask.
	/// </summary>
	public class SspEditorTask : CatalogueTask
	{
		public SspEditorTask()
		{
		}

		protected override void SetUp ()
		{
			base.SetUp ();
			// Name and URL read the provider set here, so they fail if used before SetUp has run.
			this.secureServiceProvider = (SecureServiceProvider)this.ObjectEditor.BeginEditAll ();
			this.configurationEntity = this.secureServiceProvider.CreateteConfigurationEntity (true);
		}

		protected override void Commit ()
		{
			base.Commit ();
			// Runs after base Commit, so the configuration is applied only once the base commit
			// has returned without throwing.
			this.secureServiceProvider.ApplyConfiguration ( this.configurationEntity);
		}

		private SecureServiceProvider secureServiceProvider = null;
		private AbstractSspConfigurationEntity configurationEntity = null;

		public SecureServiceProvider SecureServiceProvider
		{
			get
			{
				return this.secureServiceProvider;
			}
		}

		public AbstractSspConfigurationEntity ConfigurationEntity
		{
			get
			{
				return this.configurationEntity;
			}
		}

		public void GoToProviderSite()
		{
			ExplorerUtils.NavigateToWithCheckConnection ( "http://" + this.URL + "/" );
		}

		public string Name
		{
			set
			{
				this.SecureServiceProvider.Name = value;
			}

			get
			{
				return this.SecureServiceProvider.Name;
			}
		}

		public string URL
		{
			set
			{
				this.SecureServiceProvider.URL = value;
			}

			get
			{
				return this.SecureServiceProvider.URL;
			}
		}
	}
}
