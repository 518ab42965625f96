/*
 * Maps the herd book's dbo.SM_APOTOMOK table as a LINQ to SQL entity with one property per column.
 * Every setter compares against the stored value and, only when it differs, raises
 * PropertyChanging, stores it, then raises PropertyChanged with the column's name, so change
 * tracking sees each edit. Beside the columns, read-only members derive values from single
 * columns: IsValaska and Plemena from PLEM, HasHodnotenie from TRIED, and UserFriendlyPohlavie
 * from POHL together with DATNAR. Through IPKOvca the same row also offers POHL parsed into
 * Pohlavie. RokNar is filled by the database and read back after saves.
 */
using System;
using System.ComponentModel;
using System.Data.Linq.Mapping;
using DradaLix;

namespace DradaLix.db
{
		/// <summary>
		/// The second young-animal table of the herd book, laid out as SM_POTOMOK. It is keyed by
		/// KROKR, PODNIK, STADO and JEDCIS together.
		/// </summary>
		[Table(Name="dbo.SM_APOTOMOK")]
		public class SM_APOTOMOK : INotifyPropertyChanging, INotifyPropertyChanged, IPKPotomok, IPKOvca
		{
			/// <summary>
			/// Backing field for KROKR; because the Column attribute names it as Storage, LINQ to
			/// SQL writes loaded values straight into it without calling the setter or raising
			/// events.
			/// </summary>
			private string _KROKR;
			
			private string _PODNIK;
			
			private string _STADO;
			
			private string _LUC;
			
			private string _PUC;
			
			private string _JEDCIS;
			
			private string _ZVSTAT;
			
			private string _JCCEHZ;
			
			private string _PLEM;
			
			private string _GENOTYP;
			
			private string _RIZ_SKUP;
			
			private System.Nullable<System.DateTime> _DATNAR;
			
			private string _SORTIM;
			
			private System.Nullable<int> _KATCIS;
			
			private System.Nullable<System.DateTime> _DATNT;
			
			private string _PATERN;
			
			private string _KODPK;
			
			private string _OTCIS;
			
			private string _OTZVSTAT;
			
			private string _OTJCCEHZ;
			
			private string _MACIS;
			
			private string _MAZVSTAT;
			
			private string _MAJCCEHZ;
			
			private string _CISLIN;
			
			private System.Nullable<int> _BVLS;
			
			private System.Nullable<int> _BDEFEKT;
			
			private System.Nullable<int> _BVLNA;
			
			private System.Nullable<int> _BOSVAL;
			
			private System.Nullable<int> _BVLCH;
			
			private System.Nullable<int> _BPOVOD;
			
			private System.Nullable<int> _BEXTER;
			
			private System.Nullable<int> _BVU;
			
			private System.Nullable<int> _BMLUZMA;
			
			private System.Nullable<int> _BVLPP;
			
			private System.Nullable<int> _BCELKOM;
			
			private System.Nullable<double> _DLVLPO;
			
			private System.Nullable<double> _DLVLPE;
			
			private string _TRIED;
			
			private string _KODPLOD;
			
			private System.Nullable<double> _PHVELVRH;
			
			private System.Nullable<double> _PHMLIEKO;
			
			private System.Nullable<double> _PHHMODS;
			
			private string _HVPORVV;
			
			private string _HVPORML;
			
			private string _HVPORHO;
			
			private string _POHL;
			
			private System.Nullable<double> _MLD;
			
			private System.Nullable<double> _TUK;
			
			private System.Nullable<double> _MLLT_INDEX;
			
			private string _HVMLLT;
			
			private System.Nullable<int> _SURV;
			
			private System.Nullable<double> _KDPRIR;
			
			private System.Nullable<double> _PZIVHMOTNT;
			
			private string _HVPORPR;
			
			private string _Poznamka;
			
			private System.Nullable<int> _RokNar;

		/// <summary>
		/// True only when PLEM begins with "V" followed by a space; a null PLEM makes the
		/// null-conditional yield null, which is not equal to true, so the result is false.
		/// </summary>
		public bool IsValaska => this.PLEM?.StartsWith("V ") == true;

		/// <summary>
		/// False for null, empty or whitespace-only TRIED and for the single value "X"; any other
		/// text, such as "EA", counts as an assessment.
		/// </summary>
		public bool HasHodnotenie => !string.IsNullOrWhiteSpace(TRIED) && TRIED != "X";

