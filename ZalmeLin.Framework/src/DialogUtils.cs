using System;
using System.Collections;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonDialog;

namespace ZalmeLin.Framework
{
    /// <summary>
    /// Contains useful methods for Dialogs
    /// </summary>
    public class DialogUtils
    {
        /// <summary>
        /// Use this property to define the title of the dialogs
        /// </summary>
        public static string PROGRAMMTITLE
        {
            get { return ResourceMgr.GetRS(Assembly.GetAssembly(typeof (DialogUtils)), "#application_name"); }
        }

        #region List

        /// <summary>
        /// Removes all items from list which are in listToRemove
        /// </summary>
        /// <param name="list"></param>
        /// <param name="listToRemove"></param>
        /// <returns></returns>
        public static IList RemoveAll(IList list, IList listToRemove)
        {
            foreach (object removeThis in listToRemove)
            {
                list.Remove(removeThis);
            }
            return list;
        }

        #endregion

        #region ComboBox

        /// <summary>
        /// Populates the comboBox with content from list
        /// </summary>
        /// <param name="comboBox"></param>
        /// <param name="list"></param>
        public static void PopulateComboBox(ComboBox comboBox, IList list)
        {
            comboBox.Items.Clear();
            foreach (object obj in list)
            {
                comboBox.Items.Add(obj);
            }
        }

        #endregion

        #region ListBox

        /// <summary>
        /// Populates the listBox with content from list
        /// </summary>
        /// <param name="listBox"></param>
        /// <param name="list"></param>
        public static void PopulateListBox(ListBox listBox, IList list)
        {
            listBox.Items.Clear();
            foreach (object obj in list)
            {
                listBox.Items.Add(obj);
            }
        }

        /// <summary>
        /// Adds the range to list box.
        /// </summary>
        /// <param name="listBox">The list box.</param>
        /// <param name="list">The list.</param>
        public static void AddRangeToListBox(ListBox listBox, IList list)
        {
            foreach (object obj in list)
            {
                listBox.Items.Add(obj);
            }
        }

        #endregion

        #region Control

        /// <summary>
        /// Sets focus to control also changed the TabPage if in other tab
        /// </summary>
        /// <param name="control"></param>
        public static void SetFocus(Control control)
        {
            if (control == null)
            {
                return;
            }

            TabPage page = (TabPage) FindTypedParent(control, typeof (TabPage));
            if (page != null)
            {
                ((TabControl) page.Parent).SelectedTab = page;
            }
            control.Focus();
        }

        /// <summary>
        /// Search for a parent-control with a type
        /// </summary>
        /// <param name="control"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static Control FindTypedParent(Control control, Type type)
        {
            Control parent = control.Parent;
            if (parent == null)
            {
                return null;
            }
            if (type.IsInstanceOfType(parent))
            {
                return parent;
            }
            return FindTypedParent(parent, type);
        }

        /// <summary>
        /// Search for a child-control
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static Control FindFirstTypedChild(Control parent, Type type)
        {
            foreach (Control child in parent.Controls)
            {
                if (type.IsInstanceOfType(child))
                {
                    return child;
                }
            }

            return null;
        }

        /// <summary>
        /// Finds the caption of a control on its form
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public static string FindControlCaption(Control control)
        {
            return ((BaseForm) control.FindForm()).FindCaption(control);
        }

        /// <summary>
        /// Delets the selected item in the ListView. If there are no items, no action is taken.
        /// </summary>
        /// <param name="listView"></param>
        public static void DeleteListViewItem(ListView listView)
        {
            if (listView.SelectedItems.Count == 0)
            {
                return;
            }
            int index = listView.SelectedIndices[0];
            listView.Items.Remove(listView.SelectedItems[0]);
            if (listView.Items.Count > 0)
            {
                int tobeSelected = ((index == listView.Items.Count) ? index - 1 : index);
                listView.Items[tobeSelected].Selected = true;
            }
        }

