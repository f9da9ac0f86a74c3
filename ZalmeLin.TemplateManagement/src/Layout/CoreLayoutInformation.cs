/*
 * Entity holding a core block's name, side, data type and four layout flags. The setters store
 * values without checks.
 */
using ZalmeLin.Framework;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.TemplateManagement.Layout
{
	public class CoreLayoutInformation : EntityObject , ICoreLayoutInformation
	{
		/// <summary>
		/// All four flags default to false until they are set.
		/// </summary>
		private bool unique, allowAddRemove, movable, container;
		private ContentBlockSide side;
		private string name;
		private ContentBlockDataType dataType;


		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public bool Unique
		{
			get
			{
				return unique;
			}
			set
			{
				unique = value;
			}
		}


		public bool AllowAddRemove
		{
			get
			{
				return allowAddRemove;
			}
			set
			{
				allowAddRemove = value;
			}
		}

		public bool Movable
		{
			get
			{
				return movable;
			}
			set
			{
				movable = value;
			}
		}

		public bool Container
		{
			get
			{
				return container;
			}
			set
			{
				container = value;
			}
		}

		public ContentBlockSide Side
		{
			get
			{
				return side;
			}
			set
			{
				side = value;
			}
		}

		public ContentBlockDataType DataType
		{
			get
			{
				return dataType;
			}
			set
			{
				dataType = value;
			}
		}
	}
}