		/// <summary>
		/// Padding to eight characters first keeps Substring from throwing on short values. For
		/// example, "V 00" becomes "V 00    " and is trimmed back to "V 00", while a ten-character
		/// "AB12345678" is cut to "AB123456". A null PLEM gives null.
		/// </summary>
		public string Plemena => PLEM?.PadRight(8).Substring(0, 8).TrimEnd();

		/// <summary>
		/// Only POHL "3" gets a label of its own; every other value, null included, falls to the
		/// description GetDescription returns for Pohlavie.Baranok.
		/// </summary>
		public string UserFriendlyPohlavie
		{
		    get
		    {
		        switch (POHL)
		        {
		            case "3":
		                // The birth year is compared with today's year, so the same row reads
		                // Jahnička during its birth year and Jarka from the next first of January
		                // on. A null DATNAR also gives Jarka.
		                if (DATNAR?.Year == DateTime.Today.Year)
		                    return "Jahnička";
		                return "Jarka";
                default:
						return Pohlavie.Baranok.GetDescription();
		        }

		    }
        }

		/// <summary>
		/// Enum.Parse accepts either a member name or a numeric string, so "3" yields the Pohlavie
		/// with value 3. It throws when POHL is null or matches no name.
		/// </summary>
		Pohlavie IPKOvca.POHL => (Pohlavie)Enum.Parse(typeof(Pohlavie), POHL);

		/// <summary>
		/// A single empty-name argument object is shared by every PropertyChanging raise of every
		/// instance.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
			/// <summary>
			/// A new row starts with every column null; the four key columns must be set before the
			/// row can be inserted.
			/// </summary>
			public SM_APOTOMOK()
			{
			}
			
