using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using DradaLix.Models;

namespace DradaLix.NakupneTrhy
{
    /// <summary>
    /// Lists the market files that the download saved in the input folder and lets the user pick
    /// one to load.
    /// </summary>
    public partial class DataNakupnychTrhovPanel : UserControl
    {
        public event RoutedEventHandler FileChosenEvent;
        public event RoutedEventHandler FilesNotFountHandler;

        public DataNakupnychTrhovPanel()
        {
            // A missing input folder means nothing has been downloaded yet.
            string[] files = Directory.Exists(FileType.INPUT.DirectoryPath) ? Directory.GetFiles(FileType.INPUT.DirectoryPath, "*.json") : new string[0];
            FilesCollectionView = CollectionViewSource.GetDefaultView(files.Select(x => new DataNakupnychTrhovModel { FilePath = x }).ToList());
            InitializeComponent();
        }

        /// <summary>
        /// The list box follows the current item, so CurrentItem is the chosen file.
        /// </summary>
        public ICollectionView FilesCollectionView { get; private set; }

        private void ControlLoaded(object sender, RoutedEventArgs e)
        {
            // Raised on load, because the handlers are added after the constructor.
            if (FilesCollectionView.IsEmpty)
            {
                MessageBox.Show("Nenašli sa žiadne stiahnuté dáta nákupných trhov.", "Dáta nákupných trhov", MessageBoxButton.OK, MessageBoxImage.Hand);
                FilesNotFountHandler?.Invoke(this, new RoutedEventArgs());
            }
        }

        private void ChooseClicked(object sender, RoutedEventArgs e)
        {
            if (FilesCollectionView.CurrentItem != null)
                FileChosenEvent?.Invoke(this, new RoutedEventArgs());
        }
    }
}
