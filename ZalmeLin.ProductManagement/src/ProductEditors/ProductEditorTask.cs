/*
 * Wraps a Product for editing. Its properties read and write the product and raise change events
 * so that bound controls can refresh. SetUp takes the edit copy from ObjectEditor and loads
 * options and images into local arrays. Options, images, shippings and the stock-monitoring mode
 * are edited through this task. SaveChangesToDb writes the local option and image arrays, plus the
 * taxes, back to the product. It then checks with the user about ShowOnWeb on related component
 * products, and only after that calls the base save. Option order is a 1-based ListOrder that is
 * kept in step with each option's position in the local array.
 */
using System;
using System.Drawing;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Collections;

using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.Framework.Gui;

using ZalmeLin.ProductManagement.ProductOptions;
using ZalmeLin.ProductManagement.ProductTaxesEditor;
using ZalmeLin.ProductManagement.ProductMediaContentEditor;


namespace ZalmeLin.ProductManagement.ProductEditors {
  /// Task, hosting editor for Product 
  public class ProductEditorTask: ZalmeLin.ProductManagement.Common.EntityWithNameIdAndImagesEditorTask {

    #region  images change events
    
    //--------------------------------------
    
    /// event, raised when availability of option operations changed
    public event EventHandler OptionOperationsAllowedChanged;
    
    /// event, raised when selected shippings changed
    public event EventHandler SelectedShippingsChanged;
    
    /// delegate, implementing an event when options collection changed
    public event EventHandler OptionsChanged;
    
    /// event,  repesenting a call when images collection changed
    public event EventHandler ImagesChanged;
    
    /// delegate, implementing an event when selected image changed
    public event EventHandler SelectedImageChanged;
    
    /// event,  repesenting a call when selected image picture changed
    public event EventHandler SelectedImagePictureChanged;

    
    /// delegate, implementing an event when available image sizes changed
    public event EventHandler AvailableImageSizesChanged;
    
    /// delegate, implementing an event when selected image sizes changed
    public event EventHandler SelectedImageImageSizeChanged;
    
    /// delegate, implementing an event when min quantity changed
    public event EventHandler MinQuantityInStockChanged;
    
    /// delegate, implementing an event when is monitored item changed
    public event EventHandler StockMonitoringEnabledChanged;
    
    /// delegate, implementing an event when is use default stock monitoring changed
    public event EventHandler UseDefaultStockMonitoringChanged;
    
    /// delegate, implementing an event when product options changed
    public event EventHandler ProductOptionsChanged;
    
    /// delegate, implementing an event when selected option changed
    public event EventHandler SelectedOptionChanged;
    
    /// delegate, implementing an event when StockMonitoring Enabled Avaliable changed
    public event EventHandler StockMonitoringEnabledAvaliableChanged;
    
    /// delegate, implementing an event when MinQuantityInStock Avaliable changed
    public event EventHandler MinQuantityInStockAvaliableChanged;
    
    /// delegate, implementing an event when ShowOnWeb
    public event EventHandler ShowOnWebChanged;
    
    #endregion
    
    /// Entity, that will hold Application Images
    public IMediaOwner AttachedImagesOwner { 
      // The product being edited also serves as the owner of the media attached to it.
      get{return Product;}
    }
    
    public static readonly int FullSizeImageIndex = 0;
    public static readonly int ThumbnailImageIndex = 1;
    public static readonly int AdditionalImageIndex = 2;
    public static readonly int ImagesCount = 2;

    
    /// <summary>
    /// Holds the option type the option wizard works on; only the CurrentOptionType property reads
    /// or writes it.
    /// </summary>
    OptionTypes currentOptionType = OptionTypes.NONE;

    /// <summary>
    /// Local copy of the product's options. Reordering, adding and removing work on this array, and
    /// it is written back to the product only in SaveChangesToDb.
    /// </summary>
    private ProductOption[] options = null;

    private ProductImage[] images = null;
    private object selectedImage = null;
    /// <summary>
    /// Starts at -1; only the SelectedImageIndex setter changes it.
    /// </summary>
    private int selectedImageIndex = -1;
    
    ProductOption selectedOption = null;

    private string nameOfSelectedOption = null;
    private CategoryCollection categories = null;

    /// <summary>
    /// Counts whether oldName has been captured yet. The Name getter sets it when it first captures
    /// the name, and SaveChangesToDb resets it to zero so the next read captures the saved name
    /// again.
    /// </summary>
    private int nameChangedCount;
    
    #region Properties
    public Product Product {
      get{ return product;}
    }
    
  public int Id {
      get{ return Product.Id;}
      set{ Product.Id = value;}
    }

