/*
 * Runs a four-page wizard that gathers the paths of registry hive files and SetupAPI log files,
 * and stores them in the public SystemInfo object. The first page's radio buttons send Next to one
 * of three pages: a volume picker, a pair of folder boxes, or the final file-list page. The volume
 * and folder pages each call a SystemInfo.AutoDetect overload and then select a later page, so
 * SystemInfo is the state the pages share. The final page reloads its controls from SystemInfo
 * each time it is shown. Its Finish handler checks that every path exists, copies the edited
 * values back and closes with DialogResult OK.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using Ookii.Dialogs;

using Singletons;

#endregion

namespace USB_Historian
{
    public class frmWizard : Form
    {
        /// <summary>
        /// Container created in InitializeComponent that owns the two context menus; Dispose
        /// releases it with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Wizard Wizard;
        private DevComponents.DotNetBar.WizardPage wizardPage1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioLive;
        private System.Windows.Forms.RadioButton radioFile;
        private System.Windows.Forms.RadioButton radioOnline;
        private DevComponents.DotNetBar.WizardPage wizardPage2;
        private System.Windows.Forms.Button btn_System;
        private System.Windows.Forms.Label lbl_System;
        private System.Windows.Forms.TextBox txt_System;
        private System.Windows.Forms.Button btn_Software;
        private System.Windows.Forms.Label lbl_Software;
        private System.Windows.Forms.TextBox txt_Software;
        private System.Windows.Forms.ContextMenuStrip cms_UserHives;
        private System.Windows.Forms.ToolStripMenuItem tsmi_UserHivesAdd;
        private System.Windows.Forms.ToolStripMenuItem tsmi_UserHivesRemove;
        private System.Windows.Forms.Label lbl_UserHives;
        private DevComponents.DotNetBar.WizardPage wizardPage4;
        private System.Windows.Forms.ComboBox cb_Volumes;
        private System.Windows.Forms.Label lbl_SetupApiLogs;
        private System.Windows.Forms.ContextMenuStrip cms_SetupApiLogs;
        private System.Windows.Forms.ToolStripMenuItem tsmi_SetupApiAdd;
        private System.Windows.Forms.ToolStripMenuItem tsmi_SetupApiRemove;
        private DevComponents.DotNetBar.WizardPage wizardPage3;
        private System.Windows.Forms.Button btn_AppDataBrowse;
        private System.Windows.Forms.Label lbl_AppData;
        private System.Windows.Forms.TextBox txt_AppData;
        private System.Windows.Forms.Button btn_AllUsersAppdataBrowse;
        private System.Windows.Forms.Label lbl_AllUsersAppdata;
        private System.Windows.Forms.TextBox txt_AllUsersAppdata;
        private System.Windows.Forms.ListBox lb_SetupAPILogs;
        private System.Windows.Forms.ListBox lbUserHives;

        /// <summary>
        /// Holds the detected or chosen file paths across pages; callers read it after the dialog
        /// returns OK, since only the Finish handler writes the final values into it.
        /// </summary>
        public SystemInfo SystemInfo = new SystemInfo();

        public frmWizard()
        {
            // InitializeComponent later assigns Text again from StringTable, so that later value
            // is the caption that is shown.
            this.Text = Application.ProductName;
            InitializeComponent();
        }

        private void Wizard_WizardPageChanged(object sender, WizardPageChangeEventArgs e)
        {
        }

        /// <summary>
        /// Only a Next press made on the first page is rerouted; Back presses and moves from other
        /// pages keep the target the wizard chose. The three checks run in turn, and a later match
        /// would overwrite e.NewPage. The radio buttons share groupBox1, so at most one is checked.
        /// If none is checked, e.NewPage stays as the wizard set it.
        /// </summary>
        private void Wizard1_WizardPageChanging(object sender, WizardCancelPageChangeEventArgs e)
        {
            try
            {
                if (e.OldPage == this.wizardPage1)
                {
                    if (e.PageChangeSource == eWizardPageChangeSource.NextButton)
                    {
                        if (this.radioOnline.Checked)
                        {
                            e.NewPage = this.wizardPage4;
                        }

                        if (this.radioFile.Checked)
                        {
                            e.NewPage = this.wizardPage3;
                        }

                        if (this.radioLive.Checked)
                        {
                            e.NewPage = this.wizardPage2;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Every handler in this form follows this pattern: it logs the exception together
                // with its arguments and local state, then rethrows, so the error still reaches
                // the caller.
                ExceptionLogger.Error(ex, this, sender, e);
                throw;
            }
        }

        /// <summary>
        /// Refills cb_Volumes with the ready fixed or removable drives other than the one holding
        /// the system directory, then selects the first entry when there is any. The locals sit
        /// outside the try so the outer log call can report the drive being processed when a
        /// failure occurs.
        /// </summary>
        private void LoadDrives()
        {
            string systemDrive = null;
            DriveInfo[] drives = null;
            DriveInfo current = null;
            try
            {
                // For example, a system directory under C:\Windows gives "C:\", which is then
                // compared as an exact string with each drive's root path.
                systemDrive = Path.GetPathRoot(Environment.SystemDirectory);
                drives = DriveInfo.GetDrives();

                cb_Volumes.Items.Clear();

                foreach (DriveInfo drive in drives)
                {
                    current = drive;
                    // A drive that throws while being queried is skipped by the empty catch, so
                    // one bad drive does not stop the rest of the list from loading.
                    try
                    {
                        if (drive.IsReady)
                        {
                            if (drive.RootDirectory.FullName != systemDrive)
                            {
                                if (drive.DriveType == DriveType.Fixed ||
                                    drive.DriveType == DriveType.Removable)
                                {
                                    // The display text is a format string filled with the drive
                                    // name and either the volume label or a fallback string when
                                    // the label is null or empty.
                                    cb_Volumes.Items.Add(new DrivePath(drive,
                                                                       string.Format(StringTable.GetString(1),
                                                                                     drive.Name,
                                                                                     string.IsNullOrEmpty(drive.VolumeLabel) ? StringTable.GetString(20) : drive.VolumeLabel)));
                                }
                            }
                        }
                    }
                    catch
                    {

                    }
                }

                if (cb_Volumes.Items.Count > 0)
                {
                    cb_Volumes.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.Error(ex, this, systemDrive, drives, current);
                throw;
            }
        }

        /// <summary>
        /// Applies the same routing as the volume page's Next handler: AutoDetect on the selected
        /// drive root chooses between the file-list page and the folder page, and with no DrivePath
        /// selected it does nothing.
        /// </summary>
        private void Wizard1_FinishButtonClick(object sender, EventArgs e)
        {
            DrivePath v = null;
            try
            {
                v = cb_Volumes.SelectedItem as DrivePath;
                if (v == null)
                {
                    return;
                }

                this.Wizard.SelectedPage = (this.SystemInfo.AutoDetect(v.DriveRoot) ? this.wizardPage2 : this.wizardPage3);
            }
            catch (Exception ex)
            {
                ExceptionLogger.Error(ex, this, sender, e, v);
                throw;
            }
        }

        private void Wizard1_CancelButtonClick(object sender, CancelEventArgs e)
        {

        }

        /// <summary>
        /// Shows a folder picker whose description doubles as its title. Only an OK result writes
        /// the chosen path into the box, so cancelling keeps the old text. The dialog variable is
        /// declared outside the using so the log call can include it.
        /// </summary>
        private void btn_AllUsersAppdataBrowse_Click(object sender, EventArgs e)
        {
            VistaFolderBrowserDialog dialog = null;
            try
            {
                using (dialog = new VistaFolderBrowserDialog())
                {
                    dialog.Description = StringTable.GetString(576);
                    dialog.UseDescriptionForTitle = true;
                    dialog.ShowNewFolderButton = true;
                    if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        txt_AllUsersAppdata.Text = dialog.SelectedPath;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.Error(ex, this, sender, e, dialog);
                throw;
            }
        }

        private void btn_AppDataBrowse_Click(object sender, EventArgs e)
        {
            VistaFolderBrowserDialog dialog = null;
            try
            {
                using (dialog = new VistaFolderBrowserDialog())
                {
                    dialog.Description = StringTable.GetString(647);
                    dialog.UseDescriptionForTitle = true;
                    dialog.ShowNewFolderButton = true;
                    if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        txt_AppData.Text = dialog.SelectedPath;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.Error(ex, this, sender, e, dialog);
                throw;
            }
        }

        /// <summary>
        /// A null result from PickFile leaves the current text in place; any other result replaces
        /// it. btn_System_Click below follows the same rule for the other box.
        /// </summary>
        private void btn_Software_Click(object sender, EventArgs e)
        {
            string target = null;
            try
            {
                target = FileHelper.PickFile(null);

                if (target != null)
                {
                    txt_Software.Text = target;
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.Error(ex, this, sender, e, target);
                throw;
            }
        }

        private void btn_System_Click(object sender, EventArgs e)
        {
            string target = null;
            try
            {
                target = FileHelper.PickFile(null);

                if (target != null)
                {
                    txt_System.Text = target;
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.Error(ex, this, sender, e, target);
                throw;
            }
        }

        /// <summary>
        /// Passes the open-file dialog's result straight to AddFilesToListbox, which returns at
        /// once when that result is null.
        /// </summary>
        private void BtnOpenUsersManual_Click(object sender, EventArgs e)
        {
            try
            {
                AddFilesToListbox(lbUserHives, FileHelper.ShowOpenFileDialog(null, true), StringTable.GetString(714));
            }
            catch (Exception ex)
            {
                ExceptionLogger.Error(ex, this, sender, e);
                throw;
            }
        }

        private void BtnRemoveUsersManual_Click(object sender, EventArgs e)
        {
            try
            {
                // Removal of the selected entries is left to FileHelper; SystemInfo is not touched
                // until Finish.
                FileHelper.RemoveSelectedItems(lbUserHives);
            }
            catch (Exception ex)
            {
                ExceptionLogger.Error(ex, this, sender, e);
                throw;
            }
        }

        private void wizardPage4_NextButtonClick(object sender, CancelEventArgs e)
        {
            DrivePath v = null;
            try
            {
                // With no volume selected, this returns without choosing a page. Otherwise
                // AutoDetect decides the next page: true goes straight to the file list page and
                // false to the folder page.
                v = cb_Volumes.SelectedItem as DrivePath;
                if (v == null)
                {
                    return;
                }

                this.Wizard.SelectedPage = (this.SystemInfo.AutoDetect(v.DriveRoot) ? this.wizardPage2 : this.wizardPage3);
            }
            catch (Exception ex)
            {
                ExceptionLogger.Error(ex, this, sender, e, v);
                throw;
            }
        }

        /// <summary>
        /// Runs each time the file-list page is about to appear. It overwrites both text boxes and
        /// rebuilds both lists from SystemInfo. Because SystemInfo changes only on Finish, edits
        /// made here are lost if the user leaves the page and comes back.
        /// </summary>
        private void wizardPage2_BeforePageDisplayed(object sender, WizardCancelPageChangeEventArgs e)
        {
            try
            {
                this.txt_Software.Text = this.SystemInfo.SoftwareRegistryHiveFilename;
                this.txt_System.Text = this.SystemInfo.SystemRegistryHiveFilename;

                // Clearing first keeps repeated visits from adding duplicate rows.
                this.lbUserHives.Items.Clear();
                foreach (string s in this.SystemInfo.UserRegistryHives)
                {
                    this.lbUserHives.Items.Add(s);
                }

                this.lb_SetupAPILogs.Items.Clear();
                foreach (string s in this.SystemInfo.SetupApiLogs)
                {
                    this.lb_SetupAPILogs.Items.Add(s);
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.Error(ex, this, sender, e, null, null);
                throw;
            }
        }

        /// <summary>
        /// Prefills the folder page from SystemInfo: WindowsPath goes into txt_AllUsersAppdata and
        /// UsersPath into txt_AppData.
        /// </summary>
        private void wizardPage3_BeforePageDisplayed(object sender, WizardCancelPageChangeEventArgs e)
        {
            try
            {
                txt_AllUsersAppdata.Text = SystemInfo.WindowsPath;
                txt_AppData.Text = SystemInfo.UsersPath;
            }
            catch (Exception ex)
            {
                ExceptionLogger.Error(ex, this, sender, e);
                throw;
            }
        }

        /// <summary>
        /// Hands both folder boxes to the two-argument AutoDetect overload, then always jumps to
        /// the file-list page, whose BeforePageDisplayed then shows what AutoDetect stored.
        /// </summary>
        private void wizardPage3_NextButtonClick(object sender, CancelEventArgs e)
        {
            try
            {
                this.SystemInfo.AutoDetect(txt_AllUsersAppdata.Text, txt_AppData.Text);
                this.Wizard.SelectedPage = this.wizardPage2;
            }
            catch (Exception ex)
            {
                ExceptionLogger.Error(ex, this, sender, e);
                throw;
            }
        }

        /// <summary>
        /// Reloads the drive list each time the volume page is shown, so drives attached since the
        /// last visit appear. The earlier selection is read before LoadDrives clears the items.
        /// </summary>
        private void wizardPage4_BeforePageDisplayed(object sender, WizardCancelPageChangeEventArgs e)
        {
            DrivePath selected = null;
            int index = 0;
            try
            {
                selected = cb_Volumes.SelectedItem as DrivePath;
                LoadDrives();
                if (selected != null)
                {
                    // IndexOf relies on DrivePath's equality; when the earlier item is not
                    // matched, the first-entry selection made by LoadDrives remains.
                    index = cb_Volumes.Items.IndexOf(selected);
                    if (index > -1)
                    {
                        cb_Volumes.SelectedIndex = index;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.Error(ex, this, sender, e, selected, index);
                throw;
            }
        }

        /// <summary>
        /// Checks the inputs in a fixed order (Software box, System box, each user hive, each
        /// SetupAPI log) and stops at the first failure. Only then does it copy the values into
        /// SystemInfo and close the form.
        /// </summary>
        private void wizardPage2_FinishButtonClick(object sender, CancelEventArgs e)
        {
            object userHive = null, setupApiLog = null, addedHive = null, addedLog = null;
            try
            {
                // Setting Cancel first means every early return below keeps the Finish action
                // cancelled and the form open.
                e.Cancel = true;

                if (string.IsNullOrWhiteSpace(txt_Software.Text))
                {
                    FileHelper.ShowError(StringTable.GetString(33), StringTable.GetString(114), txt_Software);
                    return;
                }

                if (!File.Exists(txt_Software.Text))
                {
                    FileHelper.ShowError(StringTable.GetString(159), StringTable.GetString(114), txt_Software);
                    return;
                }

                if (string.IsNullOrWhiteSpace(txt_System.Text))
                {
                    FileHelper.ShowError(StringTable.GetString(244), StringTable.GetString(321), txt_System);
                    return;
                }

                if (!File.Exists(txt_System.Text))
                {
                    FileHelper.ShowError(StringTable.GetString(362), StringTable.GetString(321), txt_System);
                    return;
                }

                // Only existence is checked, so empty lists pass. The first missing file is
                // reported and selected in its list so the user can see which row failed.
                foreach (object o in this.lbUserHives.Items)
                {
                    userHive = o;
                    if (!File.Exists(o.ToString()))
                    {
                        FileHelper.ShowError(string.Concat(StringTable.GetString(443), o, StringTable.GetString(466)), StringTable.GetString(499), lbUserHives);
                        lbUserHives.SelectedItem = o;
                        return;
                    }
                }

                foreach (object o in this.lb_SetupAPILogs.Items)
                {
                    setupApiLog = o;
                    if (!File.Exists(o.ToString()))
                    {
                        FileHelper.ShowError(string.Concat(StringTable.GetString(518), o, StringTable.GetString(466)), StringTable.GetString(549), lb_SetupAPILogs);
                        lb_SetupAPILogs.SelectedItem = o;
                        return;
                    }
                }

                // Reached only after every check has passed.
                e.Cancel = false;

                this.SystemInfo.SoftwareRegistryHiveFilename = txt_Software.Text;
                this.SystemInfo.SystemRegistryHiveFilename = txt_System.Text;

                // Each SystemInfo list is cleared and refilled from the list box items' ToString
                // values, so removals made on this page carry over as well as additions.
                this.SystemInfo.UserRegistryHives.Clear();
                foreach (object o in this.lbUserHives.Items)
                {
                    addedHive = o;
                    this.SystemInfo.UserRegistryHives.Add(o.ToString());
                }

                this.SystemInfo.SetupApiLogs.Clear();
                foreach (object o in lb_SetupAPILogs.Items)
                {
                    addedLog = o;
                    this.SystemInfo.SetupApiLogs.Add(o.ToString());
                }

                // Setting DialogResult on a form shown with ShowDialog is what the caller sees;
                // Close then ends the dialog.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                ExceptionLogger.Error(ex, this, sender, e, userHive, setupApiLog, addedHive, addedLog);
                throw;
            }
        }

        private void btnSetupApiAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // The file filter is a string from StringTable followed by
                // SystemInfo.SetupApiLogFileNameFilter.
                AddFilesToListbox(lb_SetupAPILogs, FileHelper.ShowOpenFileDialog(string.Concat(StringTable.GetString(749), SystemInfo.SetupApiLogFileNameFilter), true), StringTable.GetString(788));
            }
            catch (Exception ex)
            {
                ExceptionLogger.Error(ex, this, sender, e);
                throw;
            }
        }

        /// <summary>
        /// Adds each path from files that is not already in listBox, comparing item ToString values
        /// with case-sensitive string equality. Paths already present are collected and reported in
        /// one information box under the given caption. For example, with "a" already listed and
        /// files {"a","b"}, only "b" is added, and the single-duplicate message names "a". A null
        /// files ends the method with no change.
        /// </summary>
        private void AddFilesToListbox(ListBox listBox, IEnumerable<string> files, string caption)
        {
            List<string> messageColl = null;
            int numberOfAddedFiles = 0;
            string current = null;
            bool exists = false;
            object item = null;
            try
            {
                if (files == null)
                {
                    return;
                }

                messageColl = new List<string>();
                numberOfAddedFiles = 0;

                foreach (string target in files)
                {
                    current = target;
                    exists = false;
                    // A linear scan of the current items; paths added earlier in this same call
                    // are items too, so a path repeated within files is added once and then
                    // reported as a duplicate.
                    foreach (object o in listBox.Items)
                    {
                        item = o;
                        if (o.ToString() == target)
                        {
                            messageColl.Add(target);
                            exists = true;
                            break;
                        }
                    }

                    if (!exists)
                    {
                        listBox.Items.Add(target);
                        numberOfAddedFiles = numberOfAddedFiles + 1;
                    }
                }

                if (messageColl.Count > 0)
                {
                    // One duplicate uses a sentence built around its path; two or more use a
                    // heading followed by one path per line.
                    DialogResult msgResult = MessageBox.Show(messageColl.Count == 1 ? string.Concat(StringTable.GetString(928), messageColl[0], StringTable.GetString(941)) : string.Concat(StringTable.GetString(839), Environment.NewLine, string.Join(Environment.NewLine, messageColl.ToArray())),
                                                             caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                // In multi-select modes, setting SelectedIndex adds to the selection, so the
                // selection is cleared first; afterwards only the last item is selected, which is
                // the most recently appended path.
                if (numberOfAddedFiles > 0)
                {
                    listBox.ClearSelected();
                    listBox.SelectedIndex = listBox.Items.Count - 1;
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.Error(ex, this, listBox, files, caption, messageColl, numberOfAddedFiles, current, exists, item);
                throw;
            }
        }

        private void btnSetupAPIRemove_Click(object sender, EventArgs e)
        {
            try
            {
                FileHelper.RemoveSelectedItems(lb_SetupAPILogs);
            }
            catch (Exception ex)
            {
                ExceptionLogger.Error(ex, this, sender, e);
                throw;
            }
        }

        /// <summary>
        /// Both list boxes subscribe to this handler, so a double-click clears the selection of
        /// whichever list raised it.
        /// </summary>
        private void lb_SetupAPILogs_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                (sender as ListBox).ClearSelected();
            }
            catch (Exception ex)
            {
                ExceptionLogger.Error(ex, this, sender, e);
                throw;
            }
        }

        /// <summary>
        /// Standard designer disposal: the components container is released only on an explicit
        /// dispose, before the base form cleans up its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires their events. Layout numbers come from ResourceReader and
        /// texts from StringTable by index. The pages are registered in the order 1, 4, 3, 2. Next
        /// handlers are attached to pages 4 and 3 and the Finish handler to page 2, and each list
        /// box's context menu maps to the add and remove handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWizard));
            this.Wizard = new DevComponents.DotNetBar.Wizard();
            this.wizardPage1 = new DevComponents.DotNetBar.WizardPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioLive = new System.Windows.Forms.RadioButton();
            this.radioFile = new System.Windows.Forms.RadioButton();
            this.radioOnline = new System.Windows.Forms.RadioButton();
            this.wizardPage4 = new DevComponents.DotNetBar.WizardPage();
            this.cb_Volumes = new System.Windows.Forms.ComboBox();
            this.wizardPage3 = new DevComponents.DotNetBar.WizardPage();
            this.btn_AppDataBrowse = new System.Windows.Forms.Button();
            this.lbl_AppData = new System.Windows.Forms.Label();
            this.txt_AppData = new System.Windows.Forms.TextBox();
            this.btn_AllUsersAppdataBrowse = new System.Windows.Forms.Button();
            this.lbl_AllUsersAppdata = new System.Windows.Forms.Label();
            this.txt_AllUsersAppdata = new System.Windows.Forms.TextBox();
            this.wizardPage2 = new DevComponents.DotNetBar.WizardPage();
            this.lb_SetupAPILogs = new System.Windows.Forms.ListBox();
            this.cms_SetupApiLogs = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmi_SetupApiAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_SetupApiRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.lbUserHives = new System.Windows.Forms.ListBox();
            this.cms_UserHives = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmi_UserHivesAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_UserHivesRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.lbl_SetupApiLogs = new System.Windows.Forms.Label();
            this.lbl_UserHives = new System.Windows.Forms.Label();
            this.btn_System = new System.Windows.Forms.Button();
            this.lbl_System = new System.Windows.Forms.Label();
            this.txt_System = new System.Windows.Forms.TextBox();
            this.btn_Software = new System.Windows.Forms.Button();
            this.lbl_Software = new System.Windows.Forms.Label();
            this.txt_Software = new System.Windows.Forms.TextBox();
            this.Wizard.SuspendLayout();
            this.wizardPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.wizardPage4.SuspendLayout();
            this.wizardPage3.SuspendLayout();
            this.wizardPage2.SuspendLayout();
            this.cms_SetupApiLogs.SuspendLayout();
            this.cms_UserHives.SuspendLayout();
            this.SuspendLayout();
            // 
            // Wizard
            // 
            this.Wizard.BackButtonWidth = ResourceReader.GetInt32(120);
            this.Wizard.CancelButtonText = StringTable.GetString(992);
            this.Wizard.CancelButtonWidth = ResourceReader.GetInt32(124);
            this.Wizard.Cursor = System.Windows.Forms.Cursors.Default;
            this.Wizard.Dock = (System.Windows.Forms.DockStyle)ResourceReader.GetInt32(128);
            this.Wizard.FinishButtonTabIndex = ResourceReader.GetInt32(132);
            this.Wizard.FinishButtonWidth = ResourceReader.GetInt32(136);
            this.Wizard.FooterHeight = ResourceReader.GetInt32(140);
            // 
            // 
            // 
            this.Wizard.FooterStyle.BackColor = System.Drawing.SystemColors.Control;
            this.Wizard.FooterStyle.BackColorGradientAngle = ResourceReader.GetInt32(144);
            this.Wizard.FooterStyle.BorderBottomWidth = ResourceReader.GetInt32(148);
            this.Wizard.FooterStyle.BorderColor = System.Drawing.SystemColors.Control;
            this.Wizard.FooterStyle.BorderLeftWidth = ResourceReader.GetInt32(152);
            this.Wizard.FooterStyle.BorderRightWidth = ResourceReader.GetInt32(156);
            this.Wizard.FooterStyle.BorderTop = (DevComponents.DotNetBar.eStyleBorderType)ResourceReader.GetInt32(160);
            this.Wizard.FooterStyle.BorderTopColor = System.Drawing.SystemColors.Control;
            this.Wizard.FooterStyle.BorderTopWidth = ResourceReader.GetInt32(164);
            this.Wizard.FooterStyle.CornerType = (DevComponents.DotNetBar.eCornerType)ResourceReader.GetInt32(168);
            this.Wizard.FooterStyle.TextAlignment = (DevComponents.DotNetBar.eStyleTextAlignment)ResourceReader.GetInt32(172);
            this.Wizard.FooterStyle.TextColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)ResourceReader.GetInt32(176);
            this.Wizard.HeaderCaptionFont = new System.Drawing.Font(StringTable.GetString(1005), ResourceReader.GetSingle(180), (System.Drawing.FontStyle)ResourceReader.GetInt32(184), (System.Drawing.GraphicsUnit)ResourceReader.GetInt32(188), (byte)ResourceReader.GetInt32(192));
            this.Wizard.HeaderDescriptionFont = new System.Drawing.Font(StringTable.GetString(1005), ResourceReader.GetSingle(196), (System.Drawing.FontStyle)ResourceReader.GetInt32(200), (System.Drawing.GraphicsUnit)ResourceReader.GetInt32(204), (byte)ResourceReader.GetInt32(208));
            this.Wizard.HeaderDescriptionIndent = ResourceReader.GetInt32(212);
            this.Wizard.HeaderHeight = ResourceReader.GetInt32(216);
            this.Wizard.HeaderImageSize = new System.Drawing.Size(ResourceReader.GetInt32(220), ResourceReader.GetInt32(224));
            // 
            // 
            // 
            this.Wizard.HeaderStyle.BackColor = System.Drawing.Color.FromArgb(ResourceReader.GetInt32(228), ResourceReader.GetInt32(232), ResourceReader.GetInt32(236));
            this.Wizard.HeaderStyle.BackColorGradientAngle = ResourceReader.GetInt32(240);
            this.Wizard.HeaderStyle.BorderBottom = (DevComponents.DotNetBar.eStyleBorderType)ResourceReader.GetInt32(244);
            this.Wizard.HeaderStyle.BorderBottomWidth = ResourceReader.GetInt32(248);
            this.Wizard.HeaderStyle.BorderColor = System.Drawing.SystemColors.Control;
            this.Wizard.HeaderStyle.BorderLeftWidth = ResourceReader.GetInt32(252);
            this.Wizard.HeaderStyle.BorderRightWidth = ResourceReader.GetInt32(256);
            this.Wizard.HeaderStyle.BorderTopWidth = ResourceReader.GetInt32(260);
            this.Wizard.HeaderStyle.CornerType = (DevComponents.DotNetBar.eCornerType)ResourceReader.GetInt32(264);
            this.Wizard.HeaderStyle.TextAlignment = (DevComponents.DotNetBar.eStyleTextAlignment)ResourceReader.GetInt32(268);
            this.Wizard.HeaderStyle.TextColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)ResourceReader.GetInt32(272);
            this.Wizard.HelpButtonVisible = ResourceReader.GetInt32(276) != 0;
            this.Wizard.HelpButtonWidth = ResourceReader.GetInt32(280);
            this.Wizard.LicenseKey = StringTable.GetString(1046);
            this.Wizard.Location = new System.Drawing.Point(ResourceReader.GetInt32(284), ResourceReader.GetInt32(288));
            this.Wizard.Margin = new System.Windows.Forms.Padding(ResourceReader.GetInt32(292));
            this.Wizard.Name = StringTable.GetString(1119);
            this.Wizard.NextButtonWidth = ResourceReader.GetInt32(296);
            this.Wizard.Size = new System.Drawing.Size(ResourceReader.GetInt32(300), ResourceReader.GetInt32(304));
            this.Wizard.TabIndex = ResourceReader.GetInt32(308);
            this.Wizard.WizardPages.AddRange(new DevComponents.DotNetBar.WizardPage[] {
            this.wizardPage1,
            this.wizardPage4,
            this.wizardPage3,
            this.wizardPage2});
            this.Wizard.CancelButtonClick += new System.ComponentModel.CancelEventHandler(this.Wizard1_CancelButtonClick);
            this.Wizard.WizardPageChanging += new DevComponents.DotNetBar.WizardCancelPageChangeEventHandler(this.Wizard1_WizardPageChanging);
            this.Wizard.WizardPageChanged += new DevComponents.DotNetBar.WizardPageChangeEventHandler(this.Wizard_WizardPageChanged);
            // 
            // wizardPage1
            // 
            this.wizardPage1.Anchor = (System.Windows.Forms.AnchorStyles)ResourceReader.GetInt32(332);
            this.wizardPage1.AntiAlias = ResourceReader.GetInt32(336) != 0;
            this.wizardPage1.Controls.Add(this.groupBox1);
            this.wizardPage1.Location = new System.Drawing.Point(ResourceReader.GetInt32(340), ResourceReader.GetInt32(344));
            this.wizardPage1.Margin = new System.Windows.Forms.Padding(ResourceReader.GetInt32(348));
            this.wizardPage1.Name = StringTable.GetString(1134);
            this.wizardPage1.PageHeaderImage = (System.Drawing.Image)resources.GetObject(StringTable.GetString(1155));
            this.wizardPage1.PageTitle = StringTable.GetString(1208);
            this.wizardPage1.Size = new System.Drawing.Size(ResourceReader.GetInt32(352), ResourceReader.GetInt32(356));
            // 
            // 
            // 
            this.wizardPage1.Style.CornerType = (DevComponents.DotNetBar.eCornerType)ResourceReader.GetInt32(360);
            // 
            // 
            // 
            this.wizardPage1.StyleMouseDown.CornerType = (DevComponents.DotNetBar.eCornerType)ResourceReader.GetInt32(364);
            // 
            // 
            // 
            this.wizardPage1.StyleMouseOver.CornerType = (DevComponents.DotNetBar.eCornerType)ResourceReader.GetInt32(368);
            this.wizardPage1.TabIndex = ResourceReader.GetInt32(372);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioLive);
            this.groupBox1.Controls.Add(this.radioFile);
            this.groupBox1.Controls.Add(this.radioOnline);
            this.groupBox1.Dock = (System.Windows.Forms.DockStyle)ResourceReader.GetInt32(376);
            this.groupBox1.Location = new System.Drawing.Point(ResourceReader.GetInt32(380), ResourceReader.GetInt32(384));
            this.groupBox1.Margin = new System.Windows.Forms.Padding(ResourceReader.GetInt32(388));
            this.groupBox1.Name = StringTable.GetString(1313);
            this.groupBox1.Padding = new System.Windows.Forms.Padding(ResourceReader.GetInt32(392));
            this.groupBox1.Size = new System.Drawing.Size(ResourceReader.GetInt32(396), ResourceReader.GetInt32(400));
            this.groupBox1.TabIndex = ResourceReader.GetInt32(404);
            this.groupBox1.TabStop = ResourceReader.GetInt32(408) != 0;
            // 
            // radioLive
            // 
            this.radioLive.AutoSize = ResourceReader.GetInt32(412) != 0;
            this.radioLive.Location = new System.Drawing.Point(ResourceReader.GetInt32(416), ResourceReader.GetInt32(420));
            this.radioLive.Margin = new System.Windows.Forms.Padding(ResourceReader.GetInt32(424));
            this.radioLive.Name = StringTable.GetString(1332);
            this.radioLive.Size = new System.Drawing.Size(ResourceReader.GetInt32(428), ResourceReader.GetInt32(432));
            this.radioLive.TabIndex = ResourceReader.GetInt32(436);
            this.radioLive.Text = StringTable.GetString(1357);
            this.radioLive.UseVisualStyleBackColor = ResourceReader.GetInt32(440) != 0;
            // 
            // radioFile
            // 
            this.radioFile.AutoSize = ResourceReader.GetInt32(444) != 0;
            this.radioFile.Location = new System.Drawing.Point(ResourceReader.GetInt32(448), ResourceReader.GetInt32(452));
            this.radioFile.Margin = new System.Windows.Forms.Padding(ResourceReader.GetInt32(456));
            this.radioFile.Name = StringTable.GetString(1416);
            this.radioFile.Size = new System.Drawing.Size(ResourceReader.GetInt32(460), ResourceReader.GetInt32(464));
            this.radioFile.TabIndex = ResourceReader.GetInt32(468);
            this.radioFile.Text = StringTable.GetString(1441);
            this.radioFile.UseVisualStyleBackColor = ResourceReader.GetInt32(472) != 0;
            // 
            // radioOnline
            // 
            this.radioOnline.AutoSize = ResourceReader.GetInt32(476) != 0;
            this.radioOnline.Checked = ResourceReader.GetInt32(480) != 0;
            this.radioOnline.Location = new System.Drawing.Point(ResourceReader.GetInt32(484), ResourceReader.GetInt32(488));
            this.radioOnline.Margin = new System.Windows.Forms.Padding(ResourceReader.GetInt32(492));
            this.radioOnline.Name = StringTable.GetString(1504);
            this.radioOnline.Size = new System.Drawing.Size(ResourceReader.GetInt32(496), ResourceReader.GetInt32(500));
            this.radioOnline.TabIndex = ResourceReader.GetInt32(504);
            this.radioOnline.TabStop = ResourceReader.GetInt32(508) != 0;
            this.radioOnline.Text = StringTable.GetString(1529);
            this.radioOnline.UseVisualStyleBackColor = ResourceReader.GetInt32(512) != 0;
            // 
            // wizardPage4
            // 
            this.wizardPage4.Anchor = (System.Windows.Forms.AnchorStyles)ResourceReader.GetInt32(516);
            this.wizardPage4.AntiAlias = ResourceReader.GetInt32(520) != 0;
            this.wizardPage4.Controls.Add(this.cb_Volumes);
            this.wizardPage4.FinishButtonEnabled = (DevComponents.DotNetBar.eWizardButtonState)ResourceReader.GetInt32(524);
            this.wizardPage4.Location = new System.Drawing.Point(ResourceReader.GetInt32(528), ResourceReader.GetInt32(532));
            this.wizardPage4.Margin = new System.Windows.Forms.Padding(ResourceReader.GetInt32(536));
            this.wizardPage4.Name = StringTable.GetString(1572);
            this.wizardPage4.NextButtonEnabled = (DevComponents.DotNetBar.eWizardButtonState)ResourceReader.GetInt32(540);
            this.wizardPage4.PageHeaderImage = Properties.Resources.WizardHeader;
            this.wizardPage4.PageTitle = StringTable.GetString(1607);
            this.wizardPage4.Size = new System.Drawing.Size(ResourceReader.GetInt32(544), ResourceReader.GetInt32(548));
            // 
            // 
            // 
            this.wizardPage4.Style.CornerType = (DevComponents.DotNetBar.eCornerType)ResourceReader.GetInt32(552);
            // 
            // 
            // 
            this.wizardPage4.StyleMouseDown.CornerType = (DevComponents.DotNetBar.eCornerType)ResourceReader.GetInt32(556);
            // 
            // 
            // 
            this.wizardPage4.StyleMouseOver.CornerType = (DevComponents.DotNetBar.eCornerType)ResourceReader.GetInt32(560);
            this.wizardPage4.TabIndex = ResourceReader.GetInt32(564);
            this.wizardPage4.BeforePageDisplayed += new DevComponents.DotNetBar.WizardCancelPageChangeEventHandler(this.wizardPage4_BeforePageDisplayed);
            this.wizardPage4.NextButtonClick += new System.ComponentModel.CancelEventHandler(this.wizardPage4_NextButtonClick);
            // 
            // cb_Volumes
            // 
            this.cb_Volumes.DropDownStyle = (System.Windows.Forms.ComboBoxStyle)ResourceReader.GetInt32(568);
            this.cb_Volumes.FormattingEnabled = ResourceReader.GetInt32(572) != 0;
            this.cb_Volumes.Location = new System.Drawing.Point(ResourceReader.GetInt32(576), ResourceReader.GetInt32(580));
            this.cb_Volumes.Margin = new System.Windows.Forms.Padding(ResourceReader.GetInt32(584));
            this.cb_Volumes.Name = StringTable.GetString(1656);
            this.cb_Volumes.Size = new System.Drawing.Size(ResourceReader.GetInt32(588), ResourceReader.GetInt32(592));
            this.cb_Volumes.TabIndex = ResourceReader.GetInt32(596);
            // 
            // wizardPage3
            // 
            this.wizardPage3.Anchor = (System.Windows.Forms.AnchorStyles)ResourceReader.GetInt32(600);
            this.wizardPage3.AntiAlias = ResourceReader.GetInt32(604) != 0;
            this.wizardPage3.Controls.Add(this.btn_AppDataBrowse);
            this.wizardPage3.Controls.Add(this.lbl_AppData);
            this.wizardPage3.Controls.Add(this.txt_AppData);
            this.wizardPage3.Controls.Add(this.btn_AllUsersAppdataBrowse);
            this.wizardPage3.Controls.Add(this.lbl_AllUsersAppdata);
            this.wizardPage3.Controls.Add(this.txt_AllUsersAppdata);
            this.wizardPage3.FinishButtonEnabled = (DevComponents.DotNetBar.eWizardButtonState)ResourceReader.GetInt32(608);
            this.wizardPage3.Location = new System.Drawing.Point(ResourceReader.GetInt32(612), ResourceReader.GetInt32(616));
            this.wizardPage3.Margin = new System.Windows.Forms.Padding(ResourceReader.GetInt32(620));
            this.wizardPage3.Name = StringTable.GetString(1683);
            this.wizardPage3.NextButtonEnabled = (DevComponents.DotNetBar.eWizardButtonState)ResourceReader.GetInt32(624);
            this.wizardPage3.PageHeaderImage = Properties.Resources.WizardHeader;
            this.wizardPage3.PageTitle = StringTable.GetString(1720);
            this.wizardPage3.Size = new System.Drawing.Size(ResourceReader.GetInt32(628), ResourceReader.GetInt32(632));
            // 
            // 
            // 
            this.wizardPage3.Style.CornerType = (DevComponents.DotNetBar.eCornerType)ResourceReader.GetInt32(636);
            // 
            // 
            // 
            this.wizardPage3.StyleMouseDown.CornerType = (DevComponents.DotNetBar.eCornerType)ResourceReader.GetInt32(640);
            // 
            // 
            // 
            this.wizardPage3.StyleMouseOver.CornerType = (DevComponents.DotNetBar.eCornerType)ResourceReader.GetInt32(644);
            this.wizardPage3.TabIndex = ResourceReader.GetInt32(648);
            this.wizardPage3.BeforePageDisplayed += new DevComponents.DotNetBar.WizardCancelPageChangeEventHandler(this.wizardPage3_BeforePageDisplayed);
            this.wizardPage3.NextButtonClick += new System.ComponentModel.CancelEventHandler(this.wizardPage3_NextButtonClick);
            // 
            // btn_AppDataBrowse
            // 
            this.btn_AppDataBrowse.FlatStyle = (System.Windows.Forms.FlatStyle)ResourceReader.GetInt32(652);
            this.btn_AppDataBrowse.Location = new System.Drawing.Point(ResourceReader.GetInt32(656), ResourceReader.GetInt32(660));
            this.btn_AppDataBrowse.Margin = new System.Windows.Forms.Padding(ResourceReader.GetInt32(664));
            this.btn_AppDataBrowse.Name = StringTable.GetString(1791);
            this.btn_AppDataBrowse.Size = new System.Drawing.Size(ResourceReader.GetInt32(668), ResourceReader.GetInt32(672));
            this.btn_AppDataBrowse.TabIndex = ResourceReader.GetInt32(676);
            this.btn_AppDataBrowse.Text = StringTable.GetString(1832);
            this.btn_AppDataBrowse.UseVisualStyleBackColor = ResourceReader.GetInt32(680) != 0;
            this.btn_AppDataBrowse.Click += new System.EventHandler(this.btn_AppDataBrowse_Click);
            // 
            // lbl_AppData
            // 
            this.lbl_AppData.AutoSize = ResourceReader.GetInt32(684) != 0;
            this.lbl_AppData.Location = new System.Drawing.Point(ResourceReader.GetInt32(688), ResourceReader.GetInt32(692));
            this.lbl_AppData.Margin = new System.Windows.Forms.Padding(ResourceReader.GetInt32(696), ResourceReader.GetInt32(700), ResourceReader.GetInt32(704), ResourceReader.GetInt32(708));
            this.lbl_AppData.Name = StringTable.GetString(1839);
            this.lbl_AppData.Size = new System.Drawing.Size(ResourceReader.GetInt32(712), ResourceReader.GetInt32(716));
            this.lbl_AppData.TabIndex = ResourceReader.GetInt32(720);
            this.lbl_AppData.Text = StringTable.GetString(1852);
            // 
            // txt_AppData
            // 
            this.txt_AppData.Location = new System.Drawing.Point(ResourceReader.GetInt32(724), ResourceReader.GetInt32(728));
            this.txt_AppData.Margin = new System.Windows.Forms.Padding(ResourceReader.GetInt32(732));
            this.txt_AppData.Name = StringTable.GetString(1883);
            this.txt_AppData.Size = new System.Drawing.Size(ResourceReader.GetInt32(736), ResourceReader.GetInt32(740));
            this.txt_AppData.TabIndex = ResourceReader.GetInt32(744);
            // 
            // btn_AllUsersAppdataBrowse
            // 
            this.btn_AllUsersAppdataBrowse.FlatStyle = (System.Windows.Forms.FlatStyle)ResourceReader.GetInt32(748);
            this.btn_AllUsersAppdataBrowse.Location = new System.Drawing.Point(ResourceReader.GetInt32(752), ResourceReader.GetInt32(756));
            this.btn_AllUsersAppdataBrowse.Margin = new System.Windows.Forms.Padding(ResourceReader.GetInt32(760));
            this.btn_AllUsersAppdataBrowse.Name = StringTable.GetString(1926);
            this.btn_AllUsersAppdataBrowse.Size = new System.Drawing.Size(ResourceReader.GetInt32(764), ResourceReader.GetInt32(768));
            this.btn_AllUsersAppdataBrowse.TabIndex = ResourceReader.GetInt32(772);
            this.btn_AllUsersAppdataBrowse.Text = StringTable.GetString(1832);
            this.btn_AllUsersAppdataBrowse.UseVisualStyleBackColor = ResourceReader.GetInt32(776) != 0;
            this.btn_AllUsersAppdataBrowse.Click += new System.EventHandler(this.btn_AllUsersAppdataBrowse_Click);
            // 
            // lbl_AllUsersAppdata
            // 
            this.lbl_AllUsersAppdata.AutoSize = ResourceReader.GetInt32(780) != 0;
            this.lbl_AllUsersAppdata.Location = new System.Drawing.Point(ResourceReader.GetInt32(784), ResourceReader.GetInt32(788));
            this.lbl_AllUsersAppdata.Margin = new System.Windows.Forms.Padding(ResourceReader.GetInt32(792), ResourceReader.GetInt32(796), ResourceReader.GetInt32(800), ResourceReader.GetInt32(804));
            this.lbl_AllUsersAppdata.Name = StringTable.GetString(1971);
            this.lbl_AllUsersAppdata.Size = new System.Drawing.Size(ResourceReader.GetInt32(808), ResourceReader.GetInt32(812));
            this.lbl_AllUsersAppdata.TabIndex = ResourceReader.GetInt32(816);
            this.lbl_AllUsersAppdata.Text = StringTable.GetString(1984);
            // 
            // txt_AllUsersAppdata
            // 
            this.txt_AllUsersAppdata.Location = new System.Drawing.Point(ResourceReader.GetInt32(820), ResourceReader.GetInt32(824));
            this.txt_AllUsersAppdata.Margin = new System.Windows.Forms.Padding(ResourceReader.GetInt32(828));
            this.txt_AllUsersAppdata.Name = StringTable.GetString(2019);
            this.txt_AllUsersAppdata.Size = new System.Drawing.Size(ResourceReader.GetInt32(832), ResourceReader.GetInt32(836));
            this.txt_AllUsersAppdata.TabIndex = ResourceReader.GetInt32(840);
            // 
            // wizardPage2
            // 
            this.wizardPage2.Anchor = (System.Windows.Forms.AnchorStyles)ResourceReader.GetInt32(844);
            this.wizardPage2.AntiAlias = ResourceReader.GetInt32(848) != 0;
            this.wizardPage2.Controls.Add(this.lb_SetupAPILogs);
            this.wizardPage2.Controls.Add(this.lbUserHives);
            this.wizardPage2.Controls.Add(this.lbl_SetupApiLogs);
            this.wizardPage2.Controls.Add(this.lbl_UserHives);
            this.wizardPage2.Controls.Add(this.btn_System);
            this.wizardPage2.Controls.Add(this.lbl_System);
            this.wizardPage2.Controls.Add(this.txt_System);
            this.wizardPage2.Controls.Add(this.btn_Software);
            this.wizardPage2.Controls.Add(this.lbl_Software);
            this.wizardPage2.Controls.Add(this.txt_Software);
            this.wizardPage2.FinishButtonEnabled = (DevComponents.DotNetBar.eWizardButtonState)ResourceReader.GetInt32(852);
            this.wizardPage2.Location = new System.Drawing.Point(ResourceReader.GetInt32(856), ResourceReader.GetInt32(860));
            this.wizardPage2.Margin = new System.Windows.Forms.Padding(ResourceReader.GetInt32(864));
            this.wizardPage2.Name = StringTable.GetString(2066);
            this.wizardPage2.NextButtonEnabled = (DevComponents.DotNetBar.eWizardButtonState)ResourceReader.GetInt32(868);
            this.wizardPage2.PageHeaderImage = Properties.Resources.WizardHeader;
            this.wizardPage2.PageTitle = StringTable.GetString(2111);
            this.wizardPage2.Size = new System.Drawing.Size(ResourceReader.GetInt32(872), ResourceReader.GetInt32(876));
            // 
            // 
            // 
            this.wizardPage2.Style.CornerType = (DevComponents.DotNetBar.eCornerType)ResourceReader.GetInt32(880);
            // 
            // 
            // 
            this.wizardPage2.StyleMouseDown.CornerType = (DevComponents.DotNetBar.eCornerType)ResourceReader.GetInt32(884);
            // 
            // 
            // 
            this.wizardPage2.StyleMouseOver.CornerType = (DevComponents.DotNetBar.eCornerType)ResourceReader.GetInt32(888);
            this.wizardPage2.TabIndex = ResourceReader.GetInt32(892);
            this.wizardPage2.BeforePageDisplayed += new DevComponents.DotNetBar.WizardCancelPageChangeEventHandler(this.wizardPage2_BeforePageDisplayed);
            this.wizardPage2.FinishButtonClick += new System.ComponentModel.CancelEventHandler(this.wizardPage2_FinishButtonClick);
            // 
            // lb_SetupAPILogs
            // 
            this.lb_SetupAPILogs.ContextMenuStrip = this.cms_SetupApiLogs;
            this.lb_SetupAPILogs.FormattingEnabled = ResourceReader.GetInt32(896) != 0;
            this.lb_SetupAPILogs.ItemHeight = ResourceReader.GetInt32(900);
            this.lb_SetupAPILogs.Location = new System.Drawing.Point(ResourceReader.GetInt32(904), ResourceReader.GetInt32(908));
            this.lb_SetupAPILogs.Margin = new System.Windows.Forms.Padding(ResourceReader.GetInt32(912), ResourceReader.GetInt32(916), ResourceReader.GetInt32(920), ResourceReader.GetInt32(924));
            this.lb_SetupAPILogs.Name = StringTable.GetString(2216);
            this.lb_SetupAPILogs.SelectionMode = (System.Windows.Forms.SelectionMode)ResourceReader.GetInt32(928);
            this.lb_SetupAPILogs.Size = new System.Drawing.Size(ResourceReader.GetInt32(932), ResourceReader.GetInt32(936));
            this.lb_SetupAPILogs.TabIndex = ResourceReader.GetInt32(940);
            this.lb_SetupAPILogs.DoubleClick += new System.EventHandler(this.lb_SetupAPILogs_DoubleClick);
            // 
            // cms_SetupApiLogs
            // 
            this.cms_SetupApiLogs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_SetupApiAdd,
            this.tsmi_SetupApiRemove});
            this.cms_SetupApiLogs.Name = StringTable.GetString(2255);
            this.cms_SetupApiLogs.Size = new System.Drawing.Size(ResourceReader.GetInt32(956), ResourceReader.GetInt32(960));
            // 
            // tsmi_SetupApiAdd
            // 
            this.tsmi_SetupApiAdd.Image = Properties.Resources.Add;
            this.tsmi_SetupApiAdd.Name = StringTable.GetString(2294);
            this.tsmi_SetupApiAdd.Size = new System.Drawing.Size(ResourceReader.GetInt32(964), ResourceReader.GetInt32(968));
            this.tsmi_SetupApiAdd.Text = StringTable.GetString(2351);
            this.tsmi_SetupApiAdd.Click += new System.EventHandler(this.btnSetupApiAdd_Click);
            // 
            // tsmi_SetupApiRemove
            // 
            this.tsmi_SetupApiRemove.Image = Properties.Resources.Remove;
            this.tsmi_SetupApiRemove.Name = StringTable.GetString(2358);
            this.tsmi_SetupApiRemove.Size = new System.Drawing.Size(ResourceReader.GetInt32(972), ResourceReader.GetInt32(976));
            this.tsmi_SetupApiRemove.Text = StringTable.GetString(2421);
            this.tsmi_SetupApiRemove.Click += new System.EventHandler(this.btnSetupAPIRemove_Click);
            // 
            // lbUserHives
            // 
            this.lbUserHives.ContextMenuStrip = this.cms_UserHives;
            this.lbUserHives.FormattingEnabled = ResourceReader.GetInt32(980) != 0;
            this.lbUserHives.ItemHeight = ResourceReader.GetInt32(984);
            this.lbUserHives.Location = new System.Drawing.Point(ResourceReader.GetInt32(988), ResourceReader.GetInt32(992));
            this.lbUserHives.Margin = new System.Windows.Forms.Padding(ResourceReader.GetInt32(996), ResourceReader.GetInt32(1000), ResourceReader.GetInt32(1004), ResourceReader.GetInt32(1008));
            this.lbUserHives.Name = StringTable.GetString(2434);
            this.lbUserHives.SelectionMode = (System.Windows.Forms.SelectionMode)ResourceReader.GetInt32(1012);
            this.lbUserHives.Size = new System.Drawing.Size(ResourceReader.GetInt32(1016), ResourceReader.GetInt32(1020));
            this.lbUserHives.TabIndex = ResourceReader.GetInt32(1024);
            this.lbUserHives.DoubleClick += new System.EventHandler(this.lb_SetupAPILogs_DoubleClick);
            // 
            // cms_UserHives
            // 
            this.cms_UserHives.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_UserHivesAdd,
            this.tsmi_UserHivesRemove});
            this.cms_UserHives.Name = StringTable.GetString(2467);
            this.cms_UserHives.Size = new System.Drawing.Size(ResourceReader.GetInt32(1040), ResourceReader.GetInt32(1044));
            // 
            // tsmi_UserHivesAdd
            // 
            this.tsmi_UserHivesAdd.Image = Properties.Resources.Add;
            this.tsmi_UserHivesAdd.Name = StringTable.GetString(2502);
            this.tsmi_UserHivesAdd.Size = new System.Drawing.Size(ResourceReader.GetInt32(1048), ResourceReader.GetInt32(1052));
            this.tsmi_UserHivesAdd.Text = StringTable.GetString(2351);
            this.tsmi_UserHivesAdd.Click += new System.EventHandler(this.BtnOpenUsersManual_Click);
            // 
            // tsmi_UserHivesRemove
            // 
            this.tsmi_UserHivesRemove.Image = (System.Drawing.Image)resources.GetObject(StringTable.GetString(2551));
            this.tsmi_UserHivesRemove.Name = StringTable.GetString(2618);
            this.tsmi_UserHivesRemove.Size = new System.Drawing.Size(ResourceReader.GetInt32(1056), ResourceReader.GetInt32(1060));
            this.tsmi_UserHivesRemove.Text = StringTable.GetString(2421);
            this.tsmi_UserHivesRemove.Click += new System.EventHandler(this.BtnRemoveUsersManual_Click);
            // 
            // lbl_SetupApiLogs
            // 
            this.lbl_SetupApiLogs.AutoSize = ResourceReader.GetInt32(1064) != 0;
            this.lbl_SetupApiLogs.Location = new System.Drawing.Point(ResourceReader.GetInt32(1068), ResourceReader.GetInt32(1072));
            this.lbl_SetupApiLogs.Margin = new System.Windows.Forms.Padding(ResourceReader.GetInt32(1076), ResourceReader.GetInt32(1080), ResourceReader.GetInt32(1084), ResourceReader.GetInt32(1088));
            this.lbl_SetupApiLogs.Name = StringTable.GetString(2673);
            this.lbl_SetupApiLogs.Size = new System.Drawing.Size(ResourceReader.GetInt32(1092), ResourceReader.GetInt32(1096));
            this.lbl_SetupApiLogs.TabIndex = ResourceReader.GetInt32(1100);
            this.lbl_SetupApiLogs.Text = StringTable.GetString(2686);
            // 
            // lbl_UserHives
            // 
            this.lbl_UserHives.AutoSize = ResourceReader.GetInt32(1104) != 0;
            this.lbl_UserHives.Location = new System.Drawing.Point(ResourceReader.GetInt32(1108), ResourceReader.GetInt32(1112));
            this.lbl_UserHives.Margin = new System.Windows.Forms.Padding(ResourceReader.GetInt32(1116), ResourceReader.GetInt32(1120), ResourceReader.GetInt32(1124), ResourceReader.GetInt32(1128));
            this.lbl_UserHives.Name = StringTable.GetString(2749);
            this.lbl_UserHives.Size = new System.Drawing.Size(ResourceReader.GetInt32(1132), ResourceReader.GetInt32(1136));
            this.lbl_UserHives.TabIndex = ResourceReader.GetInt32(1140);
            this.lbl_UserHives.Text = StringTable.GetString(2762);
            // 
            // btn_System
            // 
            this.btn_System.FlatStyle = (System.Windows.Forms.FlatStyle)ResourceReader.GetInt32(1144);
            this.btn_System.Location = new System.Drawing.Point(ResourceReader.GetInt32(1148), ResourceReader.GetInt32(1152));
            this.btn_System.Margin = new System.Windows.Forms.Padding(ResourceReader.GetInt32(1156));
            this.btn_System.Name = StringTable.GetString(2833);
            this.btn_System.Size = new System.Drawing.Size(ResourceReader.GetInt32(1160), ResourceReader.GetInt32(1164));
            this.btn_System.TabIndex = ResourceReader.GetInt32(1168);
            this.btn_System.Text = StringTable.GetString(1832);
            this.btn_System.UseVisualStyleBackColor = ResourceReader.GetInt32(1172) != 0;
            this.btn_System.Click += new System.EventHandler(this.btn_System_Click);
            // 
            // lbl_System
            // 
            this.lbl_System.AutoSize = ResourceReader.GetInt32(1176) != 0;
            this.lbl_System.Location = new System.Drawing.Point(ResourceReader.GetInt32(1180), ResourceReader.GetInt32(1184));
            this.lbl_System.Margin = new System.Windows.Forms.Padding(ResourceReader.GetInt32(1188), ResourceReader.GetInt32(1192), ResourceReader.GetInt32(1196), ResourceReader.GetInt32(1200));
            this.lbl_System.Name = StringTable.GetString(2878);
            this.lbl_System.Size = new System.Drawing.Size(ResourceReader.GetInt32(1204), ResourceReader.GetInt32(1208));
            this.lbl_System.TabIndex = ResourceReader.GetInt32(1212);
            this.lbl_System.Text = StringTable.GetString(2891);
            // 
            // txt_System
            // 
            this.txt_System.Location = new System.Drawing.Point(ResourceReader.GetInt32(1216), ResourceReader.GetInt32(1220));
            this.txt_System.Margin = new System.Windows.Forms.Padding(ResourceReader.GetInt32(1224));
            this.txt_System.Name = StringTable.GetString(2914);
            this.txt_System.Size = new System.Drawing.Size(ResourceReader.GetInt32(1228), ResourceReader.GetInt32(1232));
            this.txt_System.TabIndex = ResourceReader.GetInt32(1236);
            // 
            // btn_Software
            // 
            this.btn_Software.FlatStyle = (System.Windows.Forms.FlatStyle)ResourceReader.GetInt32(1240);
            this.btn_Software.Location = new System.Drawing.Point(ResourceReader.GetInt32(1244), ResourceReader.GetInt32(1248));
            this.btn_Software.Margin = new System.Windows.Forms.Padding(ResourceReader.GetInt32(1252));
            this.btn_Software.Name = StringTable.GetString(2949);
            this.btn_Software.Size = new System.Drawing.Size(ResourceReader.GetInt32(1256), ResourceReader.GetInt32(1260));
            this.btn_Software.TabIndex = ResourceReader.GetInt32(1264);
            this.btn_Software.Text = StringTable.GetString(1832);
            this.btn_Software.UseVisualStyleBackColor = ResourceReader.GetInt32(1268) != 0;
            this.btn_Software.Click += new System.EventHandler(this.btn_Software_Click);
            // 
            // lbl_Software
            // 
            this.lbl_Software.AutoSize = ResourceReader.GetInt32(1272) != 0;
            this.lbl_Software.Location = new System.Drawing.Point(ResourceReader.GetInt32(1276), ResourceReader.GetInt32(1280));
            this.lbl_Software.Margin = new System.Windows.Forms.Padding(ResourceReader.GetInt32(1284), ResourceReader.GetInt32(1288), ResourceReader.GetInt32(1292), ResourceReader.GetInt32(1296));
            this.lbl_Software.Name = StringTable.GetString(2998);
            this.lbl_Software.Size = new System.Drawing.Size(ResourceReader.GetInt32(1300), ResourceReader.GetInt32(1304));
            this.lbl_Software.TabIndex = ResourceReader.GetInt32(1308);
            this.lbl_Software.Text = StringTable.GetString(3011);
            // 
            // txt_Software
            // 
            this.txt_Software.Location = new System.Drawing.Point(ResourceReader.GetInt32(1312), ResourceReader.GetInt32(1316));
            this.txt_Software.Margin = new System.Windows.Forms.Padding(ResourceReader.GetInt32(1320));
            this.txt_Software.Name = StringTable.GetString(3038);
            this.txt_Software.Size = new System.Drawing.Size(ResourceReader.GetInt32(1324), ResourceReader.GetInt32(1328));
            this.txt_Software.TabIndex = ResourceReader.GetInt32(1332);
            // 
            // frmWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(ResourceReader.GetSingle(1336), ResourceReader.GetSingle(1340));
            this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)ResourceReader.GetInt32(1344);
            this.ClientSize = new System.Drawing.Size(ResourceReader.GetInt32(1348), ResourceReader.GetInt32(1352));
            this.ControlBox = ResourceReader.GetInt32(1356) != 0;
            this.Controls.Add(this.Wizard);
            this.FormBorderStyle = (System.Windows.Forms.FormBorderStyle)ResourceReader.GetInt32(1360);
            this.Margin = new System.Windows.Forms.Padding(ResourceReader.GetInt32(1364));
            this.MaximizeBox = ResourceReader.GetInt32(1368) != 0;
            this.MaximumSize = new System.Drawing.Size(ResourceReader.GetInt32(1372), ResourceReader.GetInt32(1376));
            this.MinimumSize = new System.Drawing.Size(ResourceReader.GetInt32(1380), ResourceReader.GetInt32(1384));
            this.Name = StringTable.GetString(3077);
            this.ShowIcon = ResourceReader.GetInt32(1388) != 0;
            this.ShowInTaskbar = ResourceReader.GetInt32(1392) != 0;
            this.StartPosition = (System.Windows.Forms.FormStartPosition)ResourceReader.GetInt32(1396);
            this.Text = StringTable.GetString(3096);
            this.Wizard.ResumeLayout(false);
            this.wizardPage1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.wizardPage4.ResumeLayout(false);
            this.wizardPage3.ResumeLayout(false);
            this.wizardPage3.PerformLayout();
            this.wizardPage2.ResumeLayout(false);
            this.wizardPage2.PerformLayout();
            this.cms_SetupApiLogs.ResumeLayout(false);
            this.cms_UserHives.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
