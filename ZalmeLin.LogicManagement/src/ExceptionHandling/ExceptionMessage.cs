/*
 * Declares the validation and request-result delegates and a two-value step direction enum.
 */
using System;
using ZalmeLin.Framework;

namespace ZalmeLin.LogicManagement.ExceptionHandling
{
	public delegate void ValidateResultHandler(object sender, ValidateResultEventArgs e);

	internal delegate void SendRequestResultHandler(bool result, Exception ex, string message);

	public enum StepType
	{
		Next = 0,
		Back = 1
	}
}
