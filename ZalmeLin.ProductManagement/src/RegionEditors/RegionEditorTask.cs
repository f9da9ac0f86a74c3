/*
 * Edits one Region for a row bridge. SetUp starts the edit with BeginEditAll, copies the region's
 * countries into a local buffer and raises SelectedCountriesChanged. The bound Id, Name and Strict
 * properties write straight to the region. SelectedCountries only changes the buffer, which
 * Validate copies into the region before base validation runs. If saving throws
 * RegionMustHaveCountryException, the country tab is selected and the exception is rethrown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using NLog;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.Syncronization;
using ZalmeLin.ProductManagement;
using ZalmeLin.ProductManagement.RegionEditors;
using ZalmeLin.ProductManagement.Exceptions;

namespace ZalmeLin.ProductManagement.RegionEditors
{
	public class RegionEditorTask : BaseRowBridge
	{
		protected readonly int COUNTRY_TAB_INDEX = 1;

		/// <summary>
		/// Starts as an empty array rather than null, so binding before SetUp sees zero countries.
		/// </summary>
		protected Country[] selectedCountries = new Country[0];
		public event EventHandler SelectedCountriesChanged;
		
		#region Region
		private Region region = null;
		protected override void SetUp()
		{
			base.SetUp();
			// The region must be assigned here, because the next line reads it through Region.
			this.region = (Region)ObjectEditor.BeginEditAll();
			this.selectedCountries = this.Region.Countries;
			OnSelectedCountriesChanged();
		}

		protected Region Region
		{
			get { return region; }
		}
		#endregion
		
		#region RegionBridge Datas Representation
		// properties for bind purpose
		public int Id
		{
			set { this.Region.Id = value; }
			get { return this.Region.Id; }
		}
		
		public string Name
		{
			set { this.Region.Name = value; }
			get { return this.Region.Name; }
		}
		
		public bool Strict
		{
			set { this.Region.Strict = value; }
			get { return this.Region.Strict; }
		}

		public object[] AllCountries
		{
			get {
				return this.Region.AvaliableCountry; }
		}
		
		public object[] SelectedCountries
		{
			get
			{
				return this.selectedCountries;
			}
			set
			{
				// Each element is cast to Country, so any other element type throws. This setter
				// does not raise SelectedCountriesChanged.
				Country[] tmp = new Country[value.Length];
				int i = 0;
				foreach (Country item in value) {
					tmp[i] = item;
					i++;
				}
				this.selectedCountries = tmp;
			}
		}
		
		public void OnSelectedCountriesChanged()
		{
			if(SelectedCountriesChanged!=null) SelectedCountriesChanged(this, new EventArgs());
		}
		#endregion

		protected override void SaveChangesToDb()
		{
			try
			{
				base.SaveChangesToDb();
			}
			catch ( RegionMustHaveCountryException )
			{
				// focus on the country tab
				this.SelectedTabIndex = COUNTRY_TAB_INDEX;
				// The rethrow keeps the save failing for the caller after the tab is switched.
				throw;
			}
		}

		public override void Validate()
		{
			// This must come before base.Validate so that validation sees the edited country list
			// and not the one loaded in SetUp.
			this.Region.Countries = this.selectedCountries;
			
			base.Validate();
		}
		
		public void BrowseCountries()
		{
			// Uses the literal 1, the same tab as COUNTRY_TAB_INDEX.
			SelectedTabIndex = 1;
		}
	}
}
