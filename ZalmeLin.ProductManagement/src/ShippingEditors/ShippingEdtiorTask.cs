/*
 * Edits one shipping record. SetUp begins an edit on the object editor's entity and loads its
 * regions, taxes and detail rows into local state. Range edits change only currentDetails, a list
 * of ShippingDetail whose Value is a range's high bound and whose Cost is its price.
 * GenerateRangesUiByModel rebuilds the deliveryRanges table from that list after each change.
 * Validate copies the chosen regions and taxes back into the entity before the checks run. Commit
 * writes the details back, and SaveChangesToDb links a newly inserted shipping to every product
 * that lacks it.
 */
#region Using directives

using System;
using System.Collections;
using System.Windows.Forms; 
using ZalmeLin.Framework;
using ZalmeLin.ProductManagement.Exceptions;

#endregion

namespace ZalmeLin.ProductManagement.ShippingEditors
{
public class ShippingEdtiorTask : BaseRowBridge
{
	protected override void SetUp()
	{
		base.SetUp ();
		// The edited entity is cached in the shipping field; every wrapper property below reads
		// and writes through it.
		shipping = (Shipping) ObjectEditor.BeginEditAll() ;
		// A record counts as new while its name is an empty string, and a new record starts with
		// every region selected.
		selectedRegions = IsNewRecord ? (Region[])AllRegions : Shipping.Regions;
		OnSelectedRegionsChanged ();
		selectedTaxes = Shipping.Taxes;
		OnSelectedTaxesChanged ();

		// A fresh copy of the detail rows replaces the list in any case; for a new shipping, a
		// list kept from an earlier SetUp is emptied first.
		if (Shipping.Status == EntityStatus.New && currentDetails != null)
		{			
			currentDetails.Clear();			
		}	
		
		currentDetails = new ArrayList(Shipping.Details.Rows);
		GenerateRangesUiByModel ();
		// This also sets ObjectEditor.ChangedExplicit, so just opening the editor flags it as
		// changed.
		NotifyDeliveryRangesChanged();
	}

	protected Shipping Shipping {
		get {
			return shipping ;
		}
	}	
	
	#region Name
	public string Name {
		get {
			return this.Shipping.Name ;
		}
		set {
			this.Shipping.Name = value ;
		}
	}	
	#endregion

	#region Id
	public int Id {
		get {
			return this.Shipping.Id ;
		}
		set{
			this.Shipping.Id=value;
		}
	}
	#endregion	

	#region BaseCostAvaliable
	public bool BaseCostAvaliable {
		get {
			return this.Shipping.BaseCostAvaliable ;
		}
	}
	#endregion

	#region RangesAvaliable
	public bool RangesAvaliable {
		get {
			return this.Shipping.RangesAvaliable;
		}
	}
	#endregion
		
	#region RangeSelected
	public bool RangeSelected {
		get {
			return SelectedRange != null;
		}
	}
	#endregion	

	#region ShippingType
	public object ShippingType {
		get {
			return this.Shipping.Type;
		}
		set {
			// The comparison is made before the assignment, because after it old and new would
			// always be equal.
			bool shippingTypeChanged = !this.Shipping.Type.Equals((ShippingType)value);
			this.Shipping.Type = (ShippingType)value;
			if (shippingTypeChanged)
			{
				currentDetails.Clear();
				// A changed type drops the user's ranges and loads Shipping.DefaultDetails in
				// their place. The table is then rebuilt and listeners are notified before
				// ForseModelToPage runs.
				currentDetails = new ArrayList(Shipping.DefaultDetails.Rows);
				GenerateRangesUiByModel ();
				NotifyDeliveryRangesChanged();
				NotifyRangeSelectedChanged();
	
				ForseModelToPage ();
			}
		}

	}

	private int ShippingTypeId {
		get {
			// Unboxes the current type for DeliveryRangeDialog, which receives its Id.
			return ((ShippingType)ShippingType).Id;
		}
	}
	

	public object[] AllShippingType {
		get {
			return Catalogue.ActiveInstance.AllShippingTypes ;
		}
	}
	#endregion
		
	#region FreeOverAmountPrice
	public double FreeOverAmountPrice {
		get {
			return this.Shipping.FreeOverAmountPrice;
		}
		set {
			this.Shipping.FreeOverAmountPrice = value ;
		}
	}

