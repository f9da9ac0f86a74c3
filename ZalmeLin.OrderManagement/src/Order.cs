/*
 * Order entity that holds an order's identifiers, state, payment, shipping address and totals,
 * with plain getters and setters for most fields. Payment and shipping names are looked up by
 * their stored ids through the active catalogue singletons. Order state and error are set from
 * their enum names as strings, and setting the state also updates the archived flag. The default
 * select query inherited from the base class can be rewritten to leave out the DownloadDate
 * column.
 */
using System;
using System.Collections;

using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.ProductManagement;

namespace ZalmeLin.OrderManagement
{
	public class Order : EntityWithName
	{
		protected int id;
		public int ServerId
		{
			get { return serverId; }
			set { serverId = value; }
		}

		public int Id
		{
			get
			{
				return id;
			}
			set
			{
				this.id = value;
			}
		}
		private int serverId;
		protected string transactionId;

		[StorageAttributeState(StorageState.ShadowStorage)]
		public bool IsDownload
		{
			get { return isDownload; }
			set { isDownload = value; }
		}
		private bool isDownload;

		public string TransactionId
		{
			get
			{
				return transactionId;
			}
			set
			{
				this.transactionId = value;
			}
		}

		public System.DateTime PlacedDate
		{
			get
			{
				return placedDate;
			}
			set
			{
				placedDate = value;
			}
		}
		private System.DateTime placedDate;


		public string OrderState
		{
			get { return orderState.ToString(); }
			set
			{
				// An empty value falls back to Placed. Any other value goes to Enum.Parse, which
				// throws for a name the enum does not define.
				orderState = StringUtils.IsEmpty(value) ?
					ZalmeLin.OrderManagement.OrderState.Placed : (ZalmeLin.OrderManagement.OrderState)Enum.Parse(typeof(ZalmeLin.OrderManagement.OrderState), value);
				// Only a non-empty value touches isArchived: "Archived" sets it true and any other
				// name sets it false, while an empty value leaves the flag as it was.
				if (!StringUtils.IsEmpty(value))
				{
					isArchived = (value == Enum.GetName(typeof(ZalmeLin.OrderManagement.OrderState), ZalmeLin.OrderManagement.OrderState.Archived));
				}
			}
		}


		public ZalmeLin.OrderManagement.OrderState OrderStateTyped
		{
			get { return orderState; }
		}
		private ZalmeLin.OrderManagement.OrderState orderState;

		public string Notes
		{
			get
			{
				return notes;
			}
			set
			{
				notes = value;
			}
		}
		private string notes;

		public int PaymentMethodId
		{
			get
			{
				return paymentMethodId;
			}
			set
			{
				paymentMethodId = value;
				// Clearing the cached object makes the next SelectedPaymentMethod read fetch the
				// method for the new id.
				paymentMethod = null;
			}
		}

		/// <summary>
		/// The primary key is the single "Id" property, not ServerId.
		/// </summary>
		public override IList GetPkNames()
		{
			ArrayList pkNames = new ArrayList(1);
			pkNames.Add("Id");

			return pkNames;
		}


		[StorageAttributeState(StorageState.ShadowStorage)]
		public PaymentMethod SelectedPaymentMethod
		{
			get
			{
				// A lookup that returns null is not cached, so every later read queries the
				// catalogue again.
				if (paymentMethod == null)
				{
					paymentMethod = ZalmeLin.OrderManagement.OrderCatalogue.ActiveInstance.GetPaymentMethodById(paymentMethodId);
				}
				return paymentMethod;
			}
			set
			{
				paymentMethod = value;
				// Assigning null clears only the cached object and keeps paymentMethodId, so the
				// next read fetches the method for the old id again.
				if (value != null)
				{
					paymentMethodId = value.Id;
					// The provider is looked up with the payment method's Id; SspId itself is left
					// unchanged.
					secureServiceProvider = Catalogue.ActiveInstance.GetSSPById(value.Id);
				}
			}
		}
		private int paymentMethodId;
		private PaymentMethod paymentMethod;
		private string paymentTransaction;
		private string shippingAddressLine1;
		private string shippingAddressLine2;
		private string shippingTown;
		private string shippingCounty;
		private string shippingCountry;
		private string shippingPostCode;

		public int SspId
		{
			get { return sspId; }
			set { sspId = value; }
		}
		private int sspId;

