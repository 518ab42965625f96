/*
 * Lists the breeding-book animals of one farm and lets the user filter, export or re-add them. The
 * constructor loads the farms in the background, and choosing a farm loads its animals into an
 * ICollectionView whose filter combines section, minimal birth year, sex checkboxes and the alive
 * and dead toggles. Each filter handler only calls Refresh on that view, so filter state lives in
 * fields and properties read by Animals_Filter. Export writes the currently filtered rows of the
 * selected farm to a file, and AddToPK sends the selected grid rows to the database. Every
 * background task continues on the UI synchronization context and clears the busy indicator there.
 */
using DradaLix.db;
using DradaLix.Models;
using DradaLix.Pdf;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using WPFCustomMessageBox;

namespace DradaLix.PlemennaKniha
{
    /// <summary>
    /// Interaction logic for PlemennaKniha.xaml
    /// </summary>
    public partial class PlemennaKniha : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Only a PlemennaKnihaOddiel value restricts the list; any other value, null included,
        /// turns off the section check in the filter and the section suffix in the export file
        /// name.
        /// </summary>
        private object selectedOddielPK;
        /// <summary>
        /// Only a boxed int restricts by birth year; any other value, null included, lets every
        /// year through.
        /// </summary>
        private object selectedMinimalBirthYear;
        private ObservableCollection<MenovkaModel> menovky;
        private ReadOnlyCollection<int> birthYears;
        private ICollectionView animals;
        private bool alive;
        private bool dead;
        /// <summary>
        /// Indexed as 0 Bahnica, 1 Baran, 2 JahnickaJarka, 3 Baranok, matching the switches in
        /// Animals_Filter and SexChanged; all start true, so every sex is shown until a checkbox
        /// changes.
        /// </summary>
        private bool[] sexFilter = new[] { true, true, true, true };
        private MenovkaModel selectedMenovka;

        public event PropertyChangedEventHandler PropertyChanged;