	public bool FreeOverAmountPriceAvailable {
		get {			
			// Availability is not stored separately; it is derived from the amount. For example,
			// an amount of 15 reads as true.
			return this.Shipping.FreeOverAmountPrice > 0 ;
		}
		set {
			// Returns early when nothing changes, so the two events fire only on a real switch.
			// Setting true while the amount is 15 keeps 15.
			if (FreeOverAmountPriceAvailable == value)
				return ;
			
			// Switching on stores 1 and switching off stores 0, so any earlier amount is lost
			// either way.
			this.Shipping.FreeOverAmountPrice = value ? 1:0;

			NotifyFreeOverAmountPriceChanged();
			NotifyFreeOverAmountPriceAvailableChanged();
		}
	}
	#endregion

	#region BaseCost
	public double BaseCost {
		get {
			return this.Shipping.BaseCost;
		}
		set {
			this.Shipping.BaseCost = value ;
		}
	}
	#endregion	

	#region PerItemCost
	public double PerItemCost {
		get {
			return this.Shipping.PerItemCost;
		}
		set {
			this.Shipping.PerItemCost = value ;
		}
	}
	#endregion	

	#region AllRegions
	public object[] AllRegions {
		get {
			return Catalogue.ActiveInstance.AllRegions ;
		}
	}		
	#endregion

	#region AvaliableTaxes
	public object[] AvaliableTaxes {
		get{
			return this.Shipping.AvailableTaxes;
		}
	}
	#endregion

	#region IsNewRecord
	public bool IsNewRecord {
		get{
			// A null name is not equal to string.Empty, so it does not count as new.
			return Name==string.Empty;
		}
	}		
	#endregion

	#region SelectedRegions
	public object[] SelectedRegions {
		get{
			if (IsNewRecord)
			{
				// For a new record, each read refreshes selectedRegions with a copy of all regions
				// and returns AllRegions itself.
				selectedRegions = new Region[AllRegions.Length];
				AllRegions.CopyTo (selectedRegions, 0);
			}

			if (IsNewRecord) 
				return AllRegions;
			else 
				return selectedRegions;
		}
		set{
			// Copies the incoming object[] into a typed Region[]. An element that is not a Region
			// throws InvalidCastException in the foreach.
			Region[] tempRegions = new Region[value.Length];
			int i = 0;
			foreach (Region item in value)
			{
				tempRegions[i] = item;
				i++;
			}
			
			selectedRegions = tempRegions;
		}
	}
	public void OnSelectedRegionsChanged () {
		if (SelectedRegionsChanged != null)
			SelectedRegionsChanged (this, EventArgs.Empty);
	}
	public event EventHandler SelectedRegionsChanged 	;
	#endregion

	#region SelectedTaxes
	public object[] SelectedTaxes {
		get{
			return selectedTaxes ;
		}
		set{
			// Same typed copy as SelectedRegions, but for Tax.
			Tax[] tempTaxes = new Tax[value.Length];
			int i = 0;
			foreach (Tax item in value)
			{
				tempTaxes[i] = item;
				i++;
			}
			
			selectedTaxes = tempTaxes;
		}
	}
	public void OnSelectedTaxesChanged () {
		if (SelectedTaxesChanged != null)
			SelectedTaxesChanged (this, EventArgs.Empty);
	}
	public event EventHandler SelectedTaxesChanged 	;
	#endregion

	public event EventHandler RangesAvaliableChanged 	;
	public event EventHandler RangeSelectedChanged 		;
	public event EventHandler BaseCostAvaliableChanged 	;
	public event EventHandler BaseCostChanged			;
	public event EventHandler PerItemCostChanged		;
	public event EventHandler FreeOverAmountPriceChanged;
	public event EventHandler FreeOverAmountPriceAvailableChanged;
	public event EventHandler DeliveryRangesChanged		;
	public event EventHandler SelectedRangeChanged		;