    /// Custom Id
    public string StockItemId {
      get{ return Product.StockItemId;}
      set{ Product.StockItemId = value;}
    }

    /// Property, representing the Name
    public string Name {
      // The first read after SetUp or after a save records the current name in oldName.
      // SaveChangesToDb compares against that value to decide whether to rename linked products.
      // Any read can trigger this capture, including IsNewRecord.
      get{ 
        if (nameChangedCount == 0)
        {
          oldName = Product.Name;
          nameChangedCount++;
        }
        return Product.Name;
      }
      set{ Product.Name = value;}
    }
     
    public object Category  {
      get{ 
        return Product.Category;
      }
      set{ 
        // The cast throws InvalidCastException if the control passes something other than a
        // Category; a null value passes through as null.
        Product.Category = (Category)value;
      }
    }
    public object[] AllCategory  {
      get{ 
        return Catalogue.ActiveInstance.AllCategories;
      }
    }
    
    public object Brand  {
      get{ 
        return Product.Brand;
      }
      set{ 
        Product.Brand = (Brand)value;
      }
    }
    public object[] AllBrand  {
      get{ 
        return Catalogue.ActiveInstance.AllBrands;
      }
    }
    
    public object MeasureUnit  {
      get{ 
        return Product.MeasureUnit;
      }
      set{ 
        Product.MeasureUnit = (MeasureUnit)value;
      }
    }
    public object[] AllMeasureUnit  {
      get{ 
        return Catalogue.ActiveInstance.AllMeasureUnits;
      }
    }
    
    public int Quantity  {
      get{ 
        return Product.Quantity;
      }
      set{ 
        Product.Quantity = value;
      }
    }
    
    public double Weight  {
      get{ 
        return Product.Weight;
      }
      set{ 
        Product.Weight = value;
      }
    }
    
    public int DeliveryTime  {
      get{ 
        return Product.DeliveryTime;
      }
      set{ 
        Product.DeliveryTime = value;
      }
    }
    
    public double Price  {
      get{ 
        return Product.Price;
      }
      set{ 
        Product.Price = value;
      }
    }
    
    public bool ShowOnWeb  {
      get{ 
        return Product.ShowOnWeb;
      }
      set{ 
        Product.ShowOnWeb = value;
        // Only ShowOnWeb raises its own change event among these simple pass-through properties.
        // The value is compared with oldStateShowOnWeb at save time to decide whether to prompt
        // about components.
        if (ShowOnWebChanged != null)
        {
          ShowOnWebChanged (this, EventArgs.Empty);
        }
      }
    }

    public bool ForSale  {
      get{ 
        return Product.ForSale;
      }
      set{ 
        Product.ForSale = value;
      }
    }
    
    public string ShortDescription  {
      get{ 
        return Product.ShortDescription;
      }
      set{ 
        Product.ShortDescription = value;
      }
    }
    
    public string FeatureDescription  {
      get{ 
        return Product.FeatureDescription;
      }
      set{ 
        Product.FeatureDescription = value;
      }
    }
    
    public int MinQuantityInStock {
      get{ 
        // While the product follows the catalogue defaults, it reports 0 and ignores its own
        // stored minimum.
        return (this.UseDefaultStockMonitoring==true) ? 0 : this.Product.MinQuantityInStock ;
      }
      set{ 
        // Writes are dropped while catalogue defaults are in use, but listeners are still notified
        // so the control snaps back to 0.
        if (this.UseDefaultStockMonitoring==false)
        {
          this.Product.MinQuantityInStock = value;
        }
        NotifyStockMonitoringChanged();
      }
    }
    
    public bool StockMonitoringEnabled {
      get{ 
        // Maps the three-state MonitoringType onto a checkbox. DefaultCatalogueSettings reads as
        // false, Monitored as true and NotMonitored as false.
        return (this.UseDefaultStockMonitoring==true) ? false : this.Product.IsMonitoredItemTyped == Product.MonitoringType.Monitored;
      }
      set{ 
        if (this.UseDefaultStockMonitoring==false)
        {
          this.Product.IsMonitoredItemTyped = value ? Product.MonitoringType.Monitored : Product.MonitoringType.NotMonitored;
        }
        NotifyStockMonitoringChanged();
      }
    }
    
