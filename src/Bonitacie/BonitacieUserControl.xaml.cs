/*
 * Lets the user pick a herd, an assessment type and a date, loads that herd's animals from the
 * database on a background task, and steps through them one at a time for assessment.
 * ControlLoaded fills Menovky once. NacitatClicked must run before the per-animal buttons do
 * anything, because it sets Zvierata, nacitanaMenovka and nacitanyTyp, which saving, cancelling
 * and printing read. Database work runs inside Task.Run while WorkInProgressAnnouncer shows a busy
 * message, and the results come back on the UI thread. Saving an animal and updating the herd's
 * assessment date go out in one SubmitChanges.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using DradaLix.Animals;
using DradaLix.db;
using DradaLix.Models;
using DradaLix.Pdf;

namespace DradaLix.Bonitacie
{
    /// <summary>
    /// Interaction logic for BonitacieUserControl.xaml. The assessment of one herd: the group
    /// chosen is imported from the herd book and assessed animal by animal.
    /// </summary>
    public partial class BonitacieUserControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Decides which herds are listed and is passed on to every data query, the summary and the
        /// form lookups.
        /// </summary>
        private readonly bool isZchokLogged;
        private List<MenovkaModel> menovky;
        private MenovkaModel selectedMenovka;
        private BonitacieDataType typBonitacie = BonitacieDataType.Jahnicky;
        private DateTime datumBonitacie = DateTime.Today;
        private Sorting zoradenie = Sorting.LUC;
        private ListCollectionView zvierata;
        // The herd and group whose animals are shown, fixed when they are loaded.
        private MenovkaModel nacitanaMenovka;
        /// <summary>
        /// Kept apart from TypBonitacie so that changing the type combo after loading does not
        /// change which herd-book table Tlac searches for the animal shown.
        /// </summary>
        private BonitacieDataType nacitanyTyp;

        public event PropertyChangedEventHandler PropertyChanged;

        public BonitacieUserControl(bool isZchokLogged)
        {
            this.isZchokLogged = isZchokLogged;
            InitializeComponent();
        }

        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public List<MenovkaModel> Menovky
        {
            get { return menovky; }
            set { menovky = value; OnPropertyChanged(); }
        }

        public MenovkaModel SelectedMenovka
        {
            get { return selectedMenovka; }
            set { selectedMenovka = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// Built once per instance from each enum value and its Description, for the type combo
        /// box.
        /// </summary>
        public List<KeyValuePair<BonitacieDataType, string>> TypyBonitacie { get; } = Popisy<BonitacieDataType>();

        public BonitacieDataType TypBonitacie
        {
            get { return typBonitacie; }
            set { typBonitacie = value; OnPropertyChanged(); }
        }

        public DateTime DatumBonitacie
        {
            get { return datumBonitacie; }
            set { datumBonitacie = value; OnPropertyChanged(); }
        }

        public List<KeyValuePair<Sorting, string>> Zoradenia { get; } = Popisy<Sorting>();

        public Sorting Zoradenie
        {
            get { return zoradenie; }
            set
            {
                zoradenie = value;
                OnPropertyChanged();
                // Zvierata is null before the first load and while a reload runs, so the comparer
                // is set only on an existing list; NacitatClicked applies Zoradenie itself when it
                // builds the view.
                if (Zvierata != null)
                {
                    Zvierata.CustomSort = new OvcaComparer(value);
                }
            }
        }

        /// <summary>
        /// No reason (the animal stays in the herd) and the culling codes 1 to 5.
        /// </summary>
        public List<KeyValuePair<string, string>> DovodyVyradenia { get; } =
            new[] { (string)null, "1", "2", "3", "4", "5" }
                .Select(x => new KeyValuePair<string, string>(x, x == null ? string.Empty : $"{x} - {(KodyVyradenia)x}"))
                .ToList();

        /// <summary>
        /// The animals of the loaded group: Ovca for young animals, BonitacnyBaran or
        /// BonitacnaBahnica for adults. CurrentItem is the animal being assessed.
        /// </summary>
        public ListCollectionView Zvierata
        {
            get { return zvierata; }
            set { zvierata = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// Only Barany and Bahnice count as adults; Jahnicky and every other type select
        /// DatumBonitacieMlade and the offspring tables.
        /// </summary>
        private static bool IsDospele(BonitacieDataType typ) => typ == BonitacieDataType.Bahnice || typ == BonitacieDataType.Barany;

        private static List<KeyValuePair<T, string>> Popisy<T>() where T : Enum
        {
            // Pairs each value, in the order Enum.GetValues returns them, with its Description
            // text.
            return Enum.GetValues(typeof(T)).Cast<T>().Select(x => new KeyValuePair<T, string>(x, x.GetDescription())).ToList();
        }

        private void ControlLoaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire again when the control re-enters the visual tree; once herds are
            // loaded they are not queried again.
            if (Menovky != null) return;

            WorkInProgressAnnouncer.Instance.SetWorkInProgress(true, "Načítavam stáda...");
            Task.Run(() =>
            {
                // The herds of the logged-in party, as for the catalogues: STKU 1 or 2 for the
                // association, any other value otherwise.
                return DatabaseUtils.Instance.GetMenovky(x => x.ZRUS != "X" && x.STKU.ToNullableInt().HasValue &&
                    (isZchokLogged ? (x.STKU.ToNullableInt().Value == 1 || x.STKU.ToNullableInt().Value == 2) : (x.STKU.ToNullableInt().Value != 1 && x.STKU.ToNullableInt().Value != 2)))
                    .ToList();
            }).ContinueWith(x =>
            {
                // The busy message is cleared first, whether the query succeeded or faulted.
                WorkInProgressAnnouncer.Instance.SetWorkInProgress(false, "Pracujem...");
                if (!x.IsFaulted)
                {
                    // MenovkaModel.CompareTo orders the list by KrajOkres, then Podnik, then
                    // Stado, using ordinal comparison.
                    x.Result.Sort();
                    Menovky = x.Result;
                }
                else
                {
                    Log.Exception(x.Exception);
                    MessageBox.Show("Pri načítaní menoviek z databázy nastala chyba", "Bonitácie", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Imports the group from the herd book and shows its animals. A herd already assessed
        /// this year on another date either moves its assessment to the chosen date or keeps
        /// the old one.
        /// </summary>
        private async void NacitatClicked(object sender, RoutedEventArgs e)
        {
            // The selection, type and date are read once on the UI thread; the background lambda
            // uses only these locals.
            var menovka = SelectedMenovka;
            if (menovka == null)
            {
                MessageBox.Show("Vyberte stádo", "Bonitácie", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            var typ = TypBonitacie;
            var datum = DatumBonitacie.Date;
            // Example: for Bahnice with DatumBonitacieDospele 10.05 of this year and 12.05 chosen,
            // the user is asked. Yes moves the stored records to 12.05; No reverts the chosen date
            // to 10.05. When IsThisYear is false, nothing is asked.
            var staryDatum = IsDospele(typ) ? menovka.DatumBonitacieDospele : menovka.DatumBonitacieMlade;
            bool zmenitDatum = false;
            if (staryDatum.IsThisYear() && staryDatum.Value.Date != datum)
            {
                if (MessageBox.Show($"Bonitácia stáda prebehla {staryDatum:dd.MM.yyyy}. Zmeniť dátum bonitácie na {datum:dd.MM.yyyy}?", "Bonitácie",
                    MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    zmenitDatum = true;
                }
                else
                {
                    datum = staryDatum.Value.Date;
                    // Shows the kept date in the picker, and UlozitDospeluClicked saves with it.
                    DatumBonitacie = datum;
                }
            }

            // The animal shown is saved before the list is replaced.
            Zvierata = null;

            WorkInProgressAnnouncer.Instance.SetWorkInProgress(true, "Načítavam zvieratá...");
            try
            {
                var zvierata = await Task.Run(() =>
                {
                    // The date change is submitted before the animals are read, inside the same
                    // background task.
                    if (zmenitDatum)
                    {
                        DatabaseUtils.Instance.UpdateDatumHodnotenia(menovka, staryDatum.Value, datum, typ);
                        SetDatumBonitacieStada(menovka, IsDospele(typ), datum);
                        DatabaseUtils.Instance.SubmitChanges();
                    }
                    return NacitatZvierata(menovka, typ);
                });

                // Set only after a successful load; on an error Zvierata stays null and the
                // earlier nacitanaMenovka is kept.
                nacitanaMenovka = menovka;
                nacitanyTyp = typ;
                // Adults are wrapped, so their ear number is reached through Baran.Ovca or
                // Bahnica.Ovca; a young Ovca shows its own CEHZ.
                zvierataListBox.DisplayMemberPath = typ == BonitacieDataType.Barany ? "Baran.Ovca.CEHZ"
                                                  : typ == BonitacieDataType.Bahnice ? "Bahnica.Ovca.CEHZ" : "CEHZ";
                Zvierata = new ListCollectionView(zvierata) { CustomSort = new OvcaComparer(Zoradenie) };
                // On an empty list there is no current item, so AktualnaOvca is null and the
                // per-animal buttons do nothing.
                Zvierata.MoveCurrentToFirst();
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                MessageBox.Show("Pri načítaní zvierat nastala chyba", "Bonitácie", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            finally
            {
                WorkInProgressAnnouncer.Instance.SetWorkInProgress(false, "Pracujem...");
            }
        }

        /// <summary>
        /// Runs on the background thread; every branch calls PrepareDataForBonitacie before
        /// GetDataForBonitacie with the same table and arguments.
        /// </summary>
        private List<object> NacitatZvierata(MenovkaModel menovka, BonitacieDataType typ)
        {
            var db = DatabaseUtils.Instance;
            switch (typ)
            {
                case BonitacieDataType.Barany:
                    db.PrepareDataForBonitacie<SM_BARAN>(menovka, isZchokLogged);
                    return db.GetDataForBonitacie<SM_BARAN>(menovka, isZchokLogged)
                             .Select(x => (object)new BonitacnyBaran { Baran = Ovca.From(x).Rodic })
                             .ToList();
                case BonitacieDataType.Bahnice:
                    db.PrepareDataForBonitacie<SM_BAHNICA>(menovka, isZchokLogged);
                    return db.GetDataForBonitacie<SM_BAHNICA>(menovka, isZchokLogged)
                             .Select(x => Ovca.From(x).Rodic)
                             .Select(x => (object)new BonitacnaBahnica { Bahnica = x, OtecLinia = x.GetLiniaOtca() })
                             .ToList();
                default:
                    // The flag tells Jahnicky apart from the other young types for both offspring
                    // tables.
                    var jahnicky = typ == BonitacieDataType.Jahnicky;
                    db.PrepareDataForBonitacie<SM_POTOMOK>(menovka, jahnicky, isZchokLogged);
                    db.PrepareDataForBonitacie<SM_APOTOMOK>(menovka, jahnicky, isZchokLogged);
                    // SM_POTOMOK animals come first, then SM_APOTOMOK; the view's CustomSort
                    // orders them afterwards.
                    var ovce = db.GetDataForBonitacie<SM_POTOMOK>(menovka, jahnicky, isZchokLogged).Cast<IPKOvca>()
                                 .Concat(db.GetDataForBonitacie<SM_APOTOMOK>(menovka, jahnicky, isZchokLogged))
                                 .Select(x => Ovca.From(x))
                                 .ToList();
                    // BonitaciaJarky sets DatumHodnotenia when it saves an animal; the herd's date
                    // of the young animals' assessment follows it in the same submit.
                    ovce.ForEach(x => x.PropertyChanged += (s, e) =>
                    {
                        // Only a date set to a value moves the herd's date; clearing
                        // DatumHodnotenia leaves it unchanged.
                        if (e.PropertyName == nameof(Ovca.DatumHodnotenia) && x.DatumHodnotenia.HasValue)
                            SetDatumBonitacieStada(menovka, false, x.DatumHodnotenia.Value);
                    });
                    return ovce.Cast<object>().ToList();
            }
        }

        /// <summary>
        /// Sets the herd's assessment date of adults or young animals, in the name tag and in
        /// its row; the caller submits.
        /// </summary>
        private static void SetDatumBonitacieStada(MenovkaModel menovka, bool dospele, DateTime datum)
        {
            // The name tag in memory and its tracked row both get the date, so the list and the
            // database agree after the caller's submit.
            var stado = menovka.GetAssociatedDbRecord();
            if (dospele)
            {
                menovka.DatumBonitacieDospele = datum;
                stado.DatumBonitacieDospele = datum;
            }
            else
            {
                menovka.DatumBonitacieMlade = datum;
                stado.DatumBonitacieMlade = datum;
            }
        }

        /// <summary>
        /// For a young animal this is the item itself; for an adult it is the Ovca of the wrapper's
        /// Rodic. It is null when nothing is loaded or no item is current.
        /// </summary>
        private Ovca AktualnaOvca
        {
            get
            {
                var item = Zvierata?.CurrentItem;
                return item as Ovca ?? (item as IBonitacnyRodic)?.Rodic.Ovca;
            }
        }

        /// <summary>
        /// An adult assessed: presented, with the assessment date as DatumVyradenia and the
        /// culling reason chosen (none when it stays in the herd).
        /// </summary>
        private void UlozitDospeluClicked(object sender, RoutedEventArgs e)
        {
            // The button's DataContext is the Rodic of the adult shown.
            var rodic = (sender as FrameworkElement).DataContext as Rodic;
            rodic.DatumVyradenia = DatumBonitacie.Date;
            rodic.Ovca.Predvedena = true;
            rodic.Ovca.CasZmeny = DateTime.Now;
            // Uses nacitanaMenovka, not SelectedMenovka, so the loaded herd gets the date even if
            // the combo has changed since loading.
            SetDatumBonitacieStada(nacitanaMenovka, true, DatumBonitacie.Date);
            // One submit saves the animal's changes together with the herd's date.
            DatabaseUtils.Instance.SubmitChanges();
            MessageBox.Show("Zmeny úspešne uložené", "Bonitácie", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        private void BonitaciaJarkyInitialized(object sender, EventArgs e)
        {
            // Joined here: in a template, a handler named on a control of this assembly is looked
            // up at run time on the control itself, not on this control.
            ((BonitaciaJarky)((Grid)sender).Children[0]).NavigationKeyDown += NavigationKeyDown;
        }

        /// <summary>
        /// PageDown (Key.Next) moves to the next animal, PageUp to the previous one.
        /// </summary>
        private void NavigationKeyDown(object sender, RoutedEventArgs e)
        {
            // Every key other than Key.Next moves back.
            if ((e as KeyEventArgs).Key == Key.Next)
                NasledujuceClicked(sender, e);
            else
                PredchadzajuceClicked(sender, e);
        }

        private void NasledujuceClicked(object sender, RoutedEventArgs e)
        {
            // Past the last item MoveCurrentToNext returns false and leaves no current item;
            // moving back to the last keeps an animal shown.
            if (Zvierata != null && !Zvierata.MoveCurrentToNext())
                Zvierata.MoveCurrentToLast();
        }

        private void PredchadzajuceClicked(object sender, RoutedEventArgs e)
        {
            // The same at the start: before the first item, it returns to the first.
            if (Zvierata != null && !Zvierata.MoveCurrentToPrevious())
                Zvierata.MoveCurrentToFirst();
        }

        /// <summary>
        /// Removes the animal's local record; the next load imports it again unassessed.
        /// </summary>
        private void ZrusitHodnotenieClicked(object sender, RoutedEventArgs e)
        {
            var ovca = AktualnaOvca;
            if (ovca == null) return;

            if (MessageBox.Show($"Zrušiť hodnotenie zvieraťa {ovca.CEHZ}?", "Bonitácie", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                // Removed from the view before it is deleted, so the view moves its current item
                // off the removed animal.
                Zvierata.Remove(Zvierata.CurrentItem);
                DatabaseUtils.Instance.Delete(ovca);
            }
        }

        private void UlozitZatetovaneClicked(object sender, RoutedEventArgs e)
        {
            if (SelectedMenovka == null) return;
            // Works on the selected herd, which need not be the loaded one.
            DatabaseUtils.Instance.UpdateZatetovane(SelectedMenovka);
            MessageBox.Show("Zmeny úspešne uložené", "Bonitácie", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        private void SumarClicked(object sender, RoutedEventArgs e)
        {
            // Needs only a selected herd, not loaded animals.
            if (SelectedMenovka != null)
                TlacSumar(SelectedMenovka, isZchokLogged);
        }

        /// <summary>
        /// The assessment summary of a herd (KatalogBonitacie.Results), shown in its folder.
        /// </summary>
        internal static async void TlacSumar(MenovkaModel menovka, bool isZchokLogged)
        {
            // Static so the herd detail view can print the same summary for its own name tag.
            WorkInProgressAnnouncer.Instance.SetWorkInProgress(true, "Vytváram súbor...");
            try
            {
                // Example: KrajOkres "12", Podnik "345" and Stado "6" give the file name "123456 -
                // sumár bonitácie".
                var file = await Task.Run(() => KatalogBonitacie.Results(FileIOManager.GetFullName(FileFormat.PDF, FileType.BONITACIE, $"{ menovka.IDChovu } - sumár bonitácie"),
                                                                         DatabaseUtils.Instance.GetOvceForSumarBonitacie(menovka, isZchokLogged), menovka));
                // When no file comes back, nothing is opened.
                if (file != null)
                    ShowSelectedInExplorer.FileOrFolder(file.FullName);
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                MessageBox.Show("Pri vytváraní sumáru bonitácie nastala chyba", "Bonitácie", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            finally
            {
                WorkInProgressAnnouncer.Instance.SetWorkInProgress(false, "Pracujem...");
            }
        }

        private void TlacPOPClicked(object sender, RoutedEventArgs e) => Tlac(true);

        private void TlacOOIClicked(object sender, RoutedEventArgs e) => Tlac(false);

        /// <summary>
        /// POP (certificate of origin) or OOI (certificate of identity) of the animal shown,
        /// printed from its herd-book record.
        /// </summary>
        private async void Tlac(bool pop)
        {
            var ovca = AktualnaOvca;
            if (ovca == null) return;

            // Captured on the UI thread so the lookup uses the loaded type, not the combo's
            // current value.
            var typ = nacitanyTyp;
            // E.g. "POP_" or "OOI_" followed by the animal's CEHZ.
            var fileName = FileIOManager.GetFullName(FileFormat.PDF, FileType.POP, $"{(pop ? "POP" : "OOI")}_{ovca.CEHZ}");
            try
            {
                var file = await Task.Run(() =>
                {
                    IPKOvca pkOvca;
                    switch (typ)
                    {
                        case BonitacieDataType.Barany:
                            pkOvca = DatabaseUtils.SelectPKOvcaByJedCis<SM_BARAN>(ovca.JedinecneCislo);
                            break;
                        case BonitacieDataType.Bahnice:
                            pkOvca = DatabaseUtils.SelectPKOvcaByJedCis<SM_BAHNICA>(ovca.JedinecneCislo);
                            break;
                        default:
                            // Young animals are searched in SM_POTOMOK first, and in SM_APOTOMOK
                            // when not found there.
                            pkOvca = (IPKOvca)DatabaseUtils.SelectPKOvcaByJedCis<SM_POTOMOK>(ovca.JedinecneCislo)
                                     ?? DatabaseUtils.SelectPKOvcaByJedCis<SM_APOTOMOK>(ovca.JedinecneCislo);
                            break;
                    }
                    var tlacivo = pop ? TlacivoOvce.POP(fileName, pkOvca) : TlacivoOvce.OOI(fileName, pkOvca);
                    // Recorded for HttpUtils.SendData, which sends the forms not yet sent as VytlacenePOP.
                    DatabaseUtils.Instance.InsertCreatedTlacivo(pop ? Tlaciva.OvcaPOP : Tlaciva.OvcaOOI, MainWindow.loggedUser, pkOvca, pop ? POP.TypPOP.Original : (POP.TypPOP?)null);
                    return tlacivo;
                });
                // Opens the folder with the new form selected.
                ShowSelectedInExplorer.FileOrFolder(file.FullName);
            }
            catch (IOException ioEx)
            {
                // An IOException is reported as the file being held by another process, named
                // without its extension.
                Log.Exception(ioEx);
                MessageBox.Show(string.Format("Súbor s názvom {0} práve používa iný proces. Ukončite všetky aplikácie ktoré súbor používajú a akciu opakujte.", Path.GetFileNameWithoutExtension(fileName)),
                    "Bonitácie", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }
    }
}
