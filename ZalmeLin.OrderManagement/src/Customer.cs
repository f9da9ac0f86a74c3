/*
 * Represents one customer's contact and address details as a database row entity, tied to an order
 * through OrderId. The DbRowEntity base learns from GetPkNames that Id alone is the primary key.
 * Every property wraps its field with no checks, so null strings, empty strings and any int value
 * are stored as given. CustomerCollection names this type as its row class and builds a query that
 * filters customers by OrderId.
 */
namespace ZalmeLin.OrderManagement
{
	using ZalmeLin.ProductManagement.Common;
	using System.Collections;
	using ZalmeLin.Framework;

	public class Customer : DbRowEntity
	{		
		#region Fields
		/// <summary>
		/// id is the primary-key value named in GetPkNames; orderId is the column matched by
		/// CustomerCollection.GetCustomerByOrderIDQuery.
		/// </summary>
		private int id, orderId;
		private string fullName;
		private string firstName;
		private string lastName;
		private string companyName;
		private bool agreedFlag;
		private string addressLine1;
		private string addressLine2;
		private string town;
		private string county;
		private string country;
		private string postCode;
		private string phone;
		private string fax;
		private string eMail;
		private string notes;		
		#endregion
		public Customer()
		{}		
		#region Pk Names

		/// <summary>
		/// Returns a new one-item list holding "Id" on each call, so a caller that changes the list
		/// does not affect later calls.
		/// </summary>
		public override IList GetPkNames()
		{			
			ArrayList list = new ArrayList(1);
			list.Add("Id");			
			return list;
		}
		#endregion

		#region Properties
		public int Id
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}
		/// <summary>
		/// Links the customer to an order; this value is written straight into the WHERE clause
		/// built by CustomerCollection.
		/// </summary>
		public int OrderId
		{
			get
			{
				return orderId;
			}
			set
			{
				orderId = value;
			}
		}
		public string FullName
		{
			get
			{
				return fullName;
			}
			set
			{
				fullName = value;
			}
		}
		public string FirstName
		{
			get
			{
				return firstName;
			}
			set
			{
				firstName = value;
			}
		}
		public string LastName
		{
			get
			{
				return lastName;
			}
			set
			{
				lastName = value;
			}
		}
		public string CompanyName
		{
			get
			{
				return companyName;
			}
			set
			{
				companyName = value;
			}
		}
		public bool AgreedFlag
		{
			get
			{
				return agreedFlag;
			}
			set
			{
				agreedFlag = value;
			}
		}
		public string AddressLine1
		{
			get
			{
				return addressLine1;
			}
			set
			{
				addressLine1 = value;
			}
		}
		public string AddressLine2
		{
			get
			{
				return addressLine2;
			}
			set
			{
				addressLine2 = value;
			}
		}
		public string Town
		{
			get
			{
				return town;
			}
			set
			{
				town = value;
			}
		}
		public string County
		{
			get
			{
				return county;
			}
			set
			{
				county = value;
			}
		}
		public string Country
		{
			get
			{
				return country;
			}
			set
			{
				country = value;
			}
		}
		public string PostCode
		{
			get
			{
				return postCode;
			}
			set
			{
				postCode = value;
			}
		}
		public string Phone
		{
			get
			{
				return phone;
			}
			set
			{
				phone = value;
			}
		}
		public string Fax
		{
			get
			{
				return fax;
			}
			set
			{
				fax = value;
			}
		}
		public string EMail
		{
			get
			{
				return eMail;
			}
			set
			{
				eMail = value;
			}
		}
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
		
		#endregion
	}
}
