/*
 * A WPF panel that scores the Ovca record bound as its DataContext. When a record arrives, the
 * panel subscribes to change events from the record and from its Body. It then picks point lists
 * for the three combo boxes from the breed data and looks up NazovChovu. A Sortiment edit
 * recomputes Body.BVLS from breed tables, and point edits refresh the running total and class.
 * Enter moves focus from field to field, while PageUp, PageDown and Enter on the exterior box are
 * handed to the host through NavigationKeyDown. Changes are saved when the DataContext switches,
 * when the panel unloads, or when the Save button is clicked.
 */
using DradaLix.db;
using System;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace DradaLix.Bonitacie
{
	/// <summary>
	/// Interaction logic for BonitaciaJarky.xaml
	/// </summary>
	public partial class BonitaciaJarky : UserControl, INotifyPropertyChanged
	{
		/// <summary>
		/// Stored only for the host: the class itself never reads it beyond raising
		/// PropertyChanged.
		/// </summary>
		private object currentContent;
		/// <summary>
		/// Raised with the original event for PageUp/PageDown and with a synthesized Key.Next event
		/// for Enter on the exterior box; what follows is up to the host.
		/// </summary>
		public event RoutedEventHandler NavigationKeyDown;
		/// <summary>
		/// Breed data of the bound record, set in UserControl_DataContextChanged; CistPer1,
		/// CistPer2, HasErrors and the Sortiment scoring all read it, so they assume a record has
		/// already been bound.
		/// </summary>
		private Ovca_Plemeno plemeno;
		private string hohodn;
		private string mlhodn;
		private string mlhviez;
		private bool isQuessantska;
		private bool isCista;
		/// <summary>
		/// Turned on in the constructor; when false, switching records or unloading no longer
		/// saves, but the Save button still does.
		/// </summary>
		private bool saveOnDataContextChange;
		private UzitkoveZameranie uzitkoveZameranie;
		/// <summary>
		/// One request is reused for every Enter-driven move to the next element in tab order.
		/// </summary>
		private readonly TraversalRequest toNext = new TraversalRequest(FocusNavigationDirection.Next);
		/// <summary>
		/// Dirty flag: set by any reported Ovca property change and by the IsVyradena setter, and
		/// cleared once a new record is bound; the automatic saves run only while it is true.
		/// </summary>
		private bool ovcaPropertiesChanged;
		/// <summary>
		/// Point lists offered by the wool and exterior combo boxes, chosen per Zameranie in
		/// UserControl_DataContextChanged; this one serves both sortiment and charakter for the
		/// non-Valaska KOMBINOVANE/PLODNE case.
		/// </summary>
		private readonly int[] charSortKombinovanePlodne = new int[] { 0, 3, 5 };
		private readonly int[] sortimentMasoveDojne = new int[] { 0, 2, 3 };
		private readonly int[] sortimentPovodnaValaska = new int[] { 5, 15, 20 };
		private readonly int[] sortimentZaujmove = new int[] { 0, 10, 15 };
		private readonly int[] sortimentRomanovska = new int[1];
		private readonly int[] charakterMasoveDojne = new int[] { 0, 1, 2 };
		private readonly int[] charakterPovodnaValaska = new int[] { 5, 10, 15 };
		private readonly int[] charakterZaujmove = new int[] { 0, 10, 15 };
		/// <summary>
		/// Exterior lists step evenly from 0: by 4 up to 20, by 6 up to 30, by 10 up to 50 and by
		/// 10 up to 40.
		/// </summary>
		private readonly int[] exterierVelkeMalePopulacie = new int[] { 0, 4, 8, 12, 16, 20 };
		private readonly int[] exterierValaskaPlodne = new int[] { 0, 6, 12, 18, 24, 30 };
		private readonly int[] exterierQuessantska = new int[] { 0, 10, 20, 30, 40, 50 };
		private readonly int[] exterierJacob = new int[] { 0, 10, 20, 30, 40 };
		/// <summary>
		/// Copied from the bound record; while true PriebeznaTrieda and the saved Trieda are forced
		/// to "X".
		/// </summary>
		private bool isVyradena;
		private string nazovChovu;

		/// <summary>
		/// Written to DatumHodnotenia on every save; the default is DateTime.Today taken once when
		/// the property is registered.
		/// </summary>
		public static readonly DependencyProperty DatumBonitacieProperty =
		DependencyProperty.Register(nameof(DatumBonitacie), typeof(DateTime), typeof(BonitaciaJarky),
			new FrameworkPropertyMetadata(DateTime.Today));

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// CallerMemberName fills in the calling property's name, so setters can call this without
		/// arguments.
		/// </summary>
		protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		public BonitaciaJarky()
		{
			SaveOnDataContextChange = true;
			InitializeComponent();
		}
		/// <summary>
		/// Marks the keystroke handled, which drops it, when the typed text holds any non-digit, so
		/// "7" gets through but "-" or "7a" do not.
		/// </summary>
		private void NumericTextBoxTextChanged(object sender, TextCompositionEventArgs e)
		{
			e.Handled = new Regex("[^0-9]").IsMatch(e.Text);
		}

		/// <summary>
		/// Pasting is allowed only for string data made wholly of digits; an empty string fails
		/// "^[0-9]+$" and is cancelled, as is any data that is not text.
		/// </summary>
		private void NumericTextBoxPasting(object sender, DataObjectPastingEventArgs e)
		{
			if (e.DataObject.GetDataPresent(typeof(string)))
			{
				string text = (string)e.DataObject.GetData(typeof(string));
				if (!new Regex("^[0-9]+$").IsMatch(text))
				{
					e.CancelCommand();
				}
			}
			else
			{
				e.CancelCommand();
			}
		}

		/// <summary>
		/// PageUp/PageDown are forwarded without setting Handled, so the key keeps routing after
		/// the host is told.
		/// </summary>
		private void UserControl_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Prior || e.Key == Key.Next)
			{
				NavigationKeyDown?.Invoke(this, e);
			}
		}

		public object CurrentContent
		{
			get { return currentContent; }
			set
			{
				currentContent = value;
				OnPropertyChanged();
			}
		}

		public string NazovChovu
		{
			get => nazovChovu;
			private set { nazovChovu = value; OnPropertyChanged(); }
		}
		public bool IsCista
		{
			get => isCista;
			set { isCista = value; OnPropertyChanged(); }
		}
		public bool IsSlovenskaDojna { get; set; }
		public bool IsQuessantska
		{
			get => isQuessantska;
			set { isQuessantska = value; OnPropertyChanged(); }
		}
		public string HOHODN
		{
			get { return hohodn; }
			private set { hohodn = value; OnPropertyChanged(); }
		}
		public string MLHODN
		{
			get { return mlhodn; }
			private set { mlhodn = value; OnPropertyChanged(); }
		}
		public string MLHVIEZ
		{
			get { return mlhviez; }
			private set { mlhviez = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Sums the PodielKrvi shares of the breed slots whose KodPlemena is in the list; a slot is
		/// looked at only while the Has…Plemeno flags of the slots before it hold. Example: slot 1
		/// "M" at 50 and slot 2 "AM" at 37.5 give 87.5, while slot 2 "C" would give 50.
		/// </summary>
		private double CistPer1
		{
			get
			{
				double percentage = 0;

				string[] plemena = new string[]
				{
					"M","AM","FM","SM","KM"
				};

				percentage += plemena.Contains(plemeno.SC_Plemena1.KodPlemena) ? plemeno.PodielKrvi.PercentualnyPodiel1 : 0;

				if (plemeno.HasSecondaryPlemeno)
				{
					percentage += plemena.Contains(plemeno.SC_Plemena2.KodPlemena) ? plemeno.PodielKrvi.PercentualnyPodiel2 : 0;

					if (plemeno.HasTertiaryPlemeno)
					{
						percentage += plemena.Contains(plemeno.SC_Plemena3.KodPlemena) ? plemeno.PodielKrvi.PercentualnyPodiel3 : 0;

						if (plemeno.HasQuaternaryPlemeno)
						{
							percentage += plemena.Contains(plemeno.SC_Plemena4.KodPlemena) ? plemeno.PodielKrvi.PercentualnyPodiel4 : 0;
						}
					}
				}

				return percentage;
			}
		}
		/// <summary>
		/// Same walk as CistPer1 with the codes ZV, ZU and V; both feed the 87.5 threshold for
		/// IsCista.
		/// </summary>
		private double CistPer2
		{
			get
			{
				double percentage = 0;

				// ZV, ZU, V
				string[] plemena = new string[]
				{
					"ZV","ZU","V"
				};

				percentage += plemena.Contains(plemeno.SC_Plemena1.KodPlemena) ? plemeno.PodielKrvi.PercentualnyPodiel1 : 0;

				if (plemeno.HasSecondaryPlemeno)
				{
					percentage += plemena.Contains(plemeno.SC_Plemena2.KodPlemena) ? plemeno.PodielKrvi.PercentualnyPodiel2 : 0;

					if (plemeno.HasTertiaryPlemeno)
					{
						percentage += plemena.Contains(plemeno.SC_Plemena3.KodPlemena) ? plemeno.PodielKrvi.PercentualnyPodiel3 : 0;

						if (plemeno.HasQuaternaryPlemeno)
						{
							percentage += plemena.Contains(plemeno.SC_Plemena4.KodPlemena) ? plemeno.PodielKrvi.PercentualnyPodiel4 : 0;
						}
					}
				}

				return percentage;
			}
		}

		/// <summary>
		/// Sum of six Body fields, worked out anew on every read; it is 0 when no Ovca or no Body
		/// is bound, and the view only refreshes it when BodyChanged or OvcaPropertyChanged raises
		/// PropertyChanged for it.
		/// </summary>
		public int PriebezneBody
		{
			get
			{
				var ovca = this.DataContext as Ovca;

				int body = 0;
				if (ovca != null && ovca.Body != null)
				{
					body = ovca.Body.BPOVOD + ovca.Body.BVU + ovca.Body.BVLNA + ovca.Body.BEXTER + ovca.Body.BOSVAL + ovca.Body.BMLUZMA;
				}

				return body;
			}
		}
		/// <summary>
		/// Classes from the running total, first match wins: 85 and up "ER", 70 "EA", 55 "EB", 40
		/// "I", 25 "II", below that null. Example: 72 gives "EA" and 24 gives null; IsVyradena
		/// overrides everything with "X".
		/// </summary>
		public string PriebeznaTrieda
		{
			get
			{
				if (IsVyradena) return "X";

				double body = PriebezneBody;
				if (body >= 85) return "ER";
				if (body >= 70) return "EA";
				if (body >= 55) return "EB";
				if (body >= 40) return "I";
				if (body >= 25) return "II";
				return null;
			}
		}
		/// <summary>
		/// True from 101 points on; exactly 100 is still allowed.
		/// </summary>
		public bool HasTooManyPoints
		{
			get => PriebezneBody > 100;
		}

		/// <summary>
		/// Purebred Valaska needs Sortiment plus text in both the podsada and pesik boxes, read
		/// from the TextBoxes rather than the record; any other breed needs only Sortiment. The
		/// breed checked is the one in the plemeno field, which in UserControl_DataContextChanged
		/// is still the old record's.
		/// </summary>
		public bool HasErrors(Ovca ovca)
		{
			if (plemeno.IsValaska && IsCista)
			{
				return string.IsNullOrEmpty(ovca.Sortiment)
					|| string.IsNullOrEmpty(podsadaTextBox.Text)
					|| string.IsNullOrEmpty(pesikTextBox.Text);
			}
			else
			{
				return string.IsNullOrEmpty(ovca.Sortiment);
			}
		}
		public UzitkoveZameranie Zameranie
		{
			get { return uzitkoveZameranie; }
			set { uzitkoveZameranie = value; OnPropertyChanged(); }
		}
		/// <summary>
		/// Plain flag with no change notification; only the automatic saves read it.
		/// </summary>
		public bool SaveOnDataContextChange
		{
			get => saveOnDataContextChange;
			set => saveOnDataContextChange = value;
		}
		public DateTime DatumBonitacie
		{
			get => (DateTime)GetValue(DatumBonitacieProperty);
			set => SetValue(DatumBonitacieProperty, value);
		}
		public bool CanBeVyradena
		{
			get => (bool)GetValue(CanBeVyradenaProperty);
			set => SetValue(CanBeVyradenaProperty, value);
		}
		public static readonly DependencyProperty CanBeVyradenaProperty =
		DependencyProperty.Register(nameof(CanBeVyradena), typeof(bool), typeof(BonitaciaJarky), new FrameworkPropertyMetadata(false));
		/// <summary>
		/// Setting this also marks the record dirty and refreshes PriebeznaTrieda, because the
		/// class depends on it.
		/// </summary>
		public bool IsVyradena
		{
			get => isVyradena;
			set { isVyradena = value; ovcaPropertiesChanged = true; OnPropertyChanged(); OnPropertyChanged(nameof(PriebeznaTrieda)); }
		}

		/// <summary>
		/// An ancestor counts as known when it is present and the two characters at index 1 of its
		/// KROKR are not "99"; a missing ancestor yields null through ?. and counts as unknown.
		/// Example: KROKR "X12…" gives "12" (known), "199…" gives "99" (unknown).
		/// </summary>
		private string GetKODPK(Ovca ovca)
		{
			// 99
			string[] invalidValues = new string[]
			{
					null,
					"99",
			};

			// The A codes go to purebreds that are not IsSlovenskaDojna and the B codes to all
			// others; within each, 1 means all six parents and grandparents are known, 2 means
			// both parents are, and 3 is anything less.
			if (IsCista && !IsSlovenskaDojna)
			{
				if (!invalidValues.Contains(ovca.Matka.Value?.KROKR.Substring(1, 2))
						&& !invalidValues.Contains(ovca.Otec.Value?.KROKR.Substring(1, 2))
						&& !invalidValues.Contains(ovca.OtecOtca.Value?.KROKR.Substring(1, 2))
						&& !invalidValues.Contains(ovca.MatkaOtca.Value?.KROKR.Substring(1, 2))
						&& !invalidValues.Contains(ovca.OtecMatky.Value?.KROKR.Substring(1, 2))
						&& !invalidValues.Contains(ovca.MatkaMatky.Value?.KROKR.Substring(1, 2))
					)
				{
					return "A1";
				}

				if (!invalidValues.Contains(ovca.Matka.Value?.KROKR.Substring(1, 2))
						&& !invalidValues.Contains(ovca.Otec.Value?.KROKR.Substring(1, 2))
					)
				{
					return "A2";
				}

				return "A3";
			}
			else
			{
				if (!invalidValues.Contains(ovca.Matka.Value?.KROKR.Substring(1, 2))
						&& !invalidValues.Contains(ovca.Otec.Value?.KROKR.Substring(1, 2))
						&& !invalidValues.Contains(ovca.OtecOtca.Value?.KROKR.Substring(1, 2))
						&& !invalidValues.Contains(ovca.MatkaOtca.Value?.KROKR.Substring(1, 2))
						&& !invalidValues.Contains(ovca.OtecMatky.Value?.KROKR.Substring(1, 2))
						&& !invalidValues.Contains(ovca.MatkaMatky.Value?.KROKR.Substring(1, 2))
					)
				{
					return "B1";
				}

				if (!invalidValues.Contains(ovca.Matka.Value?.KROKR.Substring(1, 2))
						&& !invalidValues.Contains(ovca.Otec.Value?.KROKR.Substring(1, 2))
					)
				{
					return "B2";
				}

				return "B3";
			}
		}

		/// <summary>
		/// BVLS, BDEFEKT and BVLCH feed the wool label, whose binding is refreshed by hand here;
		/// every Body change also refreshes the total and class and stamps CasZmeny on the owning
		/// Ovca.
		/// </summary>
		private void BodyChanged(object sender, PropertyChangedEventArgs e)
		{
			var propName = e.PropertyName;

			if (propName == nameof(Body.BVLS) ||
					propName == nameof(Body.BDEFEKT) ||
					propName == nameof(Body.BVLCH))
			{
				BodyVlnaLabel.GetBindingExpression(ContentProperty).UpdateTarget();
			}

			OnPropertyChanged(nameof(PriebeznaTrieda));
			OnPropertyChanged(nameof(PriebezneBody));
			(sender as Body).Ovca.CasZmeny = DateTime.Now;
		}
		/// <summary>
		/// A Sortiment edit rewrites Body.BVLS; the new value reaches the totals through
		/// BodyChanged when Body reports it. Any property change marks the record dirty.
		/// </summary>
		private void OvcaPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			var propName = e.PropertyName;
			switch (propName)
			{
				case nameof(Ovca.Sortiment):
					{
						var ovca = sender as Ovca;
						if (IsCista)
						{
							// Purebred table: each breed code has a best set and a second set of
							// sortiment codes, and any other sortiment gives 0. A breed code not
							// listed leaves BVLS as it was. Example: "C" with "BC" gives 3, "M"
							// with "A" gives 5.
							switch (plemeno.KodPlemena_1)
							{
								case "C":
									if (ovca.Sortiment.Equals("C") || ovca.Sortiment.Equals("CD")) { ovca.Body.BVLS = 5; }
									else if (ovca.Sortiment.Equals("BC")) { ovca.Body.BVLS = 3; }
									else ovca.Body.BVLS = 0; break;

								case "ZV":
									if (ovca.Sortiment.Equals("D") || ovca.Sortiment.Equals("DE")) { ovca.Body.BVLS = 5; }
									else if (ovca.Sortiment.Equals("CD")) { ovca.Body.BVLS = 3; }
									else ovca.Body.BVLS = 0; break;

								case "IF":
									if (ovca.Sortiment.Equals("2A") || ovca.Sortiment.Equals("2AA") || ovca.Sortiment.Equals("A")) { ovca.Body.BVLS = 3; }
									else if (ovca.Sortiment.Equals("AB") || ovca.Sortiment.Equals("B")) { ovca.Body.BVLS = 2; }
									else ovca.Body.BVLS = 0; break;

								case "BE":
									if (ovca.Sortiment.Equals("B")) { ovca.Body.BVLS = 3; }
									else if (ovca.Sortiment.Equals("AB") || ovca.Sortiment.Equals("BC")) { ovca.Body.BVLS = 2; }
									else ovca.Body.BVLS = 0; break;

								case "SF":
									if (ovca.Sortiment.Equals("BC")) { ovca.Body.BVLS = 3; }
									else if (ovca.Sortiment.Equals("B") || ovca.Sortiment.Equals("C")) { ovca.Body.BVLS = 2; }
									else ovca.Body.BVLS = 0; break;

								case "LC":
									if (ovca.Sortiment.Equals("AB") || ovca.Sortiment.Equals("B")) { ovca.Body.BVLS = 3; }
									else if (ovca.Sortiment.Equals("BC") || ovca.Sortiment.Equals("A")) { ovca.Body.BVLS = 2; }
									else ovca.Body.BVLS = 0; break;

								case "SD":
									if (ovca.Sortiment.Equals("B") || ovca.Sortiment.Equals("BC") ||
											ovca.Sortiment.Equals("C") || ovca.Sortiment.Equals("CD")) { ovca.Body.BVLS = 3; }
									else if (ovca.Sortiment.Equals("AB") || ovca.Sortiment.Equals("D")) { ovca.Body.BVLS = 2; }
									else ovca.Body.BVLS = 0; break;

								case "M":
								case "AM":
								case "FM":
									if (ovca.Sortiment.Equals("2A") || ovca.Sortiment.Equals("2AA") || ovca.Sortiment.Equals("A")) { ovca.Body.BVLS = 5; }
									else if (ovca.Sortiment.Equals("AB") || ovca.Sortiment.Equals("B")) { ovca.Body.BVLS = 3; }
									else ovca.Body.BVLS = 0; break;

								case "BG":
									if (ovca.Sortiment.Equals("BC") || ovca.Sortiment.Equals("C") || ovca.Sortiment.Equals("CD")) { ovca.Body.BVLS = 5; }
									else if (ovca.Sortiment.Equals("B") || ovca.Sortiment.Equals("D")) { ovca.Body.BVLS = 3; }
									else ovca.Body.BVLS = 0; break;

								case "RM":
									if (ovca.Sortiment.Equals("C") || ovca.Sortiment.Equals("CD")) { ovca.Body.BVLS = 5; }
									else if (ovca.Sortiment.Equals("BC") || ovca.Sortiment.Equals("D")) { ovca.Body.BVLS = 3; }
									else ovca.Body.BVLS = 0; break;

								case "NC":
									if (ovca.Sortiment.Equals("BC") || ovca.Sortiment.Equals("C")) { ovca.Body.BVLS = 5; }
									else if (ovca.Sortiment.Equals("B") || ovca.Sortiment.Equals("CD")) { ovca.Body.BVLS = 3; }
									else ovca.Body.BVLS = 0; break;

								case "VR":
									if (ovca.Sortiment.Equals("E") || ovca.Sortiment.Equals("EF") || ovca.Sortiment.Equals("F")) { ovca.Body.BVLS = 5; }
									else if (ovca.Sortiment.Equals("D") || ovca.Sortiment.Equals("DE") || ovca.Sortiment.Equals("E")) { ovca.Body.BVLS = 3; }
									else ovca.Body.BVLS = 0; break;

								case "OD":
								case "CF":
								case "ZW":
									if (ovca.Sortiment.Equals("BC") || ovca.Sortiment.Equals("C")) { ovca.Body.BVLS = 3; }
									else if (ovca.Sortiment.Equals("B") || ovca.Sortiment.Equals("CD")) { ovca.Body.BVLS = 2; }
									else ovca.Body.BVLS = 0; break;

								case "CH":
									if (ovca.Sortiment.Equals("B")) { ovca.Body.BVLS = 3; }
									else if (ovca.Sortiment.Equals("AB") || ovca.Sortiment.Equals("BC")) { ovca.Body.BVLS = 2; }
									else ovca.Body.BVLS = 0; break;

								case "T":
									if (ovca.Sortiment.Equals("BC") || ovca.Sortiment.Equals("C")) { ovca.Body.BVLS = 3; }
									else if (ovca.Sortiment.Equals("B") || ovca.Sortiment.Equals("CD")) { ovca.Body.BVLS = 2; }
									else ovca.Body.BVLS = 0; break;

								case "BM":
									if (ovca.Sortiment.Equals("B") || ovca.Sortiment.Equals("BC")) { ovca.Body.BVLS = 3; }
									else if (ovca.Sortiment.Equals("AB") || ovca.Sortiment.Equals("C")) { ovca.Body.BVLS = 2; }
									else ovca.Body.BVLS = 0; break;

								case "BA":
									if (ovca.Sortiment.Equals("B")) { ovca.Body.BVLS = 3; }
									else if (ovca.Sortiment.Equals("AB") || ovca.Sortiment.Equals("BC")) { ovca.Body.BVLS = 2; }
									else ovca.Body.BVLS = 0; break;

								case "VF":
									if (ovca.Sortiment.Equals("C") || ovca.Sortiment.Equals("CD")) { ovca.Body.BVLS = 3; }
									else if (ovca.Sortiment.Equals("BC") || ovca.Sortiment.Equals("D")) { ovca.Body.BVLS = 2; }
									else ovca.Body.BVLS = 0; break;

								case "AF":
									if (ovca.Sortiment.Equals("CD") || ovca.Sortiment.Equals("D")) { ovca.Body.BVLS = 3; }
									else if (ovca.Sortiment.Equals("C") || ovca.Sortiment.Equals("DE")) { ovca.Body.BVLS = 2; }
									else ovca.Body.BVLS = 0; break;

								// Q and J score on a larger scale, 15 and 10, than the other
								// breeds' 5/3 or 3/2.
								case "Q":
									if (ovca.Sortiment.Equals("AB") || ovca.Sortiment.Equals("B")) { ovca.Body.BVLS = 15; }
									else if (ovca.Sortiment.Equals("BC") || ovca.Sortiment.Equals("A")) { ovca.Body.BVLS = 10; }
									else ovca.Body.BVLS = 0; break;

								case "J":
									if (ovca.Sortiment.Equals("C") || ovca.Sortiment.Equals("CD")) { ovca.Body.BVLS = 15; }
									else if (ovca.Sortiment.Equals("BC") || ovca.Sortiment.Equals("D")) { ovca.Body.BVLS = 10; }
									else ovca.Body.BVLS = 0; break;

								// V has three tiers: "E" 20, "DE" or "EF" 15, "D" or "F" 5.
								case "V":
									if (ovca.Sortiment.Equals("E")) { ovca.Body.BVLS = 20; }
									else if (ovca.Sortiment.Equals("DE") || ovca.Sortiment.Equals("EF")) { ovca.Body.BVLS = 15; }
									else if (ovca.Sortiment.Equals("D") || ovca.Sortiment.Equals("F")) { ovca.Body.BVLS = 5; }
									else ovca.Body.BVLS = 0; break;
							}
						}
						else
						{
							// For crossbreds, four groups are tried in order and the first match
							// wins. A group needs its breed among the first three and then either
							// its three-breed mix or no third breed with Kod above 1. When no group
							// matches, BVLS keeps its value.
							if ((
								plemeno.Contains(3, "C")
									&& (
										(plemeno.SC_Plemena1?.KodPlemena == "C" || plemeno.SC_Plemena1?.KodPlemena == "LC" || plemeno.SC_Plemena1?.KodPlemena == "VF")
										&& (plemeno.SC_Plemena2?.KodPlemena == "C" || plemeno.SC_Plemena2?.KodPlemena == "LC" || plemeno.SC_Plemena2?.KodPlemena == "VF")
										&& (plemeno.SC_Plemena3?.KodPlemena == "LC" || plemeno.SC_Plemena3?.KodPlemena == "VF")
										|| (string.IsNullOrEmpty(plemeno.SC_Plemena3?.KodPlemena) && int.Parse(plemeno.PodielKrvi.Kod) > 1)
									))
							)
							{
								// Example: a C group crossbred with Sortiment "CD" gets 5, with
								// "D" gets 3, with "A" gets 0.
								if (ovca.Sortiment.Equals("BC") || ovca.Sortiment.Equals("C") || ovca.Sortiment.Equals("CD")) { ovca.Body.BVLS = 5; }
								else if (ovca.Sortiment.Equals("B") || ovca.Sortiment.Equals("D")) { ovca.Body.BVLS = 3; }
								else ovca.Body.BVLS = 0;
							}
							else if ((
								plemeno.Contains(3, "ZV")
									&& (
										(plemeno.SC_Plemena1?.KodPlemena == "ZV" || plemeno.SC_Plemena1?.KodPlemena == "LC" || plemeno.SC_Plemena1?.KodPlemena == "VF")
										&& (plemeno.SC_Plemena2?.KodPlemena == "ZV" || plemeno.SC_Plemena2?.KodPlemena == "LC" || plemeno.SC_Plemena2?.KodPlemena == "VF")
										&& (plemeno.SC_Plemena3?.KodPlemena == "LC" || plemeno.SC_Plemena3?.KodPlemena == "VF")
										|| (string.IsNullOrEmpty(plemeno.SC_Plemena3?.KodPlemena) && int.Parse(plemeno.PodielKrvi.Kod) > 1)
									))
							)
							{
								if (ovca.Sortiment.Equals("BC") || ovca.Sortiment.Equals("C") || ovca.Sortiment.Equals("CD") || ovca.Sortiment.Equals("D")) { ovca.Body.BVLS = 5; }
								else if (ovca.Sortiment.Equals("B") || ovca.Sortiment.Equals("DE")) { ovca.Body.BVLS = 3; }
								else ovca.Body.BVLS = 0;
							}
							else if ((
								plemeno.Contains(3, "M")
									&& (
										(plemeno.SC_Plemena1?.KodPlemena == "M" || plemeno.SC_Plemena1?.KodPlemena == "LC" || plemeno.SC_Plemena1?.KodPlemena == "VF")
										&& (plemeno.SC_Plemena2?.KodPlemena == "M" || plemeno.SC_Plemena2?.KodPlemena == "LC" || plemeno.SC_Plemena2?.KodPlemena == "VF")
										&& (plemeno.SC_Plemena3?.KodPlemena == "LC" || plemeno.SC_Plemena3?.KodPlemena == "VF")
										|| (string.IsNullOrEmpty(plemeno.SC_Plemena3?.KodPlemena) && int.Parse(plemeno.PodielKrvi.Kod) > 1)
									))
							)
							{
								if (ovca.Sortiment.Equals("AB") || ovca.Sortiment.Equals("A") || ovca.Sortiment.Equals("B") ||
										ovca.Sortiment.Equals("BC") || ovca.Sortiment.Equals("C")) { ovca.Body.BVLS = 5; }
								else if (ovca.Sortiment.Equals("2A") ||
										ovca.Sortiment.Equals("CD")) { ovca.Body.BVLS = 3; }
								else ovca.Body.BVLS = 0;
							}
							else if ((
								plemeno.Contains(3, "M") && plemeno.Contains(3, "IF") && (
									(plemeno.SC_Plemena1?.KodPlemena == "M" || plemeno.SC_Plemena1?.KodPlemena == "IF" || plemeno.SC_Plemena1?.KodPlemena == "LC") &&
									(plemeno.SC_Plemena2?.KodPlemena == "M" || plemeno.SC_Plemena2?.KodPlemena == "IF" || plemeno.SC_Plemena2?.KodPlemena == "LC") &&
									(plemeno.SC_Plemena3?.KodPlemena == "LC" || plemeno.SC_Plemena3?.KodPlemena == "IF")
									|| (string.IsNullOrEmpty(plemeno.SC_Plemena3?.KodPlemena) && int.Parse(plemeno.PodielKrvi.Kod) > 1)
								))
							)
							{
								if (ovca.Sortiment.Equals("AB") || ovca.Sortiment.Equals("A") || ovca.Sortiment.Equals("B")) { ovca.Body.BVLS = 5; }
								else if (ovca.Sortiment.Equals("2A") || ovca.Sortiment.Equals("AA") ||
										ovca.Sortiment.Equals("BC")) { ovca.Body.BVLS = 3; }
								else ovca.Body.BVLS = 0;
							}
						}
						break;
					}
				// The podsada/pesik lengths feed the PodielPoPeRun share, the PP points and the
				// wool label, so those bindings are refreshed by hand before the total and class.
				case nameof(Ovca.DLVLPO):
				case nameof(Ovca.DLVLPE):
					PodielPoPeRun.GetBindingExpression(Run.TextProperty).UpdateTarget();
					BodyPPTextBlock.GetBindingExpression(TextBlock.TextProperty).UpdateTarget();
					BodyVlnaLabel.GetBindingExpression(ContentProperty).UpdateTarget();
					OnPropertyChanged(nameof(PriebezneBody));
					OnPropertyChanged(nameof(PriebeznaTrieda));
					break;
			}
			// Set for every reported property, not only those handled above.
			ovcaPropertiesChanged = true;
		}

		/// <summary>
		/// Saves the outgoing record if needed, moves the event subscriptions to the incoming one,
		/// then sets up breed-specific lists and the herd name.
		/// </summary>
		private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// Evaluated before IsVyradena and plemeno are switched, so both still describe the old
			// record; a record flagged IsVyradena is saved even when HasErrors would fail.
			if (SaveOnDataContextChange && ovcaPropertiesChanged && (
					IsVyradena ||
					(e.OldValue != null && !HasErrors(e.OldValue as Ovca)) || (e.NewValue == null && !HasErrors(e.OldValue as Ovca))))
			{
				SaveChanges(e.OldValue as Ovca);
			}

			// The previous record is let go, so its later changes no longer reach this panel.
			if (e.OldValue != null)
			{
				(e.OldValue as Ovca).PropertyChanged -= OvcaPropertyChanged;
				(e.OldValue as Ovca).Body.PropertyChanged -= BodyChanged;
			}

			// Everything below applies only when a record is bound; with a null NewValue the panel
			// keeps its previous lists and labels.
			if (e.NewValue != null)
			{
				// Focus sortiment
				sortimentTextBox.Focus();

				var newDataContext = (Ovca)e.NewValue;
				// The IsVyradena setter marks the record dirty, so the flag must be cleared after
				// it; in the reverse order every newly bound record would count as changed.
				IsVyradena = newDataContext.IsVyradena;
				ovcaPropertiesChanged = false;

				newDataContext.PropertyChanged += OvcaPropertyChanged;
				newDataContext.Body.PropertyChanged += BodyChanged;

				// plemeno must be set before IsCista is computed, because CistPer1 and CistPer2
				// read it.
				plemeno = newDataContext.Plemeno;
				IsSlovenskaDojna = plemeno.IsSlovenskaDojna;

				Zameranie = (UzitkoveZameranie)plemeno.SC_Plemena1.UzitkoveZameranie.Value;

				// Purebred if PodielKrvi says so, or if Kod is above 1 and one code group carries
				// at least 87.5%. Example: Kod "2" with M 50 and AM 37.5 reaches 87.5 and counts
				// as purebred.
				IsCista = plemeno.PodielKrvi.IsCista || (int.Parse(plemeno.PodielKrvi.Kod) > 1 && (CistPer1 >= 87.5 || CistPer2 >= 87.5));

				// ZAUJMOVE sets lists only for IsQuessantska; other ZAUJMOVE records and any other
				// Zameranie keep whatever lists the combo boxes already had.
				switch (Zameranie)
				{
					case UzitkoveZameranie.KOMBINOVANE:
					case UzitkoveZameranie.PLODNE:
						if (plemeno.IsValaska && IsCista)
						{
							bodySortimentVlny.ItemsSource = sortimentPovodnaValaska;
							bodyCharakterVlny.ItemsSource = charakterPovodnaValaska;
							bodyExterier.ItemsSource = exterierValaskaPlodne;
						}
						else
						{
							bodySortimentVlny.ItemsSource = charSortKombinovanePlodne;
							bodyCharakterVlny.ItemsSource = charSortKombinovanePlodne;

							if (Zameranie == UzitkoveZameranie.PLODNE)
							{
								bodyExterier.ItemsSource = exterierValaskaPlodne;
							}
							else
							{
								bodyExterier.ItemsSource = exterierVelkeMalePopulacie;
							}
						}

						break;

					case UzitkoveZameranie.MASOVE:
					case UzitkoveZameranie.DOJNE:
						bodySortimentVlny.ItemsSource = sortimentMasoveDojne;
						bodyCharakterVlny.ItemsSource = charakterMasoveDojne;
						bodyExterier.ItemsSource = exterierVelkeMalePopulacie;
						break;

					case UzitkoveZameranie.ZAUJMOVE:
						if (newDataContext.IsQuessantska)
						{
							bodySortimentVlny.ItemsSource = sortimentZaujmove;
							bodyCharakterVlny.ItemsSource = charakterZaujmove;
							bodyExterier.ItemsSource = exterierQuessantska;
						}
						break;
				}

				// Looks for the herd entry matching KrOkr, PODNIK and CHOV with ZRUS unset; no
				// match leaves NazovChovu null, and more than one match makes SingleOrDefault
				// throw InvalidOperationException.
				var chovDb = DatabaseUtils.Instance.Db.NM_MenStadOvs
					.SingleOrDefault(x => x.KrOkr == newDataContext.KrajOkres && x.PODNIK == newDataContext.Podnik && x.CHOV == newDataContext.Stado && x.ZRUS == null);
				NazovChovu = chovDb?.NAZOV;

				// Refreshes the total and class for the newly bound record's Body.
				OnPropertyChanged(nameof(PriebeznaTrieda));
				OnPropertyChanged(nameof(PriebezneBody));
			}
		}

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			// Focus sortiment
			sortimentTextBox.Focus();
		}
		/// <summary>
		/// Enter moves on only once the record has a Sortiment; it is marked handled either way, so
		/// it never goes further.
		/// </summary>
		private void SortimentTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Return && !string.IsNullOrEmpty((this.DataContext as Ovca).Sortiment))
			{
				(Keyboard.FocusedElement as UIElement).MoveFocus(toNext);
				e.Handled = true;
			}
			else if (e.Key == Key.Return)
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Enter moves on only when the defekt box has no validation error.
		/// </summary>
		private void BodyDefekt_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Return && !Validation.GetHasError(bodyDefekt))
			{
				(Keyboard.FocusedElement as UIElement).MoveFocus(toNext);
				e.Handled = true;
			}
			else if (e.Key == Key.Return)
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// The exterior box is the last field: Enter with a selection is handed to the host as a
		/// synthesized PageDown (Key.Next), while Enter without a selection is left unhandled.
		/// </summary>
		private void BodyExterier_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Return && (sender as ComboBox).SelectedItem != null)
			{
				e.Handled = true;
				NavigationKeyDown?.Invoke(this, new KeyEventArgs(Keyboard.PrimaryDevice,
					Keyboard.PrimaryDevice.ActiveSource, 0, Key.Next));
			}
		}

		/// <summary>
		/// Wool combo boxes let Enter move on only once a value is selected.
		/// </summary>
		private void VlnaBodyComboBox_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Return && (sender as ComboBox).SelectedItem != null)
			{
				(Keyboard.FocusedElement as UIElement).MoveFocus(toNext);
				e.Handled = true;
			}
			else if (e.Key == Key.Return)
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Enter moves on only when the osvalenie box has no validation error.
		/// </summary>
		private void OsvalenieTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Return && !Validation.GetHasError(osvalenieTextBox))
			{
				(Keyboard.FocusedElement as UIElement).MoveFocus(toNext);
				e.Handled = true;
			}
			else if (e.Key == Key.Return)
			{
				e.Handled = true;
			}
		}

		private void PesikTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			// Enter moves on only once the record's DLVLPE is set.
			if (e.Key == Key.Return && (this.DataContext as Ovca).DLVLPE != null)
			{
				(Keyboard.FocusedElement as UIElement).MoveFocus(toNext);
				e.Handled = true;
			}
			else if (e.Key == Key.Return)
			{
				e.Handled = true;
			}
		}
		private void PodsadaTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			// Enter moves on only once the record's DLVLPO is set.
			if (e.Key == Key.Return && (this.DataContext as Ovca).DLVLPO != null)
			{
				(Keyboard.FocusedElement as UIElement).MoveFocus(toNext);
				e.Handled = true;
			}
			else if (e.Key == Key.Return)
			{
				e.Handled = true;
			}
		}

		private void UserControl_Unloaded(object sender, RoutedEventArgs e)
		{
			// Same automatic save as on a record switch, but here a record flagged IsVyradena that
			// fails HasErrors is not saved.
			if (SaveOnDataContextChange && ovcaPropertiesChanged && this.DataContext != null && !HasErrors(this.DataContext as Ovca))
			{
				SaveChanges(this.DataContext as Ovca);
			}
		}

		/// <summary>
		/// Saves whenever HasErrors passes, whatever the dirty flag or SaveOnDataContextChange, and
		/// reports the result in a message box.
		/// </summary>
		private void SaveChangesClicked(object sender, RoutedEventArgs e)
		{
			if (!HasErrors(this.DataContext as Ovca))
			{
				SaveChanges(this.DataContext as Ovca);
				MessageBox.Show("Zmeny úspešne uložené", "Bonitácie", MessageBoxButton.OK, MessageBoxImage.Asterisk);
			}
			else
			{
				MessageBox.Show("Zmeny neboli uložené, chýba sortiment alebo dĺžka podsady či pesíka", "Bonitácie", MessageBoxButton.OK, MessageBoxImage.Hand);
			}
		}

		/// <summary>
		/// Fills in the book code, date, class and Predvedena on the given record, then commits
		/// through the shared DatabaseUtils instance.
		/// </summary>
		private void SaveChanges(Ovca dataContext)
		{
			dataContext.KodPlemennejKnihy = GetKODPK(dataContext);
			dataContext.DatumHodnotenia = DatumBonitacie;
			// The class comes from this panel's IsVyradena, not from the record, so it must
			// already reflect the record being saved.
			dataContext.Trieda = IsVyradena ? "X" : Body.GetTrieda(dataContext);
			dataContext.Predvedena = true;
			DatabaseUtils.Instance.SubmitChanges();
		}
	}
}
