/*
 * A WPF control that shows a list of MenovkaModel items, lets the user tick them, and then
 * confirms or cancels. The constructor subscribes to each item's PropertyChanged, so any
 * IsSelected change, including those made by the select-all handlers, is re-raised as a change
 * notification on the panel. The buttons only raise StadaSelected or Cancel, and the host reads
 * Selected.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DradaLix.Models;
using WPFCustomMessageBox;

namespace DradaLix
{
    /// <summary>
    /// Interaction logic for StadaPOPPanel.xaml
    /// </summary>
    public partial class StadaPOPPanel : UserControl, INotifyPropertyChanged
    {
        public StadaPOPPanel(List<MenovkaModel> stada)
        {
            this.Stada = stada;
            Stada.ForEach(x => x.PropertyChanged += MenovkaPropertyChanged);
            InitializeComponent();
        }

        public event RoutedEventHandler StadaSelected;
        public event RoutedEventHandler Cancel;

        private void MenovkaPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsSelected"))
            {
                OnPropertyChanged(e.PropertyName);
                // Selected is computed and raises nothing itself, so announcing it here is what
                // makes bindings read it again.
                OnPropertyChanged("Selected");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName]string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void DataGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            // Only the column headed "Výber" can be edited; editing any other column is cancelled.
            if (!e.Column.Header.ToString().Equals("Výber"))
            {
                e.Cancel = true;
            }
        }

        public List<MenovkaModel> Stada { get; set; }

        /// <summary>
        /// Builds a new filtered list on every read.
        /// </summary>
        public List<MenovkaModel> Selected => Stada.Where(x => x.IsSelected).ToList();

        private void ChooseSelected_Clicked(object sender, RoutedEventArgs e)
        {
            StadaSelected?.Invoke(this, e);
        }

        private void Cancel_Clicked(object sender, RoutedEventArgs e)
        {
            Cancel?.Invoke(this, e);
        }

        private void SelectAll_Checked(object sender, RoutedEventArgs e)
        {
            Stada.ForEach(x => x.IsSelected = true);
        }

        private void SelectAll_UnChecked(object sender, RoutedEventArgs e)
        {
            Stada.ForEach(x => x.IsSelected = false);
        }

    }
}
