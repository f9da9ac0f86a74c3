/*
 * Exposes a ProductDetailsContentBlock for editing, passing most property reads and writes
 * straight through to the block held in the base task's ContentBlock. Setting PriceDisplayType
 * also picks a matching PriceSuffix, which raises PriceSuffixChanged, while the PriceDisplay and
 * QuantityDisplay setters raise their own events so listeners can refresh.
 */
using System;
using System.Collections;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.DynamicSection;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.ProductDetailsSection {

	/// <summary>
	/// Editor controller for ProductDetailsContentBlocks.
	/// </summary>
	public class ProductDetailsEditorController : EditFlow.ContentBlockEditorTask {
		/// <summary>
		/// Maps each PriceDisplayType to the suffix text stored in the block; filled once in the
		/// constructor.
		/// </summary>
		private Hashtable priceDisplayTypeToPriceSuffix = new Hashtable();

		public ProductDetailsEditorController() {
			// Only these three types have entries, so any other value looks up null and the suffix
			// is set to null.
			priceDisplayTypeToPriceSuffix.Add(PriceDisplayType.Price, "(+ VAT)");
			priceDisplayTypeToPriceSuffix.Add(PriceDisplayType.PriceWithTax, "(incl VAT)");
			priceDisplayTypeToPriceSuffix.Add(PriceDisplayType.PriceBoth, "incl VAT");
		}

		public ProductDetailsContentBlock ProductDetailsContentBlock {
			get {
				return (ProductDetailsContentBlock)this.ContentBlock;
			}
		}

		public PriceDisplayType PriceDisplayType {
			get {
				return ProductDetailsContentBlock.PriceDisplayType;
			}
			set {
				ProductDetailsContentBlock.PriceDisplayType = value;
				// Looks up the value just stored, so setting PriceWithTax writes "(incl VAT)" and
				// raises PriceSuffixChanged.
				PriceSuffix = (string)priceDisplayTypeToPriceSuffix[PriceDisplayType];
			}
		}

		public OutOfStockMessageType OutOfStockMessageType {
			get {
				return ProductDetailsContentBlock.OutOfStockMessageType;
			}
			set {
				ProductDetailsContentBlock.OutOfStockMessageType = value;
			}
		}

		public string OutOfStockMessage {
			get {
				return ProductDetailsContentBlock.OutOfStockMessage;
			}
			set {
				ProductDetailsContentBlock.OutOfStockMessage = value;
			}
		}

		public bool IsOutOfStockTextMessage {
			get {
				// Derived and read-only; it follows OutOfStockMessageType with no stored flag of
				// its own.
				return OutOfStockMessageType == OutOfStockMessageType.Text;
			}
		}

		public bool BrandDisplay {
			get {
				return ProductDetailsContentBlock.BrandDisplay;
			}
			set {
				ProductDetailsContentBlock.BrandDisplay = value;
			}
		}

		public bool QuantityDisplay {
			get {
				return ProductDetailsContentBlock.QuantityDisplay;
			}
			set {
				ProductDetailsContentBlock.QuantityDisplay = value;
				// Raised after the block is updated, so handlers read the new value.
				if (QuantityDisplayChanged != null) {
					QuantityDisplayChanged(this, EventArgs.Empty);
				}
			}
		}

		public bool WeightDisplay {
			get {
				return ProductDetailsContentBlock.WeightDisplay;
			}
			set {
				ProductDetailsContentBlock.WeightDisplay = value;
			}
		}

		public bool AllowChangeQuantity {
			get {
				return ProductDetailsContentBlock.AllowChangeQuantity;
			}
		}

		public bool PriceDisplay {
			get {
				return ProductDetailsContentBlock.PriceDisplay;
			}
			set {
				ProductDetailsContentBlock.PriceDisplay = value;
				NotifyPriceDisplayChanged();
			}
		}

		public string PriceSuffix {
			get {
				return ProductDetailsContentBlock.PriceSuffix;
			}
			set {
				ProductDetailsContentBlock.PriceSuffix = value;
				NotifyPriceSuffixChanged();
			}
		}

		/// <summary>
		/// Public so callers can raise the event without changing PriceDisplay.
		/// </summary>
		public void NotifyPriceDisplayChanged() {
			if (PriceDisplayChanged != null) {
				PriceDisplayChanged(this, EventArgs.Empty);
			}
		}

		public void NotifyPriceSuffixChanged() {
			if (PriceSuffixChanged != null) {
				PriceSuffixChanged(this, EventArgs.Empty);
			}
		}

		public event EventHandler PriceDisplayChanged;

		public event EventHandler PriceSuffixChanged;

		public event EventHandler QuantityDisplayChanged;
	}
}
