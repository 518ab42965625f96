/*
 * Lets the user tick herds and print bonitation catalogues for them as PDF files. The herd list
 * loads in the background when the control loads and when the catalogue type changes. It is
 * filtered by login mode and, for RESULTS and AFTER, by an evaluation this year. PrintCatalogue
 * reads the bound checkboxes and options and runs the queries and PDF creation on a worker task,
 * gathering files in a set. The BEFORE and AFTER helpers are lazy iterators, so their PDFs are
 * built only when that set enumerates them. ShowCreatedFiles then drops null results, reports the
 * count and can open the folder.
 */
using Microsoft.Win32;
using DradaLix.db;
using DradaLix.Models;
using DradaLix.Pdf;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace DradaLix.Bonitacie
{
    /// <summary>
    /// Interaction logic for BonitaciaKatalogyVyberStadPanel.xaml
    /// </summary>
    public partial class BonitaciaKatalogyVyberStadPanel : UserControl, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// PrintCatalogue reads these backing fields directly on its worker task, while the
        /// CreateBeforeKatalog overloads read the Skrateny and Uplny properties; both see the same
        /// values.
        /// </summary>
        private bool jahnickySelected = false;
        private bool jarkySelected = false;
        private bool ovceSelected = false;
        private bool skrateny = false;
        private bool uplny = false;

        private bool sortByCehz = false;

        /// <summary>
        /// Stays null until the first background load finishes, which is why PrintCatalogue checks
        /// for null before looking for ticked rows.
        /// </summary>
        private List<MenovkaModel> menovky;

        private BonitaciaCatalogueType catalogueType;
        /// <summary>
        /// Fixed at construction. It picks which herds are listed (STKU 1 or 2 versus all others),
        /// and in the AFTER queries it also requires a non-null KODPK.
        /// </summary>
        private bool isZchokLogged;
        private bool mergeStada;

        public BonitaciaKatalogyVyberStadPanel(BonitaciaCatalogueType catalogueType, bool isZchokLogged)
        {
            // The herd list is not loaded here; ControlLoaded triggers the first load once the
            // control is in the visual tree.
            InitializeComponent();
            CatalogueType = catalogueType;
            this.isZchokLogged = isZchokLogged;
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the property name when a setter passes none; some setters pass
        /// it explicitly, with the same result.
        /// </summary>
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        public bool JahnickySelected
        {
            get { return jahnickySelected; }
            set
            {
                jahnickySelected = value;
                OnPropertyChanged("JahnickySelected");
            }
        }

        public bool JarkySelected
        {
            get { return jarkySelected; }
            set
            {
                jarkySelected = value;
                OnPropertyChanged("JarkySelected");
            }
        }

        public bool OvceSelected
        {
            get { return ovceSelected; }
            set
            {
                ovceSelected = value;
                OnPropertyChanged("OvceSelected");
            }
        }

        public bool MergeStada
        {
            get { return mergeStada; }
            set
            {
                mergeStada = value;
                OnPropertyChanged("MergeStada");
            }
        }

        public List<MenovkaModel> Menovky
        {
            get { return menovky; }
            set
            {
                menovky = value;
                OnPropertyChanged();
            }
        }

        public bool Skrateny
        {
            get { return skrateny; }
            set
            {
                skrateny = value;
                OnPropertyChanged();
            }
        }
        public bool Uplny
        {
            get { return uplny; }
            set
            {
                uplny = value;
                OnPropertyChanged();
            }
        }

        public BonitaciaCatalogueType CatalogueType
        {
            get
            {
                return catalogueType;
            }

            set
            {
                catalogueType = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Unlike the other properties, this one raises no PropertyChanged. Its value is read only
        /// when a catalogue sorts its animals, choosing CEHZ or LUC order.
        /// </summary>
        public bool SortByCEHZ
        {
            get
            {
                return sortByCehz;
            }

            set
            {
                sortByCehz = value;
            }
        }

        private void ControlLoaded(object sender, RoutedEventArgs e)
        {
            // Loads using the type given at construction.
            ReloadMenovky(CatalogueType);
        }

        public void ChangeCatalogueType(BonitaciaCatalogueType newCatalogueType)
        {
            // A switch to another type reloads the herd list, because only BEFORE lists herds not
            // evaluated this year, and RESULTS always reloads. Choosing BEFORE or AFTER again
            // keeps the current list and its ticked rows.
            if (newCatalogueType != CatalogueType || newCatalogueType == BonitaciaCatalogueType.RESULTS)
            {
                ReloadMenovky(newCatalogueType);
            }
            CatalogueType = newCatalogueType;
        }

        /// <summary>
        /// The parameter shadows the field, and the query uses the parameter. That lets
        /// ChangeCatalogueType load the list for the new type before CatalogueType itself is
        /// updated.
        /// </summary>
        private void ReloadMenovky(BonitaciaCatalogueType catalogueType)
        {
            WorkInProgressAnnouncer.Instance.SetWorkInProgress(true, "Načítavam menovky z databázy");
            // The year is taken once, before the background query, so every herd is checked
            // against the same year.
            int currentYear = DateTime.Today.Year;
            Task.Run(() =>
            {
                // Herds marked ZRUS "X" are dropped, and so is any herd whose STKU gives no int.
                // For example, with isZchokLogged false a herd with STKU 3 is listed and one with
                // STKU 1 is not. For RESULTS and AFTER, a herd also needs an adult or young
                // bonitation date in the current year.
                return DatabaseUtils.Instance.GetMenovky(x => x.ZRUS != "X" && x.STKU.ToNullableInt().HasValue &&
                (isZchokLogged ? (x.STKU.ToNullableInt().Value == 1 || x.STKU.ToNullableInt().Value == 2) : (x.STKU.ToNullableInt().Value != 1 && x.STKU.ToNullableInt().Value != 2)) &&
                ((catalogueType != BonitaciaCatalogueType.RESULTS && catalogueType != BonitaciaCatalogueType.AFTER)
                || ((x.DatumBonitacieDospele != null || x.DatumBonitacieMlade != null) && (x.DatumBonitacieDospele?.Year == currentYear || x.DatumBonitacieMlade?.Year == currentYear))));
            }).ContinueWith(x =>
            {
                // The continuation is scheduled on the context captured when ReloadMenovky was
                // called, so the busy flag and Menovky are set on the UI thread. This method must
                // therefore be called from the UI thread.
                WorkInProgressAnnouncer.Instance.SetWorkInProgress(false, "Pracujem...");
                if (x.IsCompleted && !x.IsFaulted)
                {
                    // The sort runs on the list that has just been assigned, so the stored list
                    // ends up ordered by MenovkaModel's own comparison.
                    Menovky = x.Result.ToList();
                    Menovky.Sort();
                }
                else
                {
                    MessageBox.Show("Pri načítaní menoviek z databázy nastala chyba", "Katalóg bonitácie", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// async void because it is a click handler. Exceptions from the worker task reach the try
        /// block below when it is awaited.
        /// </summary>
        private async void PrintCatalogue(object sender, RoutedEventArgs e)
        {
            if (menovky == null || !menovky.Any(x => x.IsSelected))
            {
                MessageBox.Show("Neoznačili ste žiadne stádo", "Výber stád", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            
            WorkInProgressAnnouncer.Instance.SetWorkInProgress(true, "Pripravujem súbory...");
            // This query is lazy. Each foreach inside the worker task re-evaluates it and reads
            // IsSelected at that moment, once per loop.
            var selectedMenovky = menovky.Where(x => x.IsSelected);
            // The switch below assigns the task that builds the file set for the current catalogue
            // type.
            var t = default(Task<HashSet<System.IO.FileInfo>>);
            switch (CatalogueType)
            {
                case BonitaciaCatalogueType.RESULTS:
                    t = Task.Run(() =>
                    {
                        var fis = new HashSet<System.IO.FileInfo>();
                        // One results catalogue per ticked herd; a herd with no animals adds null
                        // to the set.
                        foreach (var menovka in selectedMenovky)
                        {
                            var animals = DatabaseUtils.Instance.GetOvceForSumarBonitacie(menovka, isZchokLogged);
                            fis.Add(CreateResultsKatalog(animals, menovka));
                        }
                        return fis;
                    });
                    break;
                case BonitaciaCatalogueType.BEFORE:
                    t = Task.Run(() =>
                    {
                        var fis = new HashSet<System.IO.FileInfo>();
                        
                        // One query serves both young-animal checkboxes, with jahnickySelected
                        // passed as the flag. When both are ticked, the flag is true.
                        if (jarkySelected || jahnickySelected)
                        {
                            // Merging happens only when the short catalogue is requested. Herds
                            // that the comparer treats as equal form one group, and the group's
                            // Key is the first such herd in list order.
                            if (mergeStada && skrateny)
                            {
                                foreach (var group in selectedMenovky.GroupBy(x => x, new MenovkaModelPodnikEqualityComparer()))
                                {
                                    // Union joins the two animal queries and drops duplicates by
                                    // default equality, giving one list per group for the grouped
                                    // overload of CreateBeforeKatalog.
                                    var animalsIpk = DatabaseUtils.Instance.GetDataForBonitacie<SM_POTOMOK>(group, jahnickySelected, isZchokLogged, null).Cast<IPKOvca>()
                                        .Union(DatabaseUtils.Instance.GetDataForBonitacie<SM_APOTOMOK>(group, jahnickySelected, isZchokLogged, null)).ToList();

                                    fis.UnionWith(CreateBeforeKatalog(animalsIpk, group));
                                }
                            }
                            else
                            {
                                // Without merging, each herd gets its own list and goes to the
                                // MenovkaModel overload.
                                foreach (var menovka in selectedMenovky)
                                {
                                    var animalsIpk = DatabaseUtils.Instance.GetDataForBonitacie<SM_POTOMOK>(menovka, jahnickySelected, isZchokLogged, null).Cast<IPKOvca>()
                                        .Union(DatabaseUtils.Instance.GetDataForBonitacie<SM_APOTOMOK>(menovka, jahnickySelected, isZchokLogged, null)).ToList();

                                    fis.UnionWith(CreateBeforeKatalog(animalsIpk, menovka));
                                }
                            }
                            
                        }

                        // Adults use the overload without the young-animal flag and combine the
                        // results of the SM_BAHNICA and SM_BARAN queries.
                        if (ovceSelected)
                        {
                            if (mergeStada && skrateny)
                            {
                                foreach (var group in selectedMenovky.GroupBy(x => x, new MenovkaModelPodnikEqualityComparer()))
                                {
                                    var animalsIpk = DatabaseUtils.Instance.GetDataForBonitacie<SM_BAHNICA>(group, isZchokLogged, null).Cast<IPKOvca>()
                                        .Union(DatabaseUtils.Instance.GetDataForBonitacie<SM_BARAN>(group, isZchokLogged, null)).ToList();

                                    fis.UnionWith(CreateBeforeKatalog(animalsIpk, group));
                                }
                            }
                            else
                            {
                                foreach (var menovka in selectedMenovky)
                                {
                                    var animalsIpk = DatabaseUtils.Instance.GetDataForBonitacie<SM_BAHNICA>(menovka, isZchokLogged, null).Cast<IPKOvca>()
                                        .Union(DatabaseUtils.Instance.GetDataForBonitacie<SM_BARAN>(menovka, isZchokLogged, null)).ToList();

                                    fis.UnionWith(CreateBeforeKatalog(animalsIpk, menovka));
                                }
                            }

                        }
                        return fis;
                    }); break;
                case BonitaciaCatalogueType.AFTER:
                    t = Task.Run(() =>
                    {
                        var fis = new HashSet<System.IO.FileInfo>();
                        // Today is captured once, so every herd in this run is compared against
                        // the same year.
                        var today = DateTime.Today;
                        if (jahnickySelected)
                        {
                            foreach (var menovka in selectedMenovky)
                            {
                                // Lambs: animals born this year whose evaluation date is empty or
                                // falls in this year. The local table is matched on KrajOkres and
                                // Stado only.
                                var animalsDb = DatabaseUtils.Instance.Db.Ovcas
                                    .Where(x => x.Pohlavie == (int)Pohlavie.JahnickaJarka && x.KrajOkres == menovka.KrajOkres
                                    && x.Stado == menovka.Stado && (x.DatumHodnotenia == null || x.DatumHodnotenia.Value.Year == today.Year)
                                    && x.DatumNarodenia.GetValueOrDefault().Year == today.Year)
                                    .ToList();

                                // The matching IPK young animals, also matched on Podnik and, when
                                // isZchokLogged is set, limited to those with a KODPK. They are
                                // converted with Ovca.From so that Union can merge them with the
                                // local rows by default equality.
                                var animalsIpk = DatabaseUtils.SelectMladeOvce(x =>
                                    x.KROKR == menovka.KrajOkres && x.PODNIK == menovka.Podnik && x.STADO == menovka.Stado &&
                                    (isZchokLogged ? x.KODPK != null : true) && (x.DATNT == null || x.DATNT.Value.Year == today.Year) && x.POHL == Pohlavie.JahnickaJarka
                                    && x.DATNAR?.Year == today.Year).Select(x => Ovca.From(x)).ToList();

                                animalsDb = animalsDb.Union(animalsIpk).ToList();

                                // A herd with no matching animals produces no file at all.
                                if (animalsDb.Count > 0)
                                {
                                    fis.UnionWith(GetAfterKatalogyJarky(animalsDb, menovka));
                                }
                            }
                        }
                        if (jarkySelected)
                        {
                            foreach (var menovka in selectedMenovky)
                            {
                                // Yearlings: if the current year is Y, births in Y-2 or Y-1. A
                                // missing local birth date gives year 1 and fails both bounds.
                                var animalsDb = DatabaseUtils.Instance.Db.Ovcas
                                    .Where(x => x.Pohlavie == (int)Pohlavie.JahnickaJarka && x.KrajOkres == menovka.KrajOkres
                                    && x.Stado == menovka.Stado && (x.DatumHodnotenia == null || x.DatumHodnotenia.Value.Year == today.Year)
                                    && (x.DatumNarodenia.GetValueOrDefault().Year < today.Year && x.DatumNarodenia.GetValueOrDefault().Year >= today.Year - 2))
                                    .ToList();

                                // A null DATNAR makes both lifted comparisons false, so IPK
                                // animals without a birth date are left out.
                                var animalsIpk = DatabaseUtils.SelectMladeOvce(x =>
                                    x.KROKR == menovka.KrajOkres && x.PODNIK == menovka.Podnik && x.STADO == menovka.Stado &&
                                    (isZchokLogged ? x.KODPK != null : true) && (x.DATNT == null || x.DATNT.Value.Year == today.Year) && x.POHL == Pohlavie.JahnickaJarka
                                    && x.DATNAR?.Year < today.Year && x.DATNAR?.Year >= today.Year - 2).Select(x => Ovca.From(x)).ToList();

                                animalsDb = animalsDb.Union(animalsIpk).ToList();

                                if (animalsDb.Count > 0)
                                {
                                    fis.UnionWith(GetAfterKatalogyJarky(animalsDb, menovka));
                                }
                            }
                        }
                        if (ovceSelected)
                        {
                            foreach (var menovka in selectedMenovky)
                            {
                                // Local parent records are selected through their Ovca's KrajOkres
                                // and Stado.
                                var animalsDb = DatabaseUtils.Instance.Db.Rodics
                                    .Where(x => x.Ovca.KrajOkres == menovka.KrajOkres && x.Ovca.Stado == menovka.Stado).ToList();

                                // IPK adults count only when DATVYR and DOVOD are both null. Each
                                // is converted to an Ovca, and its Rodic part is taken.
                                var animalsIpk = DatabaseUtils.SelectDospeleOvce(x => x.KROKR == menovka.KrajOkres && x.PODNIK == menovka.Podnik && x.STADO == menovka.Stado
                                && (isZchokLogged ? x.KODPK != null : true) && x.DATVYR == null && x.DOVOD == null).Select(x => Ovca.From(x).Rodic).ToList();

                                animalsDb = animalsDb.Union(animalsIpk).ToList();

                                if (animalsDb.Count > 0)
                                {
                                    // Animals with IsVyradena set are removed just before the
                                    // catalogue is built.
                                    fis.UnionWith(GetAfterKatalogyOvce(animalsDb.Where(x => x.IsVyradena == false).ToList(), menovka));
                                }
                            }
                        }
                        return fis;
                    });break;
            }

            try
            {
                // Any failure in the queries or PDF creation surfaces here, is logged and shown.
                // The busy indicator is cleared on both paths.
                ShowCreatedFiles(await t);
                WorkInProgressAnnouncer.Instance.SetWorkInProgress(false, "Pracujem...");
            }
            catch(Exception exc)
            {
                Log.Exception(exc);
                WorkInProgressAnnouncer.Instance.SetWorkInProgress(false, "Pracujem...");
                MessageBox.Show("Pri vytváraní katalógov nastala chyba", "Katalóg bonitácie", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        private void ShowCreatedFiles(HashSet<System.IO.FileInfo> files)
        {
            // The results and BEFORE helpers can return null for a herd without animals. The set
            // holds at most one such null, and it is removed here before counting.
            files.RemoveWhere(x => x == null);
            if (files.Any())
            {
                // Picks the Slovak plural form: 1 gives "súbor vytvorený", 2 to 4 give "súbory
                // vytvorené", and 5 or more give "súborov vytvorených".
                string s = files.Count > 4 ? "súborov vytvorených" : (files.Count > 1 ? "súbory vytvorené" : "súbor vytvorený");
                if(WPFCustomMessageBox.CustomMessageBox.ShowOKCancel($"{ files.Count } { s }.", "Katalóg bonitácie",
                    "Otvoriť priečinok", "Zrušiť", MessageBoxImage.Asterisk) == MessageBoxResult.OK)
                {
                    // Runs only when the user chooses the OK button ("Otvoriť priečinok"); Cancel
                    // just closes the dialog.
                    ShowSelectedInExplorer.FilesOrFolders(files);
                }
            }
            else
            {
                MessageBox.Show("Nenašli sa žiadne hodnotené zvieratá pre označené stáda.", "Katalóg bonitácie", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Returns null when the herd has no animals. Otherwise the PDF name is built from the
        /// herd's IDChovu.
        /// </summary>
        private System.IO.FileInfo CreateResultsKatalog(List<Ovca> animals, MenovkaModel menovka)
        {
            System.IO.FileInfo resultKatalog = null;
            if (animals.Count > 0)
            {
                resultKatalog = KatalogBonitacie.Results(FileIOManager.GetFullName(FileFormat.PDF, FileType.BONITACIE, $"{ menovka.IDChovu } - sumár bonitácie"), animals, menovka);
            }

            return resultKatalog;
        }

        /// <summary>
        /// Returns null for an empty list. Otherwise it sorts the caller's list in place and then
        /// chooses a label. "Ovce" is used when every animal is an IPKRodic. "Jahnicky" is used
        /// when every animal is a JahnickaJarka born this year. Anything else, including a mix of
        /// adults and young, becomes "Jarky". The label is then passed to the file-creating
        /// callback.
        /// </summary>
        private System.IO.FileInfo BeforeKatalog(List<IPKOvca> animals, Func<string, System.IO.FileInfo> func)
        {
            if (animals.Count == 0) return null;
            animals.Sort(new OvcaComparer(SortByCEHZ ? Sorting.CEHZ : Sorting.LUC));
            string pohlavie = string.Empty;
            if (animals.All(x => x is IPKRodic))
            {
                pohlavie = "Ovce";
            }
            else if (animals.All(x => x.POHL == Pohlavie.JahnickaJarka && x.DATNAR?.Year == DateTime.Today.Year))
            {
                pohlavie = "Jahnicky";
            }
            else
            {
                pohlavie = "Jarky";
            }

            return func.Invoke(pohlavie);
        }

        private IEnumerable<System.IO.FileInfo> CreateBeforeKatalog(List<IPKOvca> animals, IGrouping<MenovkaModel, MenovkaModel> menovky)
        {
            // The callback runs after the in-place sort, so animals.ToList() hands a sorted copy
            // to the PDF builder. This short catalogue covers the whole group under the Key herd's
            // KrajOkres and Podnik.
            yield return BeforeKatalog(animals, pohlavie => KatalogBonitacie.Before(FileIOManager.GetFullName(FileFormat.PDF, FileType.BONITACIE,
                    $"{ menovky.Key.KrajOkres + menovky.Key.Podnik }, Pred bonitaciou-{ pohlavie }, Skrateny"), animals.ToList(), menovky));

            // When the full catalogue is also requested, each herd in the group gets its own full
            // file.
            if(Uplny)
            {
                foreach (var menovka in menovky)
                {
                    // Each herd's full catalogue takes only its own animals from the merged list,
                    // and its label comes from them. A herd with none gets null, which
                    // ShowCreatedFiles drops.
                    var animalsStada = animals.Where(x => x.KROKR == menovka.KrajOkres && x.PODNIK == menovka.Podnik
                        && x.STADO == menovka.Stado).ToList();
                    yield return BeforeKatalog(animalsStada, pohlavie => KatalogBonitacie.Before(FileIOManager.GetFullName(FileFormat.PDF, FileType.BONITACIE,
                        $"{ menovka.KrajOkres + menovka.Podnik + menovka.Stado }, Pred bonitaciou-{ pohlavie }, Uplny"), animalsStada.ToList(), menovka, true));
                }
            }
        }

        /// <summary>
        /// Ticking both options gives two files per herd. Ticking one gives that one. With neither
        /// ticked, Uplny is false, so a single short file is made.
        /// </summary>
        private IEnumerable<System.IO.FileInfo> CreateBeforeKatalog(List<IPKOvca> animals, MenovkaModel menovka)
        {
            if (Skrateny && Uplny)
            {
                yield return BeforeKatalog(animals, pohlavie => KatalogBonitacie.Before(FileIOManager.GetFullName(FileFormat.PDF, FileType.BONITACIE,
                    $"{ menovka.KrajOkres + menovka.Podnik + menovka.Stado }, Pred bonitaciou-{ pohlavie }, Skrateny"), animals.ToList(), menovka, false));

                yield return BeforeKatalog(animals, pohlavie => KatalogBonitacie.Before(FileIOManager.GetFullName(FileFormat.PDF, FileType.BONITACIE,
                    $"{ menovka.KrajOkres + menovka.Podnik + menovka.Stado }, Pred bonitaciou-{ pohlavie }, Uplny"), animals.ToList(), menovka, true));
            }
            else
            {
                yield return BeforeKatalog(animals, pohlavie => KatalogBonitacie.Before(FileIOManager.GetFullName(FileFormat.PDF, FileType.BONITACIE,
                    $"{ menovka.KrajOkres + menovka.Podnik + menovka.Stado }, Pred bonitaciou-{ pohlavie }, { (Uplny ? "Uplny" : "Skrateny") }"), animals.ToList(), menovka, Uplny));
            }
        }

        /// <summary>
        /// The label is "Jahnicky" only if every animal has a birth date in the current year; a
        /// missing date counts as not this year and makes the label "Jarky".
        /// </summary>
        private IEnumerable<System.IO.FileInfo> GetAfterKatalogyJarky(List<Ovca> animals, MenovkaModel menovka)
        {
            string pohlavie = string.Empty;
            int currentYear = DateTime.Today.Year;
            if (animals.All(x => (x.DatumNarodenia == null) ? false : x.DatumNarodenia.Value.Year == currentYear))
            {
                pohlavie = "Jahnicky";
            }
            else
            {
                pohlavie = "Jarky";
            }

            animals.Sort(new OvcaComparer(SortByCEHZ ? Sorting.CEHZ : Sorting.LUC));
            // One catalogue per herd, named from KrajOkres, Podnik and Stado. Because this is an
            // iterator, the PDF is created when the caller's UnionWith enumerates it, on the
            // worker task.
            yield return KatalogBonitacie.After(FileIOManager.GetFullName(FileFormat.PDF, FileType.BONITACIE,
                $"{ menovka.KrajOkres }{ menovka.Podnik }{ menovka.Stado }, Po bonitacii-{ pohlavie }"), menovka, animals);
        }

        private IEnumerable<System.IO.FileInfo> GetAfterKatalogyOvce(List<Rodic> animals, MenovkaModel menovka)
        {
            // Uses the same CEHZ or LUC ordering as the other catalogues, so one SortByCEHZ
            // setting applies to every type.
            animals.Sort(new OvcaComparer(SortByCEHZ ? Sorting.CEHZ : Sorting.LUC));

            yield return KatalogBonitacie.After(FileIOManager.GetFullName(FileFormat.PDF, FileType.BONITACIE,
                $"{ menovka.KrajOkres }{ menovka.Podnik }{ menovka.Stado }, Po bonitacii-Ovce"), menovka, animals);
        }

        private void DataGrid_PreparingCellForEdit(object sender, DataGridPreparingCellForEditEventArgs e)
        {
            // The check goes by header text, so the column titled "Výber" (the selection tick)
            // stays editable and every other column is blocked. Renaming that header changes which
            // column can be edited.
            if (e.Column.Header.ToString() != "Výber")
            {
                e.EditingEventArgs.Handled = true; //disable cell editing
            }
        }
    }
}
