/*
 * Groups the bindings of one view in a single list, all created through one static BindingFactory.
 * The Add and Bind methods only append. UpdateControls and UpdateModel force a transfer on every
 * AbstractPropertyBinding in the list while events are suspended on all bindings. Break tears
 * every binding down and empties the list.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using NLog;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Framework.Binding
{

public class ViewBinding: IBinding
	{
		private static Logger Logger = LogUtils.GetDisabledLoggerFor (typeof (ViewBinding));
		/// <summary>
		/// A single factory instance shared by every ViewBinding, exposed through the
		/// BindingFactory property.
		/// </summary>
		private static BindingFactory defaultBindingFactory = new BindingFactory ();
		/// <summary>
		/// Holds bindings of any IBinding kind. Only AbstractPropertyBinding entries take part in
		/// the two Update methods. The others only receive Break, SuspendEvents and ResumeEvents.
		/// </summary>
		private ArrayList bindings = new ArrayList ();
		
		public ViewBinding() 
		{}
		
		public void Break ()
		{
			foreach (IBinding binding in bindings)
			{
				binding.Break ();
			}
			// After clearing, later Update, Suspend and Resume calls find nothing, and a second
			// Break does nothing.
			bindings.Clear ();
		}

		public void UpdateControls ()
		{
			try
			{
				// Events stay suspended on every binding while transfers run. The finally block
				// resumes them even if a transfer throws.
				SuspendEvents ();
				for (int i = 0; i < bindings.Count; ++i) 
				{
					object binding = bindings [i];
					if (binding is AbstractPropertyBinding)
					{
						Logger.Debug ("Update Control {0}.{1}", 
							((AbstractPropertyBinding) binding).Control,
							((AbstractPropertyBinding) binding).ControlPropertyName
							);
						((AbstractPropertyBinding)binding).TransferModelToView(true);
					}
				}
			}
			finally
			{
				ResumeEvents ();
			}
		}

		public void UpdateModel ()
		{
			try
			{
				SuspendEvents ();
				for (int i = 0; i < bindings.Count; ++i) 
				{
					object binding = bindings [i];
					if (binding is AbstractPropertyBinding)
						((AbstractPropertyBinding)binding).TransferViewToModel(true);
				}
			}
			finally
			{
				ResumeEvents ();
			}
		}

		public void AddProperty (
			IComponent control, string controlPropertyName, 
			object modelObject, string modelPropertyName,
			PropertyTypeBridge.IViewFormatter viewFromater, 
			PropertyBindingFlags propertyBindingFlags)
		{
			AbstractPropertyBinding binding = BindingFactory.CreatePropertyBinding (
				control, controlPropertyName, 
				modelObject, modelPropertyName, 
				viewFromater,
				propertyBindingFlags
				);
			bindings.Add (binding);
		}

		public void AddListProperty (
			IComponent control, string controlMemberName, 
			object modelObject, string modelMemberName,
			IItemsCollectionFormatter viewFormatter,
			PropertyBindingFlags propertyBindingFlags)
		{
			AbstractPropertyBinding binding = BindingFactory.CreateListPropertyBinding (
				control, controlMemberName, 
				modelObject, modelMemberName, 
				viewFormatter,
				propertyBindingFlags
				);
			bindings.Add (binding);
		}

		public void AddMember (
			IComponent control, string controlPropertyName, 
			object modelObject, string modelPropertyName)
		{
			// The factory picks the binding kind here. The result joins the two Update passes only
			// if it is an AbstractPropertyBinding.
			IBinding binding = BindingFactory.CreateBinding (
				control, controlPropertyName, 
				modelObject, modelPropertyName);
			bindings.Add (binding);
		}

		protected BindingFactory BindingFactory
		{
			get { return defaultBindingFactory; }
		}

		public void BindEvent (
			IComponent control, string controlMemberName, 
			object modelObject, string modelMemberName,
			Type eventConvertorType)
		{
			IBinding binding = BindingFactory.CreateEventBinding (
				control, controlMemberName, 
				modelObject, modelMemberName,
				eventConvertorType);
			bindings.Add (binding);
		}

		/// <summary>
		/// Applies to every binding in the list, whatever its kind.
		/// </summary>
		public void SuspendEvents ()
		{
			foreach (IBinding binding in bindings)
			{
				binding.SuspendEvents ();
			}
		}

		public void ResumeEvents ()
		{
			foreach (IBinding binding in bindings)
			{
				binding.ResumeEvents ();
			}
		}
	}
}