			/// <summary>
			/// First of the four key columns, VarChar(3) and NOT NULL.
			/// </summary>
			[Column(Storage="_KROKR", DbType="VarChar(3) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
			public string KROKR
			{
				get
				{
					return this._KROKR;
				}
				set
				{
					if ((this._KROKR != value))
					{
						this.SendPropertyChanging();
						this._KROKR = value;
						this.SendPropertyChanged("KROKR");
					}
				}
			}
			
			[Column(Storage="_PODNIK", DbType="VarChar(3) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
			public string PODNIK
			{
				get
				{
					return this._PODNIK;
				}
				set
				{
					if ((this._PODNIK != value))
					{
						this.SendPropertyChanging();
						this._PODNIK = value;
						this.SendPropertyChanged("PODNIK");
					}
				}
			}
			
			[Column(Storage="_STADO", DbType="VarChar(3) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
			public string STADO
			{
				get
				{
					return this._STADO;
				}
				set
				{
					if ((this._STADO != value))
					{
						this.SendPropertyChanging();
						this._STADO = value;
						this.SendPropertyChanged("STADO");
					}
				}
			}
			
			[Column(Storage="_LUC", DbType="VarChar(5)")]
			public string LUC
			{
				get
				{
					return this._LUC;
				}
				set
				{
					if ((this._LUC != value))
					{
						this.SendPropertyChanging();
						this._LUC = value;
						this.SendPropertyChanged("LUC");
					}
				}
			}
			
			[Column(Storage="_PUC", DbType="VarChar(5)")]
			public string PUC
			{
				get
				{
					return this._PUC;
				}
				set
				{
					if ((this._PUC != value))
					{
						this.SendPropertyChanging();
						this._PUC = value;
						this.SendPropertyChanged("PUC");
					}
				}
			}
			
			/// <summary>
			/// Last key column, VarChar(8), as wide as OTCIS and MACIS. HerdBookExport builds it
			/// from a two-digit herd index and a six-digit sequence, so index 3 and sequence 12
			/// give "03000012".
			/// </summary>
			[Column(Storage="_JEDCIS", DbType="VarChar(8) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
			public string JEDCIS
			{
				get
				{
					return this._JEDCIS;
				}
				set
				{
					if ((this._JEDCIS != value))
					{
						this.SendPropertyChanging();
						this._JEDCIS = value;
						this.SendPropertyChanged("JEDCIS");
					}
				}
			}
			
			[Column(Storage="_ZVSTAT", DbType="VarChar(2)")]
			public string ZVSTAT
			{
				get
				{
					return this._ZVSTAT;
				}
				set
				{
					if ((this._ZVSTAT != value))
					{
						this.SendPropertyChanging();
						this._ZVSTAT = value;
						this.SendPropertyChanged("ZVSTAT");
					}
				}
			}
			
			/// <summary>
			/// HerdBookExport fills this twelve-character column as "SK", the herd index to four
			/// digits and the sequence to six, so index 3 and sequence 12 give "SK0003000012".
			/// </summary>
			[Column(Storage="_JCCEHZ", DbType="VarChar(12)")]
			public string JCCEHZ
			{
				get
				{
					return this._JCCEHZ;
				}
				set
				{
					if ((this._JCCEHZ != value))
					{
						this.SendPropertyChanging();
						this._JCCEHZ = value;
						this.SendPropertyChanged("JCCEHZ");
					}
				}
			}
			
			/// <summary>
			/// Ten characters wide, but Plemena keeps only the first eight and IsValaska reads only
			/// the first two.
			/// </summary>
			[Column(Storage="_PLEM", DbType="VarChar(10)")]
			public string PLEM
			{
				get
				{
					return this._PLEM;
				}
				set
				{
					if ((this._PLEM != value))
					{
						this.SendPropertyChanging();
						this._PLEM = value;
						this.SendPropertyChanged("PLEM");
					}
				}
			}
			
			[Column(Storage="_GENOTYP", DbType="VarChar(7)")]
			public string GENOTYP
			{
				get
				{
					return this._GENOTYP;
				}
				set
				{
					if ((this._GENOTYP != value))
					{
						this.SendPropertyChanging();
						this._GENOTYP = value;
						this.SendPropertyChanged("GENOTYP");
					}
				}
			}
			
			[Column(Storage="_RIZ_SKUP", DbType="VarChar(4)")]
			public string RIZ_SKUP
			{
				get
				{
					return this._RIZ_SKUP;
				}
				set
				{
					if ((this._RIZ_SKUP != value))
					{
						this.SendPropertyChanging();
						this._RIZ_SKUP = value;
						this.SendPropertyChanged("RIZ_SKUP");
					}
				}
			}
			
			/// <summary>
			/// The only column UserFriendlyPohlavie reads besides POHL; only its year matters
			/// there.
			/// </summary>
			[Column(Storage="_DATNAR", DbType="Date")]
			public System.Nullable<System.DateTime> DATNAR
			{
				get
				{
					return this._DATNAR;
				}
				set
				{
					if ((this._DATNAR != value))
					{
						this.SendPropertyChanging();
						this._DATNAR = value;
						this.SendPropertyChanged("DATNAR");
					}
				}
			}
			
			[Column(Storage="_SORTIM", DbType="VarChar(10)")]
			public string SORTIM
			{
				get
				{
					return this._SORTIM;
				}
				set
				{
					if ((this._SORTIM != value))
					{
						this.SendPropertyChanging();
						this._SORTIM = value;
						this.SendPropertyChanged("SORTIM");
					}
				}
			}
			
			[Column(Storage="_KATCIS", DbType="Int")]
			public System.Nullable<int> KATCIS
			{
				get
				{
					return this._KATCIS;
				}
				set
				{
					if ((this._KATCIS != value))
					{
						this.SendPropertyChanging();
						this._KATCIS = value;
						this.SendPropertyChanged("KATCIS");
					}
				}
			}
			
			/// <summary>
			/// HerdBookExport sets DATNT only for adults, so the young animals it writes to this
			/// table have it null.
			/// </summary>
			[Column(Storage="_DATNT", DbType="Date")]
			public System.Nullable<System.DateTime> DATNT
			{
				get
				{
					return this._DATNT;
				}
				set
				{
					if ((this._DATNT != value))
					{
						this.SendPropertyChanging();
						this._DATNT = value;
						this.SendPropertyChanged("DATNT");
					}
				}
			}
			
			[Column(Storage="_PATERN", DbType="VarChar(7)")]
			public string PATERN
			{
				get
				{
					return this._PATERN;
				}
				set
				{
					if ((this._PATERN != value))
					{
						this.SendPropertyChanging();
						this._PATERN = value;
						this.SendPropertyChanged("PATERN");
					}
				}
			}
			
			/// <summary>
			/// HerdBookExport writes an A or B followed by 1, 2 or 3, such as "A1". Young animals
			/// of herds whose STKU is neither "1" nor "2" get null.
			/// </summary>
			[Column(Storage="_KODPK", DbType="VarChar(2)")]
			public string KODPK
			{
				get
				{
					return this._KODPK;
				}
				set
				{
					if ((this._KODPK != value))
					{
						this.SendPropertyChanging();
						this._KODPK = value;
						this.SendPropertyChanged("KODPK");
					}
				}
			}
			
			/// <summary>
			/// For the young animals HerdBookExport writes, OTCIS and MACIS hold the JEDCIS of a
			/// ram and an ewe of the same herd, and OTJCCEHZ and MAJCCEHZ copy those parents'
			/// JCCEHZ.
			/// </summary>
			[Column(Storage="_OTCIS", DbType="VarChar(8)")]
			public string OTCIS
			{
				get
				{
					return this._OTCIS;
				}
				set
				{
					if ((this._OTCIS != value))
					{
						this.SendPropertyChanging();
						this._OTCIS = value;
						this.SendPropertyChanged("OTCIS");
					}
				}
			}
			
			[Column(Storage="_OTZVSTAT", DbType="VarChar(2)")]
			public string OTZVSTAT
			{
				get
				{
					return this._OTZVSTAT;
				}
				set
				{
					if ((this._OTZVSTAT != value))
					{
						this.SendPropertyChanging();
						this._OTZVSTAT = value;
						this.SendPropertyChanged("OTZVSTAT");
					}
				}
			}
			
			[Column(Storage="_OTJCCEHZ", DbType="VarChar(12)")]
			public string OTJCCEHZ
			{
				get
				{
					return this._OTJCCEHZ;
				}
				set
				{
					if ((this._OTJCCEHZ != value))
					{
						this.SendPropertyChanging();
						this._OTJCCEHZ = value;
						this.SendPropertyChanged("OTJCCEHZ");
					}
				}
			}
			
			[Column(Storage="_MACIS", DbType="VarChar(8)")]
			public string MACIS
			{
				get
				{
					return this._MACIS;
				}
				set
				{
					if ((this._MACIS != value))
					{
						this.SendPropertyChanging();
						this._MACIS = value;
						this.SendPropertyChanged("MACIS");
					}
				}
			}
			
			[Column(Storage="_MAZVSTAT", DbType="VarChar(2)")]
			public string MAZVSTAT
			{
				get
				{
					return this._MAZVSTAT;
				}
				set
				{
					if ((this._MAZVSTAT != value))
					{
						this.SendPropertyChanging();
						this._MAZVSTAT = value;
						this.SendPropertyChanged("MAZVSTAT");
					}
				}
			}
			
			[Column(Storage="_MAJCCEHZ", DbType="VarChar(12)")]
			public string MAJCCEHZ
			{
				get
				{
					return this._MAJCCEHZ;
				}
				set
				{
					if ((this._MAJCCEHZ != value))
					{
						this.SendPropertyChanging();
						this._MAJCCEHZ = value;
						this.SendPropertyChanged("MAJCCEHZ");
					}
				}
			}
			
			[Column(Storage="_CISLIN", DbType="VarChar(4)")]
			public string CISLIN
			{
				get
				{
					return this._CISLIN;
				}
				set
				{
					if ((this._CISLIN != value))
					{
						this.SendPropertyChanging();
						this._CISLIN = value;
						this.SendPropertyChanged("CISLIN");
					}
				}
			}
			
			/// <summary>
			/// The B columns hold point scores. HerdBookExport fills them only for adults, so its
			/// young rows leave them all null.
			/// </summary>
			[Column(Storage="_BVLS", DbType="Int")]
			public System.Nullable<int> BVLS
			{
				get
				{
					return this._BVLS;
				}
				set
				{
					if ((this._BVLS != value))
					{
						this.SendPropertyChanging();
						this._BVLS = value;
						this.SendPropertyChanged("BVLS");
					}
				}
			}
			
			[Column(Storage="_BDEFEKT", DbType="Int")]
			public System.Nullable<int> BDEFEKT
			{
				get
				{
					return this._BDEFEKT;
				}
				set
				{
					if ((this._BDEFEKT != value))
					{
						this.SendPropertyChanging();
						this._BDEFEKT = value;
						this.SendPropertyChanged("BDEFEKT");
					}
				}
			}
			
			/// <summary>
			/// HerdBookExport computes BVLNA as BVLS + BVLCH + BVLPP − BDEFEKT, counting BVLPP as 0
			/// when it is null. For example, 15 + 10 + 10 − 1 gives 34.
			/// </summary>
			[Column(Storage="_BVLNA", DbType="Int")]
			public System.Nullable<int> BVLNA
			{
				get
				{
					return this._BVLNA;
				}
				set
				{
					if ((this._BVLNA != value))
					{
						this.SendPropertyChanging();
						this._BVLNA = value;
						this.SendPropertyChanged("BVLNA");
					}
				}
			}
			
			[Column(Storage="_BOSVAL", DbType="Int")]
			public System.Nullable<int> BOSVAL
			{
				get
				{
					return this._BOSVAL;
				}
				set
				{
					if ((this._BOSVAL != value))
					{
						this.SendPropertyChanging();
						this._BOSVAL = value;
						this.SendPropertyChanged("BOSVAL");
					}
				}
			}
			
			[Column(Storage="_BVLCH", DbType="Int")]
			public System.Nullable<int> BVLCH
			{
				get
				{
					return this._BVLCH;
				}
				set
				{
					if ((this._BVLCH != value))
					{
						this.SendPropertyChanging();
						this._BVLCH = value;
						this.SendPropertyChanged("BVLCH");
					}
				}
			}
			
			[Column(Storage="_BPOVOD", DbType="Int")]
			public System.Nullable<int> BPOVOD
			{
				get
				{
					return this._BPOVOD;
				}
				set
				{
					if ((this._BPOVOD != value))
					{
						this.SendPropertyChanging();
						this._BPOVOD = value;
						this.SendPropertyChanged("BPOVOD");
					}
				}
			}
			
			[Column(Storage="_BEXTER", DbType="Int")]
			public System.Nullable<int> BEXTER
			{
				get
				{
					return this._BEXTER;
				}
				set
				{
					if ((this._BEXTER != value))
					{
						this.SendPropertyChanging();
						this._BEXTER = value;
						this.SendPropertyChanged("BEXTER");
					}
				}
			}
			
			[Column(Storage="_BVU", DbType="Int")]
			public System.Nullable<int> BVU
			{
				get
				{
					return this._BVU;
				}
				set
				{
					if ((this._BVU != value))
					{
						this.SendPropertyChanging();
						this._BVU = value;
						this.SendPropertyChanged("BVU");
					}
				}
			}
			
			[Column(Storage="_BMLUZMA", DbType="Int")]
			public System.Nullable<int> BMLUZMA
			{
				get
				{
					return this._BMLUZMA;
				}
				set
				{
					if ((this._BMLUZMA != value))
					{
						this.SendPropertyChanging();
						this._BMLUZMA = value;
						this.SendPropertyChanged("BMLUZMA");
					}
				}
			}
			
			/// <summary>
			/// HerdBookExport gives BVLPP a value only for the Valaska breed, one of 15, 10 or 5;
			/// for every other breed it stays null.
			/// </summary>
			[Column(Storage="_BVLPP", DbType="Int")]
			public System.Nullable<int> BVLPP
			{
				get
				{
					return this._BVLPP;
				}
				set
				{
					if ((this._BVLPP != value))
					{
						this.SendPropertyChanging();
						this._BVLPP = value;
						this.SendPropertyChanged("BVLPP");
					}
				}
			}
			
			/// <summary>
			/// HerdBookExport sums BPOVOD, BVU, BVLNA, BEXTER, BOSVAL and BMLUZMA into BCELKOM. For
			/// example, 18 + 12 + 34 + 20 + 10 + 10 gives 104.
			/// </summary>
			[Column(Storage="_BCELKOM", DbType="Int")]
			public System.Nullable<int> BCELKOM
			{
				get
				{
					return this._BCELKOM;
				}
				set
				{
					if ((this._BCELKOM != value))
					{
						this.SendPropertyChanging();
						this._BCELKOM = value;
						this.SendPropertyChanged("BCELKOM");
					}
				}
			}
			
			[Column(Storage="_DLVLPO", DbType="Float")]
			public System.Nullable<double> DLVLPO
			{
				get
				{
					return this._DLVLPO;
				}
				set
				{
					if ((this._DLVLPO != value))
					{
						this.SendPropertyChanging();
						this._DLVLPO = value;
						this.SendPropertyChanged("DLVLPO");
					}
				}
			}
			
			[Column(Storage="_DLVLPE", DbType="Float")]
			public System.Nullable<double> DLVLPE
			{
				get
				{
					return this._DLVLPE;
				}
				set
				{
					if ((this._DLVLPE != value))
					{
						this.SendPropertyChanging();
						this._DLVLPE = value;
						this.SendPropertyChanged("DLVLPE");
					}
				}
			}
			
			/// <summary>
			/// HerdBookExport derives the class from BCELKOM: 85 or more gives "ER", 70 gives "EA",
			/// 55 gives "EB", 40 gives "I" and 25 gives "II", and below 25 leaves null. A total of
			/// 72 thus gives "EA", and HasHodnotenie is true.
			/// </summary>
			[Column(Storage="_TRIED", DbType="VarChar(3)")]
			public string TRIED
			{
				get
				{
					return this._TRIED;
				}
				set
				{
					if ((this._TRIED != value))
					{
						this.SendPropertyChanging();
						this._TRIED = value;
						this.SendPropertyChanged("TRIED");
					}
				}
			}
			
			[Column(Storage="_KODPLOD", DbType="VarChar(1)")]
			public string KODPLOD
			{
				get
				{
					return this._KODPLOD;
				}
				set
				{
					if ((this._KODPLOD != value))
					{
						this.SendPropertyChanging();
						this._KODPLOD = value;
						this.SendPropertyChanged("KODPLOD");
					}
				}
			}
			
			[Column(Storage="_PHVELVRH", DbType="Float")]
			public System.Nullable<double> PHVELVRH
			{
				get
				{
					return this._PHVELVRH;
				}
				set
				{
					if ((this._PHVELVRH != value))
					{
						this.SendPropertyChanging();
						this._PHVELVRH = value;
						this.SendPropertyChanged("PHVELVRH");
					}
				}
			}
			
			[Column(Storage="_PHMLIEKO", DbType="Float")]
			public System.Nullable<double> PHMLIEKO
			{
				get
				{
					return this._PHMLIEKO;
				}
				set
				{
					if ((this._PHMLIEKO != value))
					{
						this.SendPropertyChanging();
						this._PHMLIEKO = value;
						this.SendPropertyChanged("PHMLIEKO");
					}
				}
			}
			
			[Column(Storage="_PHHMODS", DbType="Float")]
			public System.Nullable<double> PHHMODS
			{
				get
				{
					return this._PHHMODS;
				}
				set
				{
					if ((this._PHHMODS != value))
					{
						this.SendPropertyChanging();
						this._PHHMODS = value;
						this.SendPropertyChanged("PHHMODS");
					}
				}
			}
			
			[Column(Storage="_HVPORVV", DbType="VarChar(3)")]
			public string HVPORVV
			{
				get
				{
					return this._HVPORVV;
				}
				set
				{
					if ((this._HVPORVV != value))
					{
						this.SendPropertyChanging();
						this._HVPORVV = value;
						this.SendPropertyChanged("HVPORVV");
					}
				}
			}
			
			[Column(Storage="_HVPORML", DbType="VarChar(3)")]
			public string HVPORML
			{
				get
				{
					return this._HVPORML;
				}
				set
				{
					if ((this._HVPORML != value))
					{
						this.SendPropertyChanging();
						this._HVPORML = value;
						this.SendPropertyChanged("HVPORML");
					}
				}
			}
			
			[Column(Storage="_HVPORHO", DbType="VarChar(3)")]
			public string HVPORHO
			{
				get
				{
					return this._HVPORHO;
				}
				set
				{
					if ((this._HVPORHO != value))
					{
						this.SendPropertyChanging();
						this._HVPORHO = value;
						this.SendPropertyChanged("HVPORHO");
					}
				}
			}
			
			/// <summary>
			/// One character. UserFriendlyPohlavie tests only for "3", while IPKOvca.POHL parses it
			/// into Pohlavie. HerdBookExport gives young animals "3" or "4".
			/// </summary>
			[Column(Storage="_POHL", DbType="VarChar(1)")]
			public string POHL
			{
				get
				{
					return this._POHL;
				}
				set
				{
					if ((this._POHL != value))
					{
						this.SendPropertyChanging();
						this._POHL = value;
						this.SendPropertyChanged("POHL");
					}
				}
			}
			
			[Column(Storage="_MLD", DbType="Float")]
			public System.Nullable<double> MLD
			{
				get
				{
					return this._MLD;
				}
				set
				{
					if ((this._MLD != value))
					{
						this.SendPropertyChanging();
						this._MLD = value;
						this.SendPropertyChanged("MLD");
					}
				}
			}
			
			[Column(Storage="_TUK", DbType="Float")]
			public System.Nullable<double> TUK
			{
				get
				{
					return this._TUK;
				}
				set
				{
					if ((this._TUK != value))
					{
						this.SendPropertyChanging();
						this._TUK = value;
						this.SendPropertyChanged("TUK");
					}
				}
			}
			
			[Column(Storage="_MLLT_INDEX", DbType="Float")]
			public System.Nullable<double> MLLT_INDEX
			{
				get
				{
					return this._MLLT_INDEX;
				}
				set
				{
					if ((this._MLLT_INDEX != value))
					{
						this.SendPropertyChanging();
						this._MLLT_INDEX = value;
						this.SendPropertyChanged("MLLT_INDEX");
					}
				}
			}
			
			[Column(Storage="_HVMLLT", DbType="VarChar(3)")]
			public string HVMLLT
			{
				get
				{
					return this._HVMLLT;
				}
				set
				{
					if ((this._HVMLLT != value))
					{
						this.SendPropertyChanging();
						this._HVMLLT = value;
						this.SendPropertyChanged("HVMLLT");
					}
				}
			}
			
			[Column(Storage="_SURV", DbType="Int")]
			public System.Nullable<int> SURV
			{
				get
				{
					return this._SURV;
				}
				set
				{
					if ((this._SURV != value))
					{
						this.SendPropertyChanging();
						this._SURV = value;
						this.SendPropertyChanged("SURV");
					}
				}
			}
			
			[Column(Storage="_KDPRIR", DbType="Float")]
			public System.Nullable<double> KDPRIR
			{
				get
				{
					return this._KDPRIR;
				}
				set
				{
					if ((this._KDPRIR != value))
					{
						this.SendPropertyChanging();
						this._KDPRIR = value;
						this.SendPropertyChanged("KDPRIR");
					}
				}
			}
			
			[Column(Storage="_PZIVHMOTNT", DbType="Float")]
			public System.Nullable<double> PZIVHMOTNT
			{
				get
				{
					return this._PZIVHMOTNT;
				}
				set
				{
					if ((this._PZIVHMOTNT != value))
					{
						this.SendPropertyChanging();
						this._PZIVHMOTNT = value;
						this.SendPropertyChanged("PZIVHMOTNT");
					}
				}
			}
			
			[Column(Storage="_HVPORPR", DbType="VarChar(10)")]
			public string HVPORPR
			{
				get
				{
					return this._HVPORPR;
				}
				set
				{
					if ((this._HVPORPR != value))
					{
						this.SendPropertyChanging();
						this._HVPORPR = value;
						this.SendPropertyChanged("HVPORPR");
					}
				}
			}
			
			[Column(Storage="_Poznamka", DbType="VarChar(50)")]
			public string Poznamka
			{
				get
				{
					return this._Poznamka;
				}
				set
				{
					if ((this._Poznamka != value))
					{
						this.SendPropertyChanging();
						this._Poznamka = value;
						this.SendPropertyChanged("Poznamka");
					}
				}
			}
			
			/// <summary>
			/// IsDbGenerated keeps RokNar out of inserts, AutoSync.Always reads it back after each
			/// insert and update, and UpdateCheck.Never leaves it out of the optimistic-concurrency
			/// check. A value set here is therefore not what the database keeps.
			/// </summary>
			[Column(Storage="_RokNar", AutoSync=AutoSync.Always, DbType="Int", IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<int> RokNar
			{
				get
				{
					return this._RokNar;
				}
				set
				{
					if ((this._RokNar != value))
					{
						this.SendPropertyChanging();
						this._RokNar = value;
						this.SendPropertyChanged("RokNar");
					}
				}
			}
			
			public event PropertyChangingEventHandler PropertyChanging;

			public event PropertyChangedEventHandler PropertyChanged;
			
			/// <summary>
			/// Called by every setter before the field changes, which gives a tracking DataContext
			/// the chance to keep the original values. Raising nothing when no one has subscribed
			/// avoids a null delegate call.
			/// </summary>
			protected virtual void SendPropertyChanging()
			{
				if ((this.PropertyChanging != null))
				{
					this.PropertyChanging(this, emptyChangingEventArgs);
				}
			}
			
			/// <summary>
			/// Raised after the field is stored, with a fresh argument naming the column's
			/// property, so bound views can refresh just that value.
			/// </summary>
			protected virtual void SendPropertyChanged(String propertyName)
			{
				if ((this.PropertyChanged != null))
				{
					this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
				}
			}

    }
}
