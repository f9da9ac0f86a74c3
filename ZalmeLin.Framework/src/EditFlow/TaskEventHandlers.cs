/*
 * Declares four delegates with the usual sender and event-args shape, for method execution,
 * property change, target UI resolution and task UI part change.
 */
using System.Windows.Forms;

namespace ZalmeLin.Framework.EditFlow
{
	#region event handlers and event data declaration
	public delegate void MethodExecutedEventHandler(object sender, MethodExecutedEventArgs e);
	/// <summary>
	/// This is a different type from System.ComponentModel.PropertyChangedEventHandler, so a file
	/// importing both namespaces must qualify the name.
	/// </summary>
	public delegate void PropertyChangedEventHandler(object sender, PropertyChangedEventArgs e);
	public delegate void ResolvingTargetUiEventHandler(object sender, ResolvingTargetUiEventArgs e);
	public delegate void TaskUiPartChangedEventHandler(object sender, TaskUiPartChangedEventArgs e);
	#endregion
}
