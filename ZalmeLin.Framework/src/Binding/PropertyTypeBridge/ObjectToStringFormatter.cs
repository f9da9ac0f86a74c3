/*
 * Formats a non-null model to text through the base class's GetText, using the given render or a
 * new ControlRender; null stays null, and Parse returns its argument unchanged.
 */
using ZalmeLin.Framework.Binding.ControlsRender;

namespace ZalmeLin.Framework.Binding.PropertyTypeBridge
{
	public class ObjectToStringFormatter : AbstractViewFormatter
	{
		public ObjectToStringFormatter() : this(new ControlRender())
		{}

		public ObjectToStringFormatter(IControlRender aggregateRender) : base(aggregateRender)
		{
		}

		public override object Format(object obj)
		{
			if (obj == null)
				return null;
			
			return GetText(obj);
		}

		public override object Parse(object obj)
		{
			return obj;
		}
	}
}
