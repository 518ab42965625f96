using System.Windows;

namespace DradaLix
{
    /// <summary>
    /// Login dialog opened at startup and before every server job. The startup login chooses
    /// whether the association (ZCHOK) logs in; later logins keep that choice, passed in as
    /// isFensaliaLogged, and check the ZCHOK role whenever it is set.
    /// </summary>
    public partial class LoginWindow : Window
    {
        /// <summary>
        /// True when the server accepted the login, false when it could not be asked, null when
        /// the dialog was cancelled.
        /// </summary>
        public bool? LoginSuccessful { get; private set; }
        public UserModel User { get; private set; }
        public bool IsFensaliaLogin { get; private set; }

        public LoginWindow(bool isFensaliaLogged, bool startup)
        {
            InitializeComponent();
            IsFensaliaLogin = isFensaliaLogged;
            FensaliaCheckBox.IsChecked = isFensaliaLogged;
            FensaliaCheckBox.IsEnabled = startup;
        }

        private async void LoginClick(object sender, RoutedEventArgs e)
        {
            IsFensaliaLogin = FensaliaCheckBox.IsChecked == true;
            User = new UserModel { Account = AccountTextBox.Text, Password = PasswordBox.Password };
            LoginButton.IsEnabled = false;
            bool? result = await HttpUtils.Instance.CheckCredentialsAsync(IsFensaliaLogin, User);
            LoginButton.IsEnabled = true;
            if (result == false)
            {
                // A refused login keeps the dialog open for another try.
                MessageBox.Show(HttpUtils.Instance.ErrorMessage, "Prihlásenie", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // null: the server could not be asked and HttpUtils has shown its message.
            LoginSuccessful = result ?? false;
            DialogResult = LoginSuccessful;
        }
    }
}
