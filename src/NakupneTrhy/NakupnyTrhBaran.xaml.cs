/*
 * Scores the Animals.Baran held in DataContext. Point fields, wool lengths and the sortiment text
 * feed BodyVlna, PriebezneBody and PriebeznaTrieda, and while the ram is marked Predvedeny the
 * point and length setters write their value, derived results and a change time back to it.
 * DataContextChangeEvent first settles TRIED and KODPK on the ram being left. It then fills the
 * breed slots, blood-share record, point lists and fields for the new ram, with nacitavanie raised
 * so that loading writes nothing back. Sortiment is applied after the point fields because its
 * setter can replace BVLS. The Up and Down keys and the number box raise ShowAnimalEvent, and both
 * Ctrl+S and Save reach the window's SaveChanges by reflection.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using System.Text.RegularExpressions;
using Animals = DradaLix.Animals;

namespace DradaLix.NakupneTrhy
{
    /// <summary>
    /// Interakční logika pro NakupnyTrhBaran.xaml
    /// </summary>
    public partial class NakupnyTrhBaran : UserControl, INotifyPropertyChanged, IComponentConnector
    {
        /// <summary>
        /// Defaults to false. When true, the number box shows the last four characters of CEHZ
        /// instead of KATCIS, and the Up and Down keys no longer step to a neighbouring ram.
        /// </summary>
        public static readonly DependencyProperty IsPastProperty = DependencyProperty.Register(nameof(IsPast), typeof(bool), typeof(NakupnyTrhBaran), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// CheckRizSkup writes this text into Poznamka when RIZ_SKUP is III.
        /// </summary>
        private readonly string LEN_DO_UCH = "Len do ÚCH";
        /// <summary>
        /// Matches any run of whitespace. ReplaceWhitespace uses it to strip spaces out of the
        /// typed catalogue number.
        /// </summary>
        private Regex whiteSpaceRegex = new Regex(@"\s+");

        /// <summary>
        /// Looked up from characters 8 to 9 of PLEM. Its Kod and its PercentualnyPodiel1 to
        /// PercentualnyPodiel4 decide IsCista and the crossbreed rules in Sortiment.
        /// </summary>
        private db.SC_PodKrvi podielKrvi;
        private string hohodn;
        private string mlhodn;
        private string mlhviez;
        /// <summary>
        /// Backing fields for the four point values. DataContextChangeEvent also uses them as
        /// TryParse targets when a ram is loaded.
        /// </summary>
        private int bvls;
        private int bvlch;
        private int bdefekt;
        private int bexter;
        private bool isValaska;
        private bool isSlovenskaDojna;
        private bool isJacob;
        private bool isRomanovska;
        /// <summary>
        /// Podsada and pesik are the two wool lengths. PodPoPe gives podsada as a percentage of
        /// pesik, and BVLPP is derived from that percentage.
        /// </summary>
        private double podsada;
        private double pesik;
        private bool isCista;
        private double vyskaKohutika;
        private string sortiment;
        /// <summary>
        /// Four breed codes taken two characters at a time from PLEM and trimmed. A blank slot
        /// becomes an empty string, not null. All four entries stay null until the first ram is
        /// loaded.
        /// </summary>
        private string[] plemena = new string[4];
        private bool isQuessantska;
        /// <summary>
        /// Point choices offered by the sortiment, character and exterior list boxes.
        /// DataContextChangeEvent picks the lists from the breed's UzitkoveZameranie and from the
        /// breed flags.
        /// </summary>
        private readonly int[] charSortKombinovanePlodne = { 0, 3, 5 };
        private readonly int[] sortimentMasoveDojne = { 0, 2, 3 };
        private readonly int[] sortimentPovodnaValaska = { 5, 15, 20 };
        private readonly int[] sortimentZaujmove = { 0, 10, 15 };
        /// <summary>
        /// A new int[1] holds the single value 0, so a Romanovska ram can only score 0 for
        /// sortiment.
        /// </summary>
        private readonly int[] sortimentRomanovska = new int[1];
        private readonly int[] charakterMasoveDojne = { 0, 1, 2 };
        private readonly int[] charakterPovodnaValaska = { 5, 10, 15 };
        private readonly int[] charakterZaujmove = { 0, 10, 15 };
        private readonly int[] exterierVelkeMalePopulacie = { 0, 4, 8, 12, 16, 20 };
        private readonly int[] exterierValaskaPlodne = { 0, 6, 12, 18, 24, 30 };
        private readonly int[] exterierQuessantska = { 0, 10, 20, 30, 40, 50 };
        private readonly int[] exterierJacob = { 0, 10, 20, 30, 40 };
        /// <summary>
        /// Class last assigned through the Trieda setter. The Trieda getter returns it only when
        /// the ram is not discarded and HasErrors is false.
        /// </summary>
        private string trieda;
        /// <summary>
        /// True while a newly shown ram's values are loaded, so the setters write nothing back.
        /// </summary>
        private bool nacitavanie;

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Carries the id of the ram to show. The number-box click and the Up and Down key steps
        /// raise it.
        /// </summary>
        public event RoutedEventHandler ShowAnimalEvent;

        public NakupnyTrhBaran()
        {
            InitializeComponent();
            // The genotype choices are read from the database once, when the control is built, and
            // kept as a list.
            genotypComboBox.ItemsSource = DatabaseUtils.Instance.Db.Genotyps.Select(x => x).ToList();
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private string ReplaceWhitespace(string input, string replacement)
        {
            return whiteSpaceRegex.Replace(input, replacement);
        }

        /// <summary>
        /// Acts only when a handler is attached. Every whitespace run is removed first, so " 12 3 "
        /// becomes "123". If nothing is left, no event is raised and AnimalId keeps its old value.
        /// </summary>
        private void ZobrazitKatalogoveCisloClicked(object sender, RoutedEventArgs e)
        {
            if (ShowAnimalEvent != null)
            {
                katalogoveCislo.Text = ReplaceWhitespace(katalogoveCislo.Text, "");
                if (!String.IsNullOrEmpty(katalogoveCislo.Text))
                {
                    AnimalId = katalogoveCislo.Text;
                    ShowAnimalEvent(this, new ShowAnimalEventArgs(AnimalId));
                }
            }
        }

        /// <summary>
        /// Handles text input before it reaches the box. Marking the event handled drops any typed
        /// text that contains a non-digit, so "7" is inserted and "7a" is not.
        /// </summary>
        private void NumericTextBoxTextChanged(object sender, TextCompositionEventArgs e)
        {
            e.Handled = Regex.IsMatch(e.Text, "[^0-9]");
        }

        /// <summary>
        /// An empty text paste is cancelled as well, because the pattern needs at least one digit.
        /// </summary>
        private void NumericTextBoxPasting(object sender, DataObjectPastingEventArgs e)
        {
            if (e.DataObject.GetDataPresent(typeof(String)))
            {
                String text = (String)e.DataObject.GetData(typeof(String));

                // A paste is allowed only when the text is all digits. Non-text data is always
                // refused.
                if (!Regex.IsMatch(text, "^[0-9]+$")) e.CancelCommand();
            }
            else e.CancelCommand();
        }

        /// <summary>
        /// Sortiment points. The setter needs a Baran as DataContext, and it notifies every value
        /// derived from these points so that the bound panel recomputes them.
        /// </summary>
        public int BVLS
        {
            get { return bvls;}
            set
            {
                bvls = value;
                // Changes go back to the ram only while it is marked presented and is not being
                // loaded for display. Trieda is set before WriteChanges so that TRIED receives the
                // new class. Reading PriebeznaTrieda also refreshes BCELKOM through PriebezneBody.
                if (((Animals.Baran)DataContext).Predvedeny && !nacitavanie)
                {
                    Trieda = PriebeznaTrieda;
                    ((Animals.Baran)DataContext).BVLS = value.ToString();
                    ((Animals.Baran)DataContext).BVLNA = BodyVlna.ToString();
                    ((Animals.Baran)DataContext).CasZmeny = UpdateCasZmeny();
                    WriteChanges();
                }
                // These notifications are raised even while nacitavanie is set, so a newly loaded
                // ram's totals and class are shown even though nothing is written back.
                OnPropertyChanged(nameof(BVLS));
                OnPropertyChanged(nameof(PriebeznaTrieda));
                OnPropertyChanged(nameof(PriebezneBody));
                OnPropertyChanged(nameof(BodyVlna));
                OnPropertyChanged(nameof(KODPK));
            }
        }
        /// <summary>
        /// Character points. The setter follows the same path as BVLS, writing BVLCH and the
        /// recomputed BVLNA and then running WriteChanges.
        /// </summary>
        public int BVLCH 
        {
            get { return bvlch;}
            set 
            {
                bvlch = value;
                if (((Animals.Baran)DataContext).Predvedeny && !nacitavanie)
                {
                    Trieda = PriebeznaTrieda;
                    ((Animals.Baran)DataContext).BVLCH = value.ToString();
                    ((Animals.Baran)DataContext).BVLNA = BodyVlna.ToString();
                    ((Animals.Baran)DataContext).CasZmeny = UpdateCasZmeny();
                    WriteChanges();
                }
                OnPropertyChanged(nameof(BVLCH));
                OnPropertyChanged(nameof(PriebeznaTrieda));
                OnPropertyChanged(nameof(PriebezneBody));
                OnPropertyChanged(nameof(BodyVlna));
                OnPropertyChanged(nameof(KODPK));
            }
        }
        /// <summary>
        /// Only a Valaska ram gets a value, based on the PodPoPe percentage: 50 or below gives 15,
        /// above 50 up to 60 gives 10, and above 60 gives 5. For example, Podsada 4 and Pesik 10
        /// give 40, so the result is 15; Podsada 11 and Pesik 20 give 55, so the result is 10.
        /// Other breeds, and a DataContext that is not a Baran, get null.
        /// </summary>
        public int? BVLPP
        {
            get
            {
                if (((DataContext is Animals.Baran) && IsValaska) && PodPoPe <= 50) return 15;
                else if (((DataContext is Animals.Baran) && IsValaska) && (PodPoPe <= 60 && PodPoPe > 50)) return 10;
                else if ((DataContext is Animals.Baran) && IsValaska) return 5;
                else return null;
            }
        }
        /// <summary>
        /// Defect points, which BodyVlna subtracts. The setter writes BDEFEKT and the recomputed
        /// BVLNA back to the ram.
        /// </summary>
        public int BDEFEKT 
        {
            get { return bdefekt; }
            set
            {
                bdefekt = value;
                if (((Animals.Baran)DataContext).Predvedeny && !nacitavanie)
                {
                    Trieda = PriebeznaTrieda;
                    ((Animals.Baran)DataContext).BDEFEKT = value.ToString();
                    ((Animals.Baran)DataContext).BVLNA = BodyVlna.ToString();
                    ((Animals.Baran)DataContext).CasZmeny = UpdateCasZmeny();
                    WriteChanges();
                }
                OnPropertyChanged(nameof(BDEFEKT));
                OnPropertyChanged(nameof(BodyVlna));
                OnPropertyChanged(nameof(PriebeznaTrieda));
                OnPropertyChanged(nameof(PriebezneBody));
                OnPropertyChanged(nameof(KODPK));
            }
        }
        /// <summary>
        /// Exterior points are not part of BodyVlna, so this setter writes no BVLNA. They reach
        /// only the total, BCELKOM, through PriebezneBody.
        /// </summary>
        public int BEXTER
        {
            get { return bexter; }
            set
            {
                bexter = value;
                if (((Animals.Baran)DataContext).Predvedeny && !nacitavanie)
                {
                    Trieda = PriebeznaTrieda;
                    ((Animals.Baran)DataContext).BEXTER = value.ToString();
                    ((Animals.Baran)DataContext).CasZmeny = UpdateCasZmeny();
                    WriteChanges();
                }
                OnPropertyChanged(nameof(BEXTER));
                OnPropertyChanged(nameof(PriebeznaTrieda));
                OnPropertyChanged(nameof(PriebezneBody));
                OnPropertyChanged(nameof(KODPK));
            }
        }
        /// <summary>
        /// Computed as sortiment plus character minus defect points, and a Valaska ram also adds
        /// BVLPP. For example, a Valaska ram with BVLS 15, BVLCH 10, PodPoPe 45 (BVLPP 15) and
        /// BDEFEKT 2 gets 15 + 10 + 15 − 2 = 38. The 5 fallback is used only if BVLPP is null.
        /// </summary>
        public int BodyVlna
        {
            get
            {
                if (!isValaska)
                    return BVLS + BVLCH - BDEFEKT;
                else
                    return BVLS + BVLCH + (BVLPP ?? 5) - BDEFEKT;
            }
        }
        /// <summary>
        /// Every read, including each refresh of the bound panel, writes the sum into the ram's
        /// BCELKOM. BPOVOD must hold integer text, and for non-Valaska rams so must BVU, BOSVAL and
        /// BMLUZMA, or int.Parse throws. For example, BPOVOD 20, BodyVlna 8, BEXTER 12, BVU 10,
        /// BOSVAL 15 and BMLUZMA 10 give 75.
        /// </summary>
        public int PriebezneBody { 
            get
            {
                Animals.Baran baran = (Animals.Baran)DataContext;
                baran.BCELKOM = (int.Parse(baran.BPOVOD) + BodyVlna + BEXTER + (IsValaska ? 0 : int.Parse(baran.BVU) + int.Parse(baran.BOSVAL) + int.Parse(baran.BMLUZMA))).ToString();
                return int.Parse(baran.BCELKOM);
            }
        }
        /// <summary>
        /// Maps the total points to a class: 85 and up is ER, 70 to 84 is EA, 55 to 69 is EB, 40 to
        /// 54 is I, and 25 to 39 is II. Below 25 it returns null. A total of 75 gives EA.
        /// </summary>
        public string PriebeznaTrieda
        {
            get
            {
                double b = PriebezneBody;
                if (b >= 85)
                    return ("ER");
                else if (b >= 70 && b < 85)
                    return ("EA");
                else if (b >= 55 && b < 70)
                    return ("EB");
                else if (b >= 40 && b < 55)
                    return ("I");
                else if (b >= 25 && b < 40)
                    return ("II");
                else return null;
            }
        }
        public string AnimalId { get; set; }
        /// <summary>
        /// Division is floating point, so a Pesik of 0 yields infinity or NaN rather than an
        /// exception. In BVLPP both of those fall through to the last branch, 5.
        /// </summary>
        public double PodPoPe
        {
            get
            {
                return Podsada * 100 / Pesik;
            }
        }
        /// <summary>
        /// HOHODN, MLHODN and MLHVIEZ have private setters and are filled only by
        /// DataContextChangeEvent, from the new ram's PHHMODST, PHMLIEKOT and HVPORML.
        /// </summary>
        public string HOHODN 
        { 
            get { return hohodn; }
            private set
            {
                hohodn = value;
                OnPropertyChanged(nameof(HOHODN));
            } 
        }
        public string MLHODN 
        {
            get
            { return mlhodn; }
            private set
            {
                mlhodn = value;
                OnPropertyChanged(nameof(MLHODN));
            }
        }
        public string MLHVIEZ
        {
            get
            {
                return mlhviez;
            }
            private set
            {
                mlhviez = value;
                OnPropertyChanged(nameof(MLHVIEZ));
            }
        }
        /// <summary>
        /// A discarded ram reads "X" even when there are input errors. Otherwise HasErrors hides
        /// the stored class and the getter returns null. The setter stores any value without
        /// checking it.
        /// </summary>
        public string Trieda
        {
            get
            {
                if ((DataContext as Animals.Baran).Vyradeny) return "X";
                if (!HasErrors)
                    return trieda;
                else
                    return null;
            }
            set
            {
                trieda = value;
                OnPropertyChanged(nameof(Trieda));
            }
        }
        /// <summary>
        /// True only when a class is present, the ram is not discarded, and both sire (OT) and dam
        /// (MA) pass two tests. The first is that IDENST is non-blank or characters 1 to 2 of KROKR
        /// are "99". In each LUC test &amp;&amp; binds before ||, so the JCCEHZ comparison alone
        /// can satisfy it. KROKR is read only when IDENST is blank, and it then needs at least
        /// three characters.
        /// </summary>
        public bool PK0
        {
            get
            {
                Animals.Baran dataContext = (Animals.Baran)DataContext;
                if (!String.IsNullOrEmpty(Trieda) && !dataContext.Vyradeny)
                    if (!String.IsNullOrWhiteSpace(dataContext.OTIDENST) || dataContext.OTKROKR.Substring(1, 2) == "99")
                        if (!String.IsNullOrWhiteSpace(dataContext.OTLUC) && dataContext.OTLUC != "00000" || dataContext.OTJCCEHZ != "000000000000")
                            if (!String.IsNullOrWhiteSpace(dataContext.MAIDENST) || dataContext.MAKROKR.Substring(1, 2) == "99")
                                if (!String.IsNullOrWhiteSpace(dataContext.MALUC) && dataContext.MALUC != "00000" || dataContext.MAJCCEHZ != "000000000000")
                                    return true;
                return false;
            }
        }
        /// <summary>
        /// IsValaska and the other breed flags are set from plemena[0] in DataContextChangeEvent.
        /// Only IsValaska has a public setter.
        /// </summary>
        public bool IsValaska 
        {
            get { return isValaska; }
            set
            {
                isValaska = value;
                OnPropertyChanged(nameof(IsValaska));
            } 
        }
        public bool IsSlovenskaDojna
        {
            get { return isSlovenskaDojna; }
            private set
            { 
                isSlovenskaDojna = value;
                OnPropertyChanged(nameof(IsSlovenskaDojna));
            }
        }
        public bool IsQuessantska
        {
            get { return isQuessantska; }
            private set
            { 
                isQuessantska = value;
                OnPropertyChanged(nameof(IsQuessantska));
            }
        }
        public bool IsJacob 
        {
            get { return isJacob; }
            private set
            {
                isJacob = value;
                OnPropertyChanged(nameof(IsJacob));
            }
        }
        public bool IsRomanovska
        {
            get { return isRomanovska; }
            private set
            {
                isRomanovska = value;
                OnPropertyChanged(nameof(IsRomanovska));
            }
        }
        /// <summary>
        /// The setter writes DLVLPO, BVLPP and BVLNA back to the ram. For a non-Valaska ram BVLPP
        /// is null, and ToString of a null int? gives an empty string, so BVLPP is stored empty.
        /// </summary>
        public double Podsada 
        {
            get { return podsada; }
            set
            {
                podsada = value;
                if (((Animals.Baran)DataContext).Predvedeny && !nacitavanie)
                {
                    Trieda = PriebeznaTrieda;
                    ((Animals.Baran)DataContext).DLVLPO = podsada;
                    ((Animals.Baran)DataContext).BVLPP = BVLPP.ToString();
                    ((Animals.Baran)DataContext).BVLNA = BodyVlna.ToString();
                    ((Animals.Baran)DataContext).CasZmeny = UpdateCasZmeny();
                    WriteChanges();
                }
                OnPropertyChanged(nameof(Podsada));
                OnPropertyChanged(nameof(PodPoPe));
                OnPropertyChanged(nameof(BVLPP));
                OnPropertyChanged(nameof(BodyVlna));
                OnPropertyChanged(nameof(PriebezneBody));
                OnPropertyChanged(nameof(PriebeznaTrieda));
            }
        }
        /// <summary>
        /// This setter mirrors Podsada but writes DLVLPE. Changing either length can move BVLPP
        /// across the 50 or 60 percent boundaries.
        /// </summary>
        public double Pesik 
        {
            get { return pesik; }
            set 
            {
                pesik = value;
                if (((Animals.Baran)DataContext).Predvedeny && !nacitavanie)
                {
                    Trieda = PriebeznaTrieda;
                    ((Animals.Baran)DataContext).DLVLPE = pesik;
                    ((Animals.Baran)DataContext).BVLPP = BVLPP.ToString();
                    ((Animals.Baran)DataContext).BVLNA = BodyVlna.ToString();
                    ((Animals.Baran)DataContext).CasZmeny = UpdateCasZmeny();
                    WriteChanges();
                }
                OnPropertyChanged(nameof(Pesik));
                OnPropertyChanged(nameof(PodPoPe));
                OnPropertyChanged(nameof(BVLPP));
                OnPropertyChanged(nameof(BodyVlna));
                OnPropertyChanged(nameof(PriebeznaTrieda));
                OnPropertyChanged(nameof(PriebezneBody));
            }
        }
        /// <summary>
        /// Set only in DataContextChangeEvent. The setter raises no change notification.
        /// </summary>
        public bool IsCista
        {
            get { return isCista; }
            private set { isCista = value; }
        }
        /// <summary>
        /// Assigning the sortiment text can overwrite BVLS from a lookup table. For a pure ram the
        /// table depends on the first breed. For other rams the first matching crossbreed rule
        /// applies. Blank text leaves BVLS unchanged. Each BVLS assignment goes through the BVLS
        /// setter, so it writes back only when the ram is presented and not loading.
        /// </summary>
        public string Sortiment
        {
            get { return sortiment; }
            set
            {
                Animals.Baran baran = (Animals.Baran)DataContext;
                try
                {
                    // Slashes are removed before matching, so "B/C" is matched as "BC". A null
                    // value stays null through the ?. operator.
                    sortiment = value?.Replace("/", String.Empty);
                    if (!String.IsNullOrWhiteSpace(sortiment))
                    {
                        if (IsCista)
                        {
                            // Breeds not listed here leave BVLS unchanged. For example, plemena[0]
                            // "M" with the text "A/B" is matched as "AB" and gives 3.
                            switch (plemena[0])
                            {
                                case "C":
                                    if (sortiment.Equals("C") || sortiment.Equals("CD")) BVLS = 5;
                                    else if (sortiment.Equals("BC")) BVLS = 3;
                                    else BVLS = 0;

                                    break;
                                case "ZV":
                                    if (sortiment.Equals("D") || sortiment.Equals("DE")) BVLS = 5;
                                    else if (sortiment.Equals("CD")) BVLS = 3;
                                    else BVLS = 0;

                                    break;
                                case "IF":
                                    if (sortiment.Equals("2A") || sortiment.Equals("2AA") || sortiment.Equals("A")) BVLS = 3;
                                    else if (sortiment.Equals("AB") || sortiment.Equals("B")) BVLS = 2;
                                    else BVLS = 0;

                                    break;
                                case "BE":
                                    if (sortiment.Equals("B")) BVLS = 3;
                                    else if (sortiment.Equals("AB") || sortiment.Equals("BC")) BVLS = 2;
                                    else BVLS = 0;

                                    break;
                                case "SF":
                                    if (sortiment.Equals("BC")) BVLS = 3;
                                    else if (sortiment.Equals("B") || sortiment.Equals("C")) BVLS = 2;
                                    else BVLS = 0;

                                    break;
                                case "LC":
                                    if (sortiment.Equals("AB") || sortiment.Equals("B")) BVLS = 3;
                                    else if (sortiment.Equals("BC") || sortiment.Equals("A")) BVLS = 2;
                                    else BVLS = 0;

                                    break;
                                case "SD":
                                    if (sortiment.Equals("B") || sortiment.Equals("BC") || sortiment.Equals("C") || sortiment.Equals("CD")) BVLS = 3;
                                    else if (sortiment.Equals("AB") || sortiment.Equals("D")) BVLS = 2;
                                    else BVLS = 0;

                                    break;
                                case "M":
                                case "AM":
                                case "FM":
                                    if (sortiment.Equals("2A") || sortiment.Equals("2AA") || sortiment.Equals("A")) BVLS = 5;
                                    else if (sortiment.Equals("AB") || sortiment.Equals("B")) BVLS = 3;
                                    else BVLS = 0;

                                    break;
                                case "BG":
                                    if (sortiment.Equals("BC") || sortiment.Equals("C") || sortiment.Equals("CD")) BVLS = 5;
                                    else if (sortiment.Equals("B") || sortiment.Equals("D")) BVLS = 3;
                                    else BVLS = 0;

                                    break;
                                case "RM":
                                    if (sortiment.Equals("C") || sortiment.Equals("CD")) BVLS = 5;
                                    else if (sortiment.Equals("BC") || sortiment.Equals("D")) BVLS = 3;
                                    else BVLS = 0;

                                    break;
                                case "NC":
                                    if (sortiment.Equals("BC") || sortiment.Equals("C")) BVLS = 5;
                                    else if (sortiment.Equals("B") || sortiment.Equals("CD")) BVLS = 3;
                                    else BVLS = 0;

                                    break;
                                case "VR":
                                    if (sortiment.Equals("E") || sortiment.Equals("EF") || sortiment.Equals("F")) BVLS = 5;
                                    else if (sortiment.Equals("D") || sortiment.Equals("DE") || sortiment.Equals("E")) BVLS = 3;
                                    else BVLS = 0;

                                    break;
                                case "OD":
                                case "CF":
                                case "ZW":
                                    if (sortiment.Equals("BC") || sortiment.Equals("C")) BVLS = 3;
                                    else if (sortiment.Equals("B") || sortiment.Equals("CD")) BVLS = 2;
                                    else BVLS = 0;

                                    break;
                                case "CH":
                                    if (sortiment.Equals("B")) BVLS = 3;
                                    else if (sortiment.Equals("AB") || sortiment.Equals("BC")) BVLS = 2;
                                    else BVLS = 0;

                                    break;
                                case "T":
                                    if (sortiment.Equals("BC") || sortiment.Equals("C")) BVLS = 3;
                                    else if (sortiment.Equals("B") || sortiment.Equals("CD")) BVLS = 2;
                                    else BVLS = 0;

                                    break;
                                case "BM":
                                    if (sortiment.Equals("B") || sortiment.Equals("BC")) BVLS = 3;
                                    else if (sortiment.Equals("AB") || sortiment.Equals("C")) BVLS = 2;
                                    else BVLS = 0;

                                    break;
                                case "BA":
                                    if (sortiment.Equals("B")) BVLS = 3;
                                    else if (sortiment.Equals("AB") || sortiment.Equals("BC")) BVLS = 2;
                                    else BVLS = 0;

                                    break;
                                case "VF":
                                    if (sortiment.Equals("C") || sortiment.Equals("CD")) BVLS = 3;
                                    else if (sortiment.Equals("BC") || sortiment.Equals("D")) BVLS = 2;
                                    else BVLS = 0;

                                    break;
                                case "AF":
                                    if (sortiment.Equals("CD") || sortiment.Equals("D")) BVLS = 3;
                                    else if (sortiment.Equals("C") || sortiment.Equals("DE")) BVLS = 2;
                                    else BVLS = 0;

                                    break;
                                case "Q":
                                    if (sortiment.Equals("AB") || sortiment.Equals("B")) BVLS = 15;
                                    else if (sortiment.Equals("BC") || sortiment.Equals("A")) BVLS = 10;
                                    else BVLS = 0;

                                    break;
                                case "J":
                                    if (sortiment.Equals("C") || sortiment.Equals("CD")) BVLS = 15;
                                    else if (sortiment.Equals("BC") || sortiment.Equals("D")) BVLS = 10;
                                    else BVLS = 0;

                                    break;
                                case "V":
                                    if (sortiment.Equals("E")) BVLS = 20;
                                    else if (sortiment.Equals("DE") || sortiment.Equals("EF")) BVLS = 15;
                                    else if (sortiment.Equals("D") || sortiment.Equals("F")) BVLS = 5;
                                    else BVLS = 0;

                                    break;
                            }
                        }
                        else if ((plemena.Contains(3, "C") && ((plemena[0].Equals("C") || plemena[0].Equals("LC") || plemena[0].Equals("VF"))
                            && ((plemena[1].Equals("C") || plemena[1].Equals("LC") || plemena[1].Equals("VF"))
                            && (plemena[2].Equals("LC") || plemena[2].Equals("VF"))) || (string.IsNullOrEmpty(plemena[2]) && int.Parse(podielKrvi.Kod) > 1))))
                        {
                            if (sortiment.Equals("BC") || sortiment.Equals("C") || sortiment.Equals("CD")) BVLS = 5;
                            else if (sortiment.Equals("B") || sortiment.Equals("D")) BVLS = 3;
                            else BVLS = 0;
                        }
                        else if ((plemena.Contains(3, "ZV") && ((plemena[0].Equals("ZV") || plemena[0].Equals("LC") || plemena[0].Equals("VF"))
                            && ((plemena[1].Equals("ZV") || plemena[1].Equals("LC") || plemena[1].Equals("VF"))
                            && (plemena[2].Equals("LC") || plemena[2].Equals("VF"))) || ((string.IsNullOrEmpty(plemena[2]) && int.Parse(podielKrvi.Kod) > 1)))))
                        {
                            if (sortiment.Equals("BC") || sortiment.Equals("C") || sortiment.Equals("CD") || sortiment.Equals("D")) BVLS = 5;
                            else if (sortiment.Equals("B") || sortiment.Equals("DE")) BVLS = 3;
                            else BVLS = 0;
                        }
                        else if ((plemena.Contains(3, "M") && ((plemena[0].Equals("M") || plemena[0].Equals("LC") || plemena[0].Equals("VF"))
                            && ((plemena[1].Equals("M") || plemena[1].Equals("LC") || plemena[1].Equals("VF")) 
                            && (plemena[2].Equals("LC") || plemena[2].Equals("VF"))) || (string.IsNullOrEmpty(plemena[2]) && int.Parse(podielKrvi.Kod) > 1))))
                        {
                            if (sortiment.Equals("AB") || sortiment.Equals("A") || sortiment.Equals("B") || sortiment.Equals("BC") || sortiment.Equals("C")) BVLS = 5;
                            else if (sortiment.Equals("2A") || sortiment.Equals("CD")) BVLS = 3;
                            else BVLS = 0;
                        }
                        else if ((plemena.Contains(3, "IF") && plemena.Contains(3, "M") && ((plemena[0].Equals("M") || plemena[0].Equals("IF") || plemena[0].Equals("LC")) 
                            && ((plemena[1].Equals("M") || plemena[1].Equals("IF") || plemena[1].Equals("LC")) && (plemena[2].Equals("LC") || plemena[2].Equals("IF"))) 
                            || (string.IsNullOrEmpty(plemena[2]) && int.Parse(podielKrvi.Kod) > 1))))
                        {
                            if (sortiment.Equals("AB") || sortiment.Equals("A") || sortiment.Equals("B")) BVLS = 5;
                            else if (sortiment.Equals("2A") || sortiment.Equals("AA") ||sortiment.Equals("BC")) BVLS = 3;
                            else BVLS = 0;
                        }
                    }
                }
                catch (NullReferenceException)
                {
                    sortiment = null;
                }
                // Unlike the point setters, this write is not gated on Predvedeny or nacitavanie.
                // Loading a ram therefore stores its SORTIM with slashes removed, or null.
                baran.SORTIM = sortiment;
                OnPropertyChanged(nameof(PriebezneBody));
                OnPropertyChanged(nameof(PriebeznaTrieda));
                OnPropertyChanged(nameof(Sortiment));
                OnPropertyChanged(nameof(BVLS));
            }
        }
        public string KODPK
        {
            get
            {
                if (DataContext == null) return null;
                return GetKODPK(DataContext as Animals.Baran);
            }
        }
        /// <summary>
        /// A pure ram that is not Slovenska Dojna gets an A code, and every other ram gets a B
        /// code. 1 means none of the six KROKR and IDENST fields has "99" at characters 1 to 2. 2
        /// means only the dam and sire KROKR pass that test. 3 covers the rest. Each tested field
        /// must have at least three characters.
        /// </summary>
        private string GetKODPK(Animals.Baran dataContext)
        {
            if (IsCista && !IsSlovenskaDojna)
                if (dataContext.MAKROKR.Substring(1, 2) != "99" && dataContext.OTKROKR.Substring(1, 2) != "99" && dataContext.OOIDENST.Substring(1, 2) != "99" &&
                        dataContext.MOIDENST.Substring(1, 2) != "99" && dataContext.OMIDENST.Substring(1, 2) != "99" && dataContext.MMIDENST.Substring(1, 2) != "99")
                    return "A1";
                else if (dataContext.MAKROKR.Substring(1, 2) != "99" && dataContext.OTKROKR.Substring(1, 2) != "99")
                    return "A2";
                else
                    return "A3";
            else
                if (dataContext.MAKROKR.Substring(1, 2) != "99" && dataContext.OTKROKR.Substring(1, 2) != "99" && dataContext.OOIDENST.Substring(1, 2) != "99" &&
                        dataContext.MOIDENST.Substring(1, 2) != "99" && dataContext.OMIDENST.Substring(1, 2) != "99" && dataContext.MMIDENST.Substring(1, 2) != "99")
                return "B1";
            else if (dataContext.MAKROKR.Substring(1, 2) != "99" && dataContext.OTKROKR.Substring(1, 2) != "99")
                return "B2";
            else
                return "B3";
        }
        /// <summary>
        /// Unlike the Trieda getter, this checks HasErrors first, so a discarded ram with input
        /// errors gets null here rather than "X".
        /// </summary>
        private string GetTrieda(Animals.Baran dataContext)
        {
            if (!HasErrors)
                if (!dataContext.Vyradeny)
                    return trieda;
                else
                    return "X";
            else
                return null;
        }
        /// <summary>
        /// Applies the same parent tests as PK0, but it requires the TRIED stored on the ram
        /// instead of the current Trieda.
        /// </summary>
        private bool GetPK0(Animals.Baran dataContext)
        {
            if (!string.IsNullOrEmpty(dataContext.TRIED) && !dataContext.Vyradeny)
                if (!String.IsNullOrWhiteSpace(dataContext.OTIDENST) || dataContext.OTKROKR.Substring(1, 2) == "99")
                    if (!String.IsNullOrWhiteSpace(dataContext.OTLUC) && dataContext.OTLUC != "00000" || dataContext.OTJCCEHZ != "000000000000")
                        if (!String.IsNullOrWhiteSpace(dataContext.MAIDENST) || dataContext.MAKROKR.Substring(1, 2) == "99")
                            if (!String.IsNullOrWhiteSpace(dataContext.MALUC) && dataContext.MALUC != "00000" || dataContext.MAJCCEHZ != "000000000000")
                                return true;
            return false;
        }
        /// <summary>
        /// Sums the blood shares of the slots whose code is M, AM, FM, SM or KM. For example, slots
        /// "M", "AM", "IF" and "" with shares 50, 37.5 and 12.5 give 87.5, which meets the purity
        /// threshold. All four slots and podielKrvi must be non-null.
        /// </summary>
        private double CistPer1
        {
            get
            {
                return 0 + (plemena[0].Equals("M") || plemena[0].Equals("AM") || plemena[0].Equals("FM") || plemena[0].Equals("SM") || plemena[0].Equals("KM") ? podielKrvi.PercentualnyPodiel1 : 0)
                    + (plemena[1].Equals("M") || plemena[1].Equals("AM") || plemena[1].Equals("FM") || plemena[1].Equals("SM") || plemena[1].Equals("KM") ? podielKrvi.PercentualnyPodiel2 : 0)
                    + (plemena[2].Equals("M") || plemena[2].Equals("AM") || plemena[2].Equals("FM") || plemena[2].Equals("SM") || plemena[2].Equals("KM") ? podielKrvi.PercentualnyPodiel3 : 0)
                    + (plemena[3].Equals("M") || plemena[3].Equals("AM") || plemena[3].Equals("FM") || plemena[3].Equals("SM") || plemena[3].Equals("KM") ? podielKrvi.PercentualnyPodiel4 : 0);
            }
        }
        /// <summary>
        /// Sums the blood shares of the slots whose code is ZV, ZU or V. IsCista compares this sum
        /// with 87.5, just as it does for CistPer1.
        /// </summary>
        private double CistPer2
        {
            get
            {
                return 0 + (plemena[0].Equals("ZV") || plemena[0].Equals("ZU") || plemena[0].Equals("V") ? podielKrvi.PercentualnyPodiel1 : 0)
                    + (plemena[1].Equals("ZV") || plemena[1].Equals("ZU") || plemena[1].Equals("V") ? podielKrvi.PercentualnyPodiel2 : 0)
                    + (plemena[2].Equals("ZV") || plemena[2].Equals("ZU") || plemena[2].Equals("V") ? podielKrvi.PercentualnyPodiel3 : 0)
                    + (plemena[3].Equals("ZV") || plemena[3].Equals("ZU") || plemena[3].Equals("V") ? podielKrvi.PercentualnyPodiel4 : 0);
            }
        }
        /// <summary>
        /// True when the sortiment text is blank or any of the four point list boxes holds a WPF
        /// validation error. For a pure Valaska ram the two length boxes count as well.
        /// </summary>
        public bool HasErrors 
        {
            get
            {
                if (IsValaska && isCista)
                    return String.IsNullOrWhiteSpace(Sortiment) || Validation.GetHasError(bodySortimentVlny) ||
                    Validation.GetHasError(bodyCharakterVlny) || Validation.GetHasError(bodyDefekt) || Validation.GetHasError(bodyExterier)
                    || Validation.GetHasError(podsadaTextBlock) || Validation.GetHasError(pesikTextBlock);
                return String.IsNullOrWhiteSpace(Sortiment) || Validation.GetHasError(bodySortimentVlny) ||
                    Validation.GetHasError(bodyCharakterVlny) || Validation.GetHasError(bodyDefekt) || Validation.GetHasError(bodyExterier);
            }
        }
        /// <summary>
        /// Unlike the point setters, this checks that DataContext is a Baran. It writes only the
        /// height and the change time, and it does not run WriteChanges.
        /// </summary>
        public double VyskaKohutika
        {
            get { return vyskaKohutika; }
            set
            {
                vyskaKohutika = value;
                if ((DataContext is Animals.Baran) && (DataContext as Animals.Baran).Predvedeny && !nacitavanie)
                {
                    (DataContext as Animals.Baran).VyskaKohutika = VyskaKohutika;
                    (DataContext as Animals.Baran).CasZmeny = UpdateCasZmeny();
                }
                OnPropertyChanged(nameof(VyskaKohutika));
            }
        }
        public bool IsPast
        {
            get { return (bool)GetValue(IsPastProperty); }
            set { SetValue(IsPastProperty, value); }
        }
        /// <summary>
        /// Up and Down step through catalogue numbers only when IsPast is false. Ctrl+F and Ctrl+S
        /// need exactly the Control modifier, so Ctrl+Shift+S does nothing. SaveChanges is found by
        /// name at run time and must be a non-public, parameterless instance method of MainWindow.
        /// </summary>
        private void KeyDownHandler(object sender, KeyEventArgs e)
        {
            if (!IsPast)
            {
                if (e.Key == Key.Up)
                {
                    ShowPreviousBaran();
                    e.Handled = true;
                }
                else if (e.Key == Key.Down)
                {
                    ShowNextBaran();
                    e.Handled = true;
                }
            }


            if (e.Key == Key.F && Keyboard.Modifiers == ModifierKeys.Control)
            {
                katalogoveCislo.Focus();
            }
            else if (e.Key == Key.S && Keyboard.Modifiers == ModifierKeys.Control)
            {
                var mainWindow = (MainWindow)Window.GetWindow(this);
                mainWindow.GetType().GetMethod("SaveChanges", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(mainWindow, null);
            }
        }

        /// <summary>
        /// Parses AnimalId as an int, so "41" becomes "42" and "0041" also becomes "42". A
        /// non-numeric id makes int.Parse throw. When IsPast is true the unchanged id is raised
        /// again.
        /// </summary>
        private void ShowNextBaran()
        {
            if (!IsPast)
            {
                AnimalId = (int.Parse(AnimalId) + 1).ToString();
                katalogoveCislo.Text = AnimalId;
            }
            ShowAnimalEvent(this, new ShowAnimalEventArgs(AnimalId));
        }
        private void ShowPreviousBaran()
        {
            if (!IsPast)
            {
                AnimalId = (int.Parse(AnimalId) - 1).ToString();
                katalogoveCislo.Text = AnimalId;
            }
            ShowAnimalEvent(this, new ShowAnimalEventArgs(AnimalId));
        }
        /// <summary>
        /// Pushes HasErrors, KODPK and TRIED to the ram. The KODPK test reads TRIED before this
        /// call replaces it, so it depends on a class stored by an earlier write.
        /// </summary>
        private void WriteChanges()
        {
                ((Animals.Baran)DataContext).HasErrors = HasErrors;
                if (!(DataContext as Animals.Baran).Vyradeny && !String.IsNullOrEmpty((DataContext as Animals.Baran).TRIED))
                    ((Animals.Baran)DataContext).KODPK = GetKODPK(DataContext as Animals.Baran);
                ((Animals.Baran)DataContext).TRIED = Trieda;
        }
        /// <summary>
        /// Returns the current time for a presented ram and null otherwise.
        /// </summary>
        private DateTime? UpdateCasZmeny()
        {
            return ((Animals.Baran)DataContext).Predvedeny ? (DateTime?)DateTime.Now : null;
        }

        #region EventHandler
        private void ControlLoaded(object sender, RoutedEventArgs e)
        {
            // The bindings below use this control as their Source, so they read its computed
            // properties rather than the ram in DataContext.
            katalogoveCislo.Text = IsPast ? (DataContext as Animals.Baran).CEHZ.Last(4) : (DataContext as Animals.Baran).KATCIS.ToString();
            katalogoveCislo.Focus();
            podPoPeTextBlock.SetBinding(Run.TextProperty, new Binding { Path = new PropertyPath(nameof(PodPoPe)), Source = this, Mode = BindingMode.OneWay });
            priebezneBodyTextBlock.SetBinding(Run.TextProperty, new Binding { Path = new PropertyPath(nameof(PriebezneBody)), Source = this, Mode = BindingMode.OneWay });
            priebeznaTriedaTextBlock.SetBinding(Run.TextProperty, new Binding { Path = new PropertyPath(nameof(PriebeznaTrieda)), Source = this, Mode = BindingMode.OneWay });
            hohodnTextBlock.SetBinding(ContentProperty, new Binding { Path = new PropertyPath(nameof(HOHODN)), Source = this, Mode = BindingMode.OneWay });
            mlhodnTextBlock.SetBinding(ContentProperty, new Binding { Path = new PropertyPath(nameof(MLHODN)), Source = this, Mode = BindingMode.OneWay });
            mlhviezTextBlock.SetBinding(ContentProperty, new Binding { Path = new PropertyPath(nameof(MLHVIEZ)), Source = this, Mode = BindingMode.OneWay });
            bodyVlnaLabel.SetBinding(ContentProperty, new Binding { Path = new PropertyPath(nameof(BodyVlna)), Source = this, Mode = BindingMode.OneWay });
        }
        private void DataContextChangeEvent(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The point fields still hold the values of the ram being left, so HasErrors and
            // GetTrieda here describe that ram before the new one is loaded.
            if (e.OldValue != null && ((Animals.Baran)e.OldValue).Predvedeny)
            {
                ((Animals.Baran)e.OldValue).HasErrors = HasErrors;
                // A null DataContext is refused. Setting it back to the old ram re-enters this
                // handler, which reloads that ram before the rest of this call continues.
                if (e.NewValue == null) DataContext = e.OldValue;
                if (!HasErrors)
                {
                    ((Animals.Baran)e.OldValue).TRIED = GetTrieda(e.OldValue as Animals.Baran);
                    if (!(e.OldValue as Animals.Baran).Vyradeny && !String.IsNullOrEmpty((e.OldValue as Animals.Baran).TRIED))
                        ((Animals.Baran)e.OldValue).KODPK = GetKODPK(e.OldValue as Animals.Baran);
                }
            }

            // A DataContext that is neither null nor a Baran throws here.
            Animals.Baran newDataContext = (Animals.Baran)e.NewValue;
            if (newDataContext != null)
            {
                AnimalId = !IsPast ? newDataContext.KATCIS.ToString() : newDataContext.CEHZ.Last(4);
                // Values the new ram lacks are emptied, so none are left from the previous ram.
                HOHODN = MLHODN = MLHVIEZ = null;
                if (!string.IsNullOrWhiteSpace(newDataContext.PHHMODST)) HOHODN = $"{newDataContext.PHHMODST.Trim()} kg";
                if (!string.IsNullOrWhiteSpace(newDataContext.PHMLIEKOT))
                {
                    MLHODN = newDataContext.PHMLIEKOT.Trim();
                    if (!string.IsNullOrWhiteSpace(newDataContext.HVPORML)) MLHVIEZ = newDataContext.HVPORML.Replace('-', 'N').Trim();
                }

                // PLEM must have at least ten characters: four two-character breed slots, then the
                // podielKrvi code. For example, "M IF    12" gives the slots "M", "IF", "" and ""
                // and the code "12".
                plemena[0] = newDataContext.PLEM.Substring(0, 2).Trim();
                plemena[1] = newDataContext.PLEM.Substring(2, 2).Trim();
                plemena[2] = newDataContext.PLEM.Substring(4, 2).Trim();
                plemena[3] = newDataContext.PLEM.Substring(6, 2).Trim();
                db.SC_Plemena plemeno = null;
                // Single throws unless exactly one record matches. The breed record is looked up
                // by the first slot only.
                podielKrvi = DatabaseUtils.Instance.Db.SC_PodKrvis.Single(x => x.Kod == newDataContext.PLEM.Substring(8, 2));
                plemeno = DatabaseUtils.Instance.Db.SC_Plemenas.Single(x => x.KodPlemena == plemena[0]);
                // The codes 00, 01, 05 and 10 count as pure outright. Because && binds before ||,
                // any other code must also parse above 1 and reach 87.5 in CistPer1 or CistPer2; a
                // non-numeric code makes int.Parse throw.
                IsCista = ((podielKrvi.Kod == "00" || podielKrvi.Kod == "01" || podielKrvi.Kod == "05" || podielKrvi.Kod == "10") || (int.Parse(podielKrvi.Kod) > 1) && (CistPer1 >= 87.5 || CistPer2 >= 87.5));

                IsValaska = plemena[0].Equals("V");
                IsSlovenskaDojna = plemena[0].Equals("SD");
                IsQuessantska = plemena[0].Equals("Q");
                IsJacob = plemena[0].Equals("J");
                IsRomanovska = plemena[0].Equals("R");
                // Each UzitkoveZameranie value picks its own point lists. ZAUJMOVE sets lists only
                // for Q and J breeds, and any other value leaves the lists from the previously
                // shown ram.
                if (plemeno.UzitkoveZameranie == (int)UzitkoveZameranie.KOMBINOVANE || plemeno.UzitkoveZameranie == (int)UzitkoveZameranie.PLODNE)
                {
                    // Only a pure Valaska ram gets the Valaska lists. A crossbred Valaska ram
                    // falls through to the general lists.
                    if (IsValaska && IsCista)
                    {
                        bodySortimentVlny.ItemsSource = sortimentPovodnaValaska;
                        bodyCharakterVlny.ItemsSource = charakterPovodnaValaska;
                        bodyExterier.ItemsSource = exterierValaskaPlodne;
                    } 
                    else
                    {
                        if (IsRomanovska) bodySortimentVlny.ItemsSource = sortimentRomanovska;
                        else bodySortimentVlny.ItemsSource = charSortKombinovanePlodne;
                        bodyCharakterVlny.ItemsSource = charSortKombinovanePlodne;
                        // A PLODNE breed uses the same exterior list as pure Valaska, while a
                        // KOMBINOVANE breed gets exterierVelkeMalePopulacie.
                        if (plemeno.UzitkoveZameranie == (int)UzitkoveZameranie.PLODNE) bodyExterier.ItemsSource = exterierValaskaPlodne;
                        else bodyExterier.ItemsSource = exterierVelkeMalePopulacie;
                    }
                }
                else if (plemeno.UzitkoveZameranie == (int)UzitkoveZameranie.MASOVE || plemeno.UzitkoveZameranie == (int)UzitkoveZameranie.DOJNE)
                {
                    bodySortimentVlny.ItemsSource = sortimentMasoveDojne;
                    bodyCharakterVlny.ItemsSource = charakterMasoveDojne;
                    bodyExterier.ItemsSource = exterierVelkeMalePopulacie;
                }
                else if (plemeno.UzitkoveZameranie == (int)UzitkoveZameranie.ZAUJMOVE)
                {
                    // Quessantska and Jacob rams get the same three lists.
                    if (IsQuessantska)
                    {
                        bodySortimentVlny.ItemsSource = sortimentZaujmove;
                        bodyCharakterVlny.ItemsSource = charakterZaujmove;
                        bodyExterier.ItemsSource = exterierQuessantska;
                    }
                    else if (IsJacob)
                    { 
                        bodySortimentVlny.ItemsSource = sortimentZaujmove;
                        bodyCharakterVlny.ItemsSource = charakterZaujmove;
                        bodyExterier.ItemsSource = exterierQuessantska;
                    }
                }

                // TryParse writes straight into the backing field. The property setter then runs
                // again to raise notifications; while nacitavanie is set it writes nothing back
                // and stamps no CasZmeny. A blank or non-numeric stored value becomes 0.
                nacitavanie = true;
                BVLS = int.TryParse(newDataContext.BVLS, out bvls) ? bvls : 0;
                BVLCH = int.TryParse(newDataContext.BVLCH, out bvlch) ? bvlch : 0;
                BDEFEKT = int.TryParse(newDataContext.BDEFEKT, out bdefekt) ? bdefekt : 0;
                BEXTER = int.TryParse(newDataContext.BEXTER, out bexter) ? bexter : 0;
                // Podsada is set before Pesik, so the notifications from Podsada still use the
                // previous ram's pesik. The Pesik assignment that follows raises them again with
                // both new lengths.
                Podsada = newDataContext.DLVLPO;
                Pesik = newDataContext.DLVLPE;
                // Only a Quessantska ram loads a height. For other breeds the field keeps the
                // previous ram's value, and a stored null becomes 0.
                if (IsQuessantska) VyskaKohutika = newDataContext.VyskaKohutika ?? 0;
                // For a ram that is not presented, the list selections and the length and height
                // boxes are emptied in the panel.
                if (!newDataContext.Predvedeny)
                {
                    bodySortimentVlny.ClearValue(ListBox.SelectedItemProperty);
                    bodyCharakterVlny.ClearValue(ListBox.SelectedItemProperty);
                    bodyExterier.ClearValue(ListBox.SelectedItemProperty);
                    podsadaTextBlock.Clear();
                    pesikTextBlock.Clear();
                    VyskaKohutikaTextBox.Clear();
                }
                OnPropertyChanged(nameof(VyskaKohutika));
                OnPropertyChanged(nameof(KODPK));
                // Sortiment is assigned last because its setter can overwrite BVLS from the
                // sortiment text. For a ram whose breed matches a rule, this replaces the BVLS
                // just loaded from the database in the panel. A presented ram then shows the class
                // of its loaded points.
                Sortiment = newDataContext.SORTIM;
                nacitavanie = false;
                // Runs after nacitavanie is cleared. Trieda itself writes nothing back to the ram;
                // the class reaches TRIED only through a later WriteChanges,
                // DataContextChangeEvent or Save.
                if (newDataContext.Predvedeny) Trieda = PriebeznaTrieda;
            }
        }
        /// <summary>
        /// BeginInvoke queues the focus move, so it runs after the check event finishes. A ram
        /// without a genotype gets a warning and skips CheckRizSkup.
        /// </summary>
        private void PredvedenyChecked(object sender, RoutedEventArgs e)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                sortimentTextBox.Focus();
            }));
            if ((DataContext as Animals.Baran).Predvedeny && !(DataContext as Animals.Baran).HasGenotyp)
            {
                MessageBox.Show("Tento baran nemá uvedenú genotypizáciu!", "Genotypizácia baranov", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            CheckRizSkup(DataContext as Animals.Baran);

        }
        /// <summary>
        /// Only lowercase "a" and "n" act. UpdateTarget refreshes the check box from the ram,
        /// because the value was set in code and not through the binding.
        /// </summary>
        private void PredvedenyKeyDown(object sender, TextCompositionEventArgs e)
        {
            if (e.Text == "a")
            {
                ((Animals.Baran)DataContext).Predvedeny = true;
                predvedenyCheckBox.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateTarget();
                OnPropertyChanged(nameof(Animals.Baran.Predvedeny));
            }
            else if (e.Text == "n")
            {
                ((Animals.Baran)DataContext).Predvedeny = false;
                predvedenyCheckBox.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateTarget();
                OnPropertyChanged(nameof(Animals.Baran.Predvedeny));
            }
        }
        /// <summary>
        /// Discarding forces the class to X. Unchecking recomputes the class from the current
        /// points.
        /// </summary>
        private void VyradenyChecked(object sender, RoutedEventArgs e)
        {
            Trieda = "X";
        }
        private void VyradenyUnchecked(object sender, RoutedEventArgs e)
        {
            Trieda = PriebeznaTrieda;
        }
        /// <summary>
        /// Acts when an item was added and either one was removed or the ram has no genotype yet.
        /// The first selection shown for a ram that already has a genotype therefore writes
        /// nothing. GENOTYP and RIZ_SKUP are copied from the chosen item.
        /// </summary>
        private void GenotypSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0 && (e.RemovedItems.Count > 0 || !(DataContext as Animals.Baran).HasGenotyp))
            {
                db.Genotyp selectedItem = (db.Genotyp)genotypComboBox.SelectedItem;
                ((Animals.Baran)DataContext).GENOTYP = selectedItem.Typ;
                ((Animals.Baran)DataContext).RIZ_SKUP = selectedItem.RizSkup;

                CheckRizSkup(DataContext as Animals.Baran);
            }
        }

        /// <summary>
        /// Only a presented ram is checked. Parentheses and dots are trimmed from both ends, so
        /// "(III)" is compared as "III". III writes the note. IV or V marks the ram discarded with
        /// class X. The bound boxes are refreshed from the ram.
        /// </summary>
        private void CheckRizSkup(Animals.Baran baran)
        {
            if (baran.Predvedeny && baran.RIZ_SKUP.Trim('(', ')', '.') == "III")
            {
                (DataContext as Animals.Baran).Poznamka = LEN_DO_UCH;
                PoznamkaTextBox.GetBindingExpression(TextBox.TextProperty).UpdateTarget();
            }
            else if (baran.Predvedeny && (baran.RIZ_SKUP.Trim('(', ')', '.') == "IV" || baran.RIZ_SKUP.Trim('(', ')', '.') == "V"))
            {
                (DataContext as Animals.Baran).Vyradeny = true;
                Trieda = "X";
                vyradenyCheckBox.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateTarget();
            }
        }
        /// <summary>
        /// Without input errors, the class and KODPK are stored first. The window's SaveChanges and
        /// the success message still run when HasErrors is true; only the TRIED and KODPK updates
        /// are skipped.
        /// </summary>
        private void Save(object sender, RoutedEventArgs e)
        {
            if (!HasErrors)
            {
                (DataContext as Animals.Baran).HasErrors = false;
                (DataContext as Animals.Baran).TRIED = GetTrieda(DataContext as Animals.Baran);
                if (!(DataContext as Animals.Baran).Vyradeny && !String.IsNullOrEmpty((DataContext as Animals.Baran).TRIED))
                    (DataContext as Animals.Baran).KODPK = GetKODPK(DataContext as Animals.Baran);
            }
            Window.GetWindow(this).GetType().GetMethod("SaveChanges", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(Window.GetWindow(this), null);
            MessageBox.Show("Zmeny úspešne uložené.", "Nákupný trh", MessageBoxButton.OK, MessageBoxImage.Information);
        }
        #endregion
    }
}
