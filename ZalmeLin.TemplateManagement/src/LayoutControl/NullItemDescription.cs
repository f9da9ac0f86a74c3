/*
 * A fixed placeholder description with empty text and Id. It is not editable, is ready, uses XBox
 * with FixedOrder, and declares no places, so the place provider never finds a place for it.
 */
namespace ZalmeLin.TemplateManagement.LayoutControl
{
	using ZalmeLin.TemplateManagement.Layout;
	/// <summary>
	/// Summary description for NullItemDescription.
	/// </summary>
	public class NullItemDescription: ILayoutItemDescription
	{
		/// <summary>
		/// A single empty array handed out to every caller.
		/// </summary>
		private LayoutItemPlace[] avaliablePlaces = new LayoutItemPlace[0];
		/// <summary>
		/// The private constructor makes this the only instance.
		/// </summary>
		public static ILayoutItemDescription Instance = new NullItemDescription();
		private NullItemDescription()
		{
		}

		public string Text
		{
			get{return string.Empty;}
		}

		public string Id
		{
			get{return string.Empty;}
		}

		public string PatternName
		{
			get{return string.Empty;}
		}

		public ContentConstrains ContentConstrains
		{
			get
			{
				return ContentConstrains.FixedOrder;
			}
		}

		public bool IsEditable
		{
			get{
				return false;
			}
		}
		public int MaximumChildrenCount
		{
			// -1 makes containers fall back to their rule's default limit.
			get{return -1;}
		}

		public ContainerTypes ContainerType
		{
			get{
				return ContainerTypes.XBox;
			}
		}

		public LayoutItemPlace[] AvaliablePlaces
		{
			get{return this.avaliablePlaces;}
		}

		public object Owner
		{
			get{return this;}
		}

		public bool IsReady
		{
			get{
				return true;
			}
		}

	}
}
