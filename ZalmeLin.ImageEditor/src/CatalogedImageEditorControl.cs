/*
 * Embeds an ImageEditorModel's editing area in a control and keeps one image of an owner's
 * catalogue in step with it. Setting AttachedImagesOwner resets the model to that owner's
 * catalogue. Setting ImageId loads the matching image into the model. Model events then write back
 * to the catalogue: an added image is stored and its new id kept, a deleted one is removed, and
 * any change to the current image is saved under the current id. Align changes are re-raised with
 * this control as sender.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using NLog;
using ZalmeLin.Framework.AttachedImages;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.ImageEditor
{
	public class CatalogedImageEditorControl : UserControl
	{
    private static readonly Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(CatalogedImageEditorControl));

    //event handler fields
    private EventHandler imageAlignChanged;

		private System.ComponentModel.Container components = null;
    private IAttachedImagesOwner attachedImagesOwner = null;
    private ImageEditorModel model;
    private string imageId;

    /// <summary>
    /// Handlers attach to a private delegate that model_ImageAlignChanged invokes.
    /// </summary>
    public event EventHandler ImageAlignChanged
    {
      add
      {
        imageAlignChanged += value;
      }
      remove
      {
        imageAlignChanged -= value;
      }

    }

    /// <summary>
    /// The model and its event wiring exist before InitializeComponent, so the MainArea added below
    /// is the model's own view.
    /// </summary>
    public CatalogedImageEditorControl()
		{
      model = new ImageEditorModel();
      model.ImageAdded += new EventHandler(model_ImageAdded);
      model.ImageDeleted += new EventHandler(model_ImageDeleted);
      model.CurrentImageChanged +=new EventHandler(model_CurrentImageChanged);
      model.ImageAlignChanged += new EventHandler(model_ImageAlignChanged);
      // These flags enable add/remove and alignment operations in the model when the control is
      // created. ReInitialize later turns alignment operations off.
      model.AddRemoreOperationVisible = true;
      model.ImageAlignOperationsApplicable = true;

      InitializeComponent();
      model.MainArea.Dock = DockStyle.Fill;
      // The model's MainArea is docked to fill and hosted as this control's content.
      Controls.Add(model.MainArea);
    }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

    #region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
    #endregion

    [Browsable(false)]
    public IAttachedImagesOwner AttachedImagesOwner
    {
      get { return attachedImagesOwner; }
      // Assigning an owner clears the current image and resets id, align and type, even if the
      // same owner is assigned again.
      set
      {
        attachedImagesOwner = value;
        model.SmartImage = null;
        ReInitialize();
      }
    }

    /// <summary>
    /// Returns null while no owner is set, and every catalogue call in this control checks for
    /// that.
    /// </summary>
    protected IImageCatalogue ImageCatalogue
    {
      get
      {
        if (attachedImagesOwner == null)
        {
          return null;
        }
        return attachedImagesOwner.ImageCatalogue;
      }
    }

    /// <summary>
    /// Resets the model to the owner's catalogue with no image, left alignment, an undefined type
    /// and alignment operations off.
    /// </summary>
    private void ReInitialize()
    {
      model.ImageCatalogue = ImageCatalogue;
      model.SmartImage = null;
      imageId = null;
      ImageAlign = ImageEditorModel.Align.Left;
      ImageType = SmartImageType.Undefined;
      ImageAlignOperationsApplicable = false;
    }

    [Browsable(false)]
    public string ImageId
    {
      get { return imageId;}
      // The model's CurrentImageId is updated even when the id is unchanged. After that, an equal
      // id returns early without reloading the image.
      set
      {
        model.CurrentImageId = value;
        if (imageId == value)
          return;
        imageId = value;
        // With an empty id or no catalogue, the stored id changes but model.SmartImage keeps its
        // previous image.
        if (!StringUtils.IsEmpty(imageId) && ImageCatalogue != null)
        {
          Logger.Debug("Load Image {0}", imageId);
          if (ImageCatalogue.Exists(imageId))
          {
            Logger.Debug("Image was found {0}", imageId);
            model.SmartImage = ImageCatalogue.GetImage(imageId);
            return;
          }
          // An unknown id is logged, then the id and the model image are both cleared, so ImageId
          // reads back as null.
          Logger.Warn("Image with id = \"" + imageId + "\" not found.");
          imageId = null;
          model.SmartImage = null;
        }
      }
    }

    /// <summary>
    /// Stores the model's new image under the owner, using the model's source file name, and keeps
    /// the returned id in both the control and the model.
    /// </summary>
    private void model_ImageAdded(object sender, EventArgs e)
    {
      if (model.CurrentImage != null && ImageCatalogue != null)
      {
        imageId = ImageCatalogue.AddImage(AttachedImagesOwner, model.SmartImage, model.AddedImageSourceFileName);
        model.CurrentImageId = imageId;
      }
    }

    /// <summary>
    /// After removal the id becomes an empty string, not null, and StringUtils.IsEmpty is what the
    /// other handlers check.
    /// </summary>
    private void model_ImageDeleted(object sender, EventArgs e)
    {
      if (!StringUtils.IsEmpty(imageId) && ImageCatalogue != null)
      {
        ImageCatalogue.RemoveImage(imageId);
        imageId = "";
      }
    }

    /// <summary>
    /// Writes every change of the model's current image back to the catalogue. This happens only
    /// when an id and an image are both present.
    /// </summary>
    private void model_CurrentImageChanged(object sender, EventArgs e)
    {
      if (!StringUtils.IsEmpty(imageId) && ImageCatalogue != null && model.SmartImage != null)
      {
        ImageCatalogue.EditImage(imageId, model.SmartImage);
      }
    }

    public IUiPart RightTaskBar
    {
      get { return model.RightTaskBarAsUiControl; }
    }

    /// <summary>
    /// Re-raises the model's align change with this control as sender.
    /// </summary>
    private void model_ImageAlignChanged(object sender, EventArgs e)
    {
      if (imageAlignChanged != null)
      {
        imageAlignChanged(this, e);
      }
    }

    public ImageEditorModel.Align ImageAlign
    {
      get { return model.ImageAlign; }
      set { model.ImageAlign = value;  }
    }

    public SmartImageType ImageType
    {
      get { return model.ImageType;  }
      set { model.ImageType = value; }
    }

    public bool ImageAlignOperationsApplicable
    {
      get { return model.ImageAlignOperationsApplicable; }
      set { model.ImageAlignOperationsApplicable = value; }
    }
	}
}
