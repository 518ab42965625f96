using System.Windows;

namespace DradaLix.NakupneTrhy
{
    /// <summary>
    /// Carries the catalogue number, or the end of the CEHZ on a past market, of the animal the
    /// market screen asks MainWindow to show.
    /// </summary>
    public class ShowAnimalEventArgs : RoutedEventArgs
    {
        public ShowAnimalEventArgs(string animalId)
        {
            AnimalId = animalId;
        }

        public string AnimalId { get; }
    }
}
