using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using Janus.Windows.ButtonBar;
using Janus.Windows.UI;
using Janus.Windows.UI.CommandBars;
using Janus.Windows.UI.Tab;
using Xunit;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.HtmlEditorService;
using ZalmeLin.HtmlEditor;
using ZalmeLin.HtmlEditor.CustomHtmlEditor;
using ZalmeLin.HtmlEditor.CustomHtmlEditor.CreateHyperlink;
using ZalmeLin.HtmlEditor.CustomHtmlEditor.CreateHyperlink.HyperlinkEditors;

namespace ZalmeLin.Tests.HtmlEditor
{
	/// <summary>
	/// The html editor of the page and product editors: its toolbar formats the text through the
	/// editing core, its source tab edits the same html, and its link dialog makes e-mail links.
	/// </summary>
	[Collection("EditFlow")]
	public class HtmlEditorTests : IDisposable
	{
		private readonly Form form = new Form();

		public void Dispose()
		{
			form.Dispose();
		}

		[Fact]
		public void BoldCommandOfTheToolbarMakesTheSelectionBoldAndChecksTheButton()
		{
			WysiwygEditorControl editor = new WysiwygEditorControl();
			form.Controls.Add(editor);
			form.Show();
			editor.BodyHtml = "<p>Our shop</p>";
			UICommand bold = editor.GetCommandManager().Commands["Bold"];
			Assert.Equal(InheritableBoolean.False, bold.Checked);

			editor.ExecuteCommand(bold);

			Assert.Equal("<p><b>Our shop</b></p>", editor.BodyHtml);
			Assert.Equal(InheritableBoolean.True, bold.Checked);
		}

		[Fact]
		public void HtmlTypedInTheSourceTabIsTheEditorsText()
		{
			HtmlEditorControl editor = new HtmlEditorControl();
			form.Controls.Add(editor);
			form.Show();
			editor.HtmlText = "<p>One</p>";
			UITab tabs = (UITab) editor.Controls.Find("tabHtmlEditor", true)[0];
			TextBox source = (TextBox) editor.Controls.Find("syntaxEditHtml", true)[0];

			tabs.SelectedIndex = 1;
			Assert.Equal("<p>One</p>", source.Text);
			source.Text = "<p>Two <b>words</b></p>";
			Assert.Equal("<p>Two <b>words</b></p>", editor.HtmlText);

			tabs.SelectedIndex = 0;
			Assert.Equal("<p>Two <b>words</b></p>", editor.HtmlText);
		}

		[Fact]
		public void LinkDialogMakesAnEmailLink()
		{
			RootTask root = ZalmeLin.Tests.Framework.EditFlow.TaskFlowTests.StartRootTask();
			HyperlinkEditorCollection editors = new HyperlinkEditorCollection();
			editors.Add(HtmlFeatures.EmailHyperlinkTask);
			CreateHyperlinkTask task = new CreateHyperlinkTask(editors);
			EmailHyperlink blank = new EmailHyperlink();
			blank.Initialize(null, "Write to us", true);
			task.Hyperlink = blank;
			string title = null;

			Timer timer = new Timer();
			timer.Interval = 200;
			timer.Tick += delegate
			{
				foreach (Form openForm in new ArrayList(Application.OpenForms))
				{
					if (openForm is TaskForm)
					{
						timer.Stop();
						title = openForm.Text;
						openForm.Controls.Find("ebEmail", true)[0].Text = "info@example.com";
						openForm.DialogResult = DialogResult.OK;
					}
				}
			};
			timer.Start();
			TaskResult result = TaskManager.StartModalTask(task, new HtmlEditorConfiguration(null));
			timer.Dispose();

			Assert.Equal(TaskResult.OK, result);
			Assert.Equal("Email link", title);
			Assert.Equal("mailto:info@example.com", task.Hyperlink.Href);
			Assert.Equal("Write to us", task.Hyperlink.Text);
			root.Cancel();
		}

		[Fact]
		public void TextTypedAfterChoosingAnotherKindOfLinkIsKept()
		{
			RootTask root = ZalmeLin.Tests.Framework.EditFlow.TaskFlowTests.StartRootTask();
			HyperlinkEditorCollection editors = new HyperlinkEditorCollection();
			editors.Add(HtmlFeatures.EmailHyperlinkTask);
			editors.Add(HtmlFeatures.UnmanagedHyperlinkTask);
			CreateHyperlinkTask task = new CreateHyperlinkTask(editors);
			UnmanagedHyperlink link = new UnmanagedHyperlink();
			link.Initialize(null, "Our partner", true);
			task.Hyperlink = link;
			int step = 0;
			int kinds = 0;

			Timer timer = new Timer();
			timer.Interval = 200;
			timer.Tick += delegate
			{
				foreach (Form openForm in new ArrayList(Application.OpenForms))
				{
					if (openForm is TaskForm)
					{
						step++;
						if (step == 1)
						{
							// the user clicks "Email link" in the bar on the left
							ButtonBar bar = (ButtonBar) openForm.Controls.Find("bbrLeftNavigation", true)[0];
							kinds = bar.Groups[0].Items.Count;
							ItemEventHandler itemClick = (ItemEventHandler) typeof(ButtonBar).GetField("ItemClick", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(bar);
							itemClick(bar, new ItemEventArgs(bar.Groups[0].Items[0]));
						}
						else
						{
							timer.Stop();
							openForm.Controls.Find("ebText", true)[0].Text = "Write to us";
							openForm.Controls.Find("ebEmail", true)[0].Text = "sales@partner.com";
							openForm.DialogResult = DialogResult.OK;
						}
					}
				}
			};
			timer.Start();
			TaskResult result = TaskManager.StartModalTask(task, new HtmlEditorConfiguration(null));
			timer.Dispose();

			Assert.Equal(TaskResult.OK, result);
			Assert.Equal(2, kinds);
			Assert.Equal("mailto:sales@partner.com", task.Hyperlink.Href);
			Assert.Equal("Write to us", task.Hyperlink.Text);
			root.Cancel();
		}
	}
}
