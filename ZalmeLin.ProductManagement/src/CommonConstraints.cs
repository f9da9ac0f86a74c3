using ZalmeLin.Framework;

namespace ZalmeLin.ProductManagement
{
	/// <summary>
	/// Contains fields with info about constrains for model objects.
	/// </summary>
	/// <remarks>
	/// <para>
	/// This class should contain only constants.
	/// </para>
	/// </remarks>
	public class CommonConstraints
	{
		#region General
        /// <summary>
        /// Maximal allowed length of html/text description.
        /// </summary>
		public static readonly int HtmlDescriptionLengthMax = 65000;

        /// <summary>
        /// Gets maximum allowed price.
        /// </summary>
        public static readonly double PriceMax = 1000000000.0;
		#endregion

        #region Product
		public static readonly int ProductNameLengthMax = 128;
		public static readonly int ProductQuantityMax = 32767;
		public static readonly int ProductWeightMax = 10000;
		public static readonly int ProductDeliveryTimeMax = 365;
		public static readonly int ProductMinQuantityInStockMax = 32767;
		/// <summary>
		/// Total number of properties in product options collection.
		/// </summary>
		public static readonly int ProductOptionsTotalCount = 65000;
        public static readonly int ProductStockItemIdLengthMax = 80;
        #endregion

        #region Category
        public static readonly int CategoryNameLengthMax = 64;
        #endregion

        #region SecureOnlineOrder

        /// <summary>
        /// Maximum allowed length of selected secure service provider name.
        /// </summary>
        public static readonly int SelectedSecureServiceProviderNameLengthMax =50; 
        #endregion

        #region Shipping
        public static readonly int ShippingNameLengthMax = 128;
        #endregion

        //            =============================================
        //            This functions is used to validate the input
        //            =============================================
        /// <summary>
        /// Validates the range of the input value
        /// </summary>
        /// <param name="Name">Name of the Input</param>
        /// <param name="_value">The input value</param>
        /// <param name="MinValue">the Min value</param>
        /// <param name="MaxValue">the Max value</param>
        public static void ValidateRangeInt(IEntity entity,string Name, int _value, int MinValue, int MaxValue)
        {
             if (_value < MinValue)
			{
				throw new PropertyMustBeGraterOrEqualZerro(Name, entity);
			}

			if (_value > MaxValue)
			{
				throw new PropertyMustBeLess(entity, Name , MaxValue.ToString());
			}
        }

        //            =============================================
        //            This functions is used to validate the input
        //            =============================================
        /// <summary>
        /// Validates the range of the input value
        /// </summary>
        /// <param name="Name">Name of the Input</param>
        /// <param name="_value">The input value</param>
        /// <param name="MinValue">the Min value</param>
        /// <param name="MaxValue">the Max value</param>
        public static void ValidateRangeDouble(IEntity entity, string Name, double _value, double MinValue, double MaxValue)
        {
            if (_value < MinValue)
            {
                throw new PropertyMustBeGraterOrEqualZerro(Name, entity);
            }

            if (_value > MaxValue)
            {
                throw new PropertyMustBeLess(entity, Name, MaxValue.ToString());
            }
        }

        //            =============================================
        //            This functions is used to validate the input
        //            =============================================
        /// <summary>
        /// Validates the length of the input value
        /// </summary>
        /// <param name="Name">Name of the Input</param>
        /// <param name="_value">The input value</param>
        /// <param name="MaxLength">the Max length</param>
        public static void ValidateString(IEntity entity, string Name, string _value, int MaxLength)
        {

            if (_value.Length > MaxLength)
            {
                throw new PropertyLengthMustBeLess(entity, Name, MaxLength.ToString());
            }
        }

        //            =============================================
        //            This functions is used to validate the input
        //            =============================================
        /// <summary>
        /// Validates the number of items in the input collection
        /// </summary>
        /// <param name="Name">Name of the Input</param>
        /// <param name="_value">The input collection</param>
        /// <param name="TotalCount">the Max count</param>
        public static void ValidateCollection(IEntity entity, string Name, System.Array _value, int TotalCount)
        {
            if (_value.Length > TotalCount)
            {
                throw new PropertyOptionsMustBeLess(entity, Name, TotalCount.ToString());
            }
        }


        #region Validation functions
        //------------------------------------------------------------
        public static void ValidateDuplicateKey(IEntity entity, string keyName, string keyValue, string message, string id)
        {
            try
            {
                //check to see if the keyValue already exist in db or not
                IEntity entityExists = Catalogue.ActiveInstance.GetExists(entity.GetType(), keyName, keyValue);
                if (entityExists != null)
                {
                    //entity itself have to be excluded
                    if (entityExists.GetProperty("Id").ToString().Length != 0)
                    {
                        if (!entityExists.GetProperty("Id").ToString().Equals(id) && entityExists.GetProperty(keyName).ToString().Length != 0)
                        {
                            if (entityExists.GetProperty(keyName).ToString().Equals(keyValue))
                            {
                                throw new PropertyValueException(keyName, entity, message);
                            }
                        }

                    }
                }
            }
            catch (PropertyValueException x)
            {
                throw x;
            }
            catch
            {
            }
        }


        #endregion Validation functions

	}
}
