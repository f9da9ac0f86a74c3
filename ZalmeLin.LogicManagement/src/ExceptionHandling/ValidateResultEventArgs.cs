using System;

namespace ZalmeLin.LogicManagement.ExceptionHandling
{
	/// <summary>
	/// Result of a support wizard page's check of a move to another step.
	/// A non-empty Message keeps the wizard on the current page and is shown to the user.
	/// </summary>
	public class ValidateResultEventArgs : EventArgs
	{
		private int step;
		private bool result;
		private StepType stepType;
		private string message;

		public ValidateResultEventArgs(int step, bool result, StepType stepType, string message)
		{
			this.step = step;
			this.result = result;
			this.stepType = stepType;
			this.message = message;
		}

		public int Step
		{
			get { return step; }
		}

		public bool Result
		{
			get { return result; }
		}

		public StepType StepType
		{
			get { return stepType; }
		}

		public string Message
		{
			get { return message; }
			set { message = value; }
		}
	}
}