        public PlemennaKniha()
        {
            // The count is this year minus 1999, so the range ends at the current year inclusive:
            // in 2024 it holds 25 values, 2000 through 2024.
            this.BirthYears = new ReadOnlyCollection<int>(Enumerable.Range(2000, (DateTime.Today.Year - 1999)).ToList());
            // Set on the field before InitializeComponent, so the first filter pass shows living
            // animals only, while dead stays false.
            this.alive = true;
            this.InitializeComponent();

            WorkInProgressAnnouncer.Instance.SetWorkInProgress(true, "Načítavam farmy...");
            // ToList runs inside the task, so the farm query and the sort by KrajOkres, Podnik and
            // Stado finish off the UI thread before the continuation reads the result.
            Task.Run(() => DatabaseUtils.Instance.GetMenovky(x => x.ROKZARPK != null && x.ROKZARPK != "0000").OrderBy(x => x.KrajOkres).ThenBy(x => x.Podnik).ThenBy(x => x.Stado).ToList())
                .ContinueWith(x =>
                {
                    // Runs on the UI thread.
                    if (!x.IsCanceled && !x.IsFaulted && x.IsCompleted)
                    {
                        // The whole collection is replaced, which raises one change notification
                        // for the farm ComboBox.
                        this.Menovky = new ObservableCollection<MenovkaModel>(x.Result);
                    }
                    else
                    {
                        MessageBox.Show("Pri načítaní fariem nastala chyba", "Plemenná kniha", MessageBoxButton.OK, MessageBoxImage.Error);
                    }

                    WorkInProgressAnnouncer.Instance.SetWorkInProgress(false, "Pracujem...");
                }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// This method is called by the Set accessor of each property.
        /// The CallerMemberName attribute that is applied to the optional propertyName
        /// parameter causes the property name of the caller to be substituted as an argument.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Menovky to display inside ComboBox.
        /// </summary>
        public ObservableCollection<MenovkaModel> Menovky
        {
            get => this.menovky;
            set
            {
                this.menovky = value;
                this.OnPropertyChanged();
            }
        }
        /// <summary>
        /// Items to display in PK - sheep in current farm. Observable = UI gets updated on change.
        /// </summary>
        public ICollectionView Animals
        {
            get => this.animals;
            set
            {
                this.animals = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Sheep inside the PK might (don't need to) belong to a certain group in side the PK.
        /// </summary>
        public object SelectedOddielPK
        {
            get => this.selectedOddielPK;
            set
            {
                this.selectedOddielPK = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Display alive animals only (even without DATNAR).
        /// </summary>
        public bool Alive
        {
            get => this.alive;
            set
            {
                this.alive = value;
                this.OnPropertyChanged();
            }
        }
        /// <summary>
        /// Display dead animals only (or animals that have been discarded).
        /// </summary>
        public bool DeadOrDiscarded
        {
            get => this.dead;
            set
            {
                this.dead = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Farm that is currently selected in 'ComboBoxMenovka'.
        /// </summary>
        public MenovkaModel SelectedMenovka
        {
            get => this.selectedMenovka;
            set
            {
                this.selectedMenovka = value;
                this.OnPropertyChanged();
            }
        }
        /// <summary>
        /// Filter years to display in 'ComboBoxRok'.
        /// </summary>
        public ReadOnlyCollection<int> BirthYears
        {
            get => this.birthYears;
            set
            {
                // Raises no change notification; the constructor assigns it before
                // InitializeComponent, and a later assignment would not reach bindings already
                // created.
                this.birthYears = value;
            }
        }

        /// <summary>
        /// Year of birth of sheep.
        /// </summary>
        public object SelectedMinimalBirthYear
        {
            get => this.selectedMinimalBirthYear;
            set
            {
                this.selectedMinimalBirthYear = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Initial SELECT for sheep inside farm.
        /// </summary>
        private void MenovkaSelected(object sender, SelectionChangedEventArgs e)
        {
            // The query below reads SelectedMenovka, not the sender's item; this check only skips
            // selections that are not a farm.
            if ((sender as ComboBox).SelectedItem is MenovkaModel)
            {
                WorkInProgressAnnouncer.Instance.SetWorkInProgress(true, "Načítavam zvieratá...");
                // Rows sort by ZVSTAT, then JCCEHZ, then LUC as a number; a LUC that does not
                // parse becomes null and sorts first, so "A", "10", "9" order as "A", "9", "10".
                // OrderBy is deferred, so the sort runs when the view enumerates the sequence.
                Task.Run(() => DatabaseUtils.GetPKByFarma(this.SelectedMenovka).OrderBy(x => x.ZVSTAT).ThenBy(x => x.JCCEHZ).ThenBy(x => { int val; return int.TryParse(x.LUC, out val) ? (int?) val : null; }))
                .ContinueWith(x =>
                {
                    // Runs on the UI thread. Each farm gets a new view, so the filter must be
                    // attached again every time. A failed load keeps the previous list.
                    if (!x.IsCanceled && !x.IsFaulted && x.IsCompleted)
                    {
                        this.Animals = CollectionViewSource.GetDefaultView(x.Result);
                        this.Animals.Filter = Animals_Filter;
                    }
                    else
                    {
                        MessageBox.Show("Pri načítaní zvierat nastala chyba", "Plemenná kniha", MessageBoxButton.OK, MessageBoxImage.Error);
                    }

                    WorkInProgressAnnouncer.Instance.SetWorkInProgress(false, "Pracujem...");
                }, TaskScheduler.FromCurrentSynchronizationContext());
            }
        }

        /// <summary>
        /// An item is shown only when all four checks pass: section, birth year, sex and lifecycle.
        /// </summary>
        private bool Animals_Filter(object item)
        {
            // The section is matched by comparing KODPK with the section's ToString text.
            var oddielCheck = this.SelectedOddielPK is PlemennaKnihaOddiel ? (item as IPKOvca).KODPK == this.SelectedOddielPK.ToString() : true;
            // A missing DATNAR becomes year 1, so once a minimal year is chosen, an animal without
            // a birth date is hidden; with 2015 chosen, year 1 fails the check.
            var yearCheck = this.SelectedMinimalBirthYear is int ? (item as IPKOvca).DATNAR.GetValueOrDefault().Year >= (int)this.SelectedMinimalBirthYear : true;
            // Starts false, so a POHL value outside the four cases below always hides the item.
            var sexCheck = false;

            switch ((item as IPKOvca).POHL)
            {
                case Pohlavie.Bahnica:
                    sexCheck = this.sexFilter[0];
                    break;
                case Pohlavie.Baran:
                    sexCheck = this.sexFilter[1];
                    break;
                case Pohlavie.JahnickaJarka:
                    sexCheck = this.sexFilter[2];
                    break;
                case Pohlavie.Baranok:
                    sexCheck = this.sexFilter[3];
                    break;
            }

            // Starts false, so when both Alive and DeadOrDiscarded are cleared, no item passes.
            var lifecycle = false;
            var rodic = item as IPKRodic;

            if (this.Alive && this.DeadOrDiscarded)
            {
                lifecycle = true;
            }
            else if (this.Alive && !this.DeadOrDiscarded)
            {
                if (rodic == null) // is a male
                {
                    // Counts as alive only when born this year or last: in 2024, births in 2023 or
                    // 2024 pass, and a missing DATNAR (year 1) fails.
                    lifecycle = (item as IPKOvca).DATNAR.GetValueOrDefault().Year >= System.DateTime.Today.Year - 1;
                }
                else
                {
                    // A parent counts as alive only when it has neither a DOVOD nor a DATVYR.
                    lifecycle = rodic.DOVOD == null && !rodic.DATVYR.HasValue;
                }
            }
            else if (!this.Alive && this.DeadOrDiscarded)
            {
                // With only the dead option set, items that are not IPKRodic never show, and a
                // parent shows when it has a DOVOD or a DATVYR.
                lifecycle = rodic != null ? rodic.DOVOD != null || rodic.DATVYR.HasValue : false;
            }

            return oddielCheck && yearCheck && lifecycle && sexCheck;
        }

        private void SexChanged(object sender, RoutedEventArgs e)
        {
            var checkBox = sender as CheckBox;

            if (checkBox.Content != null)
            {
                // The checkbox Content has to hold a boxed Pohlavie, or this cast throws; a sex
                // outside the four cases leaves sexFilter unchanged but still refreshes.
                var sex = (Pohlavie)checkBox.Content;

                switch (sex)
                {
                    case Pohlavie.Bahnica:
                        // A three-state checkbox in its null state counts as unchecked.
                        this.sexFilter[0] = checkBox.IsChecked.GetValueOrDefault();
                        break;
                    case Pohlavie.Baran:
                        this.sexFilter[1] = checkBox.IsChecked.GetValueOrDefault();
                        break;
                    case Pohlavie.JahnickaJarka:
                        this.sexFilter[2] = checkBox.IsChecked.GetValueOrDefault();
                        break;
                    case Pohlavie.Baranok:
                        this.sexFilter[3] = checkBox.IsChecked.GetValueOrDefault();
                        break;
                }

                this.RefreshAnimals();
            }
        }

        private void LifecycleSelectionChanged(object sender, RoutedEventArgs e)
        {
            this.RefreshAnimals();
        }

        private void FilterChanged(object sender, SelectionChangedEventArgs e)
        {
            this.RefreshAnimals();
        }

        private void RefreshAnimals()
        {
            // Animals stays null until the first farm loads, so filter changes made before then
            // have no effect.
            this.Animals?.Refresh();
        }

        /// <summary>
        /// After the file is created, the user can open it or show it in its folder.
        /// </summary>
        private void Export(object sender, RoutedEventArgs e)
        {
            WorkInProgressAnnouncer.Instance.SetWorkInProgress(true, "Ukladám súbor...");
            // The button Tag has to carry a FileFormat; anything else becomes null and is passed
            // on as the format.
            var format = (sender as Button).Tag as FileFormat;

            Task.Run(() =>
            {
                // Runs on a pool thread; with no farm selected this throws, the task faults, and
                // the continuation shows the error message. The name is IDChovuNazov plus "_PK",
                // plus "_" and the section when one is selected.
                var tmpName = new StringBuilder(this.SelectedMenovka.IDChovuNazov);
                tmpName.Append("_PK");

                if (this.SelectedOddielPK is PlemennaKnihaOddiel)
                {
                    tmpName.AppendFormat("_{0}", this.SelectedOddielPK.ToString());
                }

                var fullname = FileIOManager.GetFullName(format, FileType.PK, tmpName.ToString());

                // Enumerating the view yields only the rows that pass the current filter, in view
                // order, so the file matches what the grid shows.
                return Pdf.PlemennaKniha.GetFile(format, fullname, this.SelectedMenovka, this.Animals.Cast<IPKOvca>().ToList());
            }).ContinueWith(x =>
            {
                // The busy state is cleared whatever the outcome. The dialog appears on success,
                // an error message otherwise.
                WorkInProgressAnnouncer.Instance.SetWorkInProgress(false, "Pracujem...");
                if (!x.IsCanceled && !x.IsFaulted && x.IsCompleted)
                {
                    // Yes opens the file, No shows it in its folder, and Cancel does nothing
                    // further.
                    var result = CustomMessageBox.ShowYesNoCancel("Súbor úspešne vytvorený", "Súbor PK", "Otvoriť", "Zobraziť v priečinku", "Zrušiť", MessageBoxImage.Asterisk);

                    if (result == MessageBoxResult.Yes)
                    {
                        x.Result.OpenWithAssociatedApplication();
                    }
                    else if (result == MessageBoxResult.No)
                    {
                        ShowSelectedInExplorer.FileOrFolder(x.Result.FullName, false);
                    }
                }
                else
                {
                    MessageBox.Show("Pri vytváraní súboru nastala chyba.", "Súbor PK", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void AddToPK(object sender, RoutedEventArgs e)
        {
            // Nothing happens without a selected row, and the confirmation defaults to No.
            if (this.AnimalsDataGrid.SelectedItems.Count > 0 && MessageBox.Show("Naozaj chcete označené zvieratá znovu zaradiť do plemennej knihy?", "Zaradenie do plemennej knihy", MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
            {
                WorkInProgressAnnouncer.Instance.SetWorkInProgress(true, "Zaraďujem zvieratá do plemennej knihy...");
                // The selection is copied here on the UI thread. The cast runs in the task, and
                // every selected row must implement IPKRodic for it.
                var selectedItems = this.AnimalsDataGrid.SelectedItems.Cast<object>().ToList().Cast<IPKRodic>();

                // The database call receives the lazily cast sequence, so a row that is not
                // IPKRodic throws during enumeration inside the task and ends in the error
                // message.
                Task.Run(() => DatabaseUtils.Instance.AddToPK(selectedItems)).ContinueWith(x =>
                {
                    if (!x.IsCanceled && !x.IsFaulted && x.IsCompleted)
                    {
                        MessageBox.Show("Zvieratá úspešne znovu zaradené do plemennej knihy", "Zaradenie do plemennej knihy", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show("Pri zaraďovaní zvierat do plemennej knihy nastala chyba", "Zaradenie do plemennej knihy", MessageBoxButton.OK, MessageBoxImage.Error);
                    }

                    // Runs on both outcomes, so the filter is evaluated again against whatever the
                    // database call changed in the rows.
                    this.Animals.Refresh();
                    WorkInProgressAnnouncer.Instance.SetWorkInProgress(false, "Pracujem...");
                }, TaskScheduler.FromCurrentSynchronizationContext());
            }
        }
    }
}
