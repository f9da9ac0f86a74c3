using System;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EditFlow.Descriptions;

namespace ZalmeLin.Framework.EditFlow
{
	/// <summary>
	/// A task whose Center part is the page of the current step. The first step is shown when the
	/// task ui is bound; NextStep validates the current step and moves on, PrevStep moves back.
	/// Subclasses name the page of each step and their number.
	/// </summary>
	public abstract class WizardTask : Task
	{
		public event EventHandler CurrentStepChanged;

		private int currentStep = 0;

		protected abstract Type GetCurrentStepCenterPartType();

		public abstract int StepCount { get; }

		public int CurrentStep
		{
			get { return currentStep; }
		}

		public IUiPart CurrentCenterPart
		{
			get { return TaskUi.Parts[TaskUiPartName.Center]; }
		}

		protected override void SetUp()
		{
			base.SetUp();
			currentStep = 0;
			TaskUi.BeforeBindParts += new EventHandler(TaskUi_BeforeBindParts);
		}

		private void TaskUi_BeforeBindParts(object sender, EventArgs e)
		{
			((ITaskUi)sender).BeforeBindParts -= new EventHandler(TaskUi_BeforeBindParts);
			SetCurrentStep(currentStep);
		}

		protected void SetCurrentStep(int step)
		{
			if (step < 0 || step >= StepCount)
			{
				return;
			}
			currentStep = step;
			Type partType = GetCurrentStepCenterPartType();
			IUiPart previousPart = CurrentCenterPart;
			if (previousPart == null || previousPart.GetType() != partType)
			{
				IUiPart part = (IUiPart)ReflectionUtils.CreateObject(partType);
				UiPartControlItem description = new UiPartControlItem();
				description.PartClassName = partType.FullName;
				description.Key = TaskUiPartName.Center.ToString();
				part.Description = description;
				TaskUi.Parts[TaskUiPartName.Center] = part;
				if (previousPart != null)
				{
					previousPart.Dispose();
				}
			}
			OnCurrentStepChanged(EventArgs.Empty);
		}

		protected virtual bool ValidateCurrentStep()
		{
			return true;
		}

		public virtual void NextStep()
		{
			ForsePageToModel();
			if (ValidateCurrentStep())
			{
				SetCurrentStep(currentStep + 1);
			}
		}

		public virtual void PrevStep()
		{
			ForsePageToModel();
			SetCurrentStep(currentStep - 1);
		}

		public virtual void OnCurrentStepChanged(EventArgs e)
		{
			if (CurrentStepChanged != null)
			{
				CurrentStepChanged(this, e);
			}
		}
	}
}