    public bool UseDefaultStockMonitoring {
      get{ 
        // Default mode is itself one of the MonitoringType values, so choosing defaults overwrites
        // any explicit Monitored or NotMonitored setting.
        return this.Product.IsMonitoredItemTyped == Product.MonitoringType.DefaultCatalogueSettings;
      }
      set{ 
        if (value == true)
        {
          this.Product.IsMonitoredItemTyped = Product.MonitoringType.DefaultCatalogueSettings;
        }
        // When leaving default mode, the type is set to NotMonitored first. Until it changes, the
        // two nested setters below would see default mode and ignore their values. Each nested
        // setter also calls NotifyStockMonitoringChanged, so switching off defaults raises the
        // whole set of events three times. Setting false while already out of default mode changes
        // nothing but still notifies.
        if ((this.UseDefaultStockMonitoring==true) && (value==false)) {
          this.Product.IsMonitoredItemTyped = Product.MonitoringType.NotMonitored;
          MinQuantityInStock = 0;
          StockMonitoringEnabled = false;
        }
        
        NotifyStockMonitoringChanged();
      }
    }
    
    /// <summary>
    /// Raises all five stock-related events together. Each of the values they describe depends on
    /// IsMonitoredItemTyped, so any one change can alter all of them.
    /// </summary>
    private void NotifyStockMonitoringChanged()
    {
          if (MinQuantityInStockChanged != null)
          {
            MinQuantityInStockChanged (this, EventArgs.Empty);
          }
          if (StockMonitoringEnabledChanged != null)
          {
            StockMonitoringEnabledChanged (this, EventArgs.Empty);
          }
          if (UseDefaultStockMonitoringChanged != null)
          {
            UseDefaultStockMonitoringChanged (this, EventArgs.Empty);
          }
          if (StockMonitoringEnabledAvaliableChanged != null)
          {
            StockMonitoringEnabledAvaliableChanged (this, EventArgs.Empty);
          }
          if (MinQuantityInStockAvaliableChanged != null)
          {
            MinQuantityInStockAvaliableChanged (this, EventArgs.Empty);
          }
    }
    
    public bool MinQuantityInStockAvaliable {
      get{ 
        // The minimum quantity can be edited only with the product's own settings in use and
        // monitoring switched on.
        return (this.UseDefaultStockMonitoring==false && this.StockMonitoringEnabled==true) ;
      }
    }
    
    public bool StockMonitoringEnabledAvaliable {
      get{ 
        return (this.UseDefaultStockMonitoring==false) ;
      }
    }

    public object[] AvaliableTaxes {
      get{ 
        return  Product.AvailableTaxes;
      }
    }

    public bool IsNewRecord 
    {
      // A product counts as new when its name is empty. Because this goes through the Name getter,
      // the first call may also capture oldName.
      get { return this.Name == String.Empty;}
    }
    
    public object[] AvaliableShippings {
      get{ 
        return  Product.AvailableShippings;
      }
    }
    
    public object[] AllShippings {
      get{ 
        return  Catalogue.ActiveInstance.AllShippings;
      }
    }
    
    public object[] SelectedShippings {
      get{ return selectedShippings; }
      set{ 
        
        // Copies the bound values into a typed Shipping array. An element that is not a Shipping
        // throws InvalidCastException in the foreach.
        Shipping[] avaliableShippings  = new Shipping[value.Length];
        int i = 0;
        foreach (Shipping shipping in value)
        {
          avaliableShippings[i] = shipping;
          i++;
        }
        this.selectedShippings = avaliableShippings;
      }
    }
    private Shipping[] selectedShippings;
    
    public string NameOfSelectedOption  
    {
      get{ 
        return this.nameOfSelectedOption;
      }
      set{ 
        this.nameOfSelectedOption = value;
        // There is no break, so if several options share the name, the last match becomes
        // selected. If nothing matches, the current selection is left as it was.
        foreach (ProductOption po in this.Options)
        {
          if (po.Name.Equals(nameOfSelectedOption))
          {
            this.SelectedOption = po;
          }
        }
      }
    }

    #endregion
    private DataTable dataTable = new DataTable();
    
    /// <summary>
    /// Name captured on the first Name read and used by SaveChangesToDb to detect a rename.
    /// </summary>
    string oldName = String.Empty;

    // Property, holding entity being edited
    private Product product = null;

    // list of taxes
    private ProductOverrideTaxListTask productOverrideTaxListTask = new ProductOverrideTaxListTask();
    
    // list of Product Media Objects
    private ProductMediaContentEditorTask productMediaContentEditorTask = new ProductMediaContentEditorTask();

    /// default CTOR
    public ProductEditorTask()
    {
    }
    
