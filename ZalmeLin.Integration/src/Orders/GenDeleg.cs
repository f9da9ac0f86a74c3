/*
 * Declares delegate types for ending operations, reporting exceptions and loading progress, and
 * order events.
 */
using System;
using ZalmeLin.OrderManagement;

namespace ZalmeLin.Integration.Orders
{
	
	/// <summary>
	/// Public handlers take a sender and an event-args object.
	/// </summary>
	public delegate void EndOperationsHandler 
		(object sender, EndOperationsEventArgs e);

	#region Internal Delegates

	/// <summary>
	/// The internal handlers carry bare values instead of a sender and event args.
	/// </summary>
	internal delegate void ShowExceptionHandler 
		 (Exception ex);

	internal delegate void EndHandler 
		 (bool hasException);

	internal delegate void AdditionOperationCompleteHandler 
		 ();

	/// <summary>
	/// Both loading delegates pass byte or item counts as long values.
	/// </summary>
	internal delegate void LoadedDataChangedHandler 
		 (long lpadedData);

	internal delegate void AllLoadDataLengthHandler 
		 (long length);

	#endregion

	#region Order Events

	public delegate void OrderSavedHandler 
		(object sender, OrderSavedEventArgs e);

	public delegate void OrderCountLoadedHandler 
	(object sender, OrderCountLoadedEventArgs e);

	#endregion

}
