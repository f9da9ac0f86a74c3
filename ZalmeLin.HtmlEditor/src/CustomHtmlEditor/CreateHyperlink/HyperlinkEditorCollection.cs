/*
 * Keeps editor types resolved from class names and, on each request, makes a new list of selector
 * tasks, one per type in the order added.
 */
using System;
using System.Collections;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.HtmlEditorService;

namespace ZalmeLin.HtmlEditor.CustomHtmlEditor.CreateHyperlink
{
	/// <summary>
	/// hyperlink editor collection.
	/// </summary>
	public class HyperlinkEditorCollection
	{
		private ArrayList editorTypes = new ArrayList();

		public HyperlinkEditorCollection()
		{
		}


		public bool HasManyEditors
		{
			get { return editorTypes.Count > 1; }
		}


		public void Add(string editorClassName)
		{
			Type type = ReflectionUtils.RequireType(editorClassName);
			editorTypes.Add(type);
		}

		public IList CreateTasks()
		{
			// An empty collection throws, since callers index the first task of the result.
			if (editorTypes.Count == 0)
			{
				throw new InvalidOperationException("Have no editors.");
			}

			ArrayList tasks = new ArrayList();
			foreach (Type editorType in editorTypes)
			{
				// Each type needs a public parameterless constructor and must implement
				// IHyperlinkSelectorTask, or creation or the cast throws.
				IHyperlinkSelectorTask hyperlinkSelectorTask = (IHyperlinkSelectorTask) Activator.CreateInstance(editorType);
				tasks.Add(hyperlinkSelectorTask);
			}

			return new ArrayList(tasks);
		}
	}
}
