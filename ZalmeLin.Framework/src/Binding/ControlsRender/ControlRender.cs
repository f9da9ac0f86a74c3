/*
 * A default render with virtual methods that subclasses can override. Text comes from ToString,
 * with a placeholder for null, and there is no image index. The object is returned as itself, with
 * no parent and no children.
 */
using System.Collections;
using System.Windows.Forms;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Framework.Binding.ControlsRender
{
	public class ControlRender: IControlRender
	{
		#region Methods
		/// <summary>
		/// One shared empty list that every GetChildren call returns, so callers must not add to
		/// it.
		/// </summary>
		public static readonly ArrayList EmptyArray = new ArrayList(0);

		public virtual string GetText(object obj)
		{
            if(obj == null)
                return "[Null object]";
			return obj.ToString();
		}

		public virtual int GetImageIndex(object obj)
		{
			return -1;
		}

		public virtual IEnumerable GetChildren(object obj)
		{
			return EmptyArray;
		}

		public virtual object GetParentObject(object obj)
		{
			return null;
		}

		public virtual object GetObject(object obj)
		{
			return obj;
		}

		public virtual bool GetCanHasChild(object obj)
		{
			return false;
		}

		public virtual bool HasChild(object obj)
		{
			return false;
		}

		#endregion
	}
}
