/*
 * Maps a relational database to LINQ to SQL objects. One context class exposes a table accessor
 * for each mapped entity type, and the attribute-mapped entity classes below describe columns,
 * keys and associations. Every entity raises PropertyChanging before it writes a field and
 * PropertyChanged after, so the context's change tracker can record original values. Each
 * EntitySet collection is built with attach and detach callbacks, and each EntityRef setter
 * updates both sides of a link, so parent collections, child references and foreign-key fields
 * stay consistent while objects are edited in memory.
 */
namespace DradaLix.db
{
    using System;
    using System.Linq;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data;
    using System.ComponentModel;

    /// <summary>
    /// Entry point for queries and updates against the database named "db". Entities loaded through
    /// one instance are tracked only by that instance, so objects from different contexts should
    /// not be mixed in one submit.
    /// </summary>
    [global::System.Data.Linq.Mapping.DatabaseAttribute(Name="db")]
    public class MainDatabaseDataContext : System.Data.Linq.DataContext
    {
		
		/// <summary>
		/// A single static attribute mapping source is shared by every instance built with the
		/// short constructors, so the attribute metadata is read once and reused instead of being
		/// rebuilt for each new context.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
			
		/// <summary>
		/// Takes its connection string from the application settings entry dbConnectionString, so
		/// changing the target database needs no code change.
		/// </summary>
		public MainDatabaseDataContext() : 
				base(global::DradaLix.Properties.Settings.Default.dbConnectionString, mappingSource)
		{
		}
		
		/// <summary>
		/// Accepts either a connection string or an already open or configured connection; both
		/// still use the shared static mapping.
		/// </summary>
		public MainDatabaseDataContext(string connection) : 
				base(connection, mappingSource)
		{
		}
		
		public MainDatabaseDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
		}
		
		/// <summary>
		/// These overloads let a caller supply a different mapping source; the parameter shadows
		/// the static field, so the shared mapping is bypassed.
		/// </summary>
		public MainDatabaseDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		public MainDatabaseDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		/// <summary>
		/// Each accessor calls GetTable, which returns the context's table for that entity type;
		/// queries built on it run only when enumerated, and inserts or deletes on it take effect
		/// at SubmitChanges.
		/// </summary>
		public System.Data.Linq.Table<Genotyp> Genotyps
		{
			get
			{
				return this.GetTable<Genotyp>();
			}
		}
		
		public System.Data.Linq.Table<SC_Plemena> SC_Plemenas
		{
			get
			{
				return this.GetTable<SC_Plemena>();
			}
		}
		
		public System.Data.Linq.Table<SC_PodKrvi> SC_PodKrvis
		{
			get
			{
				return this.GetTable<SC_PodKrvi>();
			}
		}
		
		public System.Data.Linq.Table<SC_SubLin> SC_SubLins
		{
			get
			{
				return this.GetTable<SC_SubLin>();
			}
		}

		public System.Data.Linq.Table<User> Users
		{
			get
			{
				return this.GetTable<User>();
			}
		}
		
		public System.Data.Linq.Table<Body> Bodies
		{
			get
			{
				return this.GetTable<Body>();
			}
		}
		
		public System.Data.Linq.Table<MLLT> MLLTs
		{
			get
			{
				return this.GetTable<MLLT>();
			}
		}
		
		public System.Data.Linq.Table<PlemenneHodnoty> PlemenneHodnoties
		{
			get
			{
				return this.GetTable<PlemenneHodnoty>();
			}
		}
		
		public System.Data.Linq.Table<NakupnyTrh> NakupnyTrhs
		{
			get
			{
				return this.GetTable<NakupnyTrh>();
			}
		}
		
		public System.Data.Linq.Table<Ovca_Plemeno> Ovca_Plemenos
		{
			get
			{
				return this.GetTable<Ovca_Plemeno>();
			}
		}
		
		public System.Data.Linq.Table<Rodic> Rodics
		{
			get
			{
				return this.GetTable<Rodic>();
			}
		}
		
