using System;
using System.ComponentModel;

using ZalmeLin.Framework.EditFlow;
using ZalmeLin.ProductManagement.CatalogueEditor;

namespace ZalmeLin.ProductManagement
{
	/// <summary>
	/// A task that works on the product catalogue: it finds the catalogue once it is set up, and
	/// becomes out of date whenever the catalogue reports a change.
	/// </summary>
	public class CatalogueTask : Task
	{
		private Catalogue catalogue = null;

		#region Constructors

		public CatalogueTask()
		{
		}

		public CatalogueTask(IContainer container)
		{
			container.Add(this);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && catalogue != null)
			{
				catalogue.CatalogueChanged -= new EventHandler(catalogue_CatalogueChanged);
				catalogue = null;
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Catalogue

		/// <summary>
		/// The catalogue this task works on.
		/// </summary>
		public Catalogue Catalogue
		{
			get
			{
				if (catalogue == null)
				{
					return FindCatalogue();
				}
				return catalogue;
			}
		}

		/// <summary>
		/// Finds the catalogue of the nearest catalogue editor among the parent tasks, else the
		/// active catalogue.
		/// </summary>
		protected virtual Catalogue FindCatalogue()
		{
			for (ITask task = Context.ParentTask; task != null; task = task.Context.ParentTask)
			{
				if (task is CatalogueEditorTask)
				{
					return ((CatalogueEditorTask)task).Catalogue;
				}
			}
			return Catalogue.ActiveInstance;
		}

		protected override void SetUp()
		{
			base.SetUp();
			catalogue = FindCatalogue();
			if (catalogue != null)
			{
				catalogue.CatalogueChanged += new EventHandler(catalogue_CatalogueChanged);
			}
		}

		private void catalogue_CatalogueChanged(object sender, EventArgs e)
		{
			OutOfDate();
		}

		#endregion
	}
}
