/*
 * Declares task resource lookup by string or Enum key: image lists, plain and formatted strings,
 * and presence checks through Contains.
 */
using System;
using System.Windows.Forms;

namespace ZalmeLin.Framework.EditFlow
{
	public interface ITaskResourceCollection{
		ImageList RequireImageList(string key);

		string RequireString(string key);
		string RequireString(Enum key);
		string FormatString(string key, params object[] args);
		string FormatString(Enum key, params object[] args);
		bool Contains(Enum key);
		bool Contains(string key);
	}
}