    /// Setup method. Here we take Pending Modification from the DB
    protected override void SetUp() {
      base.SetUp();
      // Everything else in SetUp reads the product, so this edit copy has to be obtained first.
      product = (Product)ObjectEditor.BeginEditAll();
      options = Product.Options;
      OnOptionsChanged();
      // The first option is selected by default so the option buttons are enabled right away when
      // options exist.
      SelectedOption = options != null && options.Length > 0 ? options[0] : null;

      Images = CreateImages();
      OnImagesChanged();
      SelectedImage = Images.Length > 0 ? Images[0]: null;
      OnSelectedImageChanged();
      // Records the ShowOnWeb value at the start of editing. SaveChangesToDb prompts about
      // components only when the value differs from this.
      oldStateShowOnWeb = Product.ShowOnWeb;
      
      if (DeleteRowIfCancelled)
      {
        // When the row is removed on cancel, the custom stock id starts empty instead of showing
        // the product's current value.
        StockItemId = string.Empty;
      }
      
      // The tax list and media content child editors are attached to the same product.
      // AddPostponedChildren is given them together with the product.
      AddPostponedChildren(productOverrideTaxListTask, product);
      AddPostponedChildren(productMediaContentEditorTask, product);
    }

    ProductImage[] CreateImages() {
      ProductImageCollection productImageCollection = Product.ProductImageCollection;
      // The ArrayList is only given a starting capacity equal to the row count, and no items are
      // added before it is converted to an array.
      ArrayList arrayList = new ArrayList(productImageCollection.Rows.Count);
      return (ProductImage[])arrayList.ToArray(typeof(ProductImage));
    }
    
    public void OnSelectedShippingsChanged()
    {
        if (SelectedShippingsChanged != null)
            SelectedShippingsChanged(this, EventArgs.Empty);
    }
    
    #region Product Option
    
    public object[] Options {
      get {
        // Never returns null, so callers can read Length and enumerate without a null check.
        if (options == null) {
          return new object[0];
        }
        return options;
      }
      set {
        
        // Point occurs, where empty column being passed; 
        if (value[value.Length - 1] == null)
        {
          ArrayList tmp = new ArrayList();
          for (int i = 0; i < value.Length-1; i++)
          {
            tmp.Add(value[i]);
          }
          value = new object[tmp.Count];
          for (int i = 0; i < tmp.Count; i++)
          {
            value[i] = tmp[i];
          }
        }
        ArrayList opts = new ArrayList(value.Length);
        opts.AddRange(value);
        // ToArray(typeof(ProductOption)) throws InvalidCastException if any element is not a
        // ProductOption. The Options getter then returns this same array, so changes made to the
        // returned array change the task's options.
        options = (ProductOption[])opts.ToArray(typeof(ProductOption));
        
        NotifyProductOptionsChanged();
        
        if (OptionsChanged != null) {
          OptionsChanged(this, EventArgs.Empty);
        }
      }
    }
    
    public ProductOption SelectedOption 
    {
      get 
      {
        return selectedOption;
      }
      set 
      {
        // OptionOperationsAllowed depends only on whether an option is selected. The event
        // therefore fires only when the selection switches between null and non-null. For example,
        // A to B raises nothing, while A to null or null to A raises it.
        bool changed = 
          !System.Object.ReferenceEquals(selectedOption, value) && 
          (selectedOption == null || value == null);
        selectedOption = value;
        if (changed && OptionOperationsAllowedChanged != null)
          OptionOperationsAllowedChanged(this, EventArgs.Empty);
      }
    }

    /// moves option up in order
    public void OptionMoveUp() {
      // ListOrder is 1-based, so 1 means the option is already at the top.
      if (SelectedOption == null || SelectedOption.ListOrder == 1)
        return;
      // ListOrder 0 marks an option that has not been numbered yet. Renumbering by array position
      // fixes it, and the top check is then repeated.
      if (SelectedOption.ListOrder == 0)
      {
        // seems like passing event for lazy loaded property is not working
        // so we have to notify the gui to show proper ListOrder
        // this occurs if the option was added, but not saved in the DB
        FixOptionsSortOrder();
        if (SelectedOption.ListOrder == 1)
          return;
      }
      ProductOption pv = SelectedOption;
      for (int i = 0; i < options.Length; i++)
      {
        if (System.Object.ReferenceEquals(SelectedOption, options[i]))
        {
          // Swaps the option with the one before it in both the array and ListOrder. For example,
          // [A(1), B(2), C(3)] with B selected becomes [B(1), A(2), C(3)].
          ProductOption poUp = options[i-1];
          options[i-1] = SelectedOption;
          options[i] = poUp;
          SelectedOption.ListOrder--;
          poUp.ListOrder++;
          break;
        }
      }
      if (ProductOptionsChanged != null) 
      {
        ProductOptionsChanged (this, EventArgs.Empty);
      }
      
      if (SelectedOptionChanged != null)
      {
        SelectedOptionChanged (this, EventArgs.Empty);
      }

      // Reassigning the same object does not raise OptionOperationsAllowedChanged, so listeners
      // get only the two SelectedOptionChanged events around it.
      SelectedOption = pv;
      
      if (SelectedOptionChanged != null)
      {
        SelectedOptionChanged (this, EventArgs.Empty);
      }
    }
    
