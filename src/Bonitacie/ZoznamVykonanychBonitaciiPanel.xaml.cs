/*
 * A WPF user control that lists Menovka models and reports which one the user clicked. When the
 * control loads, it fetches the models on a background task and shows a busy indicator meanwhile.
 * On success the list goes into Menovky, which notifies bindings. On failure it shows an error box
 * and raises LoadingError. Clicking a row stores that row's model in SelectedMenovka and then
 * raises MenovkaSelected.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using DradaLix.Models;

namespace DradaLix.Bonitacie
{
    /// <summary>
    /// Interaction logic for ZoznamVykonanychBonitaciiPanel.xaml
    /// </summary>
    public partial class ZoznamVykonanychBonitaciiPanel : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Invoked without a null check, so a handler must be attached before the first click.
        /// </summary>
        public event RoutedEventHandler MenovkaSelected;
        public event RoutedEventHandler LoadingError;
        public event PropertyChangedEventHandler PropertyChanged;

        List<MenovkaModel> menovky;
        MenovkaModel selectedMenovka;

        public ZoznamVykonanychBonitaciiPanel()
        {
            InitializeComponent();
        }


        public List<MenovkaModel> Menovky
        {
            get { return menovky; }
            // Notifies bindings so the list appears once loading ends; SelectedMenovka raises no
            // notification.
            set { this.menovky = value; OnPropertyChanged("Menovky"); }
        }

        public MenovkaModel SelectedMenovka
        {
            get { return selectedMenovka; }
            set { this.selectedMenovka = value; }
        }

        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        private void MenovkaClicked(object sender, MouseButtonEventArgs e)
        {
            var grid = sender.GetType() == typeof(Grid) ? sender as Grid : (sender as Grid).GetParent(typeof(Grid)) as Grid;

            // The row's DataContext is its bound model; any other context leaves SelectedMenovka
            // null.
            this.SelectedMenovka = grid.DataContext as MenovkaModel;

            MenovkaSelected.Invoke(this, new RoutedEventArgs());
        }

        private void ControlLoaded(object sender, RoutedEventArgs e)
        {
            WorkInProgressAnnouncer.Instance.SetWorkInProgress(true, "Načítavam stáda...");

            Task.Run(() =>
            {
                // ToList materializes the whole query on the pool thread, keeping database work
                // off the UI thread.
                return DatabaseUtils.Instance.GetBonitovaneMenovky().ToList();
            }).ContinueWith((x) =>
            {
                // The continuation runs on the UI thread, so setting Menovky and showing the
                // MessageBox are allowed there; Result is read only after success, since a faulted
                // task would rethrow.
                if (!x.IsCanceled && !x.IsFaulted && x.IsCompleted)
                {
                    this.Menovky = x.Result;
                }

                else
                {
                    MessageBox.Show("Pri načítaní menoviek nastala chyba", "Zoznam vykonaných bonitácií", MessageBoxButton.OK, MessageBoxImage.Error);
                    // MessageBox.Show blocks, so this event fires only after the user closes the
                    // error box.
                    LoadingError.Invoke(this, new RoutedEventArgs());
                }

                WorkInProgressAnnouncer.Instance.SetWorkInProgress(false, "Pracujem...");

            }, TaskScheduler.FromCurrentSynchronizationContext());


        }
    }
}