        /// <summary>
        /// Deletes the selected item in a <see cref="ListBox"/>
        /// 
        /// If there are no items, no action is taken.
        /// </summary>
        /// <param name="listBox"></param>
        public static void DeleteListBoxItem(ListBox listBox)
        {
            if (listBox.SelectedItem == null)
            {
                return;
            }
            int index = listBox.SelectedIndex;
            listBox.Items.RemoveAt(index);
            if (listBox.Items.Count > 0)
            {
                listBox.SelectedIndex = ((index == listBox.Items.Count) ? index - 1 : index);
            }
        }

        /// <summary>
        /// Tries to find in the combo box the specific item value
        /// </summary>
        /// <param name="comboBox"></param>
        /// <param name="value"></param>
        /// <returns>
        /// null if the item is not found
        /// object if the item is found
        /// </returns>
        public static object FindComboBoxItem(ComboBox comboBox, object value)
        {
            foreach (object o in comboBox.Items)
            {
                if (o.Equals(value))
                {
                    return o;
                }
            }
            return null;
        }

        /// <summary>
        /// Tries to find in the combo box the string name
        /// </summary>
        /// <param name="comboBox"></param>
        /// <param name="name"></param>
        /// <returns>
        /// null if the item is not found
        /// object if the item is found
        /// </returns>
        public static object FindComboBoxItemByString(ComboBox comboBox, string name)
        {
            foreach (object o in comboBox.Items)
            {
                if (o.ToString() == name)
                {
                    return o;
                }
            }
            return null;
        }

        /// <summary>
        /// Tries to find in the list the string name
        /// </summary>
        /// <param name="list"></param>
        /// <param name="name"></param>
        /// <returns>
        /// null if the item is not found
        /// object if the item is found
        /// </returns>
        public static object FindListByString(IList list, string name)
        {
            foreach (object o in list)
            {
                if (o.ToString() == name)
                {
                    return o;
                }
            }
            return null;
        }

        /// <summary>
        /// Generates a name if the name is allready in the list. 
        /// </summary>
        /// <param name="existingNames"></param>
        /// <param name="name"></param>
        /// <returns>
        /// Return the name unchanged if its unique.
        /// 
        /// Return a name appended with (i), where (i) denotes the next increment of the found max-index in existing names.
        /// </returns>
        /// <code language="c#"> 
        /// eg.:
        /// 
        /// List 1 = ["test", "new", "otherProjeckt"]
        /// GetUniqueName(List1, "myProjekt") => "myProjekt"
        /// GetUniqueName(List1, "test") => "test (2)"
        /// 
        /// List 2 = ["test", "test (3)", "otherProjekt"]
        /// GetUniqueName(List1, "test") => "test (4)"
        /// </code>
        public static string GetUniqueName(IList existingNames, string name)
        {
            if (FindListByString(existingNames, name) == null)
            {
                return name;
            }

            Regex regex = new Regex(".*\\([0-9]*\\)", RegexOptions.IgnoreCase);
            Match m = regex.Match(name);
            if (m.Success)
            {
                int from = name.LastIndexOf("(");
                string firstPart = name.Substring(0, (from > 0 && name[from - 1] == ' ') ? from - 1 : from);
                string integer = name.Substring(from + 1, name.Length - from - 2);
                int i = ObjectUtils.ParseInt(integer, 1);
                return GetUniqueName(existingNames, string.Format("{0} ({1})", firstPart, i + 1));
            }

            return GetUniqueName(existingNames, name + " (2)");
        }

        /// <summary>
        /// Does a Seach for findString in searchArray, ignores the case of findString and 
        /// the items of searchArray.
        /// </summary>
        /// <param name="searchArray"></param>
        /// <param name="findString"></param>
        /// <returns>
        /// -1 if the item is not found
        /// index of the found item
        /// </returns>
        public static int IndexOfIgnoreCase(IList searchArray, string findString)
        {
            string toSearch = findString.ToLower();
            int index = -1;
            for (int i = 0; i < searchArray.Count; ++i)
            {
                if (searchArray[i].ToString().ToLower() == toSearch)
                {
                    index = i;
                    break;
                }
            }
            return index;
        }