    /// moves option down in order
    public void OptionMoveDown() {
      // The using block disposes the WaitCursor on every exit, including the early returns below.
      using(WaitCursor wait = new WaitCursor())
      {
      // Bottom means ListOrder equals the option count. For example, with 3 options, an option at
      // ListOrder 3 stays where it is.
      if (SelectedOption == null || SelectedOption.ListOrder == Options.Length)
        return;
      if (SelectedOption.ListOrder == 0)
      {
        // seems like passing event for lazy loaded property is not working
        // so we have to notify the gui to show proper options collection
        // this occurs if the option was added, but not saved in the DB
        FixOptionsSortOrder();
        if (SelectedOption.ListOrder == Options.Length)
          return;
      }
      ProductOption pv = SelectedOption;
      for (int i = 0; i < options.Length; i++)
      {
        if (System.Object.ReferenceEquals(SelectedOption, options[i]))
        {
          // Mirror of OptionMoveUp: swaps with the next option. For example, [A(1), B(2), C(3)]
          // with B selected becomes [A(1), C(2), B(3)].
          ProductOption poDown = options[i + 1];
          options[i + 1] =  SelectedOption;
          options[i] = poDown;
          SelectedOption.ListOrder++;
          poDown.ListOrder--;
          break;
        }
      }
      if (ProductOptionsChanged != null) 
      {
        ProductOptionsChanged (this, EventArgs.Empty);
      }
      
      if (SelectedOptionChanged != null)
      {
        SelectedOptionChanged (this, EventArgs.Empty);
      }

      SelectedOption = pv;

      if (SelectedOptionChanged != null)
      {
        SelectedOptionChanged (this, EventArgs.Empty);
      }
      }
    }

    /// <summary>
    /// Sets each option's ListOrder to its 1-based position in the array, writing only the values
    /// that differ. For example, [X(0), Y(2), Z(7)] becomes [X(1), Y(2), Z(3)]. Reordering, adding
    /// and removing all rely on this to make ListOrder match array order again.
    /// </summary>
    void FixOptionsSortOrder() {
      using(WaitCursor wait = new WaitCursor())
      {
        ProductOption pv = SelectedOption;
      for (int i = 0; i < options.Length; i++)
      {
        if (options[i].ListOrder != i + 1)
        {
          options[i].ListOrder = i + 1;
        }
      }
      if (ProductOptionsChanged != null) 
      {
        ProductOptionsChanged (this, EventArgs.Empty);
      }
      if (SelectedOptionChanged != null)
      {
        SelectedOptionChanged (this, EventArgs.Empty);
      }
      // Reassigns the same selection so the GUI re-reads it after the list events; this raises no
      // OptionOperationsAllowedChanged.
      SelectedOption = pv;
      if (SelectedOptionChanged != null)
      {
        SelectedOptionChanged (this, EventArgs.Empty);
      }
      }
    }

    public bool OptionOperationsAllowed {
      get {
        return (selectedOption != null);
      }
    }
    
	#endregion
	
  #region Product Image
    
    public ProductImage[] Images {
      get { return this.images; }
      set {
        if (value != null) {
          // Keeps a separate array, so later changes to the caller's array do not affect the task.
          // The ProductImage objects themselves are shared.
          this.images = new ProductImage[value.Length];
          Array.Copy(value, this.images, value.Length);
        } else {
          this.images = null;
        }
      }
    }
 
    public object SelectedImage {
      get { return selectedImage; }
      set {
        // Selecting an image raises the picture, size-list and size events, but not
        // SelectedImageChanged; SetUp raises that one separately.
        selectedImage = value;
        OnSelectedImagePictureChanged();
        OnAvailableImageSizesChanged();
        OnSelectedImageImageSizeChanged();
      }
    }

    public int SelectedImageIndex {
      get { return selectedImageIndex; }
      set { selectedImageIndex = value; }
    }

    public object[] AvailableImageSizes {
      get {
        // Lists the selected image's allowed size types as display strings. It returns an empty
        // array when no image is selected.
        int count = (SelectedImage == null ? 0 : ((ProductImage)SelectedImage).AvailableImageSizeTypes.Length);
        object[] result = new object[count];
        for (int i = 0; i < count; i++) {
          result[i] = ProductImage.ImageSizeToString(((ProductImage)SelectedImage).AvailableImageSizeTypes[i]);
        }
        return result;
      }
    }

