/*
 * Adapts the application Settings and the currently chosen Currency into bindable properties for
 * the currency editor. Each change has a matching "Changed" event so bound controls re-read their
 * values. SetUp must run first because it takes Settings from the editor's model, and every
 * currency property goes through Settings.CurrencyId. Changing the currency, or either separator,
 * re-synchronizes the currency's display format and then raises the events for every dependent
 * value. Saving writes Settings first and then the selected currency.
 */
using System;
using System.Collections;
using ZalmeLin.Framework;
using ZalmeLin.Framework.Binding;
using ZalmeLin.ProductManagement.Common;


namespace ZalmeLin.ProductManagement.CurrencyEditors
{
	public class CurrencyEditorTask : BaseRowBridge
	{
    #region Event Publishing
    public event EventHandler NameChanged;
    public event EventHandler ShortNameChanged;
    public event EventHandler SelectedDisplayFormatChanged;
    public event EventHandler SelectedDecimalSeparatorChanged;
    public event EventHandler SelectedGroupingSeparatorChanged;
    public event EventHandler SymbolChanged;
    public event EventHandler ExampleNumberFormatChanged;
    public event EventHandler DisplayFormatsChanged;
    public event EventHandler DecimalSeparatorsChanged;
    #endregion

    #region Settings Object
    /// <summary>
    /// Remains null until SetUp runs; any property that reaches SelectedCurrency before then fails
    /// on a null reference.
    /// </summary>
    Settings settings = null;
    /// <summary>
    /// Cache of the currency that matches Settings.CurrencyId; the SelectedCurrency getter reloads
    /// it whenever the two disagree.
    /// </summary>
    Currency selectedCurrency;
    #endregion

    #region Constructor
    public CurrencyEditorTask()
		{
      // Field initializers run before this body, so dbRowObject already holds a new Currency when
      // it is marked Identical here.
      dbRowObject.SetStatus(EntityStatus.Identical);
		}
    #endregion

    #region Object Initialization
    protected override void SetUp()
    {
      base.SetUp();
      
      // The cast assumes the editor's model is a Settings; any other type throws
      // InvalidCastException.
      settings = (Settings)ObjectEditor.Model;
    }
    #endregion

    #region Model Override's

    protected Settings Settings
    {
      get { return settings; }
    }

    protected override DbRowEntity DbRowObject
    {
      get { return dbRowObject; }
    }

    DbRowEntity dbRowObject = new Currency();

    protected override void SaveChangesToDb()
    {
      // Settings are saved before the currency, so the stored CurrencyId is written even if the
      // currency save then fails.
      Settings.Save();
      SelectedCurrency.Save();
    }

    #endregion

    #region Properties
    public Currency SelectedCurrency
    {
      get
      {
        // Example: if the cache holds currency 3 and Settings.CurrencyId is now 5, the catalogue
        // is queried for 5 and the cache is replaced.
        if(selectedCurrency == null || selectedCurrency.Id != Settings.CurrencyId)
          selectedCurrency = Catalogue.GetCurrencyById(this.Settings.CurrencyId);
        return selectedCurrency;
      }
      set
      {
        // A null selection falls back to the first entry of Currencies; reading that list goes
        // through the getter, which may reload the cache first.
        if(value == null)
          value = (Currency)Currencies[0];

        // Returns early when the value is equal to the current one, or when both are the same
        // reference, including both null, so repeated binding writes raise no events.
        if((selectedCurrency != null && selectedCurrency.Equals(value)) || selectedCurrency == value)
          return;

        selectedCurrency = value;
        // Keeps Settings.CurrencyId in step so the getter's reload check does not immediately swap
        // the new value back out.
        if(selectedCurrency != null)
          Settings.CurrencyId = selectedCurrency.Id;
        selectedCurrency.SynchronizeDisplayFormat();
        NotifyModelChanged();
      }
    }

    public int Id
    {
      get{return this.SelectedCurrency.Id;}
      set{this.SelectedCurrency.Id = value;}
    }

    public string Name
    {
      get{return this.SelectedCurrency.Name;}
      set{this.SelectedCurrency.Name = value;}
    }

    public string ShortName
    {
      get{return SelectedCurrency.ShortName;}
      set{this.SelectedCurrency.ShortName = value;}
    }

