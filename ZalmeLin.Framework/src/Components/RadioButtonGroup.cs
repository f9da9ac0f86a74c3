/*
 * Ties Janus UIRadioButtons to tag values so the checked button reads and writes as one ChosenTag.
 * Add subscribes to each button's CheckedChanged. Checking a button sets ChosenTag to its tag, and
 * unchecking sets NullChosenTag. Setting ChosenTag unchecks the previous button and checks the new
 * one under the doChosenTag guard, so the resulting CheckedChanged calls return early. It then
 * raises ChosenTagChanged.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Janus.Windows.EditControls;


namespace ZalmeLin.Framework.Components
{
	public class RadioButtonGroup : Component
	{
		public event EventHandler ChosenTagChanged;

		#region Designer code

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private IList radioButtons = new ArrayList();
		private object chosenTag = null;
		/// <summary>
		/// True while the ChosenTag setter toggles buttons, which makes nested ChosenTag
		/// assignments return immediately.
		/// </summary>
		private bool doChosenTag = false;
		private object nullChosenTag = null;

		public RadioButtonGroup(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}

		public RadioButtonGroup()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
					components.Dispose();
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
			this.components = new System.ComponentModel.Container();
		}
		#endregion
		#endregion

		[DefaultValue(null)]
		public object NullChosenTag
		{
			get {return nullChosenTag;}
			set {nullChosenTag=value;}
		}
		public void Add(UIRadioButton radioButton, object tagValue)
		{
			// A null tag throws; a tag equal to another button's tag throws, while the same button
			// with its own tag passes.
			if(tagValue==null)
				throw new NullReferenceException(string.Format(
					"Cannot add Radio Button \"{0}\", cause Tag is null",
					radioButton));

			UIRadioButton rad = GetRadioButtonByTag(tagValue);

			if((rad != null)&&(rad !=radioButton))
				throw new ArgumentException(
					"Cannot add radioButton button with same tag value \""
					+ tagValue.ToString() + "\".");
			this.radioButtons.Add(radioButton);
			radioButton.CheckedChanged +=new EventHandler(radioButton_CheckedChanged);

			radioButton.Tag = tagValue;
			// A button that is already checked becomes the chosen one, which unchecks any earlier
			// choice.
			if(radioButton.Checked)
				ChosenTag=radioButton.Tag;
		}

		public void Remove(UIRadioButton radioButton)
		{
			radioButton.CheckedChanged -=new EventHandler(radioButton_CheckedChanged);
			bool wasChosen = (chosenTag!=null) && (GetRadioButtonByTag(chosenTag)==radioButton);
			this.radioButtons.Remove(radioButton);
			if(wasChosen)
				this.chosenTag=NullChosenTag;
		}

		private void radioButton_CheckedChanged(object sender, EventArgs e)
		{
			UIRadioButton radioButton =(UIRadioButton)sender;
			// Example: A (tag 1) is chosen and B (tag 2) is clicked. If B reports first, the
			// setter unchecks A and A's nested call is ignored. If A reports first, ChosenTag
			// passes through NullChosenTag and then becomes 2. Either way it ends at 2.
			if(radioButton.Checked)
				ChosenTag=radioButton.Tag;
			else
				ChosenTag=NullChosenTag;
		}

		private UIRadioButton RequireRadioButtonByTag(object tag)
		{
			UIRadioButton rad = GetRadioButtonByTag(tag);
			if(rad==null)
				throw new ArgumentException("Radio button for tag \""
					+ tag.ToString()
					+ "\" not found.",
					"tag");
			return rad;
		}
		private UIRadioButton GetRadioButtonByTag(object tag)
		{
			foreach(UIRadioButton r in this.radioButtons)
			{
				if((r.Tag==tag)||(r.Tag.Equals(tag)))  // Equals because "new" objects are not reference-equal
					return r;
			}
			return null;
		}

		[Browsable(false), DefaultValue(null)]
		public object ChosenTag
		{
			get {return this.chosenTag ;}
			set 
			{
				if(doChosenTag) 
					return;

				// Compared by reference, so a freshly boxed equal value passes this check and
				// re-applies the same button.
				if(chosenTag==value)
					return;

				try
				{
					doChosenTag=true;
					if(chosenTag!=null)
					{
						UIRadioButton radioButton=RequireRadioButtonByTag(ChosenTag);
						if(radioButton.Checked)
							radioButton.Checked=false;
					}
					chosenTag=value;

					if(chosenTag!=null)
					{
						UIRadioButton radioButton=RequireRadioButtonByTag(chosenTag);
						if(!radioButton.Checked)
							radioButton.Checked=true;
					}
				}
				finally
				{
					doChosenTag=false;
				}
				// Raised after the guard is cleared, so handlers may set ChosenTag again.
				NotifyChosenTagChanged();
			}
		}

		protected virtual void OnChosenTagChanged(EventArgs e)
		{
			if(ChosenTagChanged!=null)
				ChosenTagChanged(this, e);
		}
		protected void NotifyChosenTagChanged()
		{
			OnChosenTagChanged(EventArgs.Empty);
		}
		public void Clear()
		{
			foreach(UIRadioButton r in this.radioButtons)
				r.CheckedChanged -=new EventHandler(radioButton_CheckedChanged);
			this.radioButtons.Clear();
			// Bypasses the setter: no button is unchecked and
			// ChosenTagChanged is not raised.
			this.chosenTag=NullChosenTag;
		}
	}
}