        public static IList Revert(IList list)
        {
            ArrayList target = new ArrayList(list.Count);
            for (int i = list.Count - 1; i >= 0; i--)
            {
                target.Add(list[i]);
            }
            return target;
        }

        #endregion

        #region Control Operations

        /// <summary>
        /// Lests all child controls of a control, including the control given as a parameter.
        /// </summary>
        /// <param name="parent"></param>
        /// <returns></returns>
        public static IList ListAllChildControls(Control parent)
        {
            ArrayList list = new ArrayList();
            ListAllChildControls(parent, list);
            return list;
        }

        /// <summary>
        /// Recusively lists all child controls including the control given as a parameter.
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="list"></param>
        protected static void ListAllChildControls(Control parent, IList list)
        {
            foreach (Control control in parent.Controls)
            {
                list.Add(control);
                ListAllChildControls(control, list);
            }
        }

        public static void SetControlEnabled(Control parent, bool enabled, bool clear)
        {
            IList controls = ListAllChildControls(parent);
            controls.Add(parent);
            SetControlEnabled(controls, enabled, clear);
        }

        public static void SetControlEnabled(IList controls, bool enabled, bool clear)
        {
            foreach (Control control in controls)
            {
                control.Enabled = enabled;
                if (clear && enabled == false)
                {
                    if (IsControlEdit(control))
                    {
                        control.Text = "";
                    }
                    if (control is ComboBox)
                    {
                        ((ComboBox) control).SelectedIndex = -1;
                    }
                    else if (control is CheckBox)
                    {
                        ((CheckBox) control).Checked = false;
                    }
                    else if (control is ListView)
                    {
                        ((ListView) control).Items.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Checks wether a control is (enabled) edit by type control (TextBox, ComboBox ...)
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public static bool IsControlEdit(Control control)
        {
            return control is TextBox || control is ComboBox || control is DomainUpDown ||
                   control is NumericUpDown || control is RichTextBox || control is DateTimePicker;
        }

        /// <summary>
        /// Checks wether a control is editable
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public static bool IsEditableControl(Control control)
        {
            return (control is CheckBox || control is RadioButton || IsControlEdit(control));
        }

        #endregion
        #region Menu

        /// <summary>
        /// Checks wether a MenuItem is a separator
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private static bool IsMenuSeparator(MenuItem item)
        {
            return item.Text == "-";
        }

        /// <summary>
        /// Setzt die visibility am Menu menu
        /// </summary>
        /// <param name="menu"></param>
        /// <param name="visibility"></param>
        public static void SetMenuVisibility(Menu menu, bool visibility)
        {
            for (int i = 0; i < menu.MenuItems.Count; i++)
            {
                menu.MenuItems[i].Visible = visibility;
                // falls man bei setzen von Visibility nur im ersten Level einsteigt, den muss man
                // dann in der untigen Anweisung einschalten
                if (menu.MenuItems[i].MenuItems.Count > 0)
                {
                    SetMenuVisibility(menu.MenuItems[i], visibility);
                }
            }
        }

        /// <summary>
        /// Removes the separators that become the first, the last, or that are series
        /// of two or more.
        /// </summary>
        /// <param name="menu"></param>
        public static void ManageMenuSeparators(Menu menu)
        {
            // first: make a list of menu items that are visible
            ArrayList visibleItems = new ArrayList();
            int j;
            for (j = 0; j < menu.MenuItems.Count; j++)
            {
                if (menu.MenuItems[j].Visible)
                {
                    visibleItems.Add(menu.MenuItems[j]);
                }
            }

            // we walk the menu
            bool previous = false;
            bool actual = false;
            int i;
            for (i = 0; i < visibleItems.Count; i++)
            {
                // if its a separator we either found a series or a separator
                actual = IsMenuSeparator((MenuItem) visibleItems[i]);
                if (actual)
                {
                    // if the previous was a separtor we found a series
                    // thus making this separator invisible
                    if (previous && ((MenuItem) visibleItems[i]).Visible)
                    {
                        ((MenuItem) visibleItems[i]).Visible = false;
                    }
                }
                // if its a separator inside the menu and the previous was not a separator
                // well make this one visible
                if (actual && !previous && ((MenuItem) visibleItems[i]).Visible == false &&
                    i > 0 && i < visibleItems.Count - 1)
                {
                    ((MenuItem) visibleItems[i]).Visible = true;
                }
                previous = actual;
            }

            // now we check wether a separator is the first or the last item
            // we need a non redundant version of the list anyway
            ArrayList reducedList = new ArrayList();

            for (int i2 = 0; i2 < visibleItems.Count; ++i2)
            {
                if (((MenuItem) visibleItems[i2]).Visible)
                {
                    reducedList.Add((MenuItem) visibleItems[i2]);
                }
            }
            if (reducedList.Count > 0)
            {
                if (IsMenuSeparator((MenuItem) reducedList[0]))
                {
                    ((MenuItem) reducedList[0]).Visible = false;
                }
                if (IsMenuSeparator((MenuItem) reducedList[reducedList.Count - 1]))
                {
                    ((MenuItem) reducedList[reducedList.Count - 1]).Visible = false;
                }
            }

            // now if there are submenus we will do the same
            for (j = 0; j < menu.MenuItems.Count; j++)
            {
                if (menu.MenuItems[j].Visible && menu.MenuItems[j].MenuItems.Count > 0)
                {
                    ManageMenuSeparators(menu.MenuItems[j]);
                }
            }
        }

        #endregion

        public static void InsertTabPage(TabPage pageToInsert, TabPage insertAfter)
        {
            TabControl control = (TabControl) (insertAfter != null
                                                   ? insertAfter.Parent
                                                   : pageToInsert.Parent);
            control.SuspendLayout();

            // 1. save old tabpages
            int newArraySize = control.TabCount + (control.TabPages.IndexOf(pageToInsert) == -1 ? 1 : 0);
            control.TabPages.Remove(pageToInsert);
            TabPage[] oldTabPages = new TabPage[newArraySize - 1];
            for (int i = 0; i < control.TabPages.Count; ++i)
            {
                oldTabPages[i] = control.TabPages[i];
            }

            // 2. rebuild new TabPage array
            TabPage[] newTabPages = new TabPage[newArraySize];
            if (insertAfter == null)
            {
                // Insert as first Page
                newTabPages[0] = pageToInsert;
                Array.Copy(oldTabPages, 0, newTabPages, 1, newArraySize - 1);
            }
            else
            {
                int insertIndex = control.TabPages.IndexOf(insertAfter) + 1;
                Array.Copy(oldTabPages, 0, newTabPages, 0, insertIndex);
                newTabPages[insertIndex] = pageToInsert;
                Array.Copy(oldTabPages, insertIndex, newTabPages, insertIndex + 1, oldTabPages.Length - insertIndex);
            }

            // 3. clear old TabPages and insert page array
            control.TabPages.Clear();
            control.TabPages.AddRange(newTabPages);

            control.ResumeLayout(false);
        }

        /// <summary>
        /// Find out the current value based on control type
        /// </summary>
        /// <param name="control">Control which holds a value</param>
        /// <returns>null, if value cannot be found out or will be read out</returns>
        public static object GetControlValue(Control control)
        {
            if (control is CheckBox)
            {
                return ((CheckBox) control).CheckState == CheckState.Checked;
            }
            else if (control is RadioButton)
            {
                return ((RadioButton) control).Checked;
            }
            else if (control is DateTimePicker)
            {
                DateTimePicker picker = (DateTimePicker) control;
                return picker.Value;
            }
            return StringUtils.TrimSpace(control.Text);
        }

        /// <summary>
        /// Set the value based on control type
        /// </summary>
        /// <param name="control"></param>
        /// <param name="value"></param>
        public static void SetControlValue(Control control, object value)
        {
            if (control is CheckBox)
            {
                ((CheckBox) control).CheckState = Convert.ToBoolean(value) ? CheckState.Checked : CheckState.Unchecked;
            }
            else if (control is RadioButton)
            {
                ((RadioButton) control).Checked = Convert.ToBoolean(value);
            }
            else if (control is ComboBox && ((ComboBox) control).DropDownStyle == ComboBoxStyle.DropDownList)
            {
                ComboBox box = (ComboBox) control;
                if (FindComboBoxItem(box, value) == null)
                {
                    box.SelectedIndex = -1;
                }
                else
                {
                    box.SelectedItem = value;
                }
            }
            else if (control is DateTimePicker)
            {
                DateTimePicker picker = (DateTimePicker) control;
                picker.Value = Convert.ToDateTime(value);
            }
            else
            {
                control.Text = Convert.ToString(value);
            }
        }

        /// <summary>
        /// Shows a warning message box with the program title
        /// </summary>
        /// <param name="message"></param>
        public static void ShowWarning(string message)
        {
            ShowModalDialogue(message, PROGRAMMTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                              MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
        }

        public static void ShowInformation(string message)
        {
            ShowModalDialogue(message, PROGRAMMTITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                              MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
        }

        /// <summary>
        /// Zeigt den MessageBox aus den Resourcedateien mit dem Programmtitel
        /// </summary>
        /// <param name="resourcesKey">Key auf resourcedatei</param>
        /// <param name="takeMessageFromResources">wennn true aus resourcedatei genommen</param>
        public static void ShowInformation(string resourcesKey, bool takeMessageFromResources)
        {
            if (takeMessageFromResources)
            {
                ShowInformation(ResourceMgr.GetRS(typeof (DialogUtils), resourcesKey));
            }
            else
            {
                ShowInformation(resourcesKey);
            }
        }


        /// <summary>
        /// Zeigt den MessageBox aus den Resourcedateien mit dem Programmtitel, nachdem
        /// der String mit String.Format und den uebergebenen Parametern verarbeitet wurde.
        /// </summary>
        /// <param name="resourcesKey"></param>
        /// <param name="_values"></param>
        public static void ShowInformation(string resourcesKey, params object[] _values)
        {
            ShowInformation(string.Format(ResourceMgr.GetRS(Assembly.GetAssembly(typeof (DialogUtils)), resourcesKey),
                                          _values));
        }

        /// <summary>
        /// pathParts contains the path to the desired control (without parent)
        /// parentIndex is the index in pathParts of the current parent
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="pathParts"></param>
        /// <param name="parentIndex"></param>
        /// <returns></returns>
        public static Control GetControl(Control parent, string[] pathParts, int parentIndex)
        {
            Control lastParent = parent;
            for (int index = (parentIndex + 1); index < pathParts.Length; ++index)
            {
                string name = pathParts[index];
                Control child = null;

                foreach (Control control in lastParent.Controls)
                {
                    if (control.Name.Equals(name))
                    {
                        child = control;
                        break;
                    }
                }

                if (child == null)
                {
                    // not found
                    return null;
                }
                else
                {
                    lastParent = child;
                }
            }
            return lastParent;
        }

        /// <summary>
        /// Word from top being as close as to the matching word as possible
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="name"></param>
        /// <param name="unbreakableControlType"></param>
        /// <returns></returns>
        public static Control[] FindControlsByName(Control parent, string name, Type unbreakableControlType)
        {
            ArrayList list = new ArrayList();
            foreach (Control control in parent.Controls)
            {
                if (ControlMatch(control, name))
                {
                    list.Add(control);
                }
                if (!unbreakableControlType.IsInstanceOfType(control))
                {
                    list.AddRange(FindControlsByName(control, name, unbreakableControlType));
                }
            }
            return (Control[]) list.ToArray(typeof (Control));
        }

        public static bool ControlMatch(Control control, string name)
        {
            return ObjectUtils.RemoveLowercasePrefix(control.Name).Equals(ObjectUtils.RemoveLowercasePrefix(name));
        }

        public static bool IsAncestor(Type possibleAncestor, Type possibleDescendant)
        {
            if (possibleDescendant.IsInterface || possibleAncestor.IsInterface)
            {
                return possibleDescendant.GetInterface(possibleAncestor.Name) != null;
            }
            do
            {
                if (possibleDescendant.BaseType == possibleAncestor)
                {
                    return true;
                }
                possibleDescendant = possibleDescendant.BaseType;
            } while (possibleDescendant != null && possibleDescendant != typeof (object));
            return false;
        }

        #region Modal Dialogues

        /// <summary>
        /// Displays a specially formatted message box - with the ability to decide whether the dialog should be 
        /// shown again
        /// </summary>
        /// <param name="message">MessageBox message</param>
        /// <param name="caption">Window title of the message box</param>
        /// <param name="buttons">MessageBox buttons</param>
        /// <param name="icon">MessageBox icon</param>
        /// <param name="defaultButton">Which button should be default</param>
        /// <param name="options">MessageBox options</param>
        /// <returns></returns>
        public static DialogResult ShowModalDialogue(string message, string caption, MessageBoxButtons buttons,
                                                     MessageBoxIcon icon, MessageBoxDefaultButton defaultButton,
                                                     MessageBoxOptions options)
        {
            CommonDialogFrame commDlg = new CommonDialogFrame(message, caption, buttons, icon, defaultButton, options);
            return commDlg.ShowDialogUnderTopFrame();
        }


        /// <summary>
        /// <para>This method is very similar to <c>ShowYesNoDialogue(string message)</c></para>
        /// <para>
        /// You may want to use this to retrieve messages from the resource file, for example:
        /// 
        /// <example>
        /// ShowYesNoDialog("comment_RemoveProject", (object) pmob.Name);
        /// </example>
        /// would build the string based on the Resource Message "comment_RemoveProject" and would
        /// insert the project name into it, wherever "{0}" appears in the string. A single string value
        /// is passed as object: as a string, the call would go to the message/caption overload.
        /// </para>
        /// </summary>
        /// <param name="resourcesKey"></param>
        /// <param name="_values"></param>
        /// <returns></returns>
        public static DialogResult ShowYesNoDialog(string resourcesKey, params object[] _values)
        {
            return ShowYesNoDialog(
                string.Format(ResourceMgr.GetRS(Assembly.GetAssembly(typeof (DialogUtils)), resourcesKey),
                              _values));
        }

        /// <summary>
        /// Shows a simple question box with "Yes" and "No" as buttons.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="caption"></param>
        /// <returns></returns>
        public static DialogResult ShowYesNoDialog(string message, string caption)
        {
            return ShowYesNoDialog(message, caption, true);
        }

        /// <summary>
        /// Zeigt Fenster an, mit Ja/Nein Buttons und Ja oder Nein
        /// als Default-Button. Nach Beantwortung der Frage wird das
        /// Fenster der Frames geschlossen und DialogResult.Yes oder 
        /// DialogResult.No zurueckgegeben
        /// </summary>
        /// <param name="message">zu uebermittelnde Nachricht</param>
        /// <param name="caption">Titel des Fensters</param>
        /// <param name="YesIsDefault">
        /// True - Ja ist Default Button, False - Nein ist Default</param>
        /// <returns></returns>
        public static DialogResult ShowYesNoDialog(string message, string caption, bool YesIsDefault)
        {
            return ShowModalDialogue(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                     YesIsDefault ? MessageBoxDefaultButton.Button1 : MessageBoxDefaultButton.Button2,
                                     MessageBoxOptions.DefaultDesktopOnly);
        }

        /// <summary>
        /// Zeigt Fenster an, mit Ja/Nein Buttons und Ja oder Nein
        /// als Default-Button. Es wird der Default Titel: Confirmation 
        /// verwendet.
        /// 
        /// Nach Beantwortung der Frage wird das Fenster der Frames 
        /// geschlossen und DialogResult.Yes oder DialogResult.No zurueckgegeben
        /// </summary>
        /// <param name="message">zu uebermittelnde Nachricht</param>
        /// <param name="YesIsDefault">
        /// True - Ja ist Default Button, False - Nein ist Default</param>
        /// <returns></returns>
        public static DialogResult ShowYesNoDialog(string message, bool YesIsDefault)
        {
            return ShowYesNoDialog(message,
                                   ResourceMgr.GetRS(Assembly.GetAssembly(typeof (DialogUtils)),
                                                     "dialogue_confirmation_caption"), YesIsDefault);
        }

        /// <summary>
        /// Zeigt Fenster an, mit Ja/Nein Buttons und Yes als Default. 
        /// Nach Beantwortung der Frage wird das Fenster geschlossen 
        /// und DialogResult.Yes oder DialogResult.No zurueckgegeben.
        /// </summary>
        /// <param name="message">zu uebermittelnde Nachricht</param>
        /// <returns>DialogResult.Yes bzw. DialogResult.No</returns>
        public static DialogResult ShowYesNoDialog(string message)
        {
            return ShowYesNoDialog(message, true);
        }

        public static DialogResult ShowConfirmationDialog(string message, string caption, string checkMessage,
                                                          string key, DialogType dialogType)
        {
            if (StringUtils.IsEmpty(caption))
            {
                caption = PROGRAMMTITLE;
            }

            ConfirmationSavingDialogForm d = new ConfirmationSavingDialogForm(message, caption, checkMessage, key,
                                                                              dialogType);
            return d.ShowDialogUnderTopFrame();
        }

        public static DialogResult ShowConfirmationSavingDialog(string message, string caption)
        {
            ConfirmationSavingDialogForm d = new ConfirmationSavingDialogForm(message, caption,
                                                                              "Automatically save changes next time",
                                                                              "AutoSaveChanges",
                                                                              DialogType.YesNoDialog);
            return d.ShowDialogUnderTopFrame();
        }

        /// <summary>
        /// Zeigt den Save dialog wuerde vorher ueberprueft ob das Projekt nicht savend ist
        /// depriceted {DO NOT uSE}
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static DialogResult ShowConfirmationSavingDialog(string message)
        {
            string caption =
                ResourceMgr.GetRS(Assembly.GetAssembly(typeof (DialogUtils)), "dialogue_confirmation_captionsdf");
            return ShowConfirmationSavingDialog(message, caption);
        }

        /// <summary>
        /// Shows a delete dialog
        /// </summary>
        /// <param name="itemNameToDelete">item name</param>
        /// <returns></returns>
        public static DialogResult ShowDeleteDialog(string itemNameToDelete)
        {
            string message = string.Format(
                ResourceMgr.GetRS(Assembly.GetAssembly(typeof (DialogUtils)), "dialogue_delete_message"),
                itemNameToDelete);
            string caption =
                ResourceMgr.GetRS(Assembly.GetAssembly(typeof (DialogUtils)), "dialogue_confirmation_caption");
            return ShowYesNoDialog(message, caption);
        }

        public static DialogResult ShowDeleteDialog()
        {
            return ShowDeleteDialog("");
        }

        public static void ShowINotYetImplemented()
        {
            ShowInformation("under_development", true);
        }

        #endregion
    }
}
