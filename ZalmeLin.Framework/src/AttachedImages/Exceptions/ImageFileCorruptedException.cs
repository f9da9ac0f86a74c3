/*
 * Reports a corrupted image file through the resource key #image_file_corrupted, formatted with
 * the file name and the inner exception's message.
 */
using System;
using ZalmeLin.Framework;
namespace ZalmeLin.Framework.AttachedImages.Exceptions
{
	public class ImageFileCorruptedException : BaseException
	{
		public ImageFileCorruptedException(string fileName, Exception innerException)	: 
			base("#image_file_corrupted", innerException, fileName,innerException.Message)
		{}
	}
}