	#region OnCommit
	protected override void SaveChangesToDb ()
	{
		try 
		{
			base.SaveChangesToDb ();
			// This runs after the base save, with the Id held at that point. The insert adds
			// ProductShipping rows only for products that do not have one, so running it again
			// adds nothing.
			if (RowAction == DbRowEntityAction.Insert)
				Catalogue.Connection.ExecuteCommand (string.Format (SQL_ADD_NEW_SHIPPING_TO_ALL_PRODUCT, Shipping.Id));
		}
		catch (ShippingMustHaveRegionException)
		{
			// Switches the page to the regions tab before rethrowing, so the user sees where the
			// missing region must be chosen.
			SelectedTabIndex = REGION_TAB_INDEX ;
			throw ;
		}
	}	

	public override void Validate ()
	{
		// Copied first, so the checks below and base.Validate see the user's current region and
		// tax choices.
		this.Shipping.Regions = selectedRegions ;
		this.Shipping.Taxes = selectedTaxes ;

		CommonConstraints.ValidateString(Shipping, "Name", Shipping.Name, CommonConstraints.ShippingNameLengthMax);
		CommonConstraints.ValidateRangeDouble(Shipping, "Base Cost", Shipping.BaseCost, 0, CommonConstraints.PriceMax);
		CommonConstraints.ValidateRangeDouble(Shipping, "Cost Per Product", Shipping.PerItemCost, 0, CommonConstraints.PriceMax);		
		CommonConstraints.ValidateRangeDouble(Shipping, "Free Over Amount Price", Shipping.FreeOverAmountPrice, 0, CommonConstraints.PriceMax);
		
		base.Validate ();
	}	
	#endregion

	#region add update delete Range
	public void AddRange ()
	{
		// The row is created from the table but never added to it; it only carries the dialog's
		// values.
		DeliveryChargeRangeDataset.DeliveryChangeRangeRow newRange = deliveryRanges.NewDeliveryChangeRangeRow();
		DeliveryRangeDialog rangeDialog = new DeliveryRangeDialog(true, ShippingTypeId);
		if (DialogResult.OK != rangeDialog.ShowDialogUnderTopFrame()) 
			return;

		// AddRangeImpl keeps only HightBound and Price, so the low bound entered here is replaced
		// when the table is rebuilt.
		newRange.LowBound =  rangeDialog.LowBound ;
		newRange.HightBound = rangeDialog.HightBound ;
		newRange.Price = rangeDialog.Price ;

		// High bounds are unique keys, and an exact double match counts as a duplicate.
		if (FindRange (rangeDialog.HightBound) != null) 
			throw new PlannedException (ResourceMgr.GetRS (this.GetType(), "range_already_exists"));

		AddRangeImpl (newRange);
		GenerateRangesUiByModel ();
		NotifyDeliveryRangesChanged ();
		
		// Looked up again because the rebuild creates new row objects; the detached row would not
		// be found in the table.
		newRange = FindRange (newRange.HightBound);
		SelectedRange = newRange;
		NotifyRangeSelectedChanged ();
	}

	public void EditRange ()
	{		
		if (SelectedRange == null)
			return ;
		
		DeliveryChargeRangeDataset.DeliveryChangeRangeRow editedRange = deliveryRanges.NewDeliveryChangeRangeRow();
		// Works on a detached copy, so a cancelled dialog leaves the selected row untouched.
		editedRange.ItemArray = (object[])SelectedRange.ItemArray.Clone();

		DeliveryRangeDialog rangeDialog = new DeliveryRangeDialog(false, ShippingTypeId);
		rangeDialog.HightBound = editedRange.HightBound ;
		rangeDialog.LowBound = editedRange.LowBound ;
		rangeDialog.Price = editedRange.Price ;

		if (DialogResult.OK != rangeDialog.ShowDialogUnderTopFrame()) 
			return;
	
		editedRange.LowBound =  rangeDialog.LowBound ;
		editedRange.HightBound = rangeDialog.HightBound ;
		editedRange.Price = rangeDialog.Price ;

		// A duplicate is refused unless it is the row's own unchanged high bound.
		if (FindRange (rangeDialog.HightBound) != null && rangeDialog.HightBound != SelectedRange.HightBound) 
			throw new PlannedException (ResourceMgr.GetRS (this.GetType(), "range_already_exists"));
		
		// An edit is a delete plus an add, and the high bound is the matching key between the
		// table and currentDetails.
		DeleteRangeImpl (SelectedRange);
		AddRangeImpl (editedRange);
		GenerateRangesUiByModel ();
		NotifyDeliveryRangesChanged ();

		editedRange = FindRange (editedRange.HightBound);
		SelectedRange = editedRange;
		NotifyRangeSelectedChanged ();
	}

