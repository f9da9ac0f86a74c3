/*
 * Manages the special offers list, editing each row in a modal SpecialOfferEditorTask, and
 * deleting an offer also deletes the product tied to it. The base collection bridge drives the
 * flow through the members overridden here.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.ProductManagement.SpecialOfferEditors
{
	public class SpecialOffersEditorTask : BaseCollectionBridge
	{
		/// <summary>
		/// Starts empty, and the base class reaches it only through Collection.
		/// </summary>
		private SpecialOfferCollection products = new SpecialOfferCollection();

		#region Designer

		private System.ComponentModel.Container components = null;

		public SpecialOffersEditorTask(System.ComponentModel.Container container)
		{
			container.Add(this);
			InitializeComponent();
		}

		public SpecialOffersEditorTask() { InitializeComponent(); }

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		}

		#endregion

		#region Common
		#region Designer generated code
		private void InitializeComponent()
		{
			TaskTitle = "Add and review Special Offers";
		}
		#endregion

		protected override Type RowEditorTaskType { get { return typeof(SpecialOfferEditorTask); } }
		#endregion



		#region Product collection

		protected override AbstractDbObjectEntity Collection { get { return Products; } }
		protected SpecialOfferCollection Products { get { return products; } }

		/// <summary>
		/// Resolves the row's offer first. If the base deletion returns false, the related product
		/// is left untouched.
		/// </summary>
		protected override bool DeleteRow(DataRow dataRow, bool askQuestion)
		{
			ProductListProduct offer = (ProductListProduct)GetDbRowObjectByDataRow(dataRow);
			if (!base.DeleteRow(dataRow, askQuestion)) return false;

			Product product = offer.GetRelatedProduct();
			// The product is marked deleted and then written through a reader opened on its
			// default select query with no parameters.
			using (DBReader reader = new DBReader(Catalogue.Connection, product.DefaultSelectQuery, new object[0]))
			{
				product.Delete();
				product.Write(reader);
			}
			return true;
		}

		/// <summary>
		/// For Edit, the child context carries the offer's related product; for any other action it
		/// gets null. The result is true only when the modal editor ends with OK.
		/// </summary>
		protected override bool StartRowEditorTask(IEntityEditorTask editRowTask, AbstractDbRowEntity rowEntity)
		{
			Product productOrNull = null;

			if (editRowTask.RowAction == DbRowEntityAction.Edit)
			{
				SpecialOffer offer = (SpecialOffer)rowEntity;
				productOrNull = offer.GetRelatedProduct();
			}

			return editRowTask.StartModal(CreateChildTaskContext(editRowTask, productOrNull)) == TaskResult.OK;
		}
		#endregion
	}
}