    public object SelectedImageImageSize {
      get { return (SelectedImage == null ? null : ((ProductImage)SelectedImage).ImageType); }
      set {
        if (SelectedImage == null)
          return;
        ((ProductImage)SelectedImage).ImageType = value.ToString();
        OnImagesChanged();
      }
    }
  
    public object SelectedImagePicture {
      get { return (SelectedImage == null ? null : ((ProductImage)SelectedImage).Image); }
    }

    public void OnSelectedImageChanged() {
      if (SelectedImageChanged != null)
      {
        SelectedImageChanged(this, EventArgs.Empty);
      }
    }

    public void OnSelectedImagePictureChanged() {
      if (SelectedImagePictureChanged != null)
      {
        SelectedImagePictureChanged(this, EventArgs.Empty);
      }
    }

    public void OnAvailableImageSizesChanged() {
      if (AvailableImageSizesChanged != null)
        AvailableImageSizesChanged(this, EventArgs.Empty);
    }
    
    public void OnSelectedImageImageSizeChanged() {
      if (SelectedImageImageSizeChanged != null)
        SelectedImageImageSizeChanged(this, EventArgs.Empty);
    }
    
    public void OnOptionsChanged() {
      if (OptionsChanged != null)
      {
        OptionsChanged(this, EventArgs.Empty);
      }
    }
    
    public void OnImagesChanged() {
      if (ImagesChanged != null)
      {
        ImagesChanged (this, EventArgs.Empty);
      }
    }

    public bool IsImageEmpty {
      get { return ObjectUtils.IsEmpty(SelectedImage); }
    }

    public bool IsImageNotEmpty {
      get { return ObjectUtils.NotEmpty(SelectedImage); }
    }

    public void DoAddImage() {
    }
    
    /// Copies original array
    public ProductImage[] IncreaseImageArray() {
      // Returns a new array one slot longer than images, with the same ProductImage references and
      // the last slot left null. The images field itself is not changed.
      ProductImage[] _images = new ProductImage[images.Length + 1];
      int i = 0;
      foreach (ProductImage image in images) {
        _images[i] = (ProductImage)image;
        i++;
      }
      return _images;
    }
    
    public void DoDeleteImage() {
    }

    public void DoEditImage() {
    }
    
    #endregion
    
    // checking does product have components
    private bool HasComponents()
    {
      // True when the product has at least one component product in ProductComponentProducts.
      return (ComponentsInProduct.Count == 0) ? false : true;
    }
    
    // checking is this product components
    private bool IsComponent()
    {
        // Looks up a ProductComponent record whose ComponentId equals this product's Id. A
        // non-zero ComponentId on the result means another product uses this one as a component.
        ProductComponent pc = (ProductComponent)Catalogue.ActiveInstance.GetExists(typeof(ProductComponent), "ComponentId", Id.ToString());
      return (pc.ComponentId == 0) ? false : true;
    }
    
    /// System.Collections.IList components 
    private void ExistsUncheckShowOnWebForSubComponents(System.Collections.IList components, ref bool isExists)
    {
      if (isExists)
      {
        return;
      }
      
      foreach(Product p in components)
      {
        if (p.ShowOnWeb == false)
        {
          isExists = true;
          break;
        }
        
        if (p.ProductComponentProducts.Count > 0)
        {
          ExistsUncheckShowOnWebForSubComponents(p.ProductComponentProducts, ref isExists);
        }
      }
    }
    
    /// System.Collections.IList components 
    private void SetShowOnWebForAllSubComponents(System.Collections.IList components)
    {
      if (components.Count > 0)
      {
        foreach(Product p in components)
        {
          p.ShowOnWeb = true;
          p.Save(true);
          SetShowOnWebForAllSubComponents(p.ProductComponentProducts);
        }
      }
    }
    
