/*
 * Collects the splitters found during the inherited tree walk and saves or restores their split
 * positions as registry strings. The path for each is built from the owner part and the splitter's
 * name. Registry must run first, or the list stays empty.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Framework.EditFlow.ControlLayoout
{
	public class SplitterManager: ControlManager
	{
		private ArrayList splitters = new ArrayList();

		public SplitterManager() 
		{
		}

		protected override void Handle(Control control)
		{
			base.Handle(control);
			if(control is Splitter)
			{
				Splitter splitter = (Splitter) control;
				splitters.Add(splitter);
			}
		}
		#region "LayoutManager Members"
		public void Save(string registryKey)
		{
			foreach(Splitter splitter in splitters)
			{
				string id = GetId(splitter);
				RegUtils.SetStringValue(id, "SplitPosition", splitter.SplitPosition.ToString());

			}
		}
		public void Load(string registryKey)
		{
			foreach(Splitter splitter in splitters)
			{
				string id = GetId(splitter);
				string ss = RegUtils.GetStringValue(id, "SplitPosition");
				// A missing or non-numeric value makes Parse throw and is ignored, and zero or
				// negative positions are skipped, so the splitter keeps its current position.
				try
				{
					int pos = int.Parse(ss);
					if(pos > 0)
					{
						splitter.SplitPosition = pos;
					}
				}
				catch(Exception)
				{
				}
			}
		}
		#endregion
	}
}
