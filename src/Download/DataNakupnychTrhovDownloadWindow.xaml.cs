/*
 * A WPF dialog that downloads purchase-market data for rams (Baran) or goats (Cap) and saves it as
 * a JSON file. Choosing a data type in the combo box loads that type's market list through
 * HttpUtils into CurrentContent. The user then picks a market, bound to SelectedTrh, and the
 * download button fetches that market's wrapper. CreateFile writes the wrapper as indented JSON to
 * the Personal folder and closes the dialog with DialogResult true. Each await is wrapped in
 * WorkInProgress and the shared WorkInProgressAnnouncer busy state.
 */
using Newtonsoft.Json;
using DradaLix.Animals;
using System;
using System.ComponentModel;
using System.IO;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

namespace DradaLix.Download
{
    /// <summary>
    /// Interaction logic for DataNakupnychTrhovDownloadWindow.xaml
    /// </summary>
    public partial class DataNakupnychTrhovDownloadWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Each backing field below whose property raises PropertyChanged does so by that
        /// property's name, so the XAML bindings refresh.
        /// </summary>
        private NakupneTrhyJson trhy;
        private UserModel user;
        private bool workInProgress = false;
        /// <summary>
        /// Holds the last downloaded wrapper; it is null when the download returned nothing.
        /// </summary>
        private NakupnyTrhWrapper baranyCapy;
        private object currentContent;
        private string fileName;
        private NakupnyTrh selectedTrh;


        public NakupneTrhyJson Trhy { get { return trhy; } set { trhy = value; OnPropertyChanged("Trhy"); } }
        public bool WorkInProgress { get { return workInProgress; } set { workInProgress = value; OnPropertyChanged("WorkInProgress"); } }
        public object CurrentContent { get { return currentContent; } set { currentContent = value; OnPropertyChanged("CurrentContent"); } }
        public NakupnyTrh SelectedTrh { get { return selectedTrh; } set { selectedTrh = value; OnPropertyChanged("SelectedTrh"); } }
        /// <summary>
        /// This property does not raise PropertyChanged; it is read only after CreateFile has set
        /// it.
        /// </summary>
        public string FileName { get => fileName; set => fileName = value; }

        public event PropertyChangedEventHandler PropertyChanged;
        public DataNakupnychTrhovDownloadWindow(UserModel user)
        {

            this.user = user;
            InitializeComponent();
            // The window is its own binding source, so the XAML binds directly to Trhy,
            // CurrentContent, SelectedTrh and WorkInProgress.
            this.DataContext = this;
        }

        private void OnPropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        private void CreateFile()
        {
            // The name is FileType.INPUT, then the market place, an underscore and the market date
            // as dd.MM.yyyy, then ".json". It needs baranyCapy.Trh to be set first.
            string filename = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar + FileType.INPUT + baranyCapy.Trh.MiestoTrhu + "_" + baranyCapy.Trh.DatumTrhu.ToString("dd.MM.yyyy") + ".json";
            string strResultJson = Newtonsoft.Json.JsonConvert.SerializeObject(baranyCapy, Newtonsoft.Json.Formatting.Indented);
            // WriteAllText replaces any file of the same name, so downloading the same market
            // again overwrites it.
            File.WriteAllText(filename, strResultJson);
            MessageBox.Show("Súbor vygenerovaný.", "Stiahnutie dát", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            this.DialogResult = true;
            Close();
            FileName = filename;
        }

        private void EscapeKeyHandler(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.DialogResult = false;
                Close();
            }
        }

        private async void DataTypeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;

            // A change that only removes a selection adds no items, so it triggers no download.
            if (e.AddedItems.Count > 0)
            {
                DataNakupnehoTrhuType selectedDataType = comboBox.SelectedItem as DataNakupnehoTrhuType;
                // Only the two purchase-market types start a download; any other type leaves
                // CurrentContent unchanged.
                if (selectedDataType == DataNakupnehoTrhuType.NAKUPNY_TRH_BARANY)
                {
                    WorkInProgress = true;
                    WorkInProgressAnnouncer.Instance.SetWorkInProgress(true, "Sťahujem nákupné trhy...");
                    CurrentContent = await HttpUtils.Instance.GetNakupneTrhyAsync<Baran>(user);
                    WorkInProgress = false;
                    WorkInProgressAnnouncer.Instance.SetWorkInProgress(false, "Pracujem...");
                }
                else if (selectedDataType == DataNakupnehoTrhuType.NAKUPNY_TRH_CAPY)
                {
                    WorkInProgress = true;
                    WorkInProgressAnnouncer.Instance.SetWorkInProgress(true, "Sťahujem nákupné trhy...");
                    CurrentContent = await HttpUtils.Instance.GetNakupneTrhyAsync<Cap>(user);
                    WorkInProgress = false;
                    WorkInProgressAnnouncer.Instance.SetWorkInProgress(false, "Pracujem...");
                }
            }
        }

        private async void StiahnutButton_Click(object sender, RoutedEventArgs e)
        {
            // This branch is chosen by the item's display text. Any text other than "NT - barany"
            // downloads goat data.
            if (dataTypeCombobox.SelectedItem.ToString().Equals("NT - barany"))
            {
                WorkInProgress = true;
                WorkInProgressAnnouncer.Instance.SetWorkInProgress(true, "Sťahujem súbor nákupného trhu...");
                baranyCapy = await HttpUtils.Instance.GetBaranyCapyAsync<Baran>(user, SelectedTrh);
            }
            else
            {
                WorkInProgress = true;
                WorkInProgressAnnouncer.Instance.SetWorkInProgress(true, "Sťahujem súbor nákupného trhu...");
                baranyCapy = await HttpUtils.Instance.GetBaranyCapyAsync<Cap>(user, SelectedTrh);
            }

            if (baranyCapy != null)
            {
                // The selected market is stored on the wrapper because CreateFile reads it for the
                // file name and serializes it into the JSON.
                baranyCapy.Trh = SelectedTrh;
                CreateFile();
            }
            else
            {
                // A null result shows the message HttpUtils kept from the failed request, and the
                // dialog stays open for another try.
                MessageBox.Show(HttpUtils.Instance.ErrorMessage, "Sťahovanie dát", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            // The busy state is cleared both after a saved file and after a failed download.
            WorkInProgress = false;
            WorkInProgressAnnouncer.Instance.SetWorkInProgress(false, "Pracujem...");

        }
    }
}
