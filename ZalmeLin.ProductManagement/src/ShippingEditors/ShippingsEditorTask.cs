/*
 * Lists shipping records under the title "Manage Delivery Charges". It uses the active catalogue's
 * Shippings as the collection and ShippingEdtiorTask as the editor for each row.
 */
#region Using directives

using System;

using ZalmeLin.Framework;
using System.ComponentModel;

#endregion

namespace ZalmeLin.ProductManagement.ShippingEditors
{

public class ShippingsEditorTask : BaseCollectionBridge
{
	public ShippingsEditorTask(System.ComponentModel.Container container){
		// Adding itself to the container lets the container dispose it.
		container.Add(this);
		InitializeComponent();
	
	}

	public ShippingsEditorTask()
	{
		InitializeComponent();
	}

	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			// The components container is only disposed on an explicit Dispose, not from a
			// finalizer path.
			if (components != null) 
			{
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}
	
	#region Component Designer generated code
	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		TaskTitle = "Manage Delivery Charges" ;
	}


	#endregion

	#region Helpers
	protected override AbstractDbObjectEntity Collection {
		get {
			return Shippings ;
		}
	}

	protected ShippingCollection Shippings {
		get {
			return Catalogue.ActiveInstance.Shippings ;
		}
	}

	protected override Type RowEditorTaskType {
		get {
			return typeof (ShippingEdtiorTask) ;
		}
	}
	#endregion

	private System.ComponentModel.Container components = null;
}

}
