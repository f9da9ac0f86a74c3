using System;

namespace System.Diagnostics.CodeAnalysis
{
# if !NET_2_0
	[AttributeUsage (
		AttributeTargets.Assembly |
		AttributeTargets.Module |
		AttributeTargets.Class |
		AttributeTargets.Struct |
		AttributeTargets.Enum |
		AttributeTargets.Constructor |
		AttributeTargets.Method |
		AttributeTargets.Property |
		AttributeTargets.Field |
		AttributeTargets.Event |
		AttributeTargets.Interface |
		AttributeTargets.Parameter |
		AttributeTargets.Delegate |
		AttributeTargets.ReturnValue,
		Inherited = false, AllowMultiple = true)]
	public class SuppressMessageAttribute : Attribute
	{
		public SuppressMessageAttribute (string category, string checkId)
		{
		}

		public string MessageId {
			get {
				return string.Empty;
			}
			set {
			}
		}
	}
# endif
}