    /// <summary>
    /// Value captured in SetUp, used to detect a ShowOnWeb change at save time.
    /// </summary>
    bool oldStateShowOnWeb = false;
    protected override void SaveChangesToDb() {
      // Names are compared with the invariant culture so the rename check does not depend on the
      // user's locale.
      CompareInfo myComparer = CultureInfo.InvariantCulture.CompareInfo;
      
      // replace names at special offers connected with this product
      if ((myComparer.Compare(oldName, Name) != 0) && (oldName != "") )
      {
        RenameSpecialOffers();
      }
      // Resetting the counter makes the next Name read capture the saved name as the new oldName.
      nameChangedCount = 0;
      
      Product.UpdateProductComponentByComponentsInProduct();
      // The local options and images are written back to the product here, after the component
      // list has been updated.
      Product.Options = options;
      Product.SetImages(Images);
      // Without override taxes, the product's tax list is updated with an empty list. Otherwise
      // the list from the tax child editor is used.
      if (!Product.UseOverrideTaxValues) {
        Product.UpdateProductTax(ZalmeLin.Framework.CommonUtils.CollectionUtils.EmptyArrayList);
      } else { 
        Product.UpdateProductTax(productOverrideTaxListTask.ProductTaxList);
      }
      string question = string.Empty;
      // show on web
      if (oldStateShowOnWeb != Product.ShowOnWeb)
      {
        // query for save all subcomponents
        if (Product.ShowOnWeb == true && HasComponents())
        {
          bool isExists= false;
          // When the product is switched on and some component at any depth is hidden, the user
          // may choose to show all of them.
          ExistsUncheckShowOnWebForSubComponents(ComponentsInProduct, ref isExists);
          if (isExists)
          {
            question = ResourceMgr.GetRS(Assembly.GetAssembly(this.GetType()), "#Product_askforsave_hascomponents");
            DialogResult drp = DialogUtils.ShowYesNoDialog(question);
            if (drp == DialogResult.Yes)
            {
              SetShowOnWebForAllSubComponents(ComponentsInProduct);
            }
          }
        }
        
        // query for enable show on web
        if (Product.ShowOnWeb == false && IsComponent())
        {
          string prod = string.Empty;
          ProductCollection pc = Catalogue.ActiveInstance.GetProductCollectionByComponentProductId(Id);
          int SHOW_COUNT = 5;
          int j = 0;
          foreach(Product p in pc)
          {
            prod = string.Format("{0}{1}'{2}'", prod, (prod.Length > 0 ? ", " : ""), p.Name);
            // With more than five containing products, the list stops after the sixth name and
            // ends with " and etc". For example, with 8 containing products the first six names
            // are joined with ", " before the suffix.
            if (pc.Rows.Count > SHOW_COUNT && j == SHOW_COUNT)
            {
              prod = string.Format("{0} and etc", prod);
              break;
            }
            j++;
          }
          question = string.Format(ResourceMgr.GetRS(Assembly.GetAssembly(this.GetType()), "#Product_askforsave_iscomponent"), prod);
          DialogResult drp = DialogUtils.ShowYesNoDialog(question);
          // Answering No keeps the product visible by setting ShowOnWeb back to true before the
          // base save.
          if (drp == DialogResult.No)
          {
            Product.ShowOnWeb = true;
          }
        }
      }
      
      // default base save
      base.SaveChangesToDb();
    }
    
    /// <summary>
    /// Loads the component records for this product's Id. For each record it reads the product with
    /// that record's ProductId and writes it back with every occurrence of oldName in its name
    /// replaced by the current Name. For example, with oldName "Lamp" and Name "Desk Lamp", "Lamp +
    /// Bulb" becomes "Desk Lamp + Bulb".
    /// </summary>
    void RenameSpecialOffers() {
      ProductComponentCollection pcc = new ProductComponentCollection();
      
      using (DBReader reader = new DBReader(Catalogue.ActiveInstance.Connection, pcc.ComponentSelectQuery(Id)))
      {
        pcc.Read(reader);
      }
      
      foreach (ProductComponent pc in pcc.Rows)
      {
        Product p = new Product();
        using (DBReader reader = new DBReader(Catalogue.ActiveInstance.Connection, p.DefaultSelectQuery, pc.ProductId))
        {
          p.Read(reader);
          p.Name = p.Name.Replace(oldName, Name);
          p.Write(reader);
        }
      }
    }

    #region Proper variables for more intuitive binding

    /// proper variable, describing option type for wizzard
    public OptionTypes CurrentOptionType {
      get{return currentOptionType;}
      set{currentOptionType = value;}
    }

    /// just adds an option to the array
    public void AddOption() {
      ProductOptionWizzardTask task = new ProductOptionWizzardTask();
      task.OwnerProduct = product;
      if (task.StartModal(CreateChildTaskContext(task, null, TaskAction.Create)) == TaskResult.OK) {
        ProductOption po = task.ProductOption;
        // The new option first gets the database's highest ListOrder plus one. FixOptionsSortOrder
        // then renumbers by position, so with 3 options in memory and a stored maximum of 5, the
        // value 6 becomes 4.
        po.ListOrder = Catalogue.ActiveInstance.GetMaxProductOptionListOrder(Product.Id) + 1;
        ProductOption[] newOptions = new ProductOption[Options.Length + 1];
        // The new option goes in the last slot, and the existing options are copied into the slots
        // before it.
        newOptions[Options.Length] = po;
        Array.Copy(Options, newOptions, Options.Length);
        Options = newOptions;
        FixOptionsSortOrder();
      }
    }