    public string Symbol
    {
      get{return this.SelectedCurrency.Symbol;}
      set{this.SelectedCurrency.Symbol = value;}
    }

    public IList DisplayFormats
    {
      get{return this.SelectedCurrency.DisplayFormats;}
    }

    public string SelectedDisplayFormat
    {
      get{return this.SelectedCurrency.DisplayFormat;}
      set
      {
        // A null format is stored as an empty string.
        this.SelectedCurrency.DisplayFormat = value != null ? value : string.Empty;
        NotifySelectedDisplayFormatChanged();
      }
    }

    public IList GroupingSeparators
    {
      get{return this.SelectedCurrency.GroupingSeparators;}
    }
    public string SelectedGroupingSeparator
    {
      get{return this.SelectedCurrency.SelectedGroupingSeparator;}
      set
      {
        // Separator changes can alter the display format, so the format is re-synchronized and
        // then the format list, the chosen format and the decimal separator list and choice are
        // all announced.
        this.SelectedCurrency.SelectedGroupingSeparator = value;
        this.SelectedCurrency.SynchronizeDisplayFormat();
        NotifyDisplayFormatsChanged();
        NotifySelectedDisplayFormatChanged();
        NotifyDecimalSeparatorsChanged();
        NotifySelectedDecimalSeparatorChanged();
      }
    }

    private void NotifyDecimalSeparatorsChanged()
    {
      if(DecimalSeparatorsChanged != null)
        DecimalSeparatorsChanged(this, EventArgs.Empty);
    }

    public IList DecimalSeparators
    {
      get{return this.SelectedCurrency.DecimalSeparators;}
    }
    public string SelectedDecimalSeparator
    {
      get{return this.SelectedCurrency.SelectedDecimalSeparator;}
      set
      {
        // Only the display format events are raised here; the grouping separator list is not
        // announced again.
        this.SelectedCurrency.SelectedDecimalSeparator = value;
        this.SelectedCurrency.SynchronizeDisplayFormat();
        NotifyDisplayFormatsChanged();
        NotifySelectedDisplayFormatChanged();
      }
    }

    public IList Currencies
    {
      // The full currency list is read from the selected currency, so even listing the choices
      // loads the current selection first.
      get{return this.SelectedCurrency.Currencies;}
    }
    #endregion

    #region Notifiers
    public void NotifyNameChanged()
    {
      if(NameChanged != null)
        NameChanged(this, EventArgs.Empty);
    }

    public void NotifyShortNameChanged()
    {
      if(ShortNameChanged != null)
        ShortNameChanged(this, EventArgs.Empty);
    }

    public void NotifySelectedDisplayFormatChanged()
    {
      if(SelectedDisplayFormatChanged != null)
        SelectedDisplayFormatChanged(this, EventArgs.Empty);
    }

    public void NotifySelectedDecimalSeparatorChanged()
    {
      if(SelectedDecimalSeparatorChanged != null)
        SelectedDecimalSeparatorChanged(this, EventArgs.Empty);
    }

    public void NotifySelectedGroupingSeparatorChanged()
    {
      if(SelectedGroupingSeparatorChanged != null)
        SelectedGroupingSeparatorChanged(this, EventArgs.Empty);
    }

    public void NotifySymbolChanged()
    {
      if(SymbolChanged != null)
        SymbolChanged(this, EventArgs.Empty);
    }

    public void NotifyExampleNumberFormatChanged()
    {
      if(ExampleNumberFormatChanged != null)
        ExampleNumberFormatChanged(this, EventArgs.Empty);
    }

    public void NotifyDisplayFormatsChanged()
    {
      if(DisplayFormatsChanged != null)
        DisplayFormatsChanged(this, EventArgs.Empty);
    }

    /// <summary>
    /// Raises every one of the nine events in turn, so a new currency refreshes all bound controls
    /// at once.
    /// </summary>
    public void NotifyModelChanged()
    { 
      NotifyNameChanged();
      NotifyShortNameChanged();
      NotifySelectedDisplayFormatChanged();
      NotifyDecimalSeparatorsChanged();
      NotifySelectedDecimalSeparatorChanged();
      NotifySelectedGroupingSeparatorChanged();
      NotifySymbolChanged();
      NotifyExampleNumberFormatChanged();
      NotifyDisplayFormatsChanged();
    }
    #endregion
  }
}
