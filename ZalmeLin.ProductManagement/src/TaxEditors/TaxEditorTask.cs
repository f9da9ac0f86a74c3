/*
 * Adapts one Tax for a row editor. SetUp opens the tax for editing and loads its regions, and the
 * public properties then read and write the tax for data binding. Value setters raise
 * TaxValueChanged, while region picks stay in a separate array until Validate copies them into the
 * tax. If saving fails because the tax has no region, the Regions tab is selected before the error
 * propagates.
 */
using System;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.ProductManagement.Exceptions;

namespace ZalmeLin.ProductManagement.TaxEditors
{
	public class TaxEditorTask : BaseRowBridge
	{
		#region Notifications
		private EventHandler mTaxValueChanged;
		public event EventHandler TaxValueChanged
		{
			add { mTaxValueChanged += value; }
			remove { mTaxValueChanged -= value; }
		}

		private EventHandler mSelectedRegionsChanged;
		public event EventHandler SelectedRegionsChanged
		{
			add { mSelectedRegionsChanged += value; }
			remove  { mSelectedRegionsChanged -= value; }
		}
		#endregion
		#region Gui Dependencies
		protected readonly int REGION_TAB_INDEX = 1;
		#endregion
		#region Logic

		/// <summary>
		/// Runs after base setup, so ObjectEditor is ready. The edit copy is cast to Tax, and
		/// listeners are told the region list is loaded.
		/// </summary>
		protected override void SetUp()
		{
			base.SetUp();
			tax = (Tax) this.ObjectEditor.BeginEditAll();
			selectedRegions = Tax.Regions;
			OnSelectedRegionsChanged();
		}

		#endregion

		private Tax tax = null;
		private Region[] selectedRegions;

		#region Properties

		#region Depenendencies

		protected Tax Tax { get { return tax; } }

		#endregion

		#region Bindings

		public int Id
		{
			get { return Tax.Id; }
			set { Tax.Id = value; }
		}
		
		public string Name
		{
			get { return Tax.Name; }
			set { Tax.Name = value; }
		}

		/// <summary>
		/// Percentage, FlatValue and TaxValue each write the tax first, then raise TaxValueChanged
		/// so listeners read the new value.
		/// </summary>
		public double Percentage
		{
			get { return Tax.Percentage; }
			set
			{ 
				Tax.Percentage = value;
				NotifyTaxValueChanged();
			}
		}

		public double FlatValue
		{
			get { return Tax.FlatValue; }
			set 
			{
				Tax.FlatValue = value;
				NotifyTaxValueChanged();
			}
		}

		public double TaxValue
		{
			get { return Tax.TaxValue; }
			set
			{
				Tax.SetTaxValue(value, Tax.IsTaxPercentage);
				NotifyTaxValueChanged();
			}
		}

		public void NotifyTaxValueChanged()
		{
			if (mTaxValueChanged != null)
				mTaxValueChanged(this, EventArgs.Empty);
		}

		public object[] AllRegions 
		{ 
			get { return Catalogue.ActiveInstance.AllRegions; } 
		}

		/// <summary>
		/// The setter copies the incoming objects into a new Region array. Any element that is not
		/// a Region makes the foreach cast throw, and a null array throws on Length.
		/// </summary>
		public object[] SelectedRegions
		{
			get { return this.selectedRegions; }
			set
			{ 
				Region[] temporaryRegions = new Region[value.Length];
				int index=0;
				foreach(Region r in value)
				{
					temporaryRegions[index] = r;
					index++;
				}
				selectedRegions = temporaryRegions;
			}
		}

		public void OnSelectedRegionsChanged()
		{
			if (mSelectedRegionsChanged != null)
				mSelectedRegionsChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Switching mode keeps the current TaxValue and re-applies it with the new percentage
		/// flag. IsTaxValueFlat is the same switch inverted.
		/// </summary>
		public bool IsTaxValuePercentage
		{
			get { return Tax.IsTaxPercentage; }
			set { Tax.SetTaxValue(Tax.TaxValue, value); }
		}

		public bool IsTaxValueFlat
		{
			get { return !Tax.IsTaxPercentage; }
			set { Tax.SetTaxValue(Tax.TaxValue, !value); }
		}
		#endregion

		/// <summary>
		/// Regions chosen in the editor reach the tax only here, before base validation runs.
		/// </summary>
		public override void Validate()
		{
			Tax.Regions = selectedRegions;
			base.Validate ();
		}

		/// <summary>
		/// The exception is rethrown after the tab switch, so callers still see the save failure.
		/// </summary>
		protected override void SaveChangesToDb()
		{
			try
			{
				base.SaveChangesToDb();
			}
			catch(TaxMustHaveRegionException)
			{
				SelectedTabIndex = REGION_TAB_INDEX;
				throw;
			}
		}
		#region Used by GUI

		public void BrowseRegions()
		{
			SelectedTabIndex = 1; // Regions tab
		}

		#endregion
		#endregion
	}
}
