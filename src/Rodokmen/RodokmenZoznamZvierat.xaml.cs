using DradaLix.db;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace DradaLix.Rodokmen
{
    /// <summary>
    /// List of the animals of the herd book. Choosing one loads its pedigree and raises
    /// CustomClick.
    /// </summary>
    public partial class RodokmenZoznamZvierat : UserControl, INotifyPropertyChanged
    {
        private ICollectionView zvierata;
        private string filter = string.Empty;

        /// <summary>
        /// Raised once SelectedZviera has its ancestors loaded.
        /// </summary>
        public event RoutedEventHandler CustomClick;

        public event PropertyChangedEventHandler PropertyChanged;

        public RodokmenZoznamZvierat()
        {
            InitializeComponent();

            WorkInProgressAnnouncer.Instance.SetWorkInProgress(true, "Načítavam zvieratá...");
            // Rams and ewes, then both tables of young animals, ordered by ear tag.
            Task.Run(() => DatabaseUtils.SelectDospeleOvce(x => true).Cast<IPKOvca>()
                    .Concat(DatabaseUtils.SelectMladeOvce(x => true))
                    .OrderBy(x => x.ZVSTAT).ThenBy(x => x.JCCEHZ)
                    .Select(x => new ZvieraZoznamRow { Ovca = x }).ToList())
                .ContinueWith(x =>
                {
                    if (!x.IsCanceled && !x.IsFaulted && x.IsCompleted)
                    {
                        Zvierata = CollectionViewSource.GetDefaultView(x.Result);
                        Zvierata.Filter = Zvierata_Filter;
                    }
                    else
                    {
                        MessageBox.Show("Pri načítaní zvierat nastala chyba", "Rodokmeň", MessageBoxButton.OK, MessageBoxImage.Error);
                    }

                    WorkInProgressAnnouncer.Instance.SetWorkInProgress(false, "Pracujem...");
                }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public ICollectionView Zvierata
        {
            get => zvierata;
            set
            {
                zvierata = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Animal chosen in the list.
        /// </summary>
        public ZvieraZoznamRow SelectedZviera { get; private set; }

        /// <summary>
        /// The typed text is looked for anywhere in the state code joined with the number.
        /// </summary>
        private bool Zvierata_Filter(object item)
        {
            var ovca = (item as ZvieraZoznamRow).Ovca;
            return (ovca.ZVSTAT + ovca.JCCEHZ).Contains(filter);
        }

        private void FilterTextChanged(object sender, TextChangedEventArgs e)
        {
            filter = (sender as TextBox).Text.Replace(" ", string.Empty);
            // Zvierata is null until the list has loaded.
            Zvierata?.Refresh();
        }

        private void ZvierataDataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Only a double click on a row counts, not on the header or the empty space.
            if (ItemsControl.ContainerFromElement(ZvierataDataGrid, e.OriginalSource as DependencyObject) is DataGridRow row)
            {
                SelectedZviera = row.Item as ZvieraZoznamRow;

                WorkInProgressAnnouncer.Instance.SetWorkInProgress(true, "Načítavam údaje o zvierati...");
                Task.Run(() => SelectedZviera.LoadAncestorsData())
                    .ContinueWith(x =>
                    {
                        CustomClick?.Invoke(this, e);
                        WorkInProgressAnnouncer.Instance.SetWorkInProgress(false, "Pracujem...");
                    }, TaskScheduler.FromCurrentSynchronizationContext());
            }
        }
    }
}
