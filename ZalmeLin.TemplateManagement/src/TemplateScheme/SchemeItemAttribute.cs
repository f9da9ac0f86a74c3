/*
 * A typed attribute of a scheme item whose value is kept as a string and interpreted through types
 * resolved at run time. StrictType comes from a qualified type name. TypeConverter, Editor and
 * CssAttributeConverter either come from explicitly named types or are looked up for StrictType.
 * StrictTypeValue converts between the stored string and a typed object, and CssValue turns that
 * object into CSS text. GenerateCssData writes the result as an XML element named after
 * CssAttributeName. These properties resolve their types again on every access.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.TemplateManagement.CssModel;

namespace ZalmeLin.TemplateManagement.TemplateScheme
{
	/// <summary>
	/// An attribute of a <see cref="SchemeItem"/>
	/// </summary>
	public class SchemeItemAttribute : AbstractEntity
	{
		
		#region Instance Variables
		
		private String name;
		/// <summary>
		/// Holds the value in stored string form; StrictTypeValue reads and writes it through the
		/// TypeConverter.
		/// </summary>
		private String val;
		private String typeConverterQulifiedTypeName;
		private String editorQulifiedTypeName;
	    private string defaultValue;
		private String strictAttributeTypeQualifiedName;
	    private string cssAttributeConverterTypeQualifiedName;
	    
        private static readonly char CssAttributePartsDelimeterChar = '-';
        private static readonly String CssAttributePartsDelimeter = "" + CssAttributePartsDelimeterChar;

		#endregion
		
		#region Constructors

		public SchemeItemAttribute()
		{
		}
		
		#endregion
		
		#region Properties

		public virtual string Value
		{
			get { return val;  }
			set { val = value;  }
		}	
		
		/// <summary>
		/// The name of the attribute.
		/// Should not contain special charectors like spaces etc
		/// </summary>
		public virtual string Name 
		{
			get { return name;  }
			set { name = value;  }
		}

		public virtual Type StrictType
        {
            get 
            { 
                Type type = null;
                    // Type.GetType returns null for an unknown name, and that null is turned into
                    // TypeNotFoundException here.
                    type = Type.GetType(StrictAttributeTypeQualifiedName);
                    if( type == null){
                        throw new TypeNotFoundException(StrictAttributeTypeQualifiedName);    
                    }
                return type;
            }
        }

        public string StrictAttributeTypeQualifiedName
        {
            get { return strictAttributeTypeQualifiedName; }
            set { strictAttributeTypeQualifiedName = value; }
        }

        [StorageAttributeState(StorageState.NotStorable)]
        public virtual String CssAttributeName 
        { 
            get
            {   
                // Converts a PascalCase name to hyphenated lower case, so BackgroundColor becomes
                // background-color; a capital at position 0 gets no leading hyphen.
                String name = Name;
                String output = "";
                char chr;
                
                for( int i = 0; i < name.Length; i++ )
                {
                    chr = name[i];
                    
                    if(char.IsUpper( chr ) )
                    {
                        if( i != 0 )
                        {
                            output += CssAttributePartsDelimeter;
                        }
                        chr = char.ToLower( chr );
                    }
                    output += chr;
                }   
                
                return output;
            }
            set
            {
                String output = "";
                char chr;
                
                // The reverse mapping turns background-color into BackgroundColor. The first
                // character and each character after a hyphen are upper-cased, hyphens are dropped
                // and the rest is lower-cased.
                for( int i = 0; i < value.Length; i++ )
                {
                    chr = value[i];
                    
                    if( i != 0 )
                    {
                        // The previous-character test comes first, so a doubled hyphen keeps its
                        // second hyphen: a--b becomes A-B.
                        if(  CssAttributePartsDelimeterChar == value[i-1] )
                        {
                            output += char.ToUpper( chr );
                        }else if ( CssAttributePartsDelimeterChar == value[i] ){
                            continue;
                        }else{
                            output += char.ToLower( chr );
                        }
                    }else{
                        output += char.ToUpper( chr );
                    }
                }
                
                Name = output;
            }
        }

        [StorageAttributeState(StorageState.NotStorable)]
        public Object StrictTypeValue
        {
            get
            {
                // An empty Value falls back to DefaultValue before conversion.
                string str = ObjectUtils.IsEmpty(Value) ? DefaultValue : Value;
                
                return TypeConverter.ConvertFromString(str);
            }
            set
            {
                Value = TypeConverter.ConvertToString(value);
            }
        }
        
        public virtual string CssValue
        {
            get{
                // Value, or DefaultValue when Value is empty, passes first through the
                // TypeConverter and then through the CSS converter.
                return CssAttributeConverter.Convert( StrictTypeValue );
            }
        } 

        public string TypeConverterQulifiedTypeName
        {
            get
            {
                return typeConverterQulifiedTypeName;
            }
            set
            {
                typeConverterQulifiedTypeName = value;
            }
        }

		
		public string EditorQulifiedTypeName
		{
			get { return editorQulifiedTypeName; }
			set { editorQulifiedTypeName = value; }
		}
		
		public Object Editor
		{
		    get
		    {
		        Object editor = null;
		        // Without an explicit editor type, the UITypeEditor registered for StrictType is
		        // used. With one, that type is instantiated instead, and TypeNotFoundException is
		        // thrown if it cannot be resolved.
		        if( ObjectUtils.IsEmpty( editorQulifiedTypeName ) )
		        {
		            editor = TypeDescriptor.GetEditor( StrictType, typeof( UITypeEditor) );
		        }
		        
		        // When no editor name is given and no editor is registered, null is returned.
		        if( editor == null && !ObjectUtils.IsEmpty( editorQulifiedTypeName ) )
                {
                    Type type = Type.GetType(editorQulifiedTypeName);
                    if( type == null){
                        throw new TypeNotFoundException(editorQulifiedTypeName);
                    }
                    editor = ObjectUtils.CreateInstance( type );
                }
		        
		        return editor;
		    }
		}
		
		public TypeConverter TypeConverter
		{
		    get 
		    {
		        TypeConverter typeConverter = null;
		        // Without an explicit converter type name, TypeDescriptor supplies the converter
		        // for StrictType. Otherwise the named type is created again on each access.
		        if( ObjectUtils.IsEmpty( typeConverterQulifiedTypeName ) )
		        {
		            typeConverter = TypeDescriptor.GetConverter( StrictType );
		        }
		        
		        if( typeConverter == null){
                    Type type = Type.GetType(typeConverterQulifiedTypeName);
                    if( type == null){
                        throw new TypeNotFoundException(typeConverterQulifiedTypeName);
                    }
                    typeConverter = (TypeConverter) ObjectUtils.CreateInstance( type );
                }
		        return typeConverter;
		    }
		}
		
		public void GenerateCssData(XmlElement parent)
        {
            // Produces, for example, a background-color element whose text is CssValue, appended
            // under the parent.
            XmlElement item = XmlUtils.CreateTextElement( CssAttributeName, CssValue);
            XmlUtils.AppendElement(parent, item);
        }

        public string DefaultValue
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }

        public string CssAttributeConverterTypeQualifiedName
        {
            get { return cssAttributeConverterTypeQualifiedName; }
            set { cssAttributeConverterTypeQualifiedName = value; }
        }


        public ICssAttributeConverter CssAttributeConverter
        {
            get
            {
                 ICssAttributeConverter typeConverter = null;
		        if( ObjectUtils.IsEmpty( cssAttributeConverterTypeQualifiedName ) )
		        {
		            // The mapper is asked for a converter registered for StrictType, and its
		            // DefaultCssAttributeConverter is used when none is found.
		            typeConverter = CssAttributeConverterMapper.GetInstance()[ StrictType ];
                    if( typeConverter == null){
                        typeConverter = CssAttributeConverterMapper.GetInstance().DefaultCssAttributeConverter;
                    } 
		        }
		        
		        // A named converter type is resolved and created here; a name that cannot be
		        // resolved throws TypeNotFoundException.
		        if( typeConverter == null){
                    Type type = Type.GetType(cssAttributeConverterTypeQualifiedName);
                    if( type == null){
                        throw new TypeNotFoundException(cssAttributeConverterTypeQualifiedName);
                    }
                    typeConverter = (ICssAttributeConverter) ObjectUtils.CreateInstance( type );
                }
		        return typeConverter;
            }
        }
		#endregion
    }
}
