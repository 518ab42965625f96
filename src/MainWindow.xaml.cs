/*
 * The main window of a WPF program. It swaps one bound content area, CurrentContent, between
 * panels for purchase-market animals, origin-certificate (POP) and catalogue PDFs, appraisal
 * lists, pedigree browsing and the breeding book. Market data is a NakupnyTrhWrapper read from
 * JSON into DataTrhu. After each load, SetupWorkCopy picks a working-copy path kept in Settings,
 * SaveChanges writes DataTrhu back to that path, and WindowLoaded reloads it on the next start.
 * Startup runs in a fixed order: the constructor prepares folders and checks silently for an
 * update, then ContentRendered runs embedded SQL migrations and requires a login whose user and
 * flag are kept in static fields. Long work runs off the UI thread between WorkInProgressAnnouncer
 * calls, and panels that need a way back store the view they replaced in previousContent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Newtonsoft.Json;
using DradaLix.NakupneTrhy;
using System.Diagnostics;
using DradaLix.Pdf;
using DradaLix.Animals;
using DradaLix.Models;
using DradaLix.Rodokmen;
using DradaLix.Bonitacie;
using DradaLix.PlemennaKniha;
using DradaLix.Download;
using DradaLix.Update;
using DradaLix.Properties;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace DradaLix
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field of the Trhy property; the property raises PropertyChanged on every set.
        /// </summary>
        private List<NakupnyTrh> trhy;
        private NakupnyTrh selectedTrh;
        /// <summary>
        /// The view shown in the content area. It is changed only through CurrentContent, so each
        /// change raises the notification that bindings need.
        /// </summary>
        private object currentContent;
        /// <summary>
        /// Holds a single step back: each new panel that records it overwrites the older value, and
        /// ShowPreviousContent restores it.
        /// </summary>
        private object previousContent;
        /// <summary>
        /// Static, so every MainWindow instance shares the same busy state through the
        /// WorkInProgress property.
        /// </summary>
        private static bool workInProgress = false;
        /// <summary>
        /// The loaded market data, null until a data file or the working copy is loaded. The POP,
        /// evaluation and catalogue handlers read it without a null check, so data must be loaded
        /// before they run.
        /// </summary>
        private NakupnyTrhWrapper dataTrhu = null;
        /// <summary>
        /// True only while a herd detail opened from the list of performed appraisals is shown. The
        /// list handler, GoBack and a menu return set it to false.
        /// </summary>
        private bool detailBonitacieAllowBack = false;
        /// <summary>
        /// Static and shared with the IsFensaliaLogged property. Its value is passed to every
        /// LoginWindow opened later.
        /// </summary>
        public static bool isFensaliaLogged = false;
        /// <summary>
        /// The user of the startup login, kept like isFensaliaLogged. Printed forms are recorded
        /// under this account.
        /// </summary>
        public static UserModel loggedUser = null;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Sets up the data directory and folders before anything reads them, then checks for an
        /// update without showing any status messages.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            // WindowClosing asks about a backup only while this is true. Update and ShutdownApp
            // turn it off before they close the program.
            OfferBackupOnClose = true;
            //Environment.SpecialFolder.ApplicationData -> C:\Users\User\AppData\Roaming
            AppDomain.CurrentDomain.SetData("DataDirectory", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\RALRATRO\DradaLix");
            // The backups folder of the data directory and the document folders are made when missing.
            Directory.CreateDirectory(AppDomain.CurrentDomain.GetData("DataDirectory") + @"\backups");
            // Reflection picks up every public static field of FileType, so a newly added FileType
            // field gets its folder without any change to this loop. CreateDirectory does nothing
            // when the folder already exists.
            foreach (FieldInfo fileType in typeof(FileType).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                Directory.CreateDirectory((fileType.GetValue(null) as FileType).DirectoryPath);
            }
            // With showInfo false, the only thing the user sees is the update dialog when an
            // update is found. Errors and the "no updates" case stay silent.
            Update(false);
        }

        #region DataTransfer
        /// <summary>
        /// Download flow: login, then the download window for that user, then an optional import. A
        /// cancelled or failed login, a download window closed without true, or a "No" answer each
        /// end the handler without changing the data.
        /// </summary>
        private async void StiahnutieDat(object sender, RoutedEventArgs e)
        {
            LoginWindow loginWindow = new LoginWindow(isFensaliaLogged, false);
            loginWindow.ShowDialog();
            // LoginSuccessful is a bool?, so both null and false skip the download.
            if (loginWindow.LoginSuccessful != null)
            {
                if (loginWindow.LoginSuccessful == true)
                {
                    DataNakupnychTrhovDownloadWindow windowDownload = new DataNakupnychTrhovDownloadWindow(loginWindow.User);
                    bool? show = windowDownload.ShowDialog();
                    if (show != null && show == true)
                    {
                        if (MessageBox.Show("Importovať stiahnuté dáta?", "Sťahovanie dát", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                        {
                            // LoadDataTrhu must finish first, so that the SaveChanges below writes
                            // the new data and not the previous DataTrhu.
                            await LoadDataTrhu(windowDownload.FileName);
                            // Without the second argument the copy gets the "_workCopy" suffix.
                            // For example, a download saved as trh.json becomes trh_workCopy.json.
                            SetupWorkCopy(windowDownload.FileName);

                            // Writes the freshly loaded data to the new working copy right away,
                            // so the next start can reload it.
                            SaveChanges();
                        }
                    }
                }
            }
        }
        #endregion

        #region trhy
        #region Variables
        public List<NakupnyTrh> Trhy
        {
            get
            {
                return trhy;
            }

            set
            {
                trhy = value;
                OnPropertyChanged("Trhy");
            }
        }

        public NakupnyTrh SelectedTrh
        {
            get
            {
                return selectedTrh;
            }
            set
            {
                selectedTrh = value;
                OnPropertyChanged("SelectedTrh");
            }
        }

        

        /// <summary>
        /// The setter is private; views change only through the handlers of this window.
        /// </summary>
        public object CurrentContent
        {
            get
            {
                return currentContent;
            }
            private set
            {
                currentContent = value;
                OnPropertyChanged("CurrentContent");
            }
        }

        /// <summary>
        /// Shown in the UI through the static workInProgress. Setting it to true changes the cursor
        /// and disables the window directly, so that must happen on the UI thread.
        /// </summary>
        public bool WorkInProgress
        {
            get
            {
                return workInProgress;
            }
            set
            {
                workInProgress = value;
                if (value)
                {
                    this.Cursor = Cursors.Wait;
                    this.IsEnabled = false;
                }
                else
                {
                    // Clearing goes through Dispatcher.Invoke, so it also works when called from a
                    // background thread.
                    Dispatcher.Invoke(() =>
                    {
                        this.Cursor = Cursors.Arrow;
                        this.IsEnabled = true;
                    });
                }
                OnPropertyChanged("WorkInProgress");
            }
        }
        public NakupnyTrhWrapper DataTrhu
        {
            get
            {
                return dataTrhu;
            }

            set
            {
                dataTrhu = value;
                OnPropertyChanged("DataTrhu");
            }
        }

        /// <summary>
        /// Reads and writes the static isFensaliaLogged, so the value set at the startup login is
        /// what every later LoginWindow receives.
        /// </summary>
        public bool IsFensaliaLogged
        {
            get
            {
                return isFensaliaLogged;
            }

            set
            {
                isFensaliaLogged = value;
                OnPropertyChanged("IsFensaliaLogged");
            }
        }

        public bool DetailBonitacieAllowBack
        {
            get
            {
                return detailBonitacieAllowBack;
            }

            set
            {
                detailBonitacieAllowBack = value;
                OnPropertyChanged("DetailBonitacieAllowBack");
            }
        }

        /// <summary>
        /// Read by WindowClosing. It is set in the constructor, Update and ShutdownApp.
        /// </summary>
        public bool OfferBackupOnClose { get; set; }
        #endregion

        #region NT
        /// <summary>
        /// Opens the first animal of the loaded market. ElementAt(0) needs at least one animal in
        /// ZoznamZvierat; an empty list throws.
        /// </summary>
        private void NakupnyTrh(object sender, RoutedEventArgs e)
        {
            if (DataTrhu != null)
            {
                CurrentContent = DataTrhu.ZoznamZvierat.ElementAt(0);
                // For a market that has already taken place, lookup works only by CEHZ number, as
                // NakupnyTrhZobrazKatCislo shows.
                if (DataTrhu.IsPastNT)
                {
                    MessageBox.Show("V nákupných trhoch ktoré už prebehli je možné zvieratá vyhľadávať len prostredníctvom CEHZ čísla.", "Nákupný trh", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }

            }
            else
            {
                MessageBox.Show("Nemáte nahraté dáta baranov ani capov", "Bonitačné údaje", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Children[0] of the template Grid must be the NakupnyTrhBaran, or the cast throws.
        /// </summary>
        private void NakupnyTrhBaranInitialized(object sender, EventArgs e)
        {
            // Joined here: in a template, a handler named on a control of this assembly is looked
            // up at run time on the control itself, not on the window.
            ((NakupnyTrhBaran)((Grid)sender).Children[0]).ShowAnimalEvent += NakupnyTrhZobrazKatCislo;
        }

        /// <summary>
        /// Finds the animal the user typed a number for and shows it when exactly one matches.
        /// </summary>
        private void NakupnyTrhZobrazKatCislo(object sender, RoutedEventArgs e)
        {
            string number = (e as NakupneTrhy.ShowAnimalEventArgs).AnimalId;
            // The conditional binds after ||, so a past market or an input of 4 or more characters
            // matches by CEHZ suffix, and anything shorter is parsed as a catalogue number. For
            // example, "1234" matches a JCCEHZ ending in 1234, while "12" matches KATCIS 12. A
            // short input that is not numeric makes int.Parse throw. The query is lazy and is
            // evaluated again by each Count and Single.
            var najdeneZvierata = DataTrhu.ZoznamZvierat.Where(x => DataTrhu.IsPastNT || number.Length >= 4 ? x.JCCEHZ.EndsWith(number.ToString()) : x.KATCIS == int.Parse(number));

            // No animal matches, so the message names the kind of number that was searched.
            if (najdeneZvierata.Count() == 0)
            {
                MessageBox.Show("Nenašiel sa " + DataTrhu.TypDat + " s daným " + (DataTrhu.IsPastNT ? "CEHZ" : "katalógovým") + " číslom", "Nákupný trh", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else if (najdeneZvierata.Count() > 1)
            {
                // A short CEHZ suffix can fit several animals; typing more trailing digits narrows
                // the match down to one.
                MessageBox.Show("Existuje viacero zvierat s rovnakým " + (DataTrhu.IsPastNT ? "CEHZ" : "katalógovým") + " číslom. Skúste zadať doplňujúce znaky CEHZ alebo celé číslo CEHZ", "Nákupný trh", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
            {
                // Count is exactly 1 here, so Single cannot throw.
                CurrentContent = najdeneZvierata.Single();
            }
        }
        #endregion
        #region DNT
        /// <summary>
        /// Opens the panel that lists stored market data files, unless it is already shown. The
        /// replaced view is kept so the panel can return to it when no files exist.
        /// </summary>
        private void DataNakupnychTrhov_Clicked(object sender, RoutedEventArgs e)
        {
            if (!(CurrentContent is DataNakupnychTrhovPanel))
            {
                previousContent = CurrentContent;
                DataNakupnychTrhovPanel dataNakupnychTrhovPanel = new DataNakupnychTrhovPanel();
                // The event name is spelled this way on the panel and is used as it stands.
                dataNakupnychTrhovPanel.FilesNotFountHandler += DataNTPanel_FilesNotFountHandler;
                dataNakupnychTrhovPanel.FileChosenEvent += DataNTPanel_ChooseButtonHandler;
                CurrentContent = dataNakupnychTrhovPanel;
            }
        }

        /// <summary>
        /// Loads the file picked in the panel, saves it as the working copy, clears the content
        /// area and confirms.
        /// </summary>
        private async void DataNTPanel_ChooseButtonHandler(object sender, RoutedEventArgs e)
        {
            // The chosen file is the current item of the panel's collection view. A null current
            // item would make the FilePath access throw.
            DataNakupnychTrhovModel ntDataModel = (sender as DataNakupnychTrhovPanel).FilesCollectionView.CurrentItem as DataNakupnychTrhovModel;
            await LoadDataTrhu(ntDataModel.FilePath);
            // Passing true keeps the picked file's own name without the "_workCopy" suffix. When
            // the picked path already equals the stored working-copy path, the path is left
            // unchanged.
            SetupWorkCopy(ntDataModel.FilePath, true);
            SaveChanges();
            // After loading, the content area is left empty, and previousContent is not used.
            CurrentContent = null;
            MessageBox.Show("Dáta úspešne načítané", "Dáta nákupných trhov", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        /// <summary>
        /// No data files were found, so the handler returns to the earlier view and drops the
        /// stored back target.
        /// </summary>
        private void DataNTPanel_FilesNotFountHandler(object sender, RoutedEventArgs e)
        {
            ShowPreviousContent();
            previousContent = null;
        }
        #endregion
        #region POP
        /// <summary>
        /// POP printing by herd needs the herd-name database. When that database is empty, the user
        /// may update it first, and the panel opens only if the update reports success.
        /// </summary>
        private async void POPVyberStad(object sender, RoutedEventArgs e)
        {
            if (!(CurrentContent is StadaPOPPanel))
            {
                if (DatabaseUtils.Instance.HasMenovky())
                {
                    ShowStadaPOPPanel();
                }
                else
                {
                    if(MessageBox.Show("Vaša databáza menoviek je prázdna. Chcete aktualizovať databázu?", "Nákupný trh", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        // UpdatePKDB returns false on a cancelled login, a declined prompt or a
                        // failed update, and in each of those cases the panel stays closed.
                        if (await UpdatePKDB())
                        {
                            ShowStadaPOPPanel();
                        }
                    }
                    else
                    {
                        MessageBox.Show("Tlač POP podľa stád je možná len s aktualizovanou databázou menoviek.", "Nákupný trh", MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                }
                
            }
        }

        /// <summary>
        /// Builds the herd choice from the market animals that were shown and not removed. There is
        /// one MenovkaModel for each distinct KROKR, PODNIK and STADO triple; for example, five
        /// animals from two herds give two entries.
        /// </summary>
        private void ShowStadaPOPPanel()
        {
            StadaPOPPanel stadaPanel = new StadaPOPPanel(
                        (from x in DataTrhu.ZoznamZvierat.Where(x => x.Predvedeny && !x.Vyradeny)
                         group x by new { x.KROKR, x.PODNIK, x.STADO } into g
                         select DradaLix.Models.MenovkaModel.From(g.Key.KROKR, g.Key.PODNIK, g.Key.STADO)).ToList()) { Margin = new Thickness(5)};
            // The panel reports its result through these two events, and each returns the work
            // here.
            stadaPanel.StadaSelected += StadaSelected;
            stadaPanel.Cancel += VyberStadPanel_Cancel;

            // Kept so that Cancel can bring back the view the panel replaced.
            previousContent = CurrentContent;
            CurrentContent = stadaPanel;
        }

        /// <summary>
        /// Prints POP for an inclusive catalogue-number range chosen in a dialog. Only shown, not
        /// removed animals with a non-empty TRIED are printed.
        /// </summary>
        private async void POPTlacOdDo(object sender, RoutedEventArgs e)
        {
            // Writes the working copy first, so the saved data matches what goes into the PDF.
            SaveChanges();
            POPVyberOdDoWindow popOdDo = new POPVyberOdDoWindow();
            if (popOdDo.ShowDialog().GetValueOrDefault(false))
            {
                FileInfo file = null;
                // The name carries the market place and the range. For example, place X with range
                // 10–20 gives POP_X_10-20.
                string fileName = FileIOManager.GetFullName(FileFormat.PDF, FileType.POP, string.Format("POP_{0}_{1}-{2}", DataTrhu.Trh.MiestoTrhu, popOdDo.From, popOdDo.To));
                WorkInProgressAnnouncer.Instance.SetWorkInProgress(true, "Vytváram súbor...");
                try
                {
                    if (DataTrhu.DataType == typeof(Baran))
                    {
                        // The bounds are inclusive, so From=10 and To=20 print 10 and 20 too.
                        // DataType selects the generic type, and the list is cast to it.
                        file = await Task.Run(() => POP.GetPOP<Baran>(fileName, DataTrhu.Trh, DataTrhu.ZoznamZvierat.Where(x => x.KATCIS >= popOdDo.From && x.KATCIS <= popOdDo.To && x.Predvedeny && !x.Vyradeny && !string.IsNullOrEmpty(x.TRIED)).Cast<Baran>()));
                    }
                    else
                    {
                        file = await Task.Run(() => POP.GetPOP<Cap>(fileName, DataTrhu.Trh, DataTrhu.ZoznamZvierat.Where(x => x.KATCIS >= popOdDo.From && x.KATCIS <= popOdDo.To && x.Predvedeny && !x.Vyradeny && !string.IsNullOrEmpty(x.TRIED)).Cast<Cap>()));
                    }
                }
                catch (IOException ioEx)
                {
                    // Only an IOException is handled here; the finally block clears the busy
                    // indicator in every case.
                    Log.Exception(ioEx);

                    // The file is used by another process
                    MessageBox.Show("Súbor práve používa iný proces. Ukončite všetky aplikácie ktoré súbor používajú a akciu opakujte.", "Potvrdenie o pôvode", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                finally
                {
                    WorkInProgressAnnouncer.Instance.SetWorkInProgress(false, "Pracujem...");
                }
                
                // file stays null when the IOException path ran, so no result dialog appears.
                if (file != null && file.Exists)
                {
                    // Yes opens the PDF, No shows it in its folder, and Cancel does nothing.
                    MessageBoxResult res = WPFCustomMessageBox.CustomMessageBox.ShowYesNoCancel("Súbor s POP úspešne vytvorený", "Výber pre tlač POP", "Otvoriť", "Zobraziť v priečinku", "Zrušiť", MessageBoxImage.Asterisk);
                    if (res == MessageBoxResult.Yes)
                    {
                        file.OpenWithAssociatedApplication();
                    }
                    else if (res == MessageBoxResult.No)
                    {
                        ShowSelectedInExplorer.FileOrFolder(file.FullName);
                    }
                }

            }
        }

        /// <summary>
        /// Same as POPTlacOdDo, without the range: every shown, not removed animal with a TRIED
        /// value goes into one file named after the market place.
        /// </summary>
        private async void POPTlacVsetko(object sender, RoutedEventArgs e)
        {
            SaveChanges();
            FileInfo file = null;
            string fileName = FileIOManager.GetFullName(FileFormat.PDF, FileType.POP, string.Format("POP_{0}_vsetko", DataTrhu.Trh.MiestoTrhu));
            WorkInProgressAnnouncer.Instance.SetWorkInProgress(true, "Vytváram súbor...");
            try
            {
                if (DataTrhu.DataType == typeof(Baran))
                {
                    file = await Task.Run(() =>
                    POP.GetPOP<Baran>(fileName, DataTrhu.Trh, DataTrhu.ZoznamZvierat.Where(x => x.Predvedeny && !x.Vyradeny && !string.IsNullOrEmpty(x.TRIED)).Cast<Baran>()));
                }
                else
                {
                    file = await Task.Run(() =>
                    POP.GetPOP<Cap>(fileName, DataTrhu.Trh, DataTrhu.ZoznamZvierat.Where(x => x.Predvedeny && !x.Vyradeny && !string.IsNullOrEmpty(x.TRIED)).Cast<Cap>()));
                }
            }
            catch (IOException ioEx)
            {
                Log.Exception(ioEx);

                // The file is used by another process
                MessageBox.Show("Súbor práve používa iný proces. Ukončite všetky aplikácie ktoré súbor používajú a akciu opakujte.", "Potvrdenie o pôvode", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            finally
            {
                WorkInProgressAnnouncer.Instance.SetWorkInProgress(false, "Pracujem...");
            }
            

            if (file != null && file.Exists)
            {
                MessageBoxResult res = WPFCustomMessageBox.CustomMessageBox.ShowYesNoCancel("Súbor s POP úspešne vytvorený", "Výber pre tlač POP", "Otvoriť", "Zobraziť v priečinku", "Zrušiť", MessageBoxImage.Asterisk);
                if (res == MessageBoxResult.Yes)
                {
                    file.OpenWithAssociatedApplication();
                }
                else if (res == MessageBoxResult.No)
                {
                    ShowSelectedInExplorer.FileOrFolder(file.FullName);
                }
            }
        }

        /// <summary>
        /// Writes one POP PDF for each selected herd and then shows all created files together.
        /// </summary>
        private async void POPTlacStad(IEnumerable<DradaLix.Models.MenovkaModel> selectedStada)
        {
            List<FileInfo> files = new List<FileInfo>();
            string fileName = null;
            WorkInProgressAnnouncer.Instance.SetWorkInProgress(true, "Vytváram súbory...");
            // selectedStada comes from StadaPOPPanel.Selected.
            foreach (var menovka in selectedStada)
            {
                fileName = FileIOManager.GetFullName(FileFormat.PDF, FileType.POP, string.Format("POP_{0}_{1}_{2}", DataTrhu.Trh.MiestoTrhu, menovka.Nazov, menovka.Plemeno));
                // The try sits inside the loop, so a locked file skips only its own herd and the
                // other herds are still printed.
                try
                {
                    if (DataTrhu.DataType == typeof(Baran))
                    {
                        // A herd's animals are those whose KROKR, PODNIK and STADO combine to the
                        // entry's IDChovu, using the same three fields that ShowStadaPOPPanel
                        // grouped by.
                        files.Add(await Task.Run(() =>
                                            POP.GetPOP<Baran>(fileName, DataTrhu.Trh,
                                            DataTrhu.ZoznamZvierat.Where(x => x.KROKR + x.PODNIK + x.STADO == menovka.IDChovu && x.Predvedeny && !x.Vyradeny && !string.IsNullOrEmpty(x.TRIED)).Cast<Baran>())));
                    }
                    else
                    {
                        files.Add(await Task.Run(() =>
                                            POP.GetPOP<Cap>(fileName, DataTrhu.Trh,
                                            DataTrhu.ZoznamZvierat.Where(x => x.KROKR + x.PODNIK + x.STADO == menovka.IDChovu && x.Predvedeny && !x.Vyradeny && !string.IsNullOrEmpty(x.TRIED)).Cast<Cap>())));
                    }
                }
                catch (IOException ioEx)
                {
                    // fileName still holds the name of the file that failed, so the message names
                    // that herd's file.
                    Log.Exception(ioEx);

                    // The file is used by another process
                    MessageBox.Show(
                        string.Format("Súbor s názvom {0} práve používa iný proces. Ukončite všetky aplikácie ktoré súbor používajú a akciu opakujte.", Path.GetFileNameWithoutExtension(fileName)), 
                        "Potvrdenie o pôvode", 
                        MessageBoxButton.OK, 
                        MessageBoxImage.Hand);
                }
            }
            WorkInProgressAnnouncer.Instance.SetWorkInProgress(false, "Pracujem...");
            // If every herd failed, no confirmation appears and no folder is opened.
            if (!(files.IsEmpty()))
            {
                MessageBox.Show("Súbor/y úspešne vytvorené.", "Potvrdenie o pôvode", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                ShowSelectedInExplorer.FilesOrFolders(files);
            }
        }

        private void StadaSelected(object sender, RoutedEventArgs e)
        {
            // Passes the panel's current selection on to POPTlacStad.
            POPTlacStad((sender as StadaPOPPanel)?.Selected);
        }

        private void VyberStadPanel_Cancel(object sender, RoutedEventArgs e)
        {
            ShowPreviousContent();
        }
        #endregion
        #region DATA

        /// <summary>
        /// Imports a market data file chosen by the user and makes it the working copy.
        /// </summary>
        private async void VstupDat(object sender, RoutedEventArgs e)
        {
            // Saves the current data to its working copy before the path is switched below.
            SaveChanges();
            string fileName;
            bool? res = FileIOManager.ShowInputDialog("Vstup dát", out fileName);
            if (res.HasValue && res.Value)
            {
                WorkInProgressAnnouncer.Instance.SetWorkInProgress(true, "Nahrávam dáta...");
                // Both this call and the one after loading derive the same path from fileName. For
                // example, D:\trh.json gives trh_workCopy.json.
                SetupWorkCopy(fileName);
                try
                {
                    await LoadDataTrhu(fileName);
                    SetupWorkCopy(fileName);
                    SaveChanges();
                }
                catch (Exception ex)
                {
                    // Any read or deserialisation error lands here and is reported as a wrong file
                    // format.
                    Log.Exception(ex);

                    MessageBox.Show("Dáta nie sú v správnom formáte. Zvolili ste správny súbor?", "Vstup dát", MessageBoxButton.OK, MessageBoxImage.Hand);
                }

                WorkInProgressAnnouncer.Instance.SetWorkInProgress(false, "Pracujem...");
            }
        }

        /// <summary>
        /// The body runs through TaskScheduler.FromCurrentSynchronizationContext, so it runs on the
        /// UI thread: setting DataTrhu and showing the message are safe there, but reading and
        /// parsing the file block the UI for as long as they take. The method must be called from
        /// the UI thread. A read or parse exception is carried by the returned task and surfaces
        /// where it is awaited.
        /// </summary>
        private Task LoadDataTrhu(string dataFilePath)
        {
            return Task.Factory.StartNew(() =>
            {
                string json = File.ReadAllText(dataFilePath);
                DataTrhu = JsonConvert.DeserializeObject<NakupnyTrhWrapper>(json);
                // Warns only when an animal is on screen, because the search rule changes for past
                // markets.
                if (DataTrhu.IsPastNT && CurrentContent is ZvieraNakupnehoTrhu)
                {
                    MessageBox.Show("V nákupných trhoch ktoré už prebehli je možné zvieratá vyhľadávať len prostredníctvom CEHZ čísla.", "Nákupný trh", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }

            }, CancellationToken.None, TaskCreationOptions.None,
                                       TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Exports DataTrhu as indented JSON to a file chosen by the user.
        /// </summary>
        private void VystupDat(object sender, RoutedEventArgs e)
        {
            if (DataTrhu == null)
            {
                MessageBox.Show("Nenašli sa žiadne dáta na exportovanie", "Výstup dát", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // hh is the 12-hour clock, so 2 PM and 2 AM give the same default name.
            string fileName = "vystupDat " + DateTime.Now.ToString("dd_MM_yyyy hh_mm_ss");
            // The dialog replaces fileName through ref with the path that is then written.
            bool? exportData = FileIOManager.ShowOutputDialog("Výstup dát", FileFormat.JSON, FileType.OUTPUT, ref fileName);
            if (exportData != null && exportData.Value)
            {
                string json = JsonConvert.SerializeObject(DataTrhu, Formatting.Indented);
                File.WriteAllText(fileName, json);
            }
        }

        /// <summary>
        /// Merges appraised animals from another data file into the loaded market. The work runs on
        /// its own thread and saves the merged result when done.
        /// </summary>
        private void PridajOhodnotenychBaranovCapov(object sender, RoutedEventArgs e)
        {
            if (DataTrhu == null)
            {
                MessageBox.Show("Nenašli sa dáta ku ktorým by sa dali prihrať už ohodnotené zvieratá.", "Prihranie dát", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            string fileName;
            bool? res = FileIOManager.ShowInputDialog("Prihranie dát", out fileName);
            if (res.HasValue && res.Value)
            {
                WorkInProgressAnnouncer.Instance.SetWorkInProgress(true, "Nahrávam dáta...");
                new System.Threading.Thread(() =>
                {
                    try
                    {
                        string json = File.ReadAllText(fileName);
                        NakupnyTrhWrapper trhHelper = JsonConvert.DeserializeObject<NakupnyTrhWrapper>(json);
                        // Only imported animals that carry a change time take part in the merge;
                        // all others are ignored.
                        foreach (var zviera in trhHelper.ZoznamZvierat.Where(x => x.CasZmeny.HasValue))
                        {
                            // Animals are matched by CEHZ through a cast to Baran. Two local
                            // animals with the same CEHZ make SingleOrDefault throw, which ends in
                            // the catch below.
                            ZvieraNakupnehoTrhu bonovec = DataTrhu.ZoznamZvierat.SingleOrDefault(x => (x as Baran).CEHZ == (zviera as Baran).CEHZ);
                            // Imported animals that are not in the loaded market are skipped and
                            // never added.
                            if (bonovec == null)
                            {
                                continue;
                            }
                            // A local animal with no change time is always replaced by the
                            // imported one.
                            if(bonovec.CasZmeny.HasValue)
                            {
                                // Replacement happens only when the imported time is later. For
                                // example, local 10:00 against imported 11:00 is replaced, while
                                // equal times keep the local animal.
                                if (!(bonovec.CasZmeny.Value < zviera.CasZmeny.Value))
                                {
                                    continue;
                                }
                            }
                            // The imported object takes the same list position, so the catalogue
                            // order stays as it was.
                            DataTrhu.ZoznamZvierat[DataTrhu.ZoznamZvierat.IndexOf(bonovec)] = zviera;
                        }

                        // Writes the merged list to the working copy from this background thread.
                        SaveChanges();
                    }
                    catch (Exception ex)
                    {
                        Log.Exception(ex);

                        MessageBox.Show("Dáta nie sú v správnom formáte. Zvolili ste správny súbor?", "Prihranie dát", MessageBoxButton.OK, MessageBoxImage.Hand);
                    }

                    WorkInProgressAnnouncer.Instance.SetWorkInProgress(false, "Pracujem...");
                }).Start();
            }
        }

        /// <summary>
        /// Sends one kind of data to the server after a login. The kind comes from the menu item's
        /// Tag.
        /// </summary>
        private void OdosielanieDat(object sender, RoutedEventArgs e)
        {
            // The Tag holds a ProcessDataType instance, and the checks below compare it by
            // reference with the static values.
            ProcessDataType dataType = (sender as MenuItem).Tag as ProcessDataType;

            // The market working copy is refreshed only when its file exists. Appraisal and
            // breeding-book data are committed to the database first instead.
            if (dataType == ProcessDataType.NAKUPNY_TRH && File.Exists(Settings.Default.WorkingCopyPath))
            {
                SaveChanges();
            }
            else if (dataType == ProcessDataType.BONITACIE || dataType == ProcessDataType.PLEMENNA_KNIHA)
            {
                DatabaseUtils.Instance.SubmitChanges();
            }


            // Declining or failing the login sends nothing and leaves the busy indicator
            // untouched.
            LoginWindow loginWindow = new LoginWindow(IsFensaliaLogged, false);
            loginWindow.ShowDialog();
            if (loginWindow.LoginSuccessful != null)
            {
                if (loginWindow.LoginSuccessful == true)
                {
                    WorkInProgressAnnouncer.Instance.SetWorkInProgress(true, "Odosielam dáta...");
                    // SendData runs on the thread pool. The continuation has no scheduler, so it
                    // also runs off the UI thread.
                    Task.Run(() =>
                    {
                        return HttpUtils.Instance.SendData(loginWindow.User, dataType);
                    })
                    .ContinueWith(x =>
                    {
                        WorkInProgressAnnouncer.Instance.SetWorkInProgress(false, "Pracujem...");
                        // A faulted or cancelled send clears the indicator but shows no message.
                        if (!x.IsCanceled && !x.IsFaulted && x.IsCompleted)
                        {
                            // Success needs a result, a successful message and non-null data. A
                            // result without these shows the server's text as an error, and a
                            // missing result shows a generic error.
                            if (x.Result != null && x.Result.Message.Success && x.Result.Data != null)
                            {
                                MessageBox.Show(x.Result.Message.Text, "Odoslanie dát.", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            }
                            else if(x.Result != null)
                            {
                                MessageBox.Show(x.Result.Message.Text, "Odoslanie dát.", MessageBoxButton.OK, MessageBoxImage.Hand);
                            }
                            else
                            {
                                MessageBox.Show("Pri odosielaní dát nastala chyba", "Odoslanie dát.", MessageBoxButton.OK, MessageBoxImage.Hand);
                            }
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Asks the server to process data stored for the logged-in account. It checks first that
        /// such data exists locally.
        /// </summary>
        private void SpracovanieDat(object sender, RoutedEventArgs e)
        {
            LoginWindow loginWindow = new LoginWindow(IsFensaliaLogged, false);
            loginWindow.ShowDialog();
            if (loginWindow.LoginSuccessful != null)
            {
                if (loginWindow.LoginSuccessful == true)
                {
                    // Only data not yet marked for processing counts. With none, the user is told
                    // and nothing is sent.
                    if (DatabaseUtils.Instance.HasDataNotMarkedForProcessing(loginWindow.User.Account))
                    {
                        WorkInProgressAnnouncer.Instance.SetWorkInProgress(true, "Odosielam dáta...");
                        Task.Run(() =>
                        {
                            return HttpUtils.Instance.ProcessData(loginWindow.User);
                        })
                        .ContinueWith(x =>
                        {
                            WorkInProgressAnnouncer.Instance.SetWorkInProgress(false, "Pracujem...");
                            // On success the local process records are updated before the server's
                            // message is shown.
                            if (x.Result != null && x.Result.Message.Success && x.Result.Data != null)
                            {
                                UpdateDataProcesses(loginWindow.User);
                                MessageBox.Show(x.Result.Message.Text, "Spracovanie dát.", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            }
                            else if(x.Result != null)
                            {
                                MessageBox.Show(x.Result.Message.Text, "Spracovanie dát.", MessageBoxButton.OK, MessageBoxImage.Hand);
                            }
                            else
                            {
                                MessageBox.Show("Pri spracovaní dát nastala chyba", "Spracovanie dát.", MessageBoxButton.OK, MessageBoxImage.Hand);
                            }
                        });
                    }
                    else
                    {
                        MessageBox.Show("Nenašli sa žiadne dáta na spracovanie.", "Spracovanie dát", MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                }
            }
        }


        /// <summary>
        /// Hands the account of the given user to DatabaseUtils.UpdateDataProcesses.
        /// </summary>
        private void UpdateDataProcesses(UserModel user)
        {
            DatabaseUtils.Instance.UpdateDataProcesses(user.Account);
        }

        /// <summary>
        /// Passes the processed IDs to DatabaseUtils for deletion of the sheep assigned to those
        /// processes.
        /// </summary>
        private void DeleteDataProcessModels(List<int> processedIDs)
        {
            DatabaseUtils.Instance.DeleteOvceAssignedToProcess(processedIDs);
        }
        #endregion
        #region KAT
        /// <summary>
        /// Builds the market evaluation PDF named after the market date and place, then shows it in
        /// its folder.
        /// </summary>
        private async void VyhodnotenieNakupnehoTrhu(object sender, RoutedEventArgs e)
        {
            // The date uses dd-MM-yyyy, so the name holds no path separators.
            string fileName = FileIOManager.GetFullName(FileFormat.PDF, FileType.VYHODNOTENIE_KATALOG_NT, string.Format("Vyhodnotenie_{0}_{1}", DataTrhu.Trh.DatumTrhu.ToString("dd-MM-yyyy"), DataTrhu.Trh.MiestoTrhu));
            FileInfo info = null;
            WorkInProgressAnnouncer.Instance.SetWorkInProgress(true, "Vytváram súbor...");
            try
            {
                info = await Task.Run(() => VyhodnotenieNT.GetVyhodnotenieNT(fileName, DataTrhu));
            }
            catch (IOException ioEx)
            {
                Log.Exception(ioEx);

                // The file is used by another process
                MessageBox.Show("Súbor práve používa iný proces. Ukončite všetky aplikácie ktoré súbor používajú a akciu opakujte.", "Vyhodnotenie nákupného trhu", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            finally
            {
                WorkInProgressAnnouncer.Instance.SetWorkInProgress(false, "Pracujem...");
            }
            
            if (info != null && info.Exists)
            {
                MessageBox.Show("Súbor vytvorený", "Katalóg " + DataTrhu.TypDat + "ov", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                ShowSelectedInExplorer.FileOrFolder(info.FullName);
            }
        }

        /// <summary>
        /// Lists, in a PDF, the market animals without genotyping. It needs loaded data with a
        /// market and at least one animal.
        /// </summary>
        private async void Genotypizacia_Clicked(object sender, RoutedEventArgs e)
        {
            if (DataTrhu != null && DataTrhu.Trh != null && DataTrhu.ZoznamZvierat.Count > 0)
            {
                // When every animal has a genotype, no file is made and the user is told so.
                if (DataTrhu.ZoznamZvierat.Any(x => !x.HasGenotyp))
                {
                    // Unlike the other names here, the date uses a two-digit year.
                    string fileName = FileIOManager.GetFullName(FileFormat.PDF, FileType.VYHODNOTENIE_KATALOG_NT, string.Format("Barany bez genotypizácie - {0:dd-MM-yy}", DataTrhu.Trh.DatumTrhu));
                    FileInfo info = null;
                    WorkInProgressAnnouncer.Instance.SetWorkInProgress(true, "Vytváram súbor...");
                    try
                    {
                        info = await Task.Run(() => KatalogNT.GetGenotypizaciaBaranov(fileName, DataTrhu));
                    }
                    catch (IOException ioEx)
                    {
                        Log.Exception(ioEx);

                        // The file is used by another process
                        MessageBox.Show("Súbor práve používa iný proces. Ukončite všetky aplikácie ktoré súbor používajú a akciu opakujte.", "Katalóg nákupného trhu", MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                    finally
                    {
                        WorkInProgressAnnouncer.Instance.SetWorkInProgress(false, "Pracujem...");
                    }

                    if (info != null && info.Exists)
                    {
                        MessageBox.Show("Súbor vytvorený", "Katalóg " + DataTrhu.TypDat + "ov", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        ShowSelectedInExplorer.FileOrFolder(info.FullName);
                    }
                }
                else
                {
                    MessageBox.Show("Nenašli sa žiadne barany bez genotypizácie", "Barany bez genotypizácie", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                
            }
            else
            {
                MessageBox.Show("Nemáte nahraté dáta baranov ani capov", "Bonitačné údaje", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Prints the market catalogue, named after the data type and the market date.
        /// </summary>
        private async void TlacKataloguNT(object sender, RoutedEventArgs e)
        {
            string fileName = FileIOManager.GetFullName(FileFormat.PDF, FileType.VYHODNOTENIE_KATALOG_NT, string.Format("Katalog {0}ov NT {1}", DataTrhu.TypDat, DataTrhu.Trh.DatumTrhu.ToString("dd-MM-yyyy")));
            FileInfo info = null;
            WorkInProgressAnnouncer.Instance.SetWorkInProgress(true, "Vytváram súbor...");
            try
            {
                info = await Task.Run(() => KatalogNT.GetKatalogBaranov(fileName, DataTrhu));
            }
            catch (IOException ioEx)
            {
                Log.Exception(ioEx);

                // The file is used by another process
                MessageBox.Show("Súbor práve používa iný proces. Ukončite všetky aplikácie ktoré súbor používajú a akciu opakujte.", "Katalóg nákupného trhu", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            finally
            {
                WorkInProgressAnnouncer.Instance.SetWorkInProgress(false, "Pracujem...");
            }

            if (info != null && info.Exists)
            {
                MessageBox.Show("Súbor vytvorený", "Katalóg " + DataTrhu.TypDat + "ov", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                ShowSelectedInExplorer.FileOrFolder(info.FullName);
            }
        }
        #endregion
        #region Bonitacie
        /// <summary>
        /// Opens appraisals. An empty breeding-book database first offers an update, and the view
        /// opens only if that update succeeds.
        /// </summary>
        private void Bonitacie(object sender, RoutedEventArgs e)
        {
            if (DatabaseUtils.IsPKEmpty())
            {
                // The continuation runs on the UI context because it sets CurrentContent. A
                // declined or failed update gives false, and the view does not change.
                NoDataInPkDatabase()
                .ContinueWith(x =>
                {
                    if (x.Result)
                    {
                        // A new control is created on each call, so an appraisal view that is
                        // already open is replaced.
                        CurrentContent = new BonitacieUserControl(IsFensaliaLogged);
                    }
                }, TaskScheduler.FromCurrentSynchronizationContext());
            }
            else
            {
                CurrentContent = new BonitacieUserControl(IsFensaliaLogged);
            }
        }

        /// <summary>
        /// The menu item's Tag must hold a BonitaciaCatalogueType value; the unboxing cast throws
        /// for anything else.
        /// </summary>
        private void KatalogBonitacie(object sender, RoutedEventArgs e)
        {
            var catalogueType = (BonitaciaCatalogueType)(sender as FrameworkElement).Tag;
            if (DatabaseUtils.IsPKEmpty())
            {
                NoDataInPkDatabase()
                .ContinueWith(x =>
                {
                    if (x.Result)
                    {
                        ShowCataloguePanel(catalogueType);
                    }
                }, TaskScheduler.FromCurrentSynchronizationContext());
            }
            else
            {
                ShowCataloguePanel(catalogueType);
            }
            
        }

        /// <summary>
        /// Reuses an open herd-choice panel and only switches its catalogue type, so that panel
        /// keeps its state. Otherwise a new panel is created.
        /// </summary>
        private void ShowCataloguePanel(BonitaciaCatalogueType catalogueType)
        {
            if (CurrentContent is BonitaciaKatalogyVyberStadPanel)
            {
                (CurrentContent as BonitaciaKatalogyVyberStadPanel).ChangeCatalogueType(catalogueType);
            }
            else
            {
                CurrentContent = new BonitaciaKatalogyVyberStadPanel(catalogueType, IsFensaliaLogged);
            }
        }

        /// <summary>
        /// Asks whether to fill the empty database. "No" returns an already completed false task,
        /// so callers handle both answers with the same continuation.
        /// </summary>
        private Task<bool> NoDataInPkDatabase()
        {
            if (MessageBox.Show("V databáze sa nenáchádzajú žiadne zvieratá. Chcete databázu aktualizovať?", "Rodokmeň", MessageBoxButton.YesNo, MessageBoxImage.Hand) == MessageBoxResult.Yes)
            {
                return UpdatePKDB();
            }
            return Task.FromResult(false);
        }
        #endregion
        #region Rodokmen
        /// <summary>
        /// Shows the animal list for pedigrees and wires its click event only when a new list is
        /// created, so the handler is never attached twice.
        /// </summary>
        private void ShowRodokmen()
        {
            if (!(CurrentContent is RodokmenZoznamZvierat))
            {
                CurrentContent = new RodokmenZoznamZvierat();
                (CurrentContent as RodokmenZoznamZvierat).CustomClick += ZvieraSelected;
            }
        }

        /// <summary>
        /// Same empty-database guard as Bonitacie before the pedigree list is shown.
        /// </summary>
        private void RodokmenClicked(object sender, RoutedEventArgs e)
        {
            if (DatabaseUtils.IsPKEmpty())
            {
                NoDataInPkDatabase()
                .ContinueWith(x =>
                {
                    if (x.Result)
                    {
                        ShowRodokmen();
                    }
                }, TaskScheduler.FromCurrentSynchronizationContext());
            }
            else
            {
                ShowRodokmen();
            }
        }

        /// <summary>
        /// Opens the selected animal and stores the list in the row's PreviousPage, so NavigateBack
        /// returns to that same list instance with its state.
        /// </summary>
        private void ZvieraSelected(object sender, RoutedEventArgs e)
        {
            var zvieraItem = (CurrentContent as RodokmenZoznamZvierat).SelectedZviera;
            zvieraItem.PreviousPage = CurrentContent;
            CurrentContent = zvieraItem;
        }

        /// <summary>
        /// Children[0] of the template Grid must be the RodokmenUserControl.
        /// </summary>
        private void RodokmenUserControlInitialized(object sender, EventArgs e)
        {
            // Joined here for the same reason as NakupnyTrhBaranInitialized.
            var rodokmen = (RodokmenUserControl)((Grid)sender).Children[0];
            rodokmen.NavigateBack += NavigateBack;
            rodokmen.RodicSelected += RodicSelected;
            rodokmen.PotomokSelected += PotomokSelected;
        }

        /// <summary>
        /// Goes back along the PreviousPage chain kept by each row. Unlike previousContent, this
        /// allows several steps back, for example parent → child → list.
        /// </summary>
        private void NavigateBack(object sender, RoutedEventArgs e)
        {
            var item = CurrentContent as ZvieraZoznamRow;
            CurrentContent = item.PreviousPage;
        }

        /// <summary>
        /// Opens the parent of the clicked tree item after its ancestors are loaded on a separate
        /// thread.
        /// </summary>
        private void RodicSelected(object sender, RoutedEventArgs e)
        {
            var selectedItem = sender as StromItem;
            // A null parent means there is no recorded parent, and nothing happens.
            var item = selectedItem.GetRodic();
            if (item != null)
            {
                WorkInProgressAnnouncer.Instance.SetWorkInProgress(true, "Načítavam údaje o zvierati...");
                new System.Threading.Thread(() =>
                {
                    item.LoadAncestorsData();
                    // Reads CurrentContent from the worker thread. When the current view is not a
                    // ZvieraZoznamRow, PreviousPage becomes null.
                    item.PreviousPage = CurrentContent as ZvieraZoznamRow;
                    // The view is switched on the UI thread, and only after LoadAncestorsData has
                    // finished.
                    Dispatcher.Invoke(() =>
                    {
                        CurrentContent = item;
                    });
                    WorkInProgressAnnouncer.Instance.SetWorkInProgress(false, "Pracujem...");
                }).Start();
            }
        }

        /// <summary>
        /// Opens a descendant chosen in the pedigree control, with its ancestors loaded on the
        /// thread pool.
        /// </summary>
        private void PotomokSelected(object sender, RoutedEventArgs e)
        {
            WorkInProgressAnnouncer.Instance.SetWorkInProgress(true, "Načítavam údaje o zvierati...");

            var SelectedZviera = (sender as RodokmenUserControl).SelectedPotomok;
            // PreviousPage is set before loading starts, so the way back is the pedigree that was
            // shown at the click.
            SelectedZviera.PreviousPage = CurrentContent;


            Task.Run(() =>
            {
                SelectedZviera.LoadAncestorsData();
            })
            .ContinueWith((x) =>
            {
                // The continuation runs on the UI context even when loading threw, so the view
                // still switches and the indicator is cleared.
                CurrentContent = SelectedZviera;
                WorkInProgressAnnouncer.Instance.SetWorkInProgress(false, "Pracujem...");
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }
        #endregion
        #endregion
        #region Plemenna kniha

        #region Detail bonitacie
        /// <summary>
        /// Shows the list of performed appraisals unless it is already open, and keeps the replaced
        /// view for GoBack.
        /// </summary>
        private void ZoznamVykonanychBonitaciiClicked(object sender, RoutedEventArgs e)
        {
            if (!(CurrentContent is ZoznamVykonanychBonitaciiPanel))
            {
                // A detail left through the menu leaves the flag set; the list shows no detail buttons.
                DetailBonitacieAllowBack = false;
                ZoznamVykonanychBonitaciiPanel zozBonPanel = new ZoznamVykonanychBonitaciiPanel();
                zozBonPanel.MenovkaSelected += ZoznamBonitacii_MenovkaSelected;
                // A loading error in the list returns to the view it replaced.
                zozBonPanel.LoadingError += GoBack;
                previousContent = CurrentContent;
                CurrentContent = zozBonPanel;
            }
        }

        private void GoBack(object sender, RoutedEventArgs e)
        {
            // The herds in the list show the same view without its detail.
            DetailBonitacieAllowBack = false;
            ShowPreviousContent();
        }

        private void DetailBonitacieInitialized(object sender, EventArgs e)
        {
            // Joined here for the same reason as NakupnyTrhBaranInitialized.
            ((DetailBonitacie)((Grid)sender).Children[0]).NavigateBack += GoBack;
        }

        /// <summary>
        /// A herd picked from the list opens with its back button enabled, and GoBack returns to
        /// the list.
        /// </summary>
        private void ZoznamBonitacii_MenovkaSelected(object sender, RoutedEventArgs e)
        {
            // Must be set before the content changes, so the detail view appears with the button
            // already enabled.
            DetailBonitacieAllowBack = true;
            previousContent = CurrentContent;
            CurrentContent = (sender as ZoznamVykonanychBonitaciiPanel).SelectedMenovka;
        }
        #endregion
        #endregion

        #region UpdateDB
        /// <summary>
        /// Menu entry for the database update; the success value is not used here.
        /// </summary>
        private async void UpdateDB(object sender, RoutedEventArgs e)
        {
            await UpdatePKDB();
        }
        #endregion

        #region PKDB
        /// <summary>
        /// Yes backs up and lets the window close, No closes without a backup, and Cancel keeps the
        /// window open.
        /// </summary>
        private void WindowClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (OfferBackupOnClose)
            {
                MessageBoxResult res = MessageBox.Show("Zálohovať databázu?", "Ukončenie aplikácie", MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                if (res == MessageBoxResult.Yes)
                {
                    if (DatabaseUtils.Instance.Backup(false))
                    {
                        MessageBox.Show("Databáza úspešne zálohovaná", "Záloha databázy", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show("Databázu sa nepodarilo zálohovať", "Záloha databázy", MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                }
                else if(res == MessageBoxResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Updates the breeding-book database after a login and a confirmation. It returns true
        /// only when the update itself succeeds; a failed login, a "No" answer or a failed update
        /// give false.
        /// </summary>
        private async Task<bool> UpdatePKDB()
        {
            LoginWindow loginWindow = new LoginWindow(IsFensaliaLogged, false);
            loginWindow.ShowDialog();
            if (loginWindow.LoginSuccessful != null)
            {
                if (loginWindow.LoginSuccessful == true)
                {
                    if (MessageBox.Show("Aktualizácia databázy môže trvať niekoľko minút a počas aktualizácie nie je možné používať aplikáciu. Chcete pokračovať?", "Aktualizácia databázy", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        WorkInProgressAnnouncer.Instance.SetWorkInProgress(true, "Prebieha aktualizácia databázy...");

                        // The task is stored so that its result can be read again after it has
                        // been awaited.
                        Task<bool> result = DatabaseUtils.Instance.RodokmenUpdateDb(loginWindow.User);
                        if (await result)
                        {
                            await CleanupDatabase(loginWindow);

                            MessageBox.Show("Aktualizácia databázy dokončená.", "Aktualizácia databázy", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show("Aktualizácia databázy sa nepodarila.", "Aktualizácia databázy", MessageBoxButton.OK, MessageBoxImage.Hand);
                        }
                        
                        WorkInProgressAnnouncer.Instance.SetWorkInProgress(false, "Pracujem...");
                        // The task has already completed at this point, so Result returns at once
                        // without blocking.
                        return result.Result;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// After an update, checks the server state of marked processes and only then deletes
        /// animals that are no longer used. The state check must come before the deletion.
        /// </summary>
        private async Task CleanupDatabase(LoginWindow loginWindow)
        {
            if(DatabaseUtils.Instance.HasMarkedProcesses())
            {
                await HttpUtils.Instance.CheckProcessesState(loginWindow.User);
            }

            // The deletion runs on the thread pool so the UI stays responsive.
            await Task.Run(() =>
            {
                DatabaseUtils.Instance.DeleteUnusedAnimals();
            });
            
        }
        #endregion

        #region Event notifier
        /// <summary>
        /// CallerMemberName fills in the calling property's name; the setters here pass their names
        /// explicitly.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        /// <summary>
        /// The stored path changes only when the loaded file differs from it. The path is written
        /// to Settings right away, so it survives a crash.
        /// </summary>
        private void SetupWorkCopy(string filePath, bool previouslyUsedDataFile = false)
        {
            // The stored path changes only when a different file is loaded, so reloading the
            // working copy itself keeps it. Loading C:\data\trh.json gives
            // ...\AppData\Local\RALRATRO\trh_workCopy.json. A file picked from the data panel
            // keeps its own name, giving trh.json.
            if((string.IsNullOrEmpty(Settings.Default.WorkingCopyPath) || !Settings.Default.WorkingCopyPath.Equals(filePath)))
            {
                // This is the local (non-roaming) application data folder, which is separate from
                // the roaming DataDirectory set in the constructor.
                var workingCopyFileName = string.Format(@"{0}\RALRATRO\{1}{2}.json", Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Path.GetFileNameWithoutExtension(filePath), previouslyUsedDataFile ? string.Empty : "_workCopy");
                Settings.Default.WorkingCopyPath = workingCopyFileName;
                Settings.Default.Save();
            }
        }

        /// <summary>
        /// On startup, reloads the last working copy if its file still exists.
        /// </summary>
        private async void WindowLoaded(object sender, RoutedEventArgs e)
        {

            if (!string.IsNullOrEmpty(Settings.Default.WorkingCopyPath))
            {
                if(File.Exists(Settings.Default.WorkingCopyPath))
                {
                    await LoadDataTrhu(Settings.Default.WorkingCopyPath);
                }
                else
                {
                    // The path is cleared only in memory here and is saved only if a later
                    // Settings.Default.Save runs.
                    Settings.Default.WorkingCopyPath = null;
                }
            }
            
        }

        /// <summary>
        /// Writes the working copy once more when the program closes.
        /// </summary>
        private void ProgramClosed(object sender, EventArgs e)
        {
            SaveChanges();
        }


        /// <summary>
        /// Overwrites the working copy with the current data as indented UTF-8 JSON. With no data
        /// loaded, nothing is written.
        /// </summary>
        private void SaveChanges()
        {
            if (DataTrhu != null)
            {
                // Relies on WorkingCopyPath having been set by SetupWorkCopy or kept from the last
                // start whenever DataTrhu is not null.
                File.WriteAllText(Settings.Default.WorkingCopyPath, JsonConvert.SerializeObject(DataTrhu, Formatting.Indented), Encoding.UTF8);
            }
            
        }

        /// <summary>
        /// A manual check reports every outcome, unlike the silent check at startup.
        /// </summary>
        private void Aktualizacia(object sender, RoutedEventArgs e)
        {
            Update(true);
        }

        /// <summary>
        /// CheckForUpdate gives true (an update exists) or false (none). update stays null when it
        /// throws, and then neither the install step nor the "no updates" message runs.
        /// </summary>
        private void Update(bool showInfo)
        {
            UpdateWindow updateWindow = new UpdateWindow();
            bool? update = null;
            try
            {
                // A timeout surfaces as an OperationCanceledException, which the next catch
                // reports only for a manual check.
                update = updateWindow.CheckForUpdate();
            }
            catch (OperationCanceledException ex)
            {
                if (showInfo)
                {
                    MessageBox.Show("Sťahovanie aktualizácie trvalo príliš dlho. Skontrolujte svoje pripojenie na internet a opakujte akciu neskôr.", "Aktualizácia", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                Log.Exception(ex);
            }
            catch (Exception ex)
            {
                // Only an exact WebException is checked here; a derived type falls through to the
                // generic message.
                if (ex.GetType() == typeof(WebException))
                {
                    HttpWebResponse response = (ex as WebException).Response as HttpWebResponse;
                    // A 404 counts as "no update" and is kept silent even for a manual check,
                    // because both flags are cleared.
                    if (response != null && response.StatusCode == HttpStatusCode.NotFound)
                    {
                        update = false;
                        showInfo = false;
                    }
                }
                if (showInfo)
                {
                    MessageBox.Show("Aktualizáciu nie je možné v tomto momente stiahnuť a nainštalovať." +
                            Environment.NewLine + "Skontrolujte Vaše pripojenie na internet a operáciu opakujte neskôr.", "Aktualizácia", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                Log.Exception(ex);
            }

            // The installer starts only after the user accepts the dialog and the backup succeeds.
            if (update != null && update == true)
            {
                bool? res = updateWindow.ShowDialog();
                if (res != null && res == true)
                {
                    if (DatabaseUtils.Instance.Backup(true))
                    {
                        // Turned off first, so closing does not ask about a backup that was just
                        // made.
                        OfferBackupOnClose = false;
                        Application.Current.Shutdown();
                        // The installer runs with quiet switches and writes its error log,
                        // InstallErrorLog.txt, to the current directory.
                        Process.Start(new ProcessStartInfo(updateWindow.InstallerPath, string.Format("/quiet /qb+ /norestart /le \"{0}{1}InstallErrorLog.txt\"", Environment.CurrentDirectory, Path.DirectorySeparatorChar)));
                    }
                    else
                    {
                        MessageBox.Show("Nepodarilo sa zálohovať databázu. Aktualizáciu z bezpečnostných dôvodov zrušená.", "Aktualizácia", MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                }
            }
            else if (update != null && showInfo)
            {
                // Reached when update is false and showInfo is still true. A 404 cleared showInfo
                // above, so it shows nothing.
                MessageBox.Show("Nenašli sa žiadne aktualizácie", "Aktualizácia", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Backs up the database on the thread pool and reports the result.
        /// </summary>
        private async void BackupDatabase(object sender, RoutedEventArgs e)
        {
            bool backup = await Task.Run(() =>
            {
                return DatabaseUtils.Instance.Backup(false);
            });

            if (backup)
            {
                MessageBox.Show("Databáza úspešne zálohovaná", "Záloha databázy", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
            {
                MessageBox.Show("Databázu sa nepodarilo zálohovať", "Záloha databázy", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Restores the database from a chosen .bak file on the thread pool. Cancelling the dialog
        /// does nothing.
        /// </summary>
        private async void RestoreDatabase(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog openDialog = new Microsoft.Win32.OpenFileDialog() { Filter = "súbory zálohy | *.bak", Title = "Obnova databázy", Multiselect = false };
            bool? open = openDialog.ShowDialog();
            if (open != null && open.Value)
            {
                bool restored = await Task.Run(() =>
                {
                    return DatabaseUtils.Instance.Restore(openDialog.FileName);
                });

                if (restored)
                {
                    MessageBox.Show("Databáza úspešne obnovená", "Obnovenie databázy", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                else
                {
                    MessageBox.Show("Databázu sa nepodarilo obnoviť", "obnovenie databázy", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
           
        }

        /// <summary>
        /// Opens the breeding book behind the same empty-database guard, and never creates a second
        /// instance while one is shown.
        /// </summary>
        private void PlemennaKniha(object sender, RoutedEventArgs e)
        {
            if (DatabaseUtils.IsPKEmpty())
            {
                NoDataInPkDatabase()
                .ContinueWith(x =>
                {
                    // The check for an open breeding book runs again after the update, because the
                    // view may have changed while waiting.
                    if (x.Result && !(CurrentContent is DradaLix.PlemennaKniha.PlemennaKniha))
                    {
                        CurrentContent = new DradaLix.PlemennaKniha.PlemennaKniha();
                    }
                }, TaskScheduler.FromCurrentSynchronizationContext());
            }
            else
            {
                if (!(CurrentContent is DradaLix.PlemennaKniha.PlemennaKniha))
                {
                    CurrentContent = new DradaLix.PlemennaKniha.PlemennaKniha();
                }
            }


        }

        /// <summary>
        /// Same pattern as PlemennaKniha, for the panel that adds a new animal.
        /// </summary>
        private void AddNewAnimalToPK(object sender, RoutedEventArgs e)
        {
            if (DatabaseUtils.IsPKEmpty())
            {
                NoDataInPkDatabase()
                .ContinueWith(x =>
                {
                    if (x.Result && !(CurrentContent is AddNewAnimalToPKPanel))
                    {
                        CurrentContent = new AddNewAnimalToPKPanel();
                    }
                }, TaskScheduler.FromCurrentSynchronizationContext());
            }
            else
            {
                if (!(CurrentContent is AddNewAnimalToPKPanel))
                {
                    CurrentContent = new AddNewAnimalToPKPanel();
                }
            }

        }

        /// <summary>
        /// Runs the startup steps in order: main schema migration, breeding-book schema migration,
        /// login, and a reminder to update the data. Any failure in the migration steps closes the
        /// program.
        /// </summary>
        private void Window_ContentRendered(object sender, EventArgs e)
        {
            WorkInProgressAnnouncer.Instance.SetWorkInProgress(true, "Aktualizujem verziu databazy...");
            try
            {
                Assembly assembly;
                string[] scripts;
                // The main scripts run only after a successful backup; if the backup fails, the
                // program shuts down without migrating.
                if (ShouldUpgradeSchema(out assembly, out scripts))
                {
                    if (DatabaseUtils.Instance.Backup(false))
                    {
                        foreach (var dbScript in scripts)
                        {
                            using (StreamReader reader = new StreamReader(assembly.GetManifestResourceStream(dbScript)))
                            {
                                var scriptText = reader.ReadToEnd();
                                // The version passed on is the number between character 17 and the
                                // first underscore of the resource name. For example, with the
                                // first '_' at index 19, Substring(17, 2) takes two digits.
                                DatabaseUtils.Instance.ExecuteMigrationScript(scriptText, int.Parse(dbScript.Substring(17, dbScript.IndexOf('_') - 17)));
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("Nepodarilo sa zálohovať databázu, aktualizácia verzie databázy zrušená. Kontaktujte administrátora.", "Upgrade databázy", MessageBoxButton.OK, MessageBoxImage.Hand);
                        // ShutdownApp suppresses the backup question on the way out.
                        ShutdownApp(); 
                        return;
                    }
                }

                // These scripts run without a backup of their own, after the main migration.
                if (ShouldUpgradeAlviriaDatabaseSchema(out assembly, out scripts))
                {
                    foreach (var alviriaScript in scripts)
                    {
                        using (StreamReader reader = new StreamReader(assembly.GetManifestResourceStream(alviriaScript)))
                        {
                            var scriptText = reader.ReadToEnd();
                            // The version number starts at character 20, matching
                            // ShouldUpgradeAlviriaDatabaseSchema.
                            DatabaseUtils.RecreateAlviriaDatabaseTable(scriptText, int.Parse(alviriaScript.Substring(20, alviriaScript.IndexOf('_') - 20)));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Cleared here and again in finally. The return below still runs the finally
                // block.
                WorkInProgressAnnouncer.Instance.SetWorkInProgress(false, "Pracujem...");
                Log.Exception(ex);
                MessageBox.Show("Nastala chyba pri aktualizovaní verzie databázy. Kontaktujte administrátora.", "Upgrade databázy", MessageBoxButton.OK, MessageBoxImage.Hand);
                ShutdownApp();
                return;
            }
            finally
            {
                // Also runs on the shutdown returns above.
                WorkInProgressAnnouncer.Instance.SetWorkInProgress(false, "Pracujem...");
            }


            // A startup login is required. Closing the window or failing the login ends the
            // program.
            LoginWindow loginWindow = new LoginWindow(false, true);
            loginWindow.ShowDialog();

            if (loginWindow.LoginSuccessful == null || !loginWindow.LoginSuccessful.Value)
            {
                Application.Current.Shutdown();
                return;
            }

            // Keeps the startup login's Fensalia flag. Later LoginWindow instances receive it.
            IsFensaliaLogged = loginWindow.IsFensaliaLogin;
            // Printed forms are recorded under this user, as the comment on loggedUser states.
            loggedUser = loginWindow.User;

            // Reminds the user when the last database update is older than the last write time of
            // the program folder.
            if (Settings.Default.LastDBUpdateTime < new System.IO.DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).LastWriteTime)
            {
                MessageBox.Show("Aktualizujte si prosím databázu.", "Aktualizácia", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// Closes the program without the backup question.
        /// </summary>
        private void ShutdownApp()
        {
            OfferBackupOnClose = false;
            Application.Current.Shutdown();
        }

        /// <summary>
        /// Selects the embedded .sql resources whose names lack "PK." and whose version is higher
        /// than the database's, sorted by that number. For example, with version 4 and scripts 3, 5
        /// and 6, it returns 5 then 6.
        /// </summary>
        private bool ShouldUpgradeSchema(out Assembly assembly, out string[] scripts)
        {
            var databaseVersion = DatabaseUtils.Instance.GetSchemaVersion();

            assembly = Assembly.GetExecutingAssembly();
            // Sorting by the parsed number puts 10 after 9, where string order would put it
            // before. A name that is not numeric at that position makes int.Parse throw, which the
            // caller's catch handles.
            scripts = assembly
                                .GetManifestResourceNames()
                                .Where(x => x.EndsWith(".sql") && !x.Contains("PK.") && int.Parse(x.Substring(17, x.IndexOf('_') - 17)) > databaseVersion)
                                .OrderBy(x => int.Parse(x.Substring(17, x.IndexOf('_') - 17)))
                                .ToArray();
            // True when at least one script is newer than the database.
            return scripts.Any();
        }

        /// <summary>
        /// Used only by Window_ContentRendered, after the main migration step.
        /// </summary>
        private bool ShouldUpgradeAlviriaDatabaseSchema(out Assembly assembly, out string[] scripts)
        {
            var databaseVersion = DatabaseUtils.GetAlviriaDatabaseSchemaVersion();

            assembly = Assembly.GetExecutingAssembly();
            // This is the counterpart for the "PK." scripts. The number starts at index 20 and is
            // compared with the alviria database version.
            scripts = assembly
                                .GetManifestResourceNames()
                                .Where(x => x.EndsWith(".sql") && x.Contains("PK.") && int.Parse(x.Substring(20, x.IndexOf('_') - 20)) > databaseVersion)
                                .OrderBy(x => int.Parse(x.Substring(20, x.IndexOf('_') - 20)))
                                .ToArray();
            return scripts.Any();
        }

        /// <summary>
        /// Goes back exactly one step. When previousContent is null, the content area becomes
        /// empty.
        /// </summary>
        private void ShowPreviousContent() => CurrentContent = previousContent;

        /// <summary>
        /// Shows the About window as a modal dialog.
        /// </summary>
        private void About_Clicked(object sender, RoutedEventArgs e)
        {
            AboutWindow window = new AboutWindow();
            window.ShowDialog();
        }
    }
}
