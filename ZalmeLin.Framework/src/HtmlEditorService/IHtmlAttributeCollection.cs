/*
 * Declares a name-to-string attribute map with its names, Contains and Clear.
 */
using System.Collections;

namespace ZalmeLin.Framework.HtmlEditorService{
	public interface IHtmlAttributeCollection{
		ICollection Names{get;}
        string this[string name]{get; set;}
        void Clear();
		bool Contains(string name);
    }
}