    /// edits currently selected option
    public void EditSelectedOption() {
      if (SelectedOption == null)
        return;
      ProductOptionWizzardTask task = new ProductOptionWizzardTask();
      task.OwnerProduct = product;
      if (task.StartModal(CreateChildTaskContext(task, SelectedOption, TaskAction.Modify)) == TaskResult.OK) {
        // The wizard works on its own option object, so the result is copied into the selected
        // instance. Assigning options to Options again re-runs the setter, which raises
        // ProductOptionsChanged and OptionsChanged.
        task.ProductOption.CopyTo(selectedOption);
        Options = options;
      }
    }
        
    /// remove currently selected option
    public void RemoveSelectedOption() {
      if (SelectedOption == null)
        return;
      if (DialogUtils.ShowDeleteDialog(string.Format("{0} {1}",
                                                      ResourceMgr.GetRS(this.GetType(), "productoption"),
                                                      SelectedOption.Name)) == DialogResult.Yes) {
        // Same length as before, so one slot stays null after removing the selection. The Options
        // setter trims that trailing null.
        ProductOption[] newOptions = new ProductOption[Options.Length];
        int i = 0;
        foreach(ProductOption po in Options)
          if (!System.Object.ReferenceEquals(po, SelectedOption)) {
            newOptions[i] = po;
            i++;
          }
        Options = newOptions;
        // The selection is cleared before renumbering, so FixOptionsSortOrder keeps null as the
        // selection. OptionOperationsAllowedChanged is then raised again explicitly.
        SelectedOption = null;
        FixOptionsSortOrder();
        NotifyOptionOperationsAllowedChanged();
      }
    }

    public void NotifyOptionOperationsAllowedChanged() {
      if (OptionOperationsAllowedChanged != null)
        OptionOperationsAllowedChanged(this, EventArgs.Empty);
    }
    
    /// proper variable, presenting collection of components in product
    public System.Collections.IList ComponentsInProduct {
      get
      {
        return Product.ProductComponentProducts;
      }
      set 
      {
        // The product's list is emptied and then refilled from value.
        Product.ProductComponentProducts.Clear();
        foreach (Product p in value)
        {
          Product.ProductComponentProducts.Add(p);
        }
      }
    }

    public CategoryCollection Categories {
      get {
        if (categories == null) {
          // The root categories are loaded from the catalogue on first use and then kept for the
          // life of the task.
          categories = Catalogue.ActiveInstance.Categories.GetRoot();
        }
        return categories;
      }
    }
    
    public int QuantityInProduct {
      get {
        return Product.QuantityInProduct;
      }
      set {
        Product.QuantityInProduct = value;
      }
    }
    
    public ProductComponentPriceRule ProductComponentPriceRule {
      get {
        return Product.ProductComponentPriceRule;
      }
      set {
        Product.ProductComponentPriceRule = value;
      }
    }

    public object[] AllProductComponentPriceRules {
      get {
        return Catalogue.ActiveInstance.AllProductComponentPriceRules;
      }
    }
    public object[] AllProdructSellingTypes {
      get {
        return Catalogue.ActiveInstance.AllProductSellingTypes;
      }
    }
    public ProductSellingType ProductSellingType {
      get 
      {
        // The product stores only the selling type's id. The getter looks the type up in the
        // catalogue on each read, and the setter keeps only value.Id.
        return Catalogue.ActiveInstance.GetSellingTypeById(Product.ProductSellingTypeId);
      }
      set 
      {
        Product.ProductSellingTypeId = value.Id;
      }
    }

    public DataTable ProductOptions {
      get { 
        // The same DataTable instance is reused. Its single column is added on first use, and its
        // rows are rebuilt from Options on every read, so controls bound to it get the current
        // option names.
        if (dataTable.Columns.IndexOf("Option Title") == -1)
          dataTable.Columns.Add("Option Title");   
        dataTable.Rows.Clear();
        foreach (ProductOption po in Options) {
          DataRow row = dataTable.NewRow();
          row["Option Title"] = po.Name;
          dataTable.Rows.Add(row);
        }
        return dataTable;
      }
    }
    
    public void NotifyProductOptionsChanged() {
      if (ProductOptionsChanged != null) 
      {
        ProductOptionsChanged (this, EventArgs.Empty);
      }
    }
    #endregion
  }
}
