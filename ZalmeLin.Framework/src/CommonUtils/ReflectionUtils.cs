using System;
using System.ComponentModel;
using System.Reflection;

namespace ZalmeLin.Framework.CommonUtils
{
	/// <summary>
	/// Finds types by their full names and creates objects of them.
	/// </summary>
	public class ReflectionUtils
	{
		#region Constants

		/// <summary>
		/// Instance members, public and not public.
		/// </summary>
		public static readonly BindingFlags PrivatePublicBindingVisibility = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		/// <summary>
		/// Public instance members.
		/// </summary>
		public static readonly BindingFlags PublicBindingVisibility = BindingFlags.Instance | BindingFlags.Public;

		#endregion

		#region Types

		/// <summary>
		/// Finds the type of the given full name in the loaded assemblies; an assembly named
		/// after the type's namespace (or a leading part of it) is loaded when needed.
		/// </summary>
		/// <exception cref="TypeNotFoundException">no such type.</exception>
		public static Type RequireType(string typeName)
		{
			Type type = FindType(typeName);
			if (type == null)
				throw new TypeNotFoundException(typeName);
			return type;
		}

		private static Type FindType(string typeName)
		{
			if (typeName == null || typeName.Length == 0)
				return null;
			Type type = null;
			try
			{
				type = Type.GetType(typeName, false);
			}
			catch (Exception)
			{
				// a named assembly that can't be loaded
			}
			if (type != null)
				return type;
			int comma = typeName.IndexOf(',');
			if (comma > 0)
			{
				// "Full.Type.Name, Assembly[, Version=...]": the version isn't held to.
				string assemblyPart = typeName.Substring(comma + 1).Split(',')[0].Trim();
				typeName = typeName.Substring(0, comma).Trim();
				try
				{
					type = Assembly.Load(assemblyPart).GetType(typeName, false);
					if (type != null)
						return type;
				}
				catch (Exception)
				{
					// no assembly of this name
				}
			}
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				type = assembly.GetType(typeName, false);
				if (type != null)
					return type;
			}
			string assemblyName = typeName;
			int dot = assemblyName.LastIndexOf('.');
			while (dot > 0)
			{
				assemblyName = assemblyName.Substring(0, dot);
				try
				{
					type = Assembly.Load(assemblyName).GetType(typeName, false);
					if (type != null)
						return type;
				}
				catch (Exception)
				{
					// no assembly of this name
				}
				dot = assemblyName.LastIndexOf('.');
			}
			return null;
		}

		#endregion

		#region Objects

		/// <summary>
		/// Creates an object of the given class with its default constructor.
		/// </summary>
		public static object CreateObject(string className)
		{
			return CreateObject(RequireType(className));
		}

		/// <summary>
		/// Creates an object of the given class, which must be a <paramref name="requiredType"/>.
		/// </summary>
		public static object CreateObject(string className, Type requiredType)
		{
			Type type = RequireType(className);
			if (!requiredType.IsAssignableFrom(type))
				throw new IncompatibleClassException(className, requiredType);
			return CreateObject(type);
		}

		/// <summary>
		/// Creates an object of the given type with the constructor that takes the arguments.
		/// </summary>
		public static object CreateObject(Type type, params object[] args)
		{
			try
			{
				return Activator.CreateInstance(type, PrivatePublicBindingVisibility | BindingFlags.CreateInstance, null, args, null);
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}

		#endregion

		#region Values

		/// <summary>
		/// Converts the value to the type of the property, when it isn't one already.
		/// </summary>
		public static object EnsurePropertyValueType(PropertyDescriptor property, object value)
		{
			Type propertyType = property.PropertyType;
			if (value == null || propertyType.IsInstanceOfType(value))
				return value;
			if (propertyType.IsEnum)
			{
				if (value is string)
					return Enum.Parse(propertyType, (string)value, true);
				return Enum.ToObject(propertyType, value);
			}
			TypeConverter converter = property.Converter;
			if (converter != null && converter.CanConvertFrom(value.GetType()))
				return converter.ConvertFrom(value);
			if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(propertyType))
				return Convert.ChangeType(value, propertyType);
			return value;
		}

		#endregion
	}
}
