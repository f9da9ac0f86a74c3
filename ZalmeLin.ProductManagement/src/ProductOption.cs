/*
 * Holds one product option row: its id, owning product, name, a type stored as display text, and a
 * serialized value. TypeOfOption converts between the stored text and the OptionType enum.
 * ProductOptionValueEntity builds a typed value object from OptionValue on demand, picking the
 * class by the enum's integer value, and caches it until OptionType or OptionValue changes.
 * ValueAsString and PriceServer read through that cached object, and ApplyOptionValue writes a
 * value object back as text, which clears the cache.
 */
namespace ZalmeLin.ProductManagement
{
using System;
using ZalmeLin.Framework;
using System.Collections;
using System.Xml;
using NLog;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.ProductManagement.ProductOptions;

public class ProductOption : ZalmeLin.ProductManagement.Common.DbRowEntity {


    private static NLog.Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(ProductOption));

protected int id;


public int Id {
    get {
        return id;
    }
    set {
        id = value;
    }
}

protected int productId;


public int ProductId {
    get {
        return productId;
    }
    set {
        productId = value;
    }
}

protected string name;


public string Name {
    get {
        return name;
    }
    set {
        name = value;
    }
}

protected string optionType;


public string OptionType {
    get {
        return optionType;
    }
    set {
        optionType = value;
        
        // The value object's class depends on the option type, so the cached one is dropped.
        hashedProductOptionValue = null;
    }
}

/// <summary>
/// Not stored itself; it is derived from and written to the optionType text.
/// </summary>
[StorageAttributeState(StorageState.NotStorable)]
public ZalmeLin.ProductManagement.OptionType TypeOfOption
{
	get
	{
		return StringToOptionType( this.OptionType);
	}
	set
	{
		this.OptionType = OptionTypeToString( value );
	}
}

        
/// <summary>
/// One-letter code per type; List maps to "C" and Checkbox to "H", not to their initials.
/// </summary>
public  string TypeOfOptionAsString {
    get
    {
        switch (TypeOfOption)
        {
            case ZalmeLin.ProductManagement.OptionType.Text:
                return "T";
            case ZalmeLin.ProductManagement.OptionType.RadioButton: 
                return "R";
            case ZalmeLin.ProductManagement.OptionType.List: 
                return "C";
            case ZalmeLin.ProductManagement.OptionType.Checkbox:
                return "H";
            default:
                return "";
        }
    }
}



protected string optionValue;


public string OptionValue {
    get {
        return optionValue;
    }
    set {
        // An equal string returns early, so the cached value entity survives reassigning the same
        // text.
        if (optionValue == value) {
            return;
        }
        
        hashedProductOptionValue = null;
        
        optionValue = value;
        
        
    }
}

protected int listOrder;


public int ListOrder {
    get {
        return listOrder;
    }
    set {
        listOrder = value;
    }
}

protected double price;




/// <summary>
/// Reading ProductOptionValueEntity may build and parse the value entity. Any exception while
/// reading the "Value" property, including a null property value, yields "".
/// </summary>
public string ValueAsString 
{ 
	get {
		string res = "";
	    if (ProductOptionValueEntity != null)
	    {
	        try
	        {
                res = ProductOptionValueEntity.GetProperty("Value").ToString();
	        }
	        catch
	        {
	            res = "";
	        }
	    }
	    return res;
	} 
}


public double PriceServer
{
    get
    {
        // Gives 0 when there is no value entity.
        if (ProductOptionValueEntity != null)
            return  ProductOptionValueEntity.PriceServer;
        return 0;
    }
}
    

            /// <summary>
            /// The primary key is Id alone.
            /// </summary>
            public override IList GetPkNames() {
                ArrayList names = new ArrayList();
                
                names.Add("Id");
                return names;
            }
                
            /// <summary>
            /// The names are compared in lower case, so "productid" matches too. ProductId, Name
            /// and OptionType are required in addition to whatever the base requires.
            /// </summary>
            protected override bool IsMandatory(String name) {
                return
                    name.ToLower() == ("ProductId".ToLower()) ||
                    name.ToLower() == ("Name".ToLower()) ||
                    name.ToLower() == ("OptionType".ToLower()) ||
                    base.IsMandatory(name);
            }
            
        public override void Validate() {
            base.Validate();
            
        }
        
