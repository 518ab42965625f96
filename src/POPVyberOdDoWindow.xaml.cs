/*
 * A modal dialog that collects a whole-number range as From and To, both properties that raise
 * PropertyChanged. Confirming runs CheckTextBoxes and closes the dialog with DialogResult true
 * only when the range passes. Escape closes it with false. The typing, pasting and key handlers
 * keep anything other than digits out of the text boxes.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace DradaLix {
    public partial class POPVyberOdDoWindow : Window, INotifyPropertyChanged
    {
        private int from;
        private int to;
        /// <summary>
        /// Matches a single digit anywhere in the text, so it is unanchored.
        /// </summary>
        private readonly Regex numericRegex;

        public event PropertyChangedEventHandler PropertyChanged;

        public POPVyberOdDoWindow()
        {
            InitializeComponent();
            numericRegex = new Regex("[0-9]");

            // Queues the focus call on the dispatcher instead of running it inside the
            // constructor.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                OdTextBox.Focus();
            }));
        }

        private void RangeSelected(object sender, RoutedEventArgs e)
        {
            if (CheckTextBoxes())
            {
                this.DialogResult = true;
                this.Close();
            }
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private bool CheckTextBoxes()
        {
            // Zero counts as an empty field because the int fields start at 0, so a range that
            // starts or ends at 0 is rejected.
            if (this.from == 0 || this.to == 0)
            {
                MessageBox.Show("Musíte vyplniť všetky polia", "Výber pre tlač POP", MessageBoxButton.OK, MessageBoxImage.Stop);
                return false;
            }
            // Equal bounds pass: From=5, To=5 is accepted, while From=7, To=3 is rejected.
            if (this.to < this.from)
            {
                MessageBox.Show("Počiatočné katalógové číslo musí byť väčšie ako koncové", "Výber pre tlač POP", MessageBoxButton.OK, MessageBoxImage.Stop);
                return false;
            }
            return true;
        }

        private void NumericTextBoxTextChanged(object sender, TextCompositionEventArgs e)
        {
            // Setting Handled to true drops the typed text. Because the regex is unanchored, any
            // text that contains at least one digit gets through.
            e.Handled = !this.numericRegex.IsMatch(e.Text);
        }

        private void NumericTextBoxPasting(object sender, DataObjectPastingEventArgs e)
        {
            if (e.DataObject.GetDataPresent(typeof(String)))
            {
                // This anchored pattern requires the whole pasted string to be digits, so pasting
                // "12a" is cancelled.
                if (!Regex.IsMatch((String)e.DataObject.GetData(typeof(String)), @"^[0-9]+$"))
                    e.CancelCommand();
            }
            else
            {
                // Pasted data that is not a string is always rejected.
                e.CancelCommand();
            }
        }

        public int To
        {
            get { return to; }
            set
            {
                to = value;
                OnPropertyChanged("To");
            }
        }

        public int From
        {
            get { return from; }
            set
            {
                from = value;
                OnPropertyChanged("From");
            }
        }

        private void TextBoxKeyDownPreview(object sender, KeyEventArgs e)
        {
            // Spaces are blocked here at the key level, separately from the digit check on typed
            // text.
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        private void WindowKeyDownPreview(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // DialogResult false reports a cancel to the code that called ShowDialog.
                this.DialogResult = false;
                this.Close();
            }
        }
    }
}