	private DeliveryChargeRangeDataset.DeliveryChangeRangeRow FindRange (double hightBound)
	{
		foreach (DeliveryChargeRangeDataset.DeliveryChangeRangeRow row in deliveryRanges)
		{
			// Exact floating-point equality; the first match wins.
			if (row.HightBound == hightBound)
				return row;
		}
		return null ;
	}	

	public void DeleteRange ()
	{ 
		if (SelectedRange == null)
			return ;

		DeleteRangeImpl (SelectedRange);
		// After the rebuild, the first remaining row is selected again if the table has any rows.
		GenerateRangesUiByModel ();
		NotifyDeliveryRangesChanged ();
		NotifyRangeSelectedChanged ();
	}

	private void AddRangeImpl (DeliveryChargeRangeDataset.DeliveryChangeRangeRow newRange)
	{
		ShippingDetail newDetail = new ShippingDetail();

		newDetail.Value = newRange.HightBound ;
		newDetail.Cost = newRange.Price ;

		currentDetails.Add (newDetail);
	}

	private void DeleteRangeImpl (DeliveryChargeRangeDataset.DeliveryChangeRangeRow removedRange)
	{
		for (int i = 0; i < currentDetails.Count; i++)
		{
			// A detail matches a range by comparing its Value with the range's high bound.
			if (((ShippingDetail)currentDetails[i]).Value == removedRange.HightBound) 
				currentDetails.RemoveAt(i);			
		}
	}

	protected readonly string SQL_ADD_NEW_SHIPPING_TO_ALL_PRODUCT =
		@"
				insert into ProductShipping 
							(ProductId, ShippingId)
							select 
								p.Id, 
								{0}
							from Product p 
							where not exists (select 1 
												from ProductShipping ps 
												where ps.ProductId = p.Id 
												and ps.ShippingId={0})
			 ";

	private void GenerateRangesUiByModel ()
	{
		// Sorting uses ShippingDetail's own comparison, and each row's low bound is the previous
		// row's high bound. For details with Values 10, 25 and 50 in that order, the rows are
		// 0–10, 10–25 and 25–50.
		currentDetails.Sort();		
		double lastHighBound = 0;

		// creating row
		deliveryRanges = new DeliveryChargeRangeDataset.DeliveryChangeRangeDataTable();					
		// If the shipping has no ranges available, the table stays empty and currentDetails is
		// left as it is.
		if (RangesAvaliable)
		{
			foreach (ShippingDetail detail in currentDetails)
			{
				DeliveryChargeRangeDataset.DeliveryChangeRangeRow row = deliveryRanges.NewDeliveryChangeRangeRow();
				row.LowBound = lastHighBound; 
				row.HightBound = detail.Value;
				row.Price = detail.Cost;
				lastHighBound = detail.Value;
				deliveryRanges.AddDeliveryChangeRangeRow (row);
			}

			// Assigning through the property raises SelectedRangeChanged.
			if (deliveryRanges.Rows.Count > 0) 
				SelectedRange = deliveryRanges[0] ;

		}

		// Clears a selection that would point into the replaced table.
		if (deliveryRanges.Count == 0 && SelectedRange != null)
		{
			SelectedRange = null ;
			NotifySelectedRangeChanged ();
		}
	}

	private void GenerateRangesModelByUi ()
	{	
		ShippingDetailCollection shippingDetails = new ShippingDetailCollection();
		foreach (ShippingDetail row in currentDetails)
		{
			// Each detail is stamped with the current shipping Id before being handed to
			// UpdateDetails.
			row.ShippingId = Shipping.Id; 
			shippingDetails.Add (row);
		}

		Shipping.UpdateDetails (shippingDetails);
	}

	#endregion add update delete Range

	#region SelectedRow
	public DeliveryChargeRangeDataset.DeliveryChangeRangeRow SelectedRange {
		get {
			return selectedRange ;
		}
		set {
			// Raises the event on every assignment, even when the value is the same.
			this.selectedRange = value ;
			NotifySelectedRangeChanged ();
		}
	}

	protected virtual void OnSelectedRangeChanged (EventArgs e) 
	{
		if(SelectedRangeChanged != null)
			SelectedRangeChanged (this, e) ;
	}

