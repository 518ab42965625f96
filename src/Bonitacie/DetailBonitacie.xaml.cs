using System.Windows;
using System.Windows.Controls;
using DradaLix.Models;

namespace DradaLix.Bonitacie
{
    /// <summary>
    /// Interaction logic for DetailBonitacie.xaml. The view of an assessed herd (MenovkaModel):
    /// its dates of assessment and, when opened as the detail, its summary and the way back.
    /// </summary>
    public partial class DetailBonitacie : UserControl
    {
        public static readonly DependencyProperty AllowBackProperty =
            DependencyProperty.Register(nameof(AllowBack), typeof(bool), typeof(DetailBonitacie), new FrameworkPropertyMetadata(false));

        public event RoutedEventHandler NavigateBack;

        public DetailBonitacie()
        {
            InitializeComponent();
        }

        public bool AllowBack
        {
            get => (bool)GetValue(AllowBackProperty);
            set => SetValue(AllowBackProperty, value);
        }

        private void SpatClicked(object sender, RoutedEventArgs e)
        {
            NavigateBack?.Invoke(this, e);
        }

        private void SumarClicked(object sender, RoutedEventArgs e)
        {
            BonitacieUserControl.TlacSumar(DataContext as MenovkaModel, MainWindow.isFensaliaLogged);
        }
    }
}
