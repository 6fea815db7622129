/*
 * Entry point that shows the wizard as a modal dialog and, only when it returns OK, passes the
 * hive files, setup logs and user hives gathered in its SystemInfo to USBDevice.Run, then shows
 * the returned devices in a read-only grid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace USB_Historian
{
    internal static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment for common dialogs and clipboard use.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            // Must run before any window is created, or it throws InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);
            using (frmWizard wizard = new frmWizard())
            {
                if (wizard.ShowDialog() != DialogResult.OK)
                    return;

                SystemInfo info = wizard.SystemInfo;
                List<USBDevices.USBDeviceProperties> devices = USBDevices.USBDevice.Run(info.SystemRegistryHiveFilename, info.SoftwareRegistryHiveFilename, info.SetupApiLogs.ToArray(), info.UserRegistryHives.ToArray());

                Form results = new Form();
                results.Text = Application.ProductName;
                DataGridView grid = new DataGridView();
                grid.Dock = DockStyle.Fill;
                grid.ReadOnly = true;
                grid.DataSource = devices;
                results.Controls.Add(grid);
                // Application.Run blocks until the results window closes; only then does the using
                // block dispose the wizard.
                Application.Run(results);
            }
        }
    }
}
