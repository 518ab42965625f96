/*
 * Shows an About window that binds to the window itself for two values: the product version,
 * looked up through a WMI query and cached in a static field, and the last write time of the
 * program folder.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Management;
using System.IO;

namespace DradaLix
{
    /// <summary>
    /// Interaction logic for AboutWindow.xaml
    /// </summary>
    public partial class AboutWindow : Window
    {
        public string AppVersion
        {
            get
            {
                // A cached version skips the query only when it is non-null. If no product
                // matched, the cache stays null and every read queries WMI again.
                return currentVersion ?? GetProductVersion();
            }
        }
        public DateTime LastUpdateTime { get; }
        public AboutWindow()
        {
            // The last update time is taken from the program folder's write time.
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            LastUpdateTime = dir.LastWriteTime;
            InitializeComponent();
            // This runs after InitializeComponent so that Root already exists.
            Root.DataContext = this;
        }

        private static string currentVersion;
        private string GetProductVersion()
        {
            using (var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_Product where Name='DradaLix'"))
            using (ManagementObjectCollection products = searcher.Get())
            {
                string version = null;
                // Only the first matching product is read. With no match, version stays null.
                foreach (ManagementObject mObject in products)
                {
                    version = mObject["Version"].ToString();
                    break;
                }
                currentVersion = version;
                return version;
            }
        }

    }
}
