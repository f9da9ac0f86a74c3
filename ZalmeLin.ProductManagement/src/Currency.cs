/*
 * Holds one currency row and turns its symbol, short name, separators and chosen layout into
 * formatted prices. The six layout constants are kept in displayFormats, and
 * RefreshConcreteFormats renders the sample value 1000 in each, so concreteFormats stays
 * index-aligned with displayFormats. DisplayFormat stores one of those rendered samples, and
 * RealDisplayFormat maps it back to a constant by position. Picking a grouping separator through
 * SelectedGroupingSeparator filters the decimal separators so the two can't match. FormatPrice
 * builds a NumberFormatInfo from these settings, and the XSLT helpers turn formatted samples into
 * digit patterns.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;
using Janus.Windows.UI.CommandBars;
using NLog;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.Navigation;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.ProductManagement.Common;

namespace ZalmeLin.ProductManagement {
    /// <summary>
    /// Sorting through IComparable puts the currency whose Id equals UnitedKingdomPoundsId ahead of
    /// all others and orders the rest by Name.
    /// </summary>
    public class Currency : DbRowEntity, IComparable {
        /// <summary>
        /// Each layout constant names the order of parts in a formatted price. GetCurrencySymbol
        /// and GetCurrencyPositivePattern switch on these exact strings, so changing one changes
        /// which branch it reaches.
        /// </summary>
        public const string SHORT_NAME_SIGN_VALUE = "SHORT NAME SIGN VALUE";
        public const string VALUE_SIGN_SHORT_NAME = "VALUE SIGN SHORT NAME";
        public const string SHORT_NAME_VALUE = "SHORT NAME VALUE";
        public const string VALUE_SHORT_NAME = "VALUE SHORT NAME";
        public const string SIGN_VALUE = "SIGN VALUE";
        public const string VALUE_SIGN = "VALUE SIGN";
        /// <summary>
        /// Used only by CompareTo, to move the currency with this Id to the front.
        /// </summary>
        public static readonly int UnitedKingdomPoundsId = 92;

        #region Variables


        private int id;
        private string name;
        private string shortName;
        private string displayFormat;
        private string currentGroupingSeparator;
        private string currentDecimalSeparator;
        private string symbol;
        /// <summary>
        /// concreteFormats is rebuilt from displayFormats on every refresh. Entry i is always the
        /// sample rendering of displayFormats[i], and that position is the only link
        /// RealDisplayFormat and SynchronizeDisplayFormat rely on.
        /// </summary>
        private IList concreteFormats = new ArrayList();
        private IList displayFormats = new ArrayList();
        private IList decimalSeparators = new ArrayList();
        private IList groupingSeparators = new ArrayList();
        /// <summary>
        /// filteredDecimalSeparators starts as just "." and usedGroupingSeparatorForFilter starts
        /// as null. While GroupingSeparator is still null, the filter returns early and
        /// DecimalSeparators offers only ".".
        /// </summary>
        private IList filteredDecimalSeparators = new ArrayList();
        private string usedGroupingSeparatorForFilter = null;

        private static NLog.Logger Logger = LogUtils.GetEnabledLoggerFor(typeof (Currency));

        #endregion

        /// <summary>
        /// The order of displayFormats fixes the index of every layout, and SIGN_VALUE at index 0
        /// is the fallback when a stored sample matches nothing. "No separator" is a display label
        /// that FormatPrice and GroupingSeparatorForXslt translate.
        /// </summary>
        public Currency() {
            displayFormats.Add(SIGN_VALUE);
            displayFormats.Add(SHORT_NAME_VALUE);
            displayFormats.Add(SHORT_NAME_SIGN_VALUE);
            displayFormats.Add(VALUE_SIGN);
            displayFormats.Add(VALUE_SHORT_NAME);
            displayFormats.Add(VALUE_SIGN_SHORT_NAME);
            groupingSeparators.Add(".");
            groupingSeparators.Add(",");
            groupingSeparators.Add("'");
            groupingSeparators.Add(" ");
            groupingSeparators.Add("No separator");
            decimalSeparators.Add(".");
            decimalSeparators.Add(",");
            filteredDecimalSeparators.Add(".");
        }

        #region Public properties

        public int Id {
            get {
                return id;
            }
            set {
                id = value;
            }
        }

        public string Name {
            get {
                return name;
            }
            set {
                name = value;
            }
        }

        public string ShortName {
            get {
                return shortName;
            }
            set {
                shortName = value;
            }
        }

        public string Symbol {
            get {
                return symbol;
            }
            set {
                symbol = value;
            }
        }

        #endregion

        public override IList GetPkNames() {
            ArrayList pkNames = new ArrayList(1);
            pkNames.Add("Id");
            return pkNames;
        }

        /// <summary>
        /// Property names are compared case-insensitively, so Name is mandatory in addition to
        /// whatever the base requires.
        /// </summary>
        protected override bool IsMandatory(string name) {
            return name.ToLower() == "Name".ToLower() || base.IsMandatory(name);
        }

        /// <summary>
        /// Rebuilt on every read, so the samples reflect the current symbol, short name and
        /// separators.
        /// </summary>
        public IList DisplayFormats {
            get {
                RefreshConcreteFormats();
                return concreteFormats;
            }
        }

        /// <summary>
        /// Maps the stored sample string back to its layout constant by position. Example: if
        /// DisplayFormat equals the freshly rendered sample at index 3, VALUE_SIGN is returned. A
        /// sample that no longer appears after the refresh falls back to SIGN_VALUE.
        /// </summary>
        protected string RealDisplayFormat {
            get {
                RefreshConcreteFormats();
                int index = concreteFormats.IndexOf(DisplayFormat);
                if (index > -1) {
                    return (string) displayFormats[index];
                }
                return (string) displayFormats[0];
            }
        }

        /// <summary>
        /// Keeps the chosen layout after the separators or symbol change. The old sample's position
        /// is looked up among the samples rendered before the change, the samples are rendered
        /// again, and the sample at that position becomes DisplayFormat. Looking up after the
        /// refresh would search the new samples and usually miss. Example: old "£ 1,000.00" at
        /// index 0, with grouping now "." and decimal ",", becomes "£ 1.000,00". Not found (-1)
        /// also falls to index 0.
        /// </summary>
        public void SynchronizeDisplayFormat() {
            if (concreteFormats.Count == 0) {
                RefreshConcreteFormats();
            }
            int realIndex = concreteFormats.IndexOf(displayFormat);
            RefreshConcreteFormats();
            if (concreteFormats.Count > 0) {
                displayFormat = (string) concreteFormats[realIndex > 0 ? realIndex : 0];
            }
        }

        public string DisplayFormat {
            get {
                return displayFormat;
            }
            set {
                displayFormat = value;
            }
        }

        public IList GroupingSeparators {
            get {
                return groupingSeparators;
            }
        }

        public string GroupingSeparator {
            get {
                return currentGroupingSeparator;
            }
            set {
                currentGroupingSeparator = value;
            }
        }

        /// <summary>
        /// Unlike GroupingSeparator, setting this property also reruns the decimal filter, which
        /// may change DecimalSeparator.
        /// </summary>
        [StorageAttributeState(StorageState.NotStorable)]
        public string SelectedGroupingSeparator {
            get {
                return GroupingSeparator;
            }
            set {
                GroupingSeparator = value;
                FilterDecimalSeparators(value);
            }
        }

        /// <summary>
        /// Rebuilds the offered decimal separators without the one equal to the grouping separator,
        /// and skips the work when called again with the same grouping separator. Whenever one was
        /// removed, DecimalSeparator is set to the first remaining entry, even if it already
        /// differed. Example: grouping "," leaves ["."] and selects "."; grouping "'" keeps both
        /// and leaves DecimalSeparator alone. Because decimalSeparators holds two distinct values,
        /// at least one always remains.
        /// </summary>
        private void FilterDecimalSeparators(string groupingSeparator) {
            if (usedGroupingSeparatorForFilter == groupingSeparator) {
                return;
            }
            usedGroupingSeparatorForFilter = groupingSeparator;
            bool isChange = false;
            filteredDecimalSeparators.Clear();
            foreach (string decimalSeparator in decimalSeparators) {
                if (!decimalSeparator.Equals(groupingSeparator)) {
                    filteredDecimalSeparators.Add(decimalSeparator);
                }
                else {
                    isChange = true;
                }
            }
            if (isChange) {
                SelectedDecimalSeparator = (string) filteredDecimalSeparators[0];
            }
        }

        /// <summary>
        /// Reading reapplies the filter for the current grouping separator, so this getter can
        /// change DecimalSeparator.
        /// </summary>
        public IList DecimalSeparators {
            get {
                FilterDecimalSeparators(GroupingSeparator);
                return filteredDecimalSeparators;
            }
        }

        public string DecimalSeparator {
            get {
                return currentDecimalSeparator;
            }
            set {
                currentDecimalSeparator = value;
            }
        }

        [StorageAttributeState(StorageState.NotStorable)]
        public string SelectedDecimalSeparator {
            get {
                return DecimalSeparator;
            }
            set {
                DecimalSeparator = value;
            }
        }

        /// <summary>
        /// Sorts the array returned by AllCurrencies in place with CompareTo: the
        /// UnitedKingdomPoundsId currency comes first and the others follow by name.
        /// </summary>
        public IList Currencies {
            get {
                Currency[] Currencies = Catalogue.ActiveInstance.AllCurrencies;
                Array.Sort(Currencies);
                // The currency box binds this list both ways, so it is handed out as a list it can refill.
                return new ArrayList(Currencies);
            }
        }

        /// <summary>
        /// Returns what fills the symbol slot of the number format. The combined layouts join short
        /// name and symbol with a space, so SHORT_NAME_SIGN_VALUE yields ShortName + " " + Symbol.
        /// An unknown format gives an empty symbol.
        /// </summary>
        public string GetCurrencySymbol(string format) {
            switch (format) {
                case SHORT_NAME_SIGN_VALUE: {
                    return ShortName + " " + Symbol;
                }
                case VALUE_SIGN_SHORT_NAME: {
                    return Symbol + " " + ShortName;
                }
                case SHORT_NAME_VALUE:
                case VALUE_SHORT_NAME: {
                    return ShortName;
                }
                case SIGN_VALUE:
                case VALUE_SIGN: {
                    return Symbol;
                }
                default: {
                    return "";
                }
            }
        }

        /// <summary>
        /// Values are .NET currency positive patterns. 3 puts the symbol after the number with a
        /// space, 2 puts it before the number with a space, and the default 1 puts it after the
        /// number with no space.
        /// </summary>
        public int GetCurrencyPositivePattern(string format) {
            switch (format) {
                case VALUE_SIGN_SHORT_NAME:
                case VALUE_SHORT_NAME:
                case VALUE_SIGN: {
                    return 3;
                }
                case SHORT_NAME_SIGN_VALUE:
                case SHORT_NAME_VALUE:
                case SIGN_VALUE: {
                    return 2;
                }
                default: {
                    return 1;
                }
            }
        }

        /// <summary>
        /// Returns "NaN" without formatting when no decimal separator is set. Otherwise it always
        /// prints two decimals, and both "No separator" and null grouping become an empty group
        /// separator. Example: Symbol "£", grouping ",", decimal "." and SIGN_VALUE give pattern 2,
        /// so 1000 prints as "£ 1,000.00".
        /// </summary>
        public string FormatPrice(float value, string format) {
            if (StringUtils.IsEmpty(DecimalSeparator)) {
                return "NaN";
            }
            NumberFormatInfo nfi = new NumberFormatInfo();
            nfi.CurrencyDecimalDigits = 2;
            nfi.CurrencyDecimalSeparator = DecimalSeparator;
            nfi.CurrencyGroupSeparator = currentGroupingSeparator == "No separator" ? string.Empty : currentGroupingSeparator ?? string.Empty;
            nfi.CurrencySymbol = GetCurrencySymbol(format);
            nfi.CurrencyPositivePattern = GetCurrencyPositivePattern(format);
            return string.Format(nfi, "{0:C}", value);
        }

        /// <summary>
        /// Shared by every Currency: GetDisplayFormatForXSLT puts these characters in place of the
        /// sample's zeros and of its leading 1, so changing either affects all currencies.
        /// </summary>
        public static char FormatPriceDigit = '*';
        public static char FormatPriceDigitBeforePoint = '*';

        private string FormatPrice(float value) {
            return FormatPrice(value, RealDisplayFormat);
        }

        /// <summary>
        /// Renders 1000 in each layout, in displayFormats order. With no decimal separator, every
        /// sample is "NaN".
        /// </summary>
        private void RefreshConcreteFormats() {
            concreteFormats.Clear();
            foreach (string format in displayFormats) {
                concreteFormats.Add(FormatPrice(1000, format));
            }
        }

        public override bool IsUnique(string name) {
            return (name.ToLower() == "Name".ToLower()) || base.IsUnique(name);
        }

        /// <summary>
        /// Maps the "No separator" label to "_" and the apostrophe to XmlUtils.Apostrophe. Other
        /// separators pass through unchanged.
        /// </summary>
        public string GroupingSeparatorForXslt {
            get {
                switch (GroupingSeparator) {
                    case "No separator": {
                        return "_";
                    }
                    case "'": {
                        return XmlUtils.Apostrophe;
                    }
                    default: {
                        return GroupingSeparator;
                    }
                }
            }
        }

        /// <summary>
        /// Turns the sample 1000 in the real layout into a digit pattern. The last "00", the two
        /// decimals, is taken out first so the zero replacement skips it, then put back at the same
        /// index. Example: "£ 1,000.00" becomes "£ 1,000.", then "£ *,***." and finally "£
        /// *,***.00" with the default '*' characters.
        /// </summary>
        public string GetDisplayFormatForXSLT() {
            string target = FormatPrice(1000);
            int targetSignIndex = target.LastIndexOf("00");
            if (targetSignIndex < 0) {
                return target;
            }
            target = target.Remove(targetSignIndex, 2);
            target = target.Replace('0', FormatPriceDigit);
            target = target.Replace('1', FormatPriceDigitBeforePoint);
            target = target.Insert(targetSignIndex, "00");
            Logger.Debug("GetDisplayFormatForXSLT is {0}", target);
            return target;
        }

        public override string ToString() {
            return "";
        }

        /// <summary>
        /// Formats 1 in the real layout and turns every '1' into '0', so "£ 1.00" becomes "£ 0.00".
        /// </summary>
        public string GetDisplayFormatLessOneForXSLT() {
            string target = FormatPrice(1);
            target = target.Replace('1', '0');
            Logger.Debug("GetDisplayFormatLessOneForXSLT is {0}", target);
            return target;
        }

        /// <summary>
        /// A Currency whose Id equals UnitedKingdomPoundsId sorts before the other one; otherwise
        /// names are compared. obj must be a Currency, or the cast throws.
        /// </summary>
        public int CompareTo(object obj) {
            Currency cur = (Currency) obj;
            if (cur.Id == UnitedKingdomPoundsId) {
                return Id == UnitedKingdomPoundsId ? 0 : 1;
            }
            if (Id == UnitedKingdomPoundsId) {
                return -1;
            }
            return Name.CompareTo(cur.Name);
        }
    }
}
