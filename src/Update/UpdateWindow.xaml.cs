using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Windows;

namespace DradaLix.Update
{
    /// <summary>
    /// Checks the server for a newer installer and, shown as a dialog, downloads it. DialogResult
    /// is true once the installer is saved at InstallerPath.
    /// </summary>
    public partial class UpdateWindow : Window
    {
        public string InstallerPath { get; private set; }

        public UpdateWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// True when the installer on the server was published after the program directory was
        /// last written, i.e. after this version was installed. A missing installer (404) throws
        /// WebException and a time-out throws OperationCanceledException.
        /// </summary>
        public bool CheckForUpdate()
        {
            HttpWebRequest request = WebRequest.CreateHttp(Properties.Settings.Default.UpdateInstallerUrl);
            request.Method = "HEAD";
            request.Timeout = 10000;
            try
            {
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    return response.LastModified > new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).LastWriteTime;
                }
            }
            catch (WebException ex) when (ex.Status == WebExceptionStatus.Timeout)
            {
                throw new OperationCanceledException(ex.Message, ex);
            }
        }

        private void WindowLoaded(object sender, RoutedEventArgs e)
        {
            HttpUtils.Instance.DL_InstallerProgressChanged += InstallerProgressChanged;
            HttpUtils.Instance.DL_InstallerCompleted += InstallerCompleted;
            HttpUtils.Instance.DownloadInstaller();
        }

        private void WindowClosed(object sender, EventArgs e)
        {
            // HttpUtils is a singleton, so a closed window must not stay subscribed.
            HttpUtils.Instance.DL_InstallerProgressChanged -= InstallerProgressChanged;
            HttpUtils.Instance.DL_InstallerCompleted -= InstallerCompleted;
        }

        private void InstallerProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            DownloadProgressBar.Value = e.ProgressPercentage;
        }

        private void InstallerCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Cancelled || e.Error != null)
            {
                // HttpUtils cancels a download that takes longer than 30 seconds.
                if (e.Error != null)
                {
                    Log.Exception(e.Error);
                }
                MessageBox.Show(e.Cancelled ? "Sťahovanie aktualizácie trvalo príliš dlho. Skontrolujte svoje pripojenie na internet a opakujte akciu neskôr." : "Aktualizáciu nie je možné v tomto momente stiahnuť.",
                    "Aktualizácia", MessageBoxButton.OK, MessageBoxImage.Hand);
                DialogResult = false;
                return;
            }
            // HttpUtils passes the installer's file name as the download's user state.
            InstallerPath = (string)e.UserState;
            DialogResult = true;
        }
    }
}