		public System.Data.Linq.Table<Ovca> Ovcas
		{
			get
			{
				return this.GetTable<Ovca>();
			}
		}
		
		public System.Data.Linq.Table<PoPManager> PoPManagers
		{
			get
			{
				return this.GetTable<PoPManager>();
			}
		}
		
		public System.Data.Linq.Table<Version> Versions
		{
			get
			{
				return this.GetTable<Version>();
			}
		}
		
		public System.Data.Linq.Table<NM_MenStadOv> NM_MenStadOvs
		{
			get
			{
				return this.GetTable<NM_MenStadOv>();
			}
		}
		
		public System.Data.Linq.Table<Spracovanie> Spracovanies
		{
			get
			{
				return this.GetTable<Spracovanie>();
			}
		}
		
		public System.Data.Linq.Table<SpracovanieOvce> SpracovanieOvces
		{
			get
			{
				return this.GetTable<SpracovanieOvce>();
			}
		}
	}
	
	/// <summary>
	/// Row of dbo.Genotyp keyed by Typ, with the collection of Ovca rows whose GenTyp matches that
	/// key.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Genotyp")]
	public class Genotyp : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared args object with an empty property name serves every PropertyChanging event,
		/// because the tracker only needs to know that some change is about to happen, not which
		/// property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _Typ;
		
		private string _RizSkup;

		private EntitySet<Ovca> _Ovcas;

		public Genotyp()
		{
			// The attach and detach callbacks run whenever an Ovca is added to or removed from
			// this set, keeping each child's Genotyp reference in step with the collection.
			this._Ovcas = new EntitySet<Ovca>(new Action<Ovca>(this.attach_Ovcas), new Action<Ovca>(this.detach_Ovcas));
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Typ", DbType="VarChar(7) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string Typ
		{
			get
			{
				return this._Typ;
			}
			set
			{
				// The equality check keeps unchanged assignments silent, and PropertyChanging
				// fires before the write so the tracker can capture the old value; reversing these
				// steps would record the new value as the original.
				if ((this._Typ != value))
				{
					this.SendPropertyChanging();
					this._Typ = value;
					this.SendPropertyChanged("Typ");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RizSkup", DbType="VarChar(3) NOT NULL", CanBeNull=false)]
		public string RizSkup
		{
			get
			{
				return this._RizSkup;
			}
			set
			{
				if ((this._RizSkup != value))
				{
					this.SendPropertyChanging();
					this._RizSkup = value;
					this.SendPropertyChanged("RizSkup");
				}
			}
		}

		/// <summary>
		/// One-to-many link: Typ on this row is matched against GenTyp on Ovca rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Genotyp_Ovca", Storage="_Ovcas", ThisKey="Typ", OtherKey="GenTyp")]
		public EntitySet<Ovca> Ovcas
		{
			get
			{
				return this._Ovcas;
			}
			set
			{
				// Assign replaces the current contents with the given sequence, so each removed or
				// added child passes through the detach or attach callback.
				this._Ovcas.Assign(value);
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raises the event only when a handler is subscribed, so an entity not attached to a
		/// context pays no cost.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	
		/// <summary>
		/// Runs when an Ovca joins this set and points its Genotyp reference here, so both ends
		/// agree without a second manual assignment.
		/// </summary>
		private void attach_Ovcas(Ovca entity)
		{
			this.SendPropertyChanging();
			entity.Genotyp = this;
		}
		
		/// <summary>
		/// Clears the child's back reference when it leaves the set; the child's own setter decides
		/// how its key field is updated.
		/// </summary>
		private void detach_Ovcas(Ovca entity)
		{
			this.SendPropertyChanging();
			entity.Genotyp = null;
		}
	}
	
	/// <summary>
	/// Row of dbo.SC_Plemena keyed by the two-character KodPlemena and referenced from four
	/// separate key columns of Ovca_Plemeno.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SC_Plemena")]
	public class SC_Plemena : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _KodPlemena;
		
		private System.Nullable<int> _UzitkoveZameranie;
		
		private string _NazovPlemena;
		
		private string _NazovZamerania;

		private EntitySet<Ovca_Plemeno> _Ovca_Plemenos;
		
		private EntitySet<Ovca_Plemeno> _Ovca_Plemenos1;
		
		private EntitySet<Ovca_Plemeno> _Ovca_Plemenos2;
		
		private EntitySet<Ovca_Plemeno> _Ovca_Plemenos3;

		public SC_Plemena()
		{
			// Four independent collections, one per key column of Ovca_Plemeno; a single
			// Ovca_Plemeno row can appear in several of them if it uses this code in more than one
			// column.
			this._Ovca_Plemenos = new EntitySet<Ovca_Plemeno>(new Action<Ovca_Plemeno>(this.attach_Ovca_Plemenos), new Action<Ovca_Plemeno>(this.detach_Ovca_Plemenos));
			this._Ovca_Plemenos1 = new EntitySet<Ovca_Plemeno>(new Action<Ovca_Plemeno>(this.attach_Ovca_Plemenos1), new Action<Ovca_Plemeno>(this.detach_Ovca_Plemenos1));
			this._Ovca_Plemenos2 = new EntitySet<Ovca_Plemeno>(new Action<Ovca_Plemeno>(this.attach_Ovca_Plemenos2), new Action<Ovca_Plemeno>(this.detach_Ovca_Plemenos2));
			this._Ovca_Plemenos3 = new EntitySet<Ovca_Plemeno>(new Action<Ovca_Plemeno>(this.attach_Ovca_Plemenos3), new Action<Ovca_Plemeno>(this.detach_Ovca_Plemenos3));
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KodPlemena", DbType="VarChar(2) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string KodPlemena
		{
			get
			{
				return this._KodPlemena;
			}
			set
			{
				if ((this._KodPlemena != value))
				{
					this.SendPropertyChanging();
					this._KodPlemena = value;
					this.SendPropertyChanged("KodPlemena");
				}
			}
		}

		/// <summary>
		/// Nullable comparison is lifted, so null to null counts as unchanged and null to a value
		/// counts as a change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UzitkoveZameranie", DbType="Int")]
		public System.Nullable<int> UzitkoveZameranie
		{
			get
			{
				return this._UzitkoveZameranie;
			}
			set
			{
				if ((this._UzitkoveZameranie != value))
				{
					this.SendPropertyChanging();
					this._UzitkoveZameranie = value;
					this.SendPropertyChanged("UzitkoveZameranie");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NazovPlemena", DbType="VarChar(20)")]
		public string NazovPlemena
		{
			get
			{
				return this._NazovPlemena;
			}
			set
			{
				if ((this._NazovPlemena != value))
				{
					this.SendPropertyChanging();
					this._NazovPlemena = value;
					this.SendPropertyChanged("NazovPlemena");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NazovZamerania", DbType="VarChar(11)")]
		public string NazovZamerania
		{
			get
			{
				return this._NazovZamerania;
			}
			set
			{
				if ((this._NazovZamerania != value))
				{
					this.SendPropertyChanging();
					this._NazovZamerania = value;
					this.SendPropertyChanged("NazovZamerania");
				}
			}
		}

		/// <summary>
		/// The numbering is shifted by one: Ovca_Plemenos pairs with KodPlemena_1 and SC_Plemena1,
		/// Ovca_Plemenos1 with KodPlemena_2 and SC_Plemena2, and so on up to Ovca_Plemenos3 with
		/// KodPlemena_4 and SC_Plemena4.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SC_Plemena_Ovca_Plemeno", Storage="_Ovca_Plemenos", ThisKey="KodPlemena", OtherKey="KodPlemena_1")]
		public EntitySet<Ovca_Plemeno> Ovca_Plemenos
		{
			get
			{
				return this._Ovca_Plemenos;
			}
			set
			{
				this._Ovca_Plemenos.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SC_Plemena_Ovca_Plemeno1", Storage="_Ovca_Plemenos1", ThisKey="KodPlemena", OtherKey="KodPlemena_2")]
		public EntitySet<Ovca_Plemeno> Ovca_Plemenos1
		{
			get
			{
				return this._Ovca_Plemenos1;
			}
			set
			{
				this._Ovca_Plemenos1.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SC_Plemena_Ovca_Plemeno2", Storage="_Ovca_Plemenos2", ThisKey="KodPlemena", OtherKey="KodPlemena_3")]
		public EntitySet<Ovca_Plemeno> Ovca_Plemenos2
		{
			get
			{
				return this._Ovca_Plemenos2;
			}
			set
			{
				this._Ovca_Plemenos2.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SC_Plemena_Ovca_Plemeno3", Storage="_Ovca_Plemenos3", ThisKey="KodPlemena", OtherKey="KodPlemena_4")]
		public EntitySet<Ovca_Plemeno> Ovca_Plemenos3
		{
			get
			{
				return this._Ovca_Plemenos3;
			}
			set
			{
				this._Ovca_Plemenos3.Assign(value);
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	
		/// <summary>
		/// Each attach or detach pair writes the matching numbered back reference, SC_Plemena1
		/// through SC_Plemena4, following the same shift of one.
		/// </summary>
		private void attach_Ovca_Plemenos(Ovca_Plemeno entity)
		{
			this.SendPropertyChanging();
			entity.SC_Plemena1 = this;
		}
		
		private void detach_Ovca_Plemenos(Ovca_Plemeno entity)
		{
			this.SendPropertyChanging();
			entity.SC_Plemena1 = null;
		}
	
		private void attach_Ovca_Plemenos1(Ovca_Plemeno entity)
		{
			this.SendPropertyChanging();
			entity.SC_Plemena2 = this;
		}
		private void detach_Ovca_Plemenos1(Ovca_Plemeno entity)
		{
			this.SendPropertyChanging();
			entity.SC_Plemena2 = null;
		}
	
		private void attach_Ovca_Plemenos2(Ovca_Plemeno entity)
		{
			this.SendPropertyChanging();
			entity.SC_Plemena3 = this;
		}
		private void detach_Ovca_Plemenos2(Ovca_Plemeno entity)
		{
			this.SendPropertyChanging();
			entity.SC_Plemena3 = null;
		}
		
		private void attach_Ovca_Plemenos3(Ovca_Plemeno entity)
		{
			this.SendPropertyChanging();
			entity.SC_Plemena4 = this;
		}
		
		private void detach_Ovca_Plemenos3(Ovca_Plemeno entity)
		{
			this.SendPropertyChanging();
			entity.SC_Plemena4 = null;
		}

		/// <summary>
		/// These flags compare the key with exact, case-sensitive string equality; a null or
		/// differently cased key yields false.
		/// </summary>
		public bool IsValaska => KodPlemena == "V";
		public bool IsQuessantska => KodPlemena == "Q";
		public bool IsSlovenskaDojna => KodPlemena == "SD";
	}
	
	/// <summary>
	/// Row of dbo.SC_PodKrvi keyed by Kod, holding four percentage shares and the Ovca_Plemeno rows
	/// that reference it through PodielKrviKod.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SC_PodKrvi")]
	public class SC_PodKrvi : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private double _PercentualnyPodiel1;
		
		private double _PercentualnyPodiel2;
		
		private double _PercentualnyPodiel3;
		
		private double _PercentualnyPodiel4;
		
		private string _Kod;

		private EntitySet<Ovca_Plemeno> _Ovca_Plemenos;

		public SC_PodKrvi()
		{
			this._Ovca_Plemenos = new EntitySet<Ovca_Plemeno>(new Action<Ovca_Plemeno>(this.attach_Ovca_Plemenos), new Action<Ovca_Plemeno>(this.detach_Ovca_Plemenos));
		}

		/// <summary>
		/// The shares are stored as plain numbers such as 50 for half, not as fractions, and the
		/// columns are NOT NULL, so an absent share is held as 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PercentualnyPodiel1", DbType="Float NOT NULL")]
		public double PercentualnyPodiel1
		{
			get
			{
				return this._PercentualnyPodiel1;
			}
			set
			{
				if ((this._PercentualnyPodiel1 != value))
				{
					this.SendPropertyChanging();
					this._PercentualnyPodiel1 = value;
					this.SendPropertyChanged("PercentualnyPodiel1");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PercentualnyPodiel2", DbType="Float NOT NULL")]
		public double PercentualnyPodiel2
		{
			get
			{
				return this._PercentualnyPodiel2;
			}
			set
			{
				if ((this._PercentualnyPodiel2 != value))
				{
					this.SendPropertyChanging();
					this._PercentualnyPodiel2 = value;
					this.SendPropertyChanged("PercentualnyPodiel2");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PercentualnyPodiel3", DbType="Float NOT NULL")]
		public double PercentualnyPodiel3
		{
			get
			{
				return this._PercentualnyPodiel3;
			}
			set
			{
				if ((this._PercentualnyPodiel3 != value))
				{
					this.SendPropertyChanging();
					this._PercentualnyPodiel3 = value;
					this.SendPropertyChanged("PercentualnyPodiel3");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PercentualnyPodiel4", DbType="Float NOT NULL")]
		public double PercentualnyPodiel4
		{
			get
			{
				return this._PercentualnyPodiel4;
			}
			set
			{
				if ((this._PercentualnyPodiel4 != value))
				{
					this.SendPropertyChanging();
					this._PercentualnyPodiel4 = value;
					this.SendPropertyChanged("PercentualnyPodiel4");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Kod", DbType="VarChar(2) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string Kod
		{
			get
			{
				return this._Kod;
			}
			set
			{
				if ((this._Kod != value))
				{
					this.SendPropertyChanging();
					this._Kod = value;
					this.SendPropertyChanged("Kod");
				}
			}
		}

		/// <summary>
		/// One-to-many link from Kod to Ovca_Plemeno.PodielKrviKod; the attach and detach callbacks
		/// keep PodielKrvi on each child in step.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SC_PodKrvi_Ovca_Plemeno", Storage="_Ovca_Plemenos", ThisKey="Kod", OtherKey="PodielKrviKod")]
		public EntitySet<Ovca_Plemeno> Ovca_Plemenos
		{
			get
			{
				return this._Ovca_Plemenos;
			}
			set
			{
				this._Ovca_Plemenos.Assign(value);
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	
		private void attach_Ovca_Plemenos(Ovca_Plemeno entity)
		{
			this.SendPropertyChanging();
			entity.PodielKrvi = this;
		}
		
		private void detach_Ovca_Plemenos(Ovca_Plemeno entity)
		{
			this.SendPropertyChanging();
			entity.PodielKrvi = null;
		}

		/// <summary>
		/// True only when Kod exactly matches one of the codes in pureBloods; a null Kod gives
		/// false.
		/// </summary>
		public bool IsCista => pureBloods.Contains(Kod);

		/// <summary>
		/// Uses exact floating-point equality, so a stored value of 99.999 or 100.0001 gives false.
		/// </summary>
		public bool Is100Percent => PercentualnyPodiel1 == 100d;

		/// <summary>
		/// Each share is divided by 100 because the % format multiplies by 100 again. A zero share
		/// in slots two to four becomes a null argument, which formats as empty text, and TrimEnd
		/// removes the trailing spaces. For example, 50, 50, 0, 0 gives "50% 50%", and 87.5, 12.5,
		/// 0, 0 gives "87.5% 12.5%" with the current culture's separators. A zero in a middle slot
		/// followed by a non-zero one leaves two adjacent spaces inside the text. The first share
		/// is printed even when it is 0.
		/// </summary>
		public override string ToString() => string.Format("{0:0.##%} {1:0.##%} {2:0.##%} {3:0.##%}",
				   PercentualnyPodiel1 / 100d,
				   PercentualnyPodiel2 != 0 ? PercentualnyPodiel2 / 100d : default(double?),
				   PercentualnyPodiel3 != 0 ? PercentualnyPodiel3 / 100d : default(double?),
				   PercentualnyPodiel4 != 0 ? PercentualnyPodiel4 / 100d : default(double?))
			   .TrimEnd(); 

		/// <summary>
		/// Codes counted by IsCista; the lookup uses ordinal string equality.
		/// </summary>
		private static readonly string[] pureBloods = new[] { "00", "01", "05", "10" };
	}
	
	/// <summary>
	/// Row of dbo.SC_SubLin keyed by CISLIN, with the Ovca rows whose CisloLinie matches that key.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SC_SubLin")]
	public class SC_SubLin : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _CISLIN;
		
		private string _NAZLIN;
		
		private string _PLEM;
		
		private string _REP;
		
		private string _PRCISLIN;
		
		private string _PRNAZLIN;
		
		private string _ROKZAL;

		private EntitySet<Ovca> _Ovcas;

		public SC_SubLin()
		{
			this._Ovcas = new EntitySet<Ovca>(new Action<Ovca>(this.attach_Ovcas), new Action<Ovca>(this.detach_Ovcas));
		}

		/// <summary>
		/// Primary key, at most four characters; the other columns here are nullable and carry no
		/// key role.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CISLIN", DbType="VarChar(4) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NAZLIN", DbType="NVarChar(12)")]
		public string NAZLIN
		{
			get
			{
				return this._NAZLIN;
			}
			set
			{
				if ((this._NAZLIN != value))
				{
					this.SendPropertyChanging();
					this._NAZLIN = value;
					this.SendPropertyChanged("NAZLIN");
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_REP", DbType="VarChar(1)")]
		public string REP
		{
			get
			{
				return this._REP;
			}
			set
			{
				if ((this._REP != value))
				{
					this.SendPropertyChanging();
					this._REP = value;
					this.SendPropertyChanged("REP");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PRCISLIN", DbType="VarChar(4)")]
		public string PRCISLIN
		{
			get
			{
				return this._PRCISLIN;
			}
			set
			{
				if ((this._PRCISLIN != value))
				{
					this.SendPropertyChanging();
					this._PRCISLIN = value;
					this.SendPropertyChanged("PRCISLIN");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PRNAZLIN", DbType="NVarChar(12)")]
		public string PRNAZLIN
		{
			get
			{
				return this._PRNAZLIN;
			}
			set
			{
				if ((this._PRNAZLIN != value))
				{
					this.SendPropertyChanging();
					this._PRNAZLIN = value;
					this.SendPropertyChanged("PRNAZLIN");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ROKZAL", DbType="VarChar(4)")]
		public string ROKZAL
		{
			get
			{
				return this._ROKZAL;
			}
			set
			{
				if ((this._ROKZAL != value))
				{
					this.SendPropertyChanging();
					this._ROKZAL = value;
					this.SendPropertyChanged("ROKZAL");
				}
			}
		}

		/// <summary>
		/// One-to-many link from CISLIN to Ovca.CisloLinie; attach and detach set or clear Linia on
		/// each child.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SC_SubLin_Ovca", Storage="_Ovcas", ThisKey="CISLIN", OtherKey="CisloLinie")]
		public EntitySet<Ovca> Ovcas
		{
			get
			{
				return this._Ovcas;
			}
			set
			{
				this._Ovcas.Assign(value);
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	
		/// <summary>
		/// Points the added child's Linia reference here so the collection and the child stay in
		/// agreement.
		/// </summary>
		private void attach_Ovcas(Ovca entity)
		{
			this.SendPropertyChanging();
			entity.Linia = this;
		}
		
		private void detach_Ovcas(Ovca entity)
		{
			this.SendPropertyChanging();
			entity.Linia = null;
		}
	}
	
	/// <summary>
	/// Row of dbo.MLLT sharing its JedinecneCislo key with Ovca, forming a one-to-one dependent of
	/// that row.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MLLT")]
	public class MLLT : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _JedinecneCislo;
		
		private System.Nullable<double> _Mld;
		
		private System.Nullable<double> _Tuk;
		
		private System.Nullable<double> _Index;
		
		private string _Hodnotenie;

		private EntityRef<Ovca> _Ovca;

		public MLLT()
		{
			// The default EntityRef holds no entity and reports no loaded or assigned value, which
			// the key and Ovca setters rely on.
			this._Ovca = default(EntityRef<Ovca>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JedinecneCislo", DbType="Char(8) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string JedinecneCislo
		{
			get
			{
				return this._JedinecneCislo;
			}
			set
			{
				if ((this._JedinecneCislo != value))
				{
					// Once the Ovca reference is loaded or assigned, the key may only change by
					// assigning a different Ovca; writing the key directly would break the link,
					// so it throws instead.
					if (this._Ovca.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._JedinecneCislo = value;
					this.SendPropertyChanged("JedinecneCislo");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Mld", DbType="Float")]
		public System.Nullable<double> Mld
		{
			get
			{
				return this._Mld;
			}
			set
			{
				if ((this._Mld != value))
				{
					this.SendPropertyChanging();
					this._Mld = value;
					this.SendPropertyChanged("Mld");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Tuk", DbType="Float")]
		public System.Nullable<double> Tuk
		{
			get
			{
				return this._Tuk;
			}
			set
			{
				if ((this._Tuk != value))
				{
					this.SendPropertyChanging();
					this._Tuk = value;
					this.SendPropertyChanged("Tuk");
				}
			}
		}

		/// <summary>
		/// The column name is bracketed because Index is a reserved word in SQL and would otherwise
		/// break generated statements.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Index]", Storage="_Index", DbType="Float")]
		public System.Nullable<double> Index
		{
			get
			{
				return this._Index;
			}
			set
			{
				if ((this._Index != value))
				{
					this.SendPropertyChanging();
					this._Index = value;
					this.SendPropertyChanged("Index");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Hodnotenie", DbType="VarChar(3)")]
		public string Hodnotenie
		{
			get
			{
				return this._Hodnotenie;
			}
			set
			{
				if ((this._Hodnotenie != value))
				{
					this.SendPropertyChanging();
					this._Hodnotenie = value;
					this.SendPropertyChanged("Hodnotenie");
				}
			}
		}

		/// <summary>
		/// This side holds the foreign key. Because DeleteOnNull is set, assigning null to Ovca on
		/// a tracked row makes the context delete this MLLT row at SubmitChanges instead of writing
		/// a null key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Ovca_MLLT", Storage="_Ovca", ThisKey="JedinecneCislo", OtherKey="JedinecneCislo", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public Ovca Ovca
		{
			get
			{
				return this._Ovca.Entity;
			}
			set
			{
				Ovca previousValue = this._Ovca.Entity;
				// Also enters when nothing has been loaded or assigned yet, so even a first
				// assignment equal to the current value marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._Ovca.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// Unlinks the old owner on both sides, clearing the local reference first and
					// then the old Ovca's MLLT pointer.
					if ((previousValue != null))
					{
						this._Ovca.Entity = null;
						previousValue.MLLT = null;
					}
					this._Ovca.Entity = value;
					// Links the new owner both ways and copies its JedinecneCislo into the backing
					// field directly, bypassing the key setter so its already-assigned guard does
					// not throw.
					if ((value != null))
					{
						value.MLLT = this;
						this._JedinecneCislo = value.JedinecneCislo;
					}
					else
					{
						// With no owner the key becomes null, which together with DeleteOnNull
						// marks the row for deletion rather than an update.
						this._JedinecneCislo = default(string);
					}
					this.SendPropertyChanged("Ovca");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Same notification pair as the other entities; the Ovca setter raises Changing before
		/// unlinking and Changed after relinking, so the tracker sees the whole swap as one change.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
