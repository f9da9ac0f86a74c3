/*
 * Wraps an exception raised while creating an image, copying its message and keeping it as the
 * inner exception.
 */
using System;

namespace ZalmeLin.Framework.AttachedImages.Exceptions
{
	
	public class CannotCreateImageException : Exception
	{
		public CannotCreateImageException(Exception innerException) : base(innerException.Message, innerException)
		{
        }
	}
}
