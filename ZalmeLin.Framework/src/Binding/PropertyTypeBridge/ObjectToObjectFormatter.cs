/*
 * Formats a non-null model through the base class's GetObject, using the given render or a new
 * ControlRender; null stays null, and Parse returns its argument unchanged.
 */
using ZalmeLin.Framework.Binding.ControlsRender;

namespace ZalmeLin.Framework.Binding.PropertyTypeBridge
{
	public class ObjectToObjectFormatter : AbstractViewFormatter
	{
		public ObjectToObjectFormatter() : this(new ControlRender())
		{}

		public ObjectToObjectFormatter(IControlRender aggregateRender) : base(aggregateRender)
		{}

		public override object Format(object obj)
		{
			if (obj == null)
				return null;
			return GetObject(obj);
		}

		public override object Parse(object obj)
		{
			return obj;
		}
	}
}