        /// <summary>
        /// These texts are what the OptionType column stores, and StringToOptionType matches them
        /// exactly. Changing one makes existing rows with the old text read back as Text. Unknown
        /// enum values are written as "Edit Box".
        /// </summary>
        public static string OptionTypeToString(OptionType type)
        {
            switch (type)
            {
                case ZalmeLin.ProductManagement.OptionType.Text:
                    return "Edit Box";
                    
                case ZalmeLin.ProductManagement.OptionType.RadioButton:
                    return "Single Choise List";
                    
                case ZalmeLin.ProductManagement.OptionType.List:
                    return "Multy Choise List";
                    
                case ZalmeLin.ProductManagement.OptionType.Checkbox:
                    return "Check Box";
                    
                default:
                    return "Edit Box";
            }
        }
        
         /// <summary>
         /// The match is exact and case-sensitive against OptionTypeToString; any other text,
         /// including null, gives Text.
         /// </summary>
         public static OptionType StringToOptionType(string type)
        {
            if (type == OptionTypeToString(ZalmeLin.ProductManagement.OptionType.Text))
                return ZalmeLin.ProductManagement.OptionType.Text;
            if (type == OptionTypeToString(ZalmeLin.ProductManagement.OptionType.RadioButton))
                return ZalmeLin.ProductManagement.OptionType.RadioButton;
            if (type == OptionTypeToString(ZalmeLin.ProductManagement.OptionType.List))
                return ZalmeLin.ProductManagement.OptionType.List;
            if (type == OptionTypeToString(ZalmeLin.ProductManagement.OptionType.Checkbox))
                return ZalmeLin.ProductManagement.OptionType.Checkbox;

            // за замовчуванням нехай буде текстове поле
            return ZalmeLin.ProductManagement.OptionType.Text;
        }
        
        #region GetOptionValue routines
        /// <summary>
        /// The entity writes itself into a new XmlDocument through EntityXmlReader, and the
        /// document is returned as text. With a null entity nothing is written, and the empty
        /// document is converted.
        /// </summary>
        public static string GetOptionValueFromEntity (IEntity entity)
        {
            
            XmlDocument serializedValues = new XmlDocument();
            if (entity != null)
            {
                using (EntityXmlReader epr = new EntityXmlReader(serializedValues))
                    entity.Write(epr);
            }
            return XmlUtils.DocToString(serializedValues);
        }
            
        #endregion

        #region ToString

        public override string ToString()
        {
            return this.Name;
        }
        #endregion
        
        #region Product option value entity support
        
        /// <summary>
        /// Null means the value entity has to be rebuilt from OptionValue on the next read.
        /// </summary>
        ProductOptions.AbstractProductOptionValueEntity hashedProductOptionValue = null;
        /// <summary>
        /// Indexed by (int)TypeOfOption, so the order must follow the enum's numeric values.
        /// RadioButton and List share ChoiceListOptionEntity, and a value past the fourth slot
        /// throws IndexOutOfRangeException.
        /// </summary>
        Type[] OptionValueEntityTypes = { typeof(TextOptionEntity),  typeof(ChoiceListOptionEntity), typeof(ChoiceListOptionEntity), typeof(CheckboxOptionEntity) };
        
        public ProductOptions.AbstractProductOptionValueEntity ProductOptionValueEntity
        {
            get
            {
                // Built on the first read and again after either setter clears the cache.
                if (hashedProductOptionValue == null) {
                    hashedProductOptionValue = CreateProductOptionValueEntity(true);                    
                }                
                return hashedProductOptionValue;
           }
        }
        
        private ProductOptions.AbstractProductOptionValueEntity CreateProductOptionValueEntity(bool parse) 
        {
            Type l_Type = OptionValueEntityTypes[(int)TypeOfOption];
            // Activator.CreateInstance needs a public parameterless constructor on each listed
            // type.
            ProductOptions.AbstractProductOptionValueEntity ret = (ProductOptions.AbstractProductOptionValueEntity) Activator.CreateInstance(l_Type);
            if (parse)
            {
                // перепарсить исходные данные
                ret.Parse(this, OptionValue);
            }
            return ret;
        }
        
        public void ApplyOptionValue(ProductOptions.AbstractProductOptionValueEntity valueEntity)
        {
            // Goes through the OptionValue setter, which clears the cache unless the text is
            // unchanged. The next read then parses the text again instead of reusing valueEntity.
            OptionValue = valueEntity.ToString();
        }
            
        #endregion
    }
}