		[StorageAttributeState(StorageState.ShadowStorage)]
		public string SecureServiceProviderName
		{
			get
			{
				// The provider is looked up on every read, and an unknown sspId gives an empty
				// name instead of null.
				SecureServiceProvider ssp = Catalogue.ActiveInstance.GetSSPById(sspId);
				if (ssp == null)
				{
					return string.Empty;
				}
				return ssp.Name;
			}
		}


		[StorageAttributeState(StorageState.ShadowStorage)]
		public string ShippingMethodName
		{
			get
			{
				// An unknown shippingMethodId gives "" instead of null.
				Shipping ship = ZalmeLin.OrderManagement.OrderCatalogue.ActiveInstance.GetShippingMethodById(shippingMethodId);
				if (null == ship)
				{
					return "";
				}
				return ship.Name;
			}
		}
		public int ShippingMethodId
		{
			get
			{
				return shippingMethodId;
			}
			set
			{
				shippingMethodId = value;
			}
		}
		private int shippingMethodId;

		public string PaymentTransaction
		{
			get
			{
				return paymentTransaction;
			}
			set
			{
				paymentTransaction = value;
			}
		}

		public string ShippingAddressLine1
		{
			get
			{
				return shippingAddressLine1;
			}
			set
			{
				shippingAddressLine1 = value;
			}
		}

		public string ShippingAddressLine2
		{
			get
			{
				return shippingAddressLine2;
			}
			set
			{
				shippingAddressLine2 = value;
			}
		}

		public string ShippingTown
		{
			get
			{
				return shippingTown;
			}
			set
			{
				shippingTown = value;
			}
		}

		public string ShippingCounty
		{
			get
			{
				return shippingCounty;
			}
			set
			{
				shippingCounty = value;
			}
		}

		public string ShippingCountry
		{
			get
			{
				return shippingCountry;
			}
			set
			{
				shippingCountry = value;
			}
		}

		public string ShippingPostCode
		{
			get
			{
				return shippingPostCode;
			}
			set
			{
				shippingPostCode = value;
			}
		}


		[StorageAttributeState(StorageState.ShadowStorage)]
		public OrderState[] AllOrderState
		{
			get
			{
				// Lists every state except NotSelected, in the order Enum.GetValues returns them.
				ArrayList states = new ArrayList(Enum.GetValues(typeof(OrderState)));
				states.Remove(ZalmeLin.OrderManagement.OrderState.NotSelected);
				return (OrderState[])states.ToArray(typeof(OrderState));
			}
		}

		private OrderErrors error;
		public string Error
		{
			get
			{
				return Enum.GetName(typeof(OrderErrors), error);
			}
			set
			{
				// The loop compares against every defined name with an exact, case-sensitive
				// match. A value that matches no name leaves error unchanged rather than throwing.
				Array all = Enum.GetValues(typeof(OrderErrors));
				foreach (OrderErrors er in all)
				{
					if (Enum.GetName(typeof(OrderErrors), er) == value)
					{
						this.error = er;
					}

				}
			}
		}

		private bool isNew;
		public bool IsNew
		{
			get
			{
				return isNew;
			}
			set
			{
				isNew = value;
			}
		}

		public override string ToString()
		{
			// Gives the server id with a leading space, so serverId 42 gives " 42".
			return string.Format(" {0}", serverId);
		}


		public double GrandTotal
		{
			get
			{
				return grandTotal;
			}
			set
			{
				grandTotal = value;
			}
		}
		private double grandTotal;

		public string CustomerName
		{
			get
			{
				return customerName;
			}
			set
			{
				customerName = value;
			}
		}
		private string customerName;

		private ZalmeLin.ProductManagement.SecureServiceProvider secureServiceProvider;

		private bool isArchived;
		public bool IsArchived
		{
			get { return isArchived; }
			set { isArchived = value; }
		}

		private System.DateTime downloadDate;

		/// <summary>
		/// Strips the DownloadDate column from the base default select query by replacing it with
		/// three spaces. For example, "Id, DownloadDate, Notes" becomes "Id   , Notes".
		/// </summary>
		public string AlterSelectQuery()
		{
			// All four variants, with or without a space and with or without brackets, need a
			// leading comma, so the column is removed only when it is not the first one in the
			// list.
			string result = base.GetDefaultSelectQuery().Replace(", DownloadDate", "   ");
			result = result.Replace(",DownloadDate", "   ");
			result = result.Replace(", [DownloadDate]", "   ");
			result = result.Replace(",[DownloadDate]", "   ");

			return result;
		}
	}
}
