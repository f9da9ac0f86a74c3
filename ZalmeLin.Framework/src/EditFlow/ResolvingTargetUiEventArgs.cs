/*
 * Event data that carries a key and lets a handler supply the UI component for it through the
 * settable TargetUi, which stays null unless a handler sets it.
 */
using System;
using System.ComponentModel;



namespace ZalmeLin.Framework.EditFlow
{
	/// <summary>
	/// Summary description for ResolvingTargetUiEventArgs.
	/// </summary>
	public class ResolvingTargetUiEventArgs : EventArgs
	{
		private string key;
		private IComponent targetUi;

		public ResolvingTargetUiEventArgs(string key)
		{
			this.key = key;
		}

		public string Key
		{
			get	{	return key;	}
		}

		public IComponent TargetUi
		{
			get {	return targetUi; }
			set {	targetUi = value; }
		}
	}
}
