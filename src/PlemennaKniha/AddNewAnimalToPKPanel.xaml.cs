using DradaLix.Bonitacie;
using DradaLix.CustomControls;
using DradaLix.db;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace DradaLix.PlemennaKniha
{
    /// <summary>
    /// Interaction logic for AddNewAnimalToPKPanel.xaml
    /// </summary>
    public partial class AddNewAnimalToPKPanel : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Lock that WPF takes when its bindings read Duplicates. It is registered in the
        /// constructor.
        /// </summary>
        private readonly object duplicatesLock = new object();

        private Ovca animal;
        private ObservableCollection<IPKOvca> duplicates;
        private string cehz;
        private bool cehzHasError;
        private System.DateTime? datumBonitacie;

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public AddNewAnimalToPKPanel()
        {
            // The collection is created and registered before InitializeComponent so the ListView
            // binding finds it. Registering it lets FindAnimalClicked's continuation, which runs
            // off the UI thread, change it. A new instance assigned through the setter would need
            // registering again.
            this.Duplicates = new ObservableCollection<IPKOvca>();
            BindingOperations.EnableCollectionSynchronization(this.Duplicates, this.duplicatesLock);

            this.InitializeComponent();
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
        /// Database Ovca the user is currently editing. By setting this property
        /// MW will display edit controls for user to edit properties of this ovca.
        /// </summary>
        public Ovca Animal
        {
            get => this.animal;
            set
            {
                this.animal = value;

                // Only a non-null animal triggers a submit. CancelValuation relies on clearing to
                // null not saving before it deletes.
                if (this.animal != null)
                {
                    DatabaseUtils.Instance.SubmitChanges();
                }

                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// User defined CEHZ.
        /// </summary>
        public string Cehz
        {
            get => this.cehz;
            set
            {
                this.cehz = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Some sheep may have the same CEHZ, this is a collection of possible duplicates.
        /// </summary>
        public ObservableCollection<IPKOvca> Duplicates
        {
            get => this.duplicates;
            set
            {
                this.duplicates = value;
                this.OnPropertyChanged();
            }
        }

        public bool CehzHasError
        {
            get => this.cehzHasError;
            set
            {
                this.cehzHasError = value;
                this.OnPropertyChanged();
            }
        }

        public bool HasErrors
        {
            // False while no animal is shown. Otherwise true when the grading panel reports errors
            // or no herd-book code is chosen. Single throws unless the template holds exactly one
            // BonitaciaJarky.
            get => this.Animal != null
                && (this.BonitaciaJarkyPanel.FindVisualChildren<BonitaciaJarky>().Single().HasErrors(this.Animal)
                    || string.IsNullOrEmpty(this.Animal.KodPlemennejKnihy));
        }

        /// <summary>
        /// Ewes data dependant on this date - age and amount of wool.
        /// </summary>
        public System.DateTime? DatumBonitacie
        {
            get => this.datumBonitacie;
            set
            {
                this.datumBonitacie = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Looks for a ewe lamb that was never added to the PK.
        /// </summary>
        private void FindAnimalClicked(object sender, RoutedEventArgs e)
        {
            // Cehz must hold at least two characters. The first two are the state code, and the
            // rest is left-padded to twelve digits to match JCCEHZ, so "SK123" searches SK with
            // 000000000123.
            var stat = this.Cehz.Substring(0, 2);
            var jccehz = this.Cehz.Substring(2).PadLeft(12, '0');

            WorkInProgressAnnouncer.Instance.SetWorkInProgress(true, "Hľadám zviera...");
            // Only ewe lambs without a herd-book code qualify.
            Task.Run(() => DatabaseUtils.SelectPKPotomkovia(x => x.ZVSTAT == stat && x.JCCEHZ == jccehz
                && x.KODPK == null && x.POHL == Pohlavie.JahnickaJarka)).ContinueWith(y =>
            {
                // This continuation has no scheduler and runs off the UI thread, which is why
                // Duplicates is synchronized and changed only under its lock.
                if (!y.IsFaulted && !y.IsCanceled)
                {
                    if (y.IsCompleted)
                    {
                        lock (this.duplicatesLock)
                        {
                            this.Duplicates.Clear();
                        }

                        // Several matches go into the list for the user to pick. A single match is
                        // first checked against the book by state plus padded number before a
                        // record is made.
                        if (y.Result.Count() > 1)
                        {
                            lock (this.duplicatesLock)
                            {
                                y.Result.ToList().ForEach(this.Duplicates.Add);
                            }

                            MessageBox.Show("Našlo sa viacero zvierat s rovnakým číslo CEHZ. Vyberte ktoré zviera chcete pridať do PK.", "Zaradenie do PK", MessageBoxButton.OK, MessageBoxImage.Question);
                        }
                        else if (y.Result.Count() > 0)
                        {
                            if (DatabaseUtils.Instance.ContainsAnimal(y.Result[0].ZVSTAT + y.Result[0].JCCEHZ))
                            {
                                MessageBox.Show("Zadané zviera sa už nachádza v plemennej knihe", "Zaradenie do PK", MessageBoxButton.OK, MessageBoxImage.Hand);
                            }
                            else
                            {
                                this.Animal = Ovca.From(y.Result[0]);
                                this.Animal.ZaradenieDoPK = true;
                            }
                        }
                        else
                        {
                            MessageBox.Show("Zviera so zadaným číslom sa nenašlo.", "Zaradenie do PK", MessageBoxButton.OK, MessageBoxImage.Hand);
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Pri hľadaní zvieraťa nastala chyba", "Zaradenie do PK", MessageBoxButton.OK, MessageBoxImage.Error);
                }

                WorkInProgressAnnouncer.Instance.SetWorkInProgress(false, "Pracujem...");
            });
        }

        /// <summary>
        /// The Text binding pushes to the source 500 ms after typing stops, and a value failing
        /// CehzValidationRule never reaches it. NotifyOnValidationError raises the Validation.Error
        /// event that keeps CehzHasError current.
        /// </summary>
        private void CehzTextBox_Loaded(object sender, RoutedEventArgs e)
        {
            var binding = new Binding
            {
                Path = new PropertyPath(nameof(TextBox.Text)),
                Delay = 500,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                NotifyOnValidationError = true
            };

            binding.ValidationRules.Add(new CehzValidationRule());
            (sender as LabelledTextBox).TextBox.SetBinding(TextBox.TextProperty, binding);
        }

        private void DuplicateSelected_Click(object sender, RoutedEventArgs e)
        {
            // Without a selected row the click does nothing.
            if (this.DuplicatesListView.SelectedItem is IPKOvca duplicate)
            {
                this.Animal = Ovca.From(duplicate);
                this.Animal.ZaradenieDoPK = true;
            }
        }

        private void CehzTextBox_TextBoxValidationError(object sender, ValidationErrorEventArgs e)
        {
            // Reading the attached flag gives the current state whether the event reports an error
            // added or removed.
            this.CehzHasError = Validation.GetHasError(sender as TextBox);
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // When leaving with an animal and no errors, the user chooses to save or discard. With
            // errors it is always discarded without asking.
            if (this.Animal != null)
            {
                if (!this.HasErrors)
                {
                    var result = MessageBox.Show("Chcete uložiť hodnotenie?", "Zaradenie do PK", MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes);
                    if (result == MessageBoxResult.Yes)
                    {
                        DatabaseUtils.Instance.SubmitChanges();
                    }
                    else if (result == MessageBoxResult.No)
                    {
                        this.CancelValuation();
                    }
                }
                else
                {
                    this.CancelValuation();
                }
            }
        }

        /// <summary>
        /// User can not add a sheep that doesn't belong to a PK - they need to specify one from the ComboBox.
        /// </summary>
        private void KodPKComboBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves on only once a herd-book code is set. Otherwise the key stays with the
            // ComboBox.
            if (!string.IsNullOrEmpty(this.Animal.KodPlemennejKnihy) && e.Key == Key.Return)
            {
                (Keyboard.FocusedElement as UIElement).MoveFocus(new TraversalRequest(FocusNavigationDirection.Down));

                e.Handled = true;
            }
        }

        private void CancelHodnotenie_Clicked(object sender, RoutedEventArgs e)
        {
            // The default is No, so a stray Enter keeps the grading.
            if (MessageBox.Show("Naozaj chcete zrušiť hodnotenie?", "Zaradenie do PK", MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
            {
                this.CancelValuation();
            }
        }

        /// <summary>
        /// Sets this.Animal to null hiding the UI and deletes the unsaved animal.
        /// </summary>
        private void CancelValuation()
        {
            // Order matters. Saving on DataContext change is switched off before Animal is
            // cleared, so the panel does not save the record as its content becomes null. The
            // reference is kept so it can be deleted afterwards.
            this.BonitaciaJarkyPanel.FindVisualChildren<BonitaciaJarky>().Single().SaveOnDataContextChange = false;
            var ovca = this.Animal;
            this.Animal = null;
            DatabaseUtils.Instance.Delete(ovca);
        }

        /// <summary>
        /// By the time the control is loaded, controls defined in XAML will be visible, so I can set
        /// focus to TextBox this way.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.CehzTextBox.TextBox.Focus();
        }
    }
}
