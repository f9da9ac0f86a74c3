/*
 * A product's image row links a product (ProductId) to a media-library usage (ImageId) and stores
 * its role as text in ImageType. TypeImage, ImageTypeAsString and DisplayName all derive from that
 * text, so every role conversion goes through ImageSizeToString and StringToImageSizeType. The
 * picture is reached through the owning product's media library: Product resolves the product from
 * the active catalogue, MediaUsage looks ImageId up among that library's usages, and CreateImage
 * and CreateThumbnailImage load from it.
 */
namespace ZalmeLin.ProductManagement
{

using System;
using System.Data;
using System.Drawing;
using ZalmeLin.Framework;
using System.Collections;
using ZalmeLin.HtmlEditor;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.Framework.AttachedImages;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.ProductManagement.Common;

public class ProductImage : ZalmeLin.ProductManagement.Common.DbRowEntity {

/// <summary>
/// Cleared whenever ImageId or ProductId changes; ImageSize, ImageWidth and ImageHeight read it.
/// </summary>
private Size cashedImageSize = Size.Empty;
private int id;

public int Id {
	get {
		return id;
	}
	set {
		id = value;
	}
}

private string imageId;

public string ImageId {
	get {
		return imageId;
	}
	set {
		imageId = value;

		cashedImageSize = Size.Empty;  
	}
}

private int productId;

public int ProductId {
	get {
		return productId;
	}
	set {
		productId = value;

		cashedImageSize = Size.Empty;  
	}
}
    
/// <summary>
/// Shows the stored role text, except for an Additional image whose usage is found in the library,
/// which shows the media file's name instead.
/// </summary>
public string DisplayName
{
    get { 
        string result = ImageType;
        if(TypeImage == ImageSizeType.Additional && MediaUsage !=null)
        {
           result = MediaUsage.File.Name;   
        }
        return result; 
    }
}

private string imageType;

public string ImageType {
	get {
		return imageType;
	}
	set {
		imageType = value;
	}
}
    
public enum ImageSizeType
{
    FullImageSize,
    Thumbnail,
    Additional

}
    
/// <summary>
/// Not stored itself; it reads and writes ImageType. Setting Thumbnail stores "Thumbnail", which
/// ImageTypeAsString then reports as "T".
/// </summary>
[StorageAttributeState(StorageState.NotStorable)]
public ImageSizeType TypeImage
{
	get
	{
		return StringToImageSizeType(ImageType);
	}
	set
	{
		ImageType = ImageSizeToString(value);
	}
}
        
public string ImageTypeAsString
{
    get
    {
        switch (TypeImage)
        {
            case ImageSizeType.FullImageSize:
                return "F";
            case ImageSizeType.Thumbnail: 
                return "T";
            case ImageSizeType.Additional: 
                return "A";
            default:
                return "";
        }
    }

}
       
/// <summary>
/// Returns the enum members in order of their underlying values: FullImageSize, Thumbnail,
/// Additional.
/// </summary>
public ImageSizeType[] AvailableImageSizeTypes
{
    get
    {
        Array values = Enum.GetValues(typeof (ImageSizeType));
        ImageSizeType[] res = new ImageSizeType[values.Length];
        for (int i=0; i<values.Length; i++)
        {
            res[i] = (ImageSizeType) values.GetValue(i);
        }
        return res;
    }
}
        
private int listPosition;

public int ListPosition {
	get {
		return listPosition;
	}
	set {
		listPosition = value;
	}
}

/// <summary>
/// int.MinValue in ProductId means no product: the getter then returns a new, empty Product, and
/// setting null stores that marker.
/// </summary>
[StorageAttributeState(StorageState.NotStorable)]
public Product Product {
	get {
        if (ProductId != int.MinValue) {
			return Catalogue.ActiveInstance.GetProductById(ProductId);
        }
        else {
			return new Product();
         }
	}
	set {
        ProductId = int.MinValue;
        if (value != null)
            ProductId = value.Id;
	}
}

public static string ImageSizeToString (ImageSizeType sizeType)
        {
            switch (sizeType)
            {
                case ImageSizeType.FullImageSize:
                    return "Full Image Size";
                    
                case ImageSizeType.Thumbnail:
                    return "Thumbnail";
                    
                case ImageSizeType.Additional:
                    return "Additional";
                    
                default:
                    return "Full Image Size";
            }
        }

/// <summary>
/// Compares exactly, so any other text, including null or a different letter case such as
/// "thumbnail", is taken as FullImageSize.
/// </summary>
public static ImageSizeType StringToImageSizeType (string size)
        {
            if (size == ImageSizeToString(ImageSizeType.FullImageSize))
                return ImageSizeType.FullImageSize;
            if (size == ImageSizeToString(ImageSizeType.Thumbnail))
                return ImageSizeType.Thumbnail;
            if (size == ImageSizeToString(ImageSizeType.Additional))
                return ImageSizeType.Additional;

            // за замовчуванням нехай буде FullImageSize
            return ImageSizeType.FullImageSize;
        }
        
        public int ImageWidth
        {
            get
            {
                return ImageSize.Width;
            }
        }
        
        public Size ImageSize
        {
            get
            {
                return cashedImageSize;
            }
        }
        
        public int ImageHeight
        {
            get
            {
                return ImageSize.Height;
            }
        }
        
        private Image CreateImage()
        {
            
            if (MediaUsage != null && MediaUsage.File.MediaModel is IImageModel) {
                return ((IImageModel)MediaUsage.File.MediaModel).LoadImage();
            }
            return null;
        }
        
        /// <summary>
        /// Returns null when ImageId is not among the usages of the product's media library.
        /// </summary>
        private IMediaUsage MediaUsage
        {
            get {
             IMediaLibraryUsageCollection mediaUsages = Product.MediaLibrary.Usages;
            if (mediaUsages.Contains(ImageId)) { 
                return mediaUsages [ImageId];
            }
            return null;            
                
            } 
            }
        

        public SmartImage Image
        {
            get
            {
                    return null;
            }
        }
        

/// <summary>
/// Names are compared in lower case, so "productid" and "ProductId" both count as mandatory.
/// </summary>
protected override bool IsMandatory(String name) {
		return
			name.ToLower() == ("ProductId".ToLower()) ||
			name.ToLower() == ("ImageId".ToLower()) ||
			name.ToLower() == ("ImageType".ToLower()) ||
            base.IsMandatory(name);
}

    
public override IList GetPkNames() {
	ArrayList names = new ArrayList();
	
	names.Add("Id");
	return names;
}
    

    /// <summary>
    /// A row marked Deleted counts as having no image even while ImageId is still set.
    /// </summary>
    public bool IsImageEmpty
        {
            get
            {
                return StringUtils.IsEmpty(ImageId)||(Status == EntityStatus.Deleted) ;
            }
        }
        
        public bool IsImageNotEmpty
        {
            get
            {
                return ObjectUtils.NotEmpty(ImageId) && Status != EntityStatus.Deleted;
            }
        }
        
public override void Write(IReader reader) {
	base.Write(reader);
}

    
    /// <summary>
    /// The loaded image is disposed when the using block ends, so only the bordered copy of the
    /// given dimension is returned; with no image model behind the usage the result is null.
    /// </summary>
    public Image CreateThumbnailImage(int dimension)
    {
        using (Image bm = CreateImage())
        {
            if (bm == null)
                return null;
            else   
                return ZalmeLin.Framework.CommonUtils.ImageManipulation.ImageTransformUtils.Create32CopyWithBorder(bm , dimension , Color.Transparent);
        }
    }     
}
}
