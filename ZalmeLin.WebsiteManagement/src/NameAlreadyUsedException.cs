/*
 * Validation exceptions whose messages name the given value, reporting a duplicate name or a
 * template that was not found.
 */
using ZalmeLin.Framework;

namespace ZalmeLin.WebsiteManagement
{
	public class NameAlreadyUsedException : ValidationException
	{
		public NameAlreadyUsedException(string name) : base("Name \"" + name + "\" already used") {}
	}

	namespace Exceptions
	{
		public class TemplateNotFound : ValidationException {
			public TemplateNotFound(string name) : base("Template " + name + " not found.") {}
		}
	}
}
