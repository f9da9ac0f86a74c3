/*
 * Runs a modal TipsTask whose description XML is served from memory through
 * FileUtils.ResolveAttachedFileStream. The test then checks the TaskTipPart in its window. The
 * title cycles through the two tips on Next, and clicking the title opens a ScrollableTipForm
 * showing the tip's text. The title also has to fit inside the link. A timer tick finds the
 * TaskForm while StartModalTask waits, performs all the clicks and closes the window with Cancel.
 * The finally block then unsubscribes the handler, disposes the timer and cancels the root task.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.Components;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.EditFlow.TaskTips;

namespace ZalmeLin.Tests.Framework.EditFlow
{
	[Collection("EditFlow")]
	public class TaskTipTests
	{
		/// <summary>
		/// A modal task with tips in its description; like the media library's task it provides
		/// them through a TaskTipManager, which the tip part in its window binds to.
		/// </summary>
		private class TipsTask : Task
		{
			/// <summary>
			/// Initialized in SetUp and disposed in TearDown, after the base teardown.
			/// </summary>
			private TaskTipManager tipsProvider = new TaskTipManager();

			protected override void SetUp()
			{
				base.SetUp();
				tipsProvider.Initialize(this);
			}

			protected override void TearDown()
			{
				base.TearDown();
				tipsProvider.Dispose();
			}

			public TaskTipManager TipsProvider
			{
				get { return tipsProvider; }
			}
		}

		/// <summary>
		/// One UI part under key Center, of type TaskTipPart, and two tips in order: Categories,
		/// then Files.
		/// </summary>
		private const string Description = @"<i-entity>
	<class-name>ZalmeLin.Framework.EditFlow.TaskContext</class-name>
	<TaskUiDescription><i-entity>
		<class-name>ZalmeLin.Framework.EditFlow.TaskUiDescription</class-name>
		<Children><i-entity>
			<class-name>ZalmeLin.Framework.EditFlow.Descriptions.ControlItemCollection</class-name>
			<CollectionContent><i-collection>
				<i-collection-type-name>ZalmeLin.Framework.EntityFlow.IEntityObject</i-collection-type-name>
				<item><i-entity>
					<class-name>ZalmeLin.Framework.EditFlow.Descriptions.UiPartControlItem</class-name>
					<Key>Center</Key>
					<PartClassName>ZalmeLin.Framework.EditFlow.TaskTips.TaskTipPart</PartClassName>
				</i-entity></item>
			</i-collection></CollectionContent>
		</i-entity></Children>
	</i-entity></TaskUiDescription>
	<TaskTips><i-entity>
		<class-name>ZalmeLin.Framework.EditFlow.TaskTipCollection</class-name>
		<CollectionContent><i-collection>
			<i-collection-type-name>ZalmeLin.Framework.EntityFlow.IEntityObject</i-collection-type-name>
			<item><i-entity>
				<class-name>ZalmeLin.Framework.EditFlow.TaskTips.TaskTip</class-name>
				<Title>Categories</Title>
				<Text>Choose a category on the left.</Text>
			</i-entity></item>
			<item><i-entity>
				<class-name>ZalmeLin.Framework.EditFlow.TaskTips.TaskTip</class-name>
				<Title>Files</Title>
				<Text>Click a file to select it.</Text>
			</i-entity></item>
		</i-collection></CollectionContent>
	</i-entity></TaskTips>
</i-entity>";

		/// <summary>
		/// Answers only the name formed from the task type's full name plus ".xml"; for any other
		/// file, Stream is left unset.
		/// </summary>
		private static void ResolveDescription(object sender, ResolveAttachedFileStreamEventArgs e)
		{
			if (e.FileName == typeof(TipsTask).FullName + ".xml")
			{
				e.Stream = new MemoryStream(Encoding.UTF8.GetBytes(Description));
			}
		}

		[Fact]
		public void TipPartShowsTheTasksTipsInTurnAndOpensTheTipWindow()
		{
			RootTask root = TaskFlowTests.StartRootTask();
			ArrayList titles = new ArrayList();
			string windowText = null;
			bool fits = false;
			Timer timer = new Timer();
			timer.Interval = 200;
			timer.Tick += delegate
			{
				foreach (Form form in new ArrayList(Application.OpenForms))
				{
					if (form is TaskForm)
					{
						timer.Stop();
						Control part = form.Controls.Find("TaskTipPart", true)[0];
						LinkLabelEx link = (LinkLabelEx)part.Controls.Find("lblText", true)[0];
						// Processes pending messages, so the link's layout is current before its
						// width and text are read.
						Application.DoEvents();
						titles.Add(link.LinkText);
						// The check passes when the link is wider than its text as measured with
						// the link's font.
						fits = link.Width > TextRenderer.MeasureText(link.LinkText, link.Font).Width;
						((Button)part.Controls.Find("btnNext", true)[0]).PerformClick();
						// The first Next shows Files; the second wraps back to Categories.
						titles.Add(link.LinkText);
						((Button)part.Controls.Find("btnNext", true)[0]).PerformClick();
						titles.Add(link.LinkText);
						// the user clicks the tip's title
						LinkLabel title = (LinkLabel)link.Controls.Find("llMain", true)[0];
						// OnLinkClicked is protected, so it is called through reflection to act
						// like a click on the first link.
						typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
							.Invoke(title, new object[] { new LinkLabelLinkClickedEventArgs(title.Links[0]) });
						foreach (Form tipForm in Application.OpenForms)
						{
							if (tipForm is ScrollableTipForm && tipForm.Visible)
							{
								windowText = tipForm.Controls.Find("txtText", true)[0].Text;
								tipForm.Close();
							}
						}
						// Cancel closes the task window and ends StartModalTask.
						form.DialogResult = DialogResult.Cancel;
					}
				}
			};
			// Subscribed before the task starts, so the description request can be answered.
			FileUtils.ResolveAttachedFileStream += new ResolveAttachedFileStreamEventHandler(ResolveDescription);
			try
			{
				timer.Start();
				TaskManager.StartModalTask(new TipsTask());
			}
			finally
			{
				FileUtils.ResolveAttachedFileStream -= new ResolveAttachedFileStreamEventHandler(ResolveDescription);
				timer.Dispose();
				root.Cancel();
			}

			Assert.Equal(new object[] { "Categories", "Files", "Categories" }, titles.ToArray());
			Assert.Equal("Choose a category on the left.", windowText);
			Assert.True(fits, "the tip's title is cut");
		}
	}
}
