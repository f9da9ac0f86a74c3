/*
 * Collects imported LProduct rows and turns their events into entries in one ErrorStatistic, which
 * GetStatistics returns as text lines. Rows must be added through AddProduct so that their events
 * are wired. The collection also tracks whether any row reported an error and whether the
 * statistic raised CriticalError.
 */
using System;
using System.Collections;
using System.Drawing.Design;
using ZalmeLin.Framework;
using ZalmeLin.Framework.Binding;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.Framework.Binding.PropertyTypeBridge;


namespace ZalmeLin.ProductManagement.CsvImport
{
	public class LProductCollection: AbstractDbObjectEntity
	{
		#region Constructor
		public LProductCollection()
		{
			// Subscribed in the constructor, so the critical flag follows the statistic from the
			// first row added.
			this.statistics.CriticalError +=new EventHandler(statistics_CriticalError);
		}
		#endregion

		#region OverrideMethods
		
		protected override string RowClassName
		{
			get { return typeof(LProduct).FullName; }
		}

		#endregion

		#region ErrorProcessing

		ErrorStatistic statistics = new ErrorStatistic();
		ArrayList mustBeCreate = new ArrayList();
		public void AddProduct (LProduct product)
		{
			base.Add(product);
			product.HasErrorChanged+=new HasErrorChangedHandler(product_HasErrorChanged);
			product.MustBeCreated +=new MustBeCreatedHandler(product_MustBeCreated);
			product.ReadyToSave +=new EventHandler(product_ReadyToSave);
			product.MustBeSaveInTopCategory +=new MustBeSaveInTopCategory(product_MustBeSaveInTopCategory);
			statistics.AllRecordsCount++;
		}

		/// <summary>
		/// Any error, mandatory or not, marks the collection as having errors. A mandatory failure
		/// is recorded as a MandatoryFailedError, and any other failure as a
		/// SingleFieldFilledError.
		/// </summary>
		private void product_HasErrorChanged(object sender, HasErrorChangedEventArgs e)
		{
			hasError =true;
			if (e.IsMandatory)
			{
				MandatoryFailedError error = new MandatoryFailedError(e.PropertyName, e.ColumnName);
				statistics.AddError(error);
			}
			else
			{
				SingleFieldFilledError error = new SingleFieldFilledError (e.PropertyName, e.ColumnName);
				statistics.AddError(error);
			}
		}

		public string [] GetStatistics()
		{
			return statistics.GetStatistics();
		}
		
		private bool hasError = false;
		public bool HasError()
		{
			return hasError;
		}

		private bool hasCriticalError = false;
		private void statistics_CriticalError(object sender, EventArgs e)
		{
			hasCriticalError =true;
		}
		public bool HasCriticalerror()
		{
			return hasCriticalError;
		}

		private void product_MustBeCreated(object sender, MustBeCreatedEventArgs e)
		{
			// DictionaryEntry is a struct compared by key and value, so each property and value
			// pair is reported once. Two rows asking to create the same value for the same
			// property add one error, while a different value adds another.
			if (! this.mustBeCreate.Contains(new DictionaryEntry(e.PropertyName, e.PropertyValue)))
			{
				MustBeCreateError error = new MustBeCreateError(e.PropertyName);
				statistics.AddError(error);
				mustBeCreate.Add(new DictionaryEntry(e.PropertyName, e.PropertyValue));
			}
		}

		private void product_ReadyToSave(object sender, EventArgs e)
		{
			// Rows without errors are also recorded in the statistic, as a ReadyToSaveReport
			// entry.
			statistics.AddError(new ReadyToSaveReport());
		}

		private void product_MustBeSaveInTopCategory(object sender, SaveInTopCategoryEventArgs e)
		{
			statistics.AddError(new SaveInTopCategoryError(e.CategoryName));
		}

		#endregion
	}
}
