// Stand-in for Ookii.Dialogs, which no package registry here serves for .NET Framework: the folder
// dialog that USB_Historian uses, handing on to System.Windows.Forms.FolderBrowserDialog.
using System;
using System.Windows.Forms;

namespace Ookii.Dialogs
{
    public class VistaFolderBrowserDialog : IDisposable
    {
        private readonly FolderBrowserDialog dialog = new FolderBrowserDialog();

        public string Description { get { return dialog.Description; } set { dialog.Description = value; } }

        public bool UseDescriptionForTitle { get; set; }

        public bool ShowNewFolderButton { get { return dialog.ShowNewFolderButton; } set { dialog.ShowNewFolderButton = value; } }

        public string SelectedPath { get { return dialog.SelectedPath; } set { dialog.SelectedPath = value; } }

        public DialogResult ShowDialog()
        {
            return dialog.ShowDialog();
        }

        public void Dispose()
        {
            dialog.Dispose();
        }
    }
}