	protected void NotifySelectedRangeChanged ()
	{
		OnSelectedRangeChanged (EventArgs.Empty);
	}
	#endregion

	#region DeliveryRanges
	public DeliveryChargeRangeDataset.DeliveryChangeRangeDataTable DeliveryRanges {
		get {
			return this.deliveryRanges ;
		}
	}

	protected virtual void OnDeliveryRangesChanged (EventArgs e) 
	{
		if(DeliveryRangesChanged != null)
			DeliveryRangesChanged (this, e) ;
	}

	protected void NotifyDeliveryRangesChanged ()
	{
		// Every range change flags the editor explicitly before listeners run.
		ObjectEditor.ChangedExplicit = true ;
		OnDeliveryRangesChanged (EventArgs.Empty);
	}
	#endregion
	



	protected override void Commit() 
	{
		// Must run before base.Commit, so that range edits held in currentDetails reach the entity
		// being committed.
		GenerateRangesModelByUi ();
		base.Commit ();
	}

	protected virtual void OnRangesAvaliableChanged (EventArgs e) 
	{
		if(RangesAvaliableChanged != null)
			RangesAvaliableChanged (this, e) ;
	}
	
	protected virtual void OnRangeSelectedChanged (EventArgs e) 
	{
		if(RangeSelectedChanged != null)
			RangeSelectedChanged (this, e) ;
	}

	protected void NotifyRangesAvaliableChanged ()
	{
		OnRangesAvaliableChanged (EventArgs.Empty);
	}

	protected void NotifyRangeSelectedChanged ()
	{
		OnRangeSelectedChanged (EventArgs.Empty);
	}
	protected virtual void OnBaseCostAvaliableChanged (EventArgs e) 
	{
		if(BaseCostAvaliableChanged != null)
			BaseCostAvaliableChanged (this, e) ;
	}

	protected void NotifyBaseCostAvaliableChanged ()
	{
		OnBaseCostAvaliableChanged (EventArgs.Empty);
	}

	protected virtual void OnBaseCostChanged (EventArgs e) 
	{
		if(BaseCostChanged != null)
			BaseCostChanged (this, e) ;
	}

	protected virtual void NotifyPerItemCostChanged () 
	{
		if(PerItemCostChanged != null)
			PerItemCostChanged (this, EventArgs.Empty) ;
	}	

	protected void NotifyBaseCostChanged ()
	{
		OnBaseCostChanged (EventArgs.Empty);
	}

	protected void NotifyFreeOverAmountPriceChanged ()
	{
		OnFreeOverAmountPriceChanged(EventArgs.Empty);
	}

	protected virtual void OnFreeOverAmountPriceChanged (EventArgs e) 
	{
		if(FreeOverAmountPriceChanged != null)
			FreeOverAmountPriceChanged (this, e) ;
	}

	protected virtual void OnFreeOverAmountPriceAvailableChanged (EventArgs e) 
	{
		if(FreeOverAmountPriceAvailableChanged != null)
			FreeOverAmountPriceAvailableChanged (this, e) ;
	}

	protected void NotifyFreeOverAmountPriceAvailableChanged ()
	{
		OnFreeOverAmountPriceAvailableChanged(EventArgs.Empty);
	}

	/// <summary>
	/// Tab 1 holds regions and tab 2 holds taxes, as used by BrowseRegions, BrowseTaxes and the
	/// region error path.
	/// </summary>
	protected readonly int REGION_TAB_INDEX = 1 ;
	public void BrowseRegions ()
	{
		SelectedTabIndex = REGION_TAB_INDEX ;
	}

	public void BrowseTaxes ()
	{
		SelectedTabIndex = 2 ;
	}


#region field
	private Shipping shipping = null ;
	protected Region[] selectedRegions ;
	protected Tax[] selectedTaxes;
	#region range
		
	DeliveryChargeRangeDataset.DeliveryChangeRangeRow  selectedRange = null ;
	DeliveryChargeRangeDataset.DeliveryChangeRangeDataTable deliveryRanges ;	
	/// <summary>
	/// The working list of ShippingDetail items. deliveryRanges is only a view rebuilt from it.
	/// </summary>
	ArrayList currentDetails ;
	#endregion
#endregion
} 

} // namespace ZalmeLin.ProductManagement.ShippingEditors
