/*
 * Maps each row of the dbo.SM_BARAN table to an object that LINQ to SQL can load, track and write
 * back. Every mapped column has a private field named in its Storage setting, which LINQ to SQL
 * fills directly when reading rows. Each column also has a public property whose setter raises
 * PropertyChanging before storing a new value and PropertyChanged after it. The change tracker
 * relies on that pair of events to learn which entities were modified, so any new mapped property
 * must follow the same setter pattern. Four key columns together identify a row, one column is
 * computed by the database, and the members after the column properties are unmapped helpers that
 * derive flags and display text from the stored values.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace DradaLix.db
{
	/// <summary>
	/// The table name comes from this attribute, and columns are matched through the
	/// ColumnAttribute on each property. Members without one, such as the computed properties at
	/// the end, are never read from or written to the table.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SM_BARAN")]
	public class SM_BARAN : INotifyPropertyChanging, INotifyPropertyChanged, IPKRodic, IPKOvca
	{
		
		/// <summary>
		/// A single static instance with an empty property name is shared by every entity and every
		/// setter, so PropertyChanging handlers get no property name. The event only signals that
		/// some mapped value is about to change, which is all LINQ to SQL needs to copy the
		/// original values before the first edit.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Together with _PODNIK, _STADO and _JEDCIS this forms the composite primary key. All four
		/// must be set before an insert, and their combination must be unique in the table.
		/// </summary>
		private string _KROKR;

		private string _PODNIK;

		private string _STADO;

		private string _LUC;

		private string _PUC;

		private string _JEDCIS;

		private string _ZVSTAT;

		private string _JCCEHZ;

		/// <summary>
		/// Read by IsValaska and Plemena below. Both handle null, and Plemena keeps at most the
		/// first eight of the ten characters this column allows.
		/// </summary>
		private string _PLEM;

		private string _GENOTYP;

		private string _RIZ_SKUP;

		private System.Nullable<System.DateTime> _DATNAR;

		private System.Nullable<System.DateTime> _DATNT;

		private string _PATERN;

		private string _KODPK;

		private string _OTCIS;

		private string _OTZVSTAT;

		private string _OTJCCEHZ;

		private string _MACIS;

		private string _MAZVSTAT;

		private string _MAJCCEHZ;

		/// <summary>
		/// Feeds HasHodnotenie below, which treats null, blank or exactly "X" as no evaluation.
		/// </summary>
		private string _TRIED;

		private string _KODPLOD;

		private System.Nullable<double> _PHHMODS;

		private System.Nullable<double> _PHMLIEKO;

		private System.Nullable<double> _PHVELVRH;

		private string _HVPORML;

		private string _HVPORHO;

		private string _HVPORVV;

		/// <summary>
		/// Feeds UserFriendlyDovodVyradenia, which returns different text for null and non-null
		/// values.
		/// </summary>
		private string _DOVOD;

		private System.Nullable<System.DateTime> _DATVYR;

		private string _SVJH;

		private string _CISLIN;

		private System.Nullable<double> _MLD;

		private System.Nullable<double> _TUK;

		private System.Nullable<double> _MLLT_INDEX;

		private string _HVMLLT;

		private System.Nullable<int> _SURV;

		private System.Nullable<double> _KDPRIR;

		private System.Nullable<int> _KATCIS;

		private System.Nullable<double> _PZIVHMOTNT;

		private string _HVPORPR;

		private string _SORTIM;

		private string _Poznamka;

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

		/// <summary>
		/// Filled by the database rather than by this class; see the mapping on RokNar.
		/// </summary>
		private System.Nullable<int> _RokNar;

		/// <summary>
		/// LINQ to SQL builds loaded rows through this parameterless constructor and then writes
		/// the Storage fields directly, so no change events fire while a row is being read. A new
		/// instance starts with every field null, including the key fields, which the NOT NULL
		/// columns will not accept on insert.
		/// </summary>
		public SM_BARAN()
		{
		}
		
		/// <summary>
		/// This is the first of the four key members, and LINQ to SQL identifies tracked entities
		/// by their values. Changing a key on an already attached entity is refused when changes
		/// are submitted, so create a new entity instead. The setter checks neither null nor
		/// length; a null or a value over three characters fails only in the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KROKR", DbType="VarChar(3) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string KROKR
		{
			get
			{
				return this._KROKR;
			}
			set
			{
				// String inequality compares text, not references. Assigning an equal string
				// therefore raises no events and leaves the entity unmodified in the change
				// tracker.
				if ((this._KROKR != value))
				{
					// PropertyChanging must come before the field is overwritten, because the
					// tracker copies the entity's current values on the first such event. Raising
					// it after the assignment would record the new value as the original, and the
					// update would be missed.
					this.SendPropertyChanging();
					this._KROKR = value;
					// The name passed must match the property name exactly, since PropertyChanged
					// listeners such as data bindings refresh by that name.
					this.SendPropertyChanged("KROKR");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PODNIK", DbType="VarChar(3) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_STADO", DbType="VarChar(3) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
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
		
		/// <summary>
		/// Non-key string columns accept null, which is stored as NULL. As with the keys, the
		/// VarChar length is enforced only by the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LUC", DbType="VarChar(5)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PUC", DbType="VarChar(5)")]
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
		/// This is the last key member, and the same identity and null rules as KROKR apply, here
		/// with an eight-character limit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JEDCIS", DbType="VarChar(8) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ZVSTAT", DbType="VarChar(2)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JCCEHZ", DbType="VarChar(12)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PLEM", DbType="VarChar(10)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GENOTYP", DbType="VarChar(7)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RIZ_SKUP", DbType="VarChar(4)")]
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
		/// The column type is Date, so any time of day on the assigned value is not kept; after a
		/// reload the value comes back at midnight. DATNT and DATVYR behave the same way.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DATNAR", DbType="Date")]
		public System.Nullable<System.DateTime> DATNAR
		{
			get
			{
				return this._DATNAR;
			}
			set
			{
				// The lifted comparison treats two nulls as equal and a null against a date as
				// different. Setting null over null raises nothing, while setting a date over null
				// raises both events.
				if ((this._DATNAR != value))
				{
					this.SendPropertyChanging();
					this._DATNAR = value;
					this.SendPropertyChanged("DATNAR");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DATNT", DbType="Date")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PATERN", DbType="VarChar(7)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KODPK", DbType="VarChar(2)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OTCIS", DbType="VarChar(8)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OTZVSTAT", DbType="VarChar(2)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OTJCCEHZ", DbType="VarChar(12)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MACIS", DbType="VarChar(8)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MAZVSTAT", DbType="VarChar(2)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MAJCCEHZ", DbType="VarChar(12)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TRIED", DbType="VarChar(3)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KODPLOD", DbType="VarChar(1)")]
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
		
		/// <summary>
		/// A Float column maps to double, so a missing value is null rather than zero. Changing
		/// from null to 0.0 counts as a change and is written as 0, not NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PHHMODS", DbType="Float")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PHMLIEKO", DbType="Float")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PHVELVRH", DbType="Float")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HVPORML", DbType="VarChar(3)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HVPORHO", DbType="VarChar(3)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HVPORVV", DbType="VarChar(3)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DOVOD", DbType="VarChar(1)")]
		public string DOVOD
		{
			get
			{
				return this._DOVOD;
			}
			set
			{
				if ((this._DOVOD != value))
				{
					this.SendPropertyChanging();
					this._DOVOD = value;
					this.SendPropertyChanged("DOVOD");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DATVYR", DbType="Date")]
		public System.Nullable<System.DateTime> DATVYR
		{
			get
			{
				return this._DATVYR;
			}
			set
			{
				if ((this._DATVYR != value))
				{
					this.SendPropertyChanging();
					this._DATVYR = value;
					this.SendPropertyChanged("DATVYR");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SVJH", DbType="VarChar(2)")]
		public string SVJH
		{
			get
			{
				return this._SVJH;
			}
			set
			{
				if ((this._SVJH != value))
				{
					this.SendPropertyChanging();
					this._SVJH = value;
					this.SendPropertyChanged("SVJH");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CISLIN", DbType="VarChar(4)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MLD", DbType="Float")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TUK", DbType="Float")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MLLT_INDEX", DbType="Float")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HVMLLT", DbType="VarChar(3)")]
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
		
		/// <summary>
		/// The first nullable Int column. For example, setting SURV from 5 to 5 raises nothing,
		/// while setting it from 5 to null raises both events and stores NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SURV", DbType="Int")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KDPRIR", DbType="Float")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KATCIS", DbType="Int")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PZIVHMOTNT", DbType="Float")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HVPORPR", DbType="VarChar(10)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SORTIM", DbType="VarChar(10)")]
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
		
		/// <summary>
		/// Allows up to 50 characters, the longest text column in this table.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Poznamka", DbType="VarChar(50)")]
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
		/// This starts a run of nullable Int columns through BCELKOM. In this class each one is set
		/// independently, and nothing here computes BCELKOM from the others.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BVLS", DbType="Int")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BDEFEKT", DbType="Int")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BVLNA", DbType="Int")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BOSVAL", DbType="Int")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BVLCH", DbType="Int")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BPOVOD", DbType="Int")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BEXTER", DbType="Int")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BVU", DbType="Int")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BMLUZMA", DbType="Int")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BVLPP", DbType="Int")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BCELKOM", DbType="Int")]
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
		
		/// <summary>
		/// IsDbGenerated leaves this column out of INSERT statements. AutoSync.Always makes LINQ to
		/// SQL read it back after each insert and update of the row, and UpdateCheck.Never keeps it
		/// out of the optimistic concurrency check. A value assigned in code is therefore replaced
		/// by the database value after the next insert or update of this row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RokNar", AutoSync=AutoSync.Always, DbType="Int", IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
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

        #region Notification
        /// <summary>
        /// LINQ to SQL subscribes to this event when the entity is attached to a DataContext, and
        /// that subscription is how it learns about modifications.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// Being virtual, this can be overridden by a derived class. Every mapped setter calls it,
        /// and then SendPropertyChanged, so an override affects all columns at once.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            // With no handler attached, as for an entity that no DataContext tracks, the setter
            // just stores the value and nothing is recorded.
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Unlike the changing notification, this one creates new arguments on each call so that
        /// listeners learn which property changed.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// The result is true only when PLEM begins with "V" followed by a space, so a lone "V" or
        /// a null PLEM gives false.
        /// </summary>
        public bool IsValaska => this.PLEM?.StartsWith("V ") == true;

        /// <summary>
        /// True whenever TRIED holds text other than exactly "X"; null or blank means no
        /// evaluation. "X" with padding still counts as an evaluation.
        /// </summary>
        public bool HasHodnotenie => !string.IsNullOrWhiteSpace(this.TRIED) && this.TRIED != "X";

        /// <summary>
        /// Takes the first 8 characters and drops trailing spaces; for example "ABC     12" gives
        /// "ABC". A null PLEM gives null, and a PLEM shorter than 8 characters is taken whole.
        /// </summary>
        public string Plemena => this.PLEM?.PadRight(8).Substring(0, 8).TrimEnd();


        /// <summary>
        /// Because POHL is fixed, every instance returns the same text, whatever GetDescription
        /// gives for that value. Like the other computed members here, this has no column mapping,
        /// so a LINQ to SQL query that filters or sorts on it cannot be translated to SQL; apply it
        /// only to rows already loaded.
        /// </summary>
        public string UserFriendlyPohlavie => this.POHL.GetDescription();

        /// <summary>
        /// Fixed to Pohlavie.Baran for every row. It is not a mapped column, so it is neither
        /// stored nor loaded.
        /// </summary>
        public Pohlavie POHL => Pohlavie.Baran;

        /// <summary>
        /// Combines the stored code with the text of its converted value. For example, a DOVOD of
        /// "A" gives "A - " followed by that text.
        /// </summary>
        public string UserFriendlyDovodVyradenia
        {
            get
            {
                if (this.DOVOD != null)
                {
                    // The null-conditional call means that a conversion returning null leaves
                    // nothing after the dash, so the code still appears on its own. An empty DOVOD
                    // is not null and still goes through the conversion.
                    return $"{this.DOVOD} - {((KodyVyradenia)this.DOVOD)?.ToString()}";
                }

                // A null DOVOD gives an empty string, never null, so callers can concatenate or
                // bind the result without a null check.
                return string.Empty;

            }
        }
        #endregion
    }
}
