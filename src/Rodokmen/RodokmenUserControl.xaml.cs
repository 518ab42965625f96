using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DradaLix.Rodokmen
{
    /// <summary>
    /// Pedigree and descendants of the ZvieraZoznamRow in the DataContext.
    /// </summary>
    public partial class RodokmenUserControl : UserControl
    {
        public event RoutedEventHandler NavigateBack;

        /// <summary>
        /// Raised with the clicked StromItem as sender.
        /// </summary>
        public event RoutedEventHandler RodicSelected;

        /// <summary>
        /// Raised with this control as sender once SelectedPotomok is set.
        /// </summary>
        public event RoutedEventHandler PotomokSelected;

        public RodokmenUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Descendant last chosen in the list; it holds only Ovca and NazLin until loaded.
        /// </summary>
        public ZvieraZoznamRow SelectedPotomok { get; private set; }

        private void Back_Click(object sender, RoutedEventArgs e)
        {
            NavigateBack?.Invoke(this, e);
        }

        private void StromItem_Click(object sender, RoutedEventArgs e)
        {
            RodicSelected?.Invoke(sender, e);
        }

        private void PotomkoviaDataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Only a double click on a row counts, not on the header or the empty space.
            if (ItemsControl.ContainerFromElement(PotomkoviaDataGrid, e.OriginalSource as DependencyObject) is DataGridRow row)
            {
                SelectedPotomok = row.Item as ZvieraZoznamRow;
                PotomokSelected?.Invoke(this, e);
            }
        }
    }
}
