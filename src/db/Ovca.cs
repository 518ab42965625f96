/*
 * Maps one sheep record to the dbo.Ovca table for LINQ to SQL and adds code that builds such
 * records from herd-book data. Each column setter runs only when the value differs. It calls the
 * partial OnXChanging hook, raises PropertyChanging, stores the value, raises PropertyChanged and
 * then calls OnXChanged, so the change tracker sees a change before it happens. Body, MLLT,
 * PlemenneHodnoty, Rodic and the SpracovanieOvce set hang off JedinecneCislo. Genotyp, Linia and
 * Plemeno are references whose key columns (GenTyp, CisloLinie, PlemenoID) are kept in step by
 * their setters. From and AsSumarOvcaFromPK turn an IPKOvca into an Ovca, while the pedigree
 * properties and Equals/GetHashCode work on the key and CEHZ.
 */
#pragma warning disable 1591

namespace DradaLix.db
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Ovca")]
	public partial class Ovca : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is passed for every PropertyChanging
		/// event, so listeners learn that something on this object is about to change but not which
		/// property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _KrajOkres;
		
		private string _Podnik;
		
		private string _Stado;
		
		/// <summary>
		/// Backing field for the primary key. Equals and GetHashCode compare it, so it must be set
		/// before the object is used in hash-based collections.
		/// </summary>
		private string _JedinecneCislo;
		
		private string _CEHZ;
		
		private string _LUC;
		
		private string _PUC;
		
		private string _GenTyp;
		
		private string _Sortiment;
		
		private string _Trieda;
		
		private string _KodPlemennejKnihy;
		
		private System.Nullable<int> _PlemenoID;
		
		private System.Nullable<System.DateTime> _DatumNarodenia;
		
		private int _Pohlavie;
		
		private string _OtecCislo;
		
		private string _MatkaCislo;
		
		private string _CisloLinie;
		
		private string _KodPlod;
		
		private System.Nullable<double> _DLVLPO;
		
		private System.Nullable<double> _DLVLPE;
		
		/// <summary>
		/// The mapped property marks this as database-generated, so after a submit the stored value
		/// replaces whatever was set here.
		/// </summary>
		private System.Nullable<int> _RokNarodenia;
		
		private bool _Predvedena;
		
		private bool _Odoslane;
		
		private System.Nullable<System.DateTime> _CasZmeny;
		
		private string _Poznamka;
		
		private bool _ZaradenieDoPK;
		
		private System.Nullable<System.DateTime> _DatumHodnotenia;
		
		/// <summary>
		/// An EntityRef starts empty with no loaded or assigned value. The reference setters and
		/// the key setters check HasLoadedOrAssignedValue to tell "never touched" apart from "set
		/// to null".
		/// </summary>
		private EntityRef<Body> _Body;
		
		private EntityRef<MLLT> _MLLT;
		
		private EntityRef<PlemenneHodnoty> _PlemenneHodnoty;
		
		private EntityRef<Rodic> _Rodic;
		
		/// <summary>
		/// Unlike the EntityRef fields this set needs callbacks, so the constructor builds it with
		/// attach/detach handlers instead of leaving it default.
		/// </summary>
		private EntitySet<SpracovanieOvce> _SpracovanieOvces;
		
		private EntityRef<Genotyp> _Genotyp;
		
		private EntityRef<SC_SubLin> _Linia;
		
		private EntityRef<Ovca_Plemeno> _Plemeno;

		#region Extensibility Method Definitions
		/// <summary>
		/// Extension hooks. When no other part of the class gives a body for one of them, calls to
		/// it do nothing, so the setters below stay safe to call either way.
		/// </summary>
		partial void OnCreated();
		partial void OnKrajOkresChanging(string value);
		partial void OnKrajOkresChanged();
		partial void OnPodnikChanging(string value);
		partial void OnPodnikChanged();
		partial void OnStadoChanging(string value);
		partial void OnStadoChanged();
		partial void OnJedinecneCisloChanging(string value);
		partial void OnJedinecneCisloChanged();
		partial void OnCEHZChanging(string value);
		partial void OnCEHZChanged();
		partial void OnLUCChanging(string value);
		partial void OnLUCChanged();
		partial void OnPUCChanging(string value);
		partial void OnPUCChanged();
		partial void OnGenTypChanging(string value);
		partial void OnGenTypChanged();
		partial void OnSortimentChanging(string value);
		partial void OnSortimentChanged();
		partial void OnTriedaChanging(string value);
		partial void OnTriedaChanged();
		partial void OnKodPlemennejKnihyChanging(string value);
		partial void OnKodPlemennejKnihyChanged();
		partial void OnPlemenoIDChanging(System.Nullable<int> value);
		partial void OnPlemenoIDChanged();
		partial void OnDatumNarodeniaChanging(System.Nullable<System.DateTime> value);
		partial void OnDatumNarodeniaChanged();
		partial void OnPohlavieChanging(int value);
		partial void OnPohlavieChanged();
		partial void OnOtecCisloChanging(string value);
		partial void OnOtecCisloChanged();
		partial void OnMatkaCisloChanging(string value);
		partial void OnMatkaCisloChanged();
		partial void OnCisloLinieChanging(string value);
		partial void OnCisloLinieChanged();
		partial void OnKodPlodChanging(string value);
		partial void OnKodPlodChanged();
		partial void OnDLVLPOChanging(System.Nullable<double> value);
		partial void OnDLVLPOChanged();
		partial void OnDLVLPEChanging(System.Nullable<double> value);
		partial void OnDLVLPEChanged();
		partial void OnRokNarodeniaChanging(System.Nullable<int> value);
		partial void OnRokNarodeniaChanged();
		partial void OnPredvedenaChanging(bool value);
		partial void OnPredvedenaChanged();
		partial void OnOdoslaneChanging(bool value);
		partial void OnOdoslaneChanged();
		partial void OnCasZmenyChanging(System.Nullable<System.DateTime> value);
		partial void OnCasZmenyChanged();
		partial void OnPoznamkaChanging(string value);
		partial void OnPoznamkaChanged();
		partial void OnZaradenieDoPKChanging(bool value);
		partial void OnZaradenieDoPKChanged();
		partial void OnDatumHodnoteniaChanging(System.Nullable<System.DateTime> value);
		partial void OnDatumHodnoteniaChanged();
		#endregion

		/// <summary>
		/// Sets up the association holders before OnCreated runs, so a hook implementation can
		/// already use the SpracovanieOvces set and the empty references.
		/// </summary>
		public Ovca()
		{
			this._Body = default(EntityRef<Body>);
			this._MLLT = default(EntityRef<MLLT>);
			this._PlemenneHodnoty = default(EntityRef<PlemenneHodnoty>);
			this._Rodic = default(EntityRef<Rodic>);
			// Adding an item to the set runs attach_SpracovanieOvces, which points the item's Ovca
			// back at this object. Removing an item runs detach_SpracovanieOvces, which clears it,
			// so both sides of the link stay in step.
			this._SpracovanieOvces = new EntitySet<SpracovanieOvce>(new Action<SpracovanieOvce>(this.attach_SpracovanieOvces), new Action<SpracovanieOvce>(this.detach_SpracovanieOvces));
			this._Genotyp = default(EntityRef<Genotyp>);
			this._Linia = default(EntityRef<SC_SubLin>);
			this._Plemeno = default(EntityRef<Ovca_Plemeno>);
			OnCreated();
		}

		/// <summary>
		/// Char(3) NOT NULL column. CanBeNull=false declares that this property must not hold null
		/// when the row is saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KrajOkres", DbType="Char(3) NOT NULL", CanBeNull=false)]
		public string KrajOkres
		{
			get
			{
				return this._KrajOkres;
			}
			set
			{
				// String inequality compares by value, so assigning an equal string raises no
				// events and does not mark the row as changed.
				if ((this._KrajOkres != value))
				{
					this.OnKrajOkresChanging(value);
					// Raised before the field is overwritten so that a tracker listening to
					// PropertyChanging can still read the old value. Swapping it with the
					// assignment would hide the original.
					this.SendPropertyChanging();
					this._KrajOkres = value;
					this.SendPropertyChanged("KrajOkres");
					this.OnKrajOkresChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Podnik", DbType="Char(3) NOT NULL", CanBeNull=false)]
		public string Podnik
		{
			get
			{
				return this._Podnik;
			}
			set
			{
				if ((this._Podnik != value))
				{
					this.OnPodnikChanging(value);
					this.SendPropertyChanging();
					this._Podnik = value;
					this.SendPropertyChanged("Podnik");
					this.OnPodnikChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Stado", DbType="Char(3) NOT NULL", CanBeNull=false)]
		public string Stado
		{
			get
			{
				return this._Stado;
			}
			set
			{
				if ((this._Stado != value))
				{
					this.OnStadoChanging(value);
					this.SendPropertyChanging();
					this._Stado = value;
					this.SendPropertyChanged("Stado");
					this.OnStadoChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(8) primary key. The one-to-one and one-to-many associations below join on this
		/// column, and From looks existing rows up by it.
		/// </summary>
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
					this.OnJedinecneCisloChanging(value);
					this.SendPropertyChanging();
					this._JedinecneCislo = value;
					this.SendPropertyChanged("JedinecneCislo");
					this.OnJedinecneCisloChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(14) column. From and AsSumarOvcaFromPK fill it by concatenating two source fields,
		/// and IsFromSK and the equality members read it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CEHZ", DbType="Char(14)")]
		public string CEHZ
		{
			get
			{
				return this._CEHZ;
			}
			set
			{
				if ((this._CEHZ != value))
				{
					this.OnCEHZChanging(value);
					this.SendPropertyChanging();
					this._CEHZ = value;
					this.SendPropertyChanged("CEHZ");
					this.OnCEHZChanged();
				}
			}
		}
		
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
					this.OnLUCChanging(value);
					this.SendPropertyChanging();
					this._LUC = value;
					this.SendPropertyChanged("LUC");
					this.OnLUCChanged();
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
					this.OnPUCChanging(value);
					this.SendPropertyChanging();
					this._PUC = value;
					this.SendPropertyChanged("PUC");
					this.OnPUCChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GenTyp", DbType="VarChar(7)")]
		public string GenTyp
		{
			get
			{
				return this._GenTyp;
			}
			set
			{
				if ((this._GenTyp != value))
				{
					// Once the Genotyp reference has been loaded or assigned, the key can no
					// longer be set directly and this throws. Change it by assigning Genotyp,
					// whose setter writes _GenTyp itself.
					if (this._Genotyp.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnGenTypChanging(value);
					this.SendPropertyChanging();
					this._GenTyp = value;
					this.SendPropertyChanged("GenTyp");
					this.OnGenTypChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Sortiment", DbType="VarChar(10)")]
		public string Sortiment
		{
			get
			{
				return this._Sortiment;
			}
			set
			{
				if ((this._Sortiment != value))
				{
					this.OnSortimentChanging(value);
					this.SendPropertyChanging();
					this._Sortiment = value;
					this.SendPropertyChanged("Sortiment");
					this.OnSortimentChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Trieda", DbType="VarChar(2)")]
		public string Trieda
		{
			get
			{
				return this._Trieda;
			}
			set
			{
				if ((this._Trieda != value))
				{
					this.OnTriedaChanging(value);
					this.SendPropertyChanging();
					this._Trieda = value;
					this.SendPropertyChanged("Trieda");
					this.OnTriedaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KodPlemennejKnihy", DbType="Char(2)")]
		public string KodPlemennejKnihy
		{
			get
			{
				return this._KodPlemennejKnihy;
			}
			set
			{
				if ((this._KodPlemennejKnihy != value))
				{
					this.OnKodPlemennejKnihyChanging(value);
					this.SendPropertyChanging();
					this._KodPlemennejKnihy = value;
					this.SendPropertyChanged("KodPlemennejKnihy");
					this.OnKodPlemennejKnihyChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PlemenoID", DbType="Int")]
		public System.Nullable<int> PlemenoID
		{
			get
			{
				return this._PlemenoID;
			}
			set
			{
				if ((this._PlemenoID != value))
				{
					// Same rule as GenTyp: after Plemeno is loaded or assigned, set the breed
					// through Plemeno, which copies its ID into _PlemenoID.
					if (this._Plemeno.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnPlemenoIDChanging(value);
					this.SendPropertyChanging();
					this._PlemenoID = value;
					this.SendPropertyChanged("PlemenoID");
					this.OnPlemenoIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DatumNarodenia", DbType="Date")]
		public System.Nullable<System.DateTime> DatumNarodenia
		{
			get
			{
				return this._DatumNarodenia;
			}
			set
			{
				// Nullable comparison treats null and null as equal and null against any date as
				// different, so clearing a set date still raises the events.
				if ((this._DatumNarodenia != value))
				{
					this.OnDatumNarodeniaChanging(value);
					this.SendPropertyChanging();
					this._DatumNarodenia = value;
					this.SendPropertyChanged("DatumNarodenia");
					this.OnDatumNarodeniaChanged();
				}
			}
		}
		
		/// <summary>
		/// Non-nullable int column. A new object starts at 0 until From or AsSumarOvcaFromPK
		/// assigns it from the source record.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pohlavie", DbType="Int NOT NULL")]
		public int Pohlavie
		{
			get
			{
				return this._Pohlavie;
			}
			set
			{
				if ((this._Pohlavie != value))
				{
					this.OnPohlavieChanging(value);
					this.SendPropertyChanging();
					this._Pohlavie = value;
					this.SendPropertyChanged("Pohlavie");
					this.OnPohlavieChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OtecCislo", DbType="Char(8)")]
		public string OtecCislo
		{
			get
			{
				return this._OtecCislo;
			}
			set
			{
				if ((this._OtecCislo != value))
				{
					this.OnOtecCisloChanging(value);
					this.SendPropertyChanging();
					this._OtecCislo = value;
					this.SendPropertyChanged("OtecCislo");
					this.OnOtecCisloChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MatkaCislo", DbType="Char(8)")]
		public string MatkaCislo
		{
			get
			{
				return this._MatkaCislo;
			}
			set
			{
				if ((this._MatkaCislo != value))
				{
					this.OnMatkaCisloChanging(value);
					this.SendPropertyChanging();
					this._MatkaCislo = value;
					this.SendPropertyChanged("MatkaCislo");
					this.OnMatkaCisloChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CisloLinie", DbType="VarChar(4)")]
		public string CisloLinie
		{
			get
			{
				return this._CisloLinie;
			}
			set
			{
				if ((this._CisloLinie != value))
				{
					// Same rule as the other key columns: once Linia is loaded or assigned, change
					// the line through Linia, which copies its CISLIN into _CisloLinie.
					if (this._Linia.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnCisloLinieChanging(value);
					this.SendPropertyChanging();
					this._CisloLinie = value;
					this.SendPropertyChanged("CisloLinie");
					this.OnCisloLinieChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KodPlod", DbType="VarChar(1)")]
		public string KodPlod
		{
			get
			{
				return this._KodPlod;
			}
			set
			{
				if ((this._KodPlod != value))
				{
					this.OnKodPlodChanging(value);
					this.SendPropertyChanging();
					this._KodPlod = value;
					this.SendPropertyChanged("KodPlod");
					this.OnKodPlodChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DLVLPO", DbType="Float")]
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
					this.OnDLVLPOChanging(value);
					this.SendPropertyChanging();
					this._DLVLPO = value;
					this.SendPropertyChanged("DLVLPO");
					this.OnDLVLPOChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DLVLPE", DbType="Float")]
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
					this.OnDLVLPEChanging(value);
					this.SendPropertyChanging();
					this._DLVLPE = value;
					this.SendPropertyChanged("DLVLPE");
					this.OnDLVLPEChanged();
				}
			}
		}
		
		/// <summary>
		/// Always synced from the database after insert and update and left out of optimistic
		/// concurrency checks, so a locally assigned year is not what ends up stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RokNarodenia", AutoSync=AutoSync.Always, DbType="Int", IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> RokNarodenia
		{
			get
			{
				return this._RokNarodenia;
			}
			set
			{
				if ((this._RokNarodenia != value))
				{
					this.OnRokNarodeniaChanging(value);
					this.SendPropertyChanging();
					this._RokNarodenia = value;
					this.SendPropertyChanged("RokNarodenia");
					this.OnRokNarodeniaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Predvedena", DbType="Bit NOT NULL")]
		public bool Predvedena
		{
			get
			{
				return this._Predvedena;
			}
			set
			{
				if ((this._Predvedena != value))
				{
					this.OnPredvedenaChanging(value);
					this.SendPropertyChanging();
					this._Predvedena = value;
					this.SendPropertyChanged("Predvedena");
					this.OnPredvedenaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Odoslane", DbType="Bit NOT NULL")]
		public bool Odoslane
		{
			get
			{
				return this._Odoslane;
			}
			set
			{
				if ((this._Odoslane != value))
				{
					this.OnOdoslaneChanging(value);
					this.SendPropertyChanging();
					this._Odoslane = value;
					this.SendPropertyChanged("Odoslane");
					this.OnOdoslaneChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CasZmeny", DbType="DateTime")]
		public System.Nullable<System.DateTime> CasZmeny
		{
			get
			{
				return this._CasZmeny;
			}
			set
			{
				if ((this._CasZmeny != value))
				{
					this.OnCasZmenyChanging(value);
					this.SendPropertyChanging();
					this._CasZmeny = value;
					this.SendPropertyChanged("CasZmeny");
					this.OnCasZmenyChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Poznamka", DbType="NVarChar(100)")]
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
					this.OnPoznamkaChanging(value);
					this.SendPropertyChanging();
					this._Poznamka = value;
					this.SendPropertyChanged("Poznamka");
					this.OnPoznamkaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ZaradenieDoPK", DbType="Bit NOT NULL")]
		public bool ZaradenieDoPK
		{
			get
			{
				return this._ZaradenieDoPK;
			}
			set
			{
				if ((this._ZaradenieDoPK != value))
				{
					this.OnZaradenieDoPKChanging(value);
					this.SendPropertyChanging();
					this._ZaradenieDoPK = value;
					this.SendPropertyChanged("ZaradenieDoPK");
					this.OnZaradenieDoPKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DatumHodnotenia", DbType="DateTime")]
		public System.Nullable<System.DateTime> DatumHodnotenia
		{
			get
			{
				return this._DatumHodnotenia;
			}
			set
			{
				if ((this._DatumHodnotenia != value))
				{
					this.OnDatumHodnoteniaChanging(value);
					this.SendPropertyChanging();
					this._DatumHodnotenia = value;
					this.SendPropertyChanged("DatumHodnotenia");
					this.OnDatumHodnoteniaChanged();
				}
			}
		}
		
		/// <summary>
		/// One-to-one link on JedinecneCislo where this side is not the foreign key. The Body row
		/// carries the key and is reached through its Ovca property.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Ovca_Body", Storage="_Body", ThisKey="JedinecneCislo", OtherKey="JedinecneCislo", IsUnique=true, IsForeignKey=false)]
		public Body Body
		{
			get
			{
				return this._Body.Entity;
			}
			set
			{
				Body previousValue = this._Body.Entity;
				// Also passes when the reference has never been loaded or assigned, so a first
				// assignment is recorded even if it equals the current (null) entity.
				if (((previousValue != value) 
							|| (this._Body.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The link here is cleared before the old Body's Ovca is reset, and the
						// new Body's Ovca is set only after this side already holds it, so both
						// ends agree once the setter returns.
						this._Body.Entity = null;
						previousValue.Ovca = null;
					}
					this._Body.Entity = value;
					if ((value != null))
					{
						value.Ovca = this;
					}
					this.SendPropertyChanged("Body");
				}
			}
		}
		
		/// <summary>
		/// Same one-to-one pattern as Body, keyed on JedinecneCislo. From only creates an MLLT when
		/// the source record has milk data.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Ovca_MLLT", Storage="_MLLT", ThisKey="JedinecneCislo", OtherKey="JedinecneCislo", IsUnique=true, IsForeignKey=false)]
		public MLLT MLLT
		{
			get
			{
				return this._MLLT.Entity;
			}
			set
			{
				MLLT previousValue = this._MLLT.Entity;
				if (((previousValue != value) 
							|| (this._MLLT.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MLLT.Entity = null;
						previousValue.Ovca = null;
					}
					this._MLLT.Entity = value;
					if ((value != null))
					{
						value.Ovca = this;
					}
					this.SendPropertyChanged("MLLT");
				}
			}
		}
		
		/// <summary>
		/// Same one-to-one pattern as Body. From fills it only when at least one breeding value is
		/// present.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Ovca_PlemenneHodnoty", Storage="_PlemenneHodnoty", ThisKey="JedinecneCislo", OtherKey="JedinecneCislo", IsUnique=true, IsForeignKey=false)]
		public PlemenneHodnoty PlemenneHodnoty
		{
			get
			{
				return this._PlemenneHodnoty.Entity;
			}
			set
			{
				PlemenneHodnoty previousValue = this._PlemenneHodnoty.Entity;
				if (((previousValue != value) 
							|| (this._PlemenneHodnoty.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PlemenneHodnoty.Entity = null;
						previousValue.Ovca = null;
					}
					this._PlemenneHodnoty.Entity = value;
					if ((value != null))
					{
						value.Ovca = this;
					}
					this.SendPropertyChanged("PlemenneHodnoty");
				}
			}
		}
		
		/// <summary>
		/// Same one-to-one pattern as Body. From and AsSumarOvcaFromPK create it only for source
		/// records that implement IPKRodic.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Ovca_Rodic", Storage="_Rodic", ThisKey="JedinecneCislo", OtherKey="JedinecneCislo", IsUnique=true, IsForeignKey=false)]
		public Rodic Rodic
		{
			get
			{
				return this._Rodic.Entity;
			}
			set
			{
				Rodic previousValue = this._Rodic.Entity;
				if (((previousValue != value) 
							|| (this._Rodic.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Rodic.Entity = null;
						previousValue.Ovca = null;
					}
					this._Rodic.Entity = value;
					if ((value != null))
					{
						value.Ovca = this;
					}
					this.SendPropertyChanged("Rodic");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Ovca_SpracovanieOvce", Storage="_SpracovanieOvces", ThisKey="JedinecneCislo", OtherKey="JedinecneCislo")]
		public EntitySet<SpracovanieOvce> SpracovanieOvces
		{
			get
			{
				return this._SpracovanieOvces;
			}
			set
			{
				// Assign replaces the set's contents with the given items, so the detach callback
				// runs for removed entries and the attach callback for added ones.
				this._SpracovanieOvces.Assign(value);
			}
		}
		
		/// <summary>
		/// Foreign-key reference joining GenTyp on this side to Typ on the Genotyp side. Many sheep
		/// can share one Genotyp through its Ovcas set.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Genotyp_Ovca", Storage="_Genotyp", ThisKey="GenTyp", OtherKey="Typ", IsForeignKey=true)]
		public Genotyp Genotyp
		{
			get
			{
				return this._Genotyp.Entity;
			}
			set
			{
				Genotyp previousValue = this._Genotyp.Entity;
				if (((previousValue != value) 
							|| (this._Genotyp.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Genotyp.Entity = null;
						// The sheep is removed from the old genotype's Ovcas and added to the new
						// one's, so the reverse collections match the reference.
						previousValue.Ovcas.Remove(this);
					}
					this._Genotyp.Entity = value;
					if ((value != null))
					{
						value.Ovcas.Add(this);
						// Writes the backing field, not the GenTyp property, because the property
						// setter would throw now that the reference is assigned. No separate
						// GenTyp change event is raised.
						this._GenTyp = value.Typ;
					}
					else
					{
						// Assigning null to the reference also clears the key column, so the row
						// is saved without a genotype.
						this._GenTyp = default(string);
					}
					this.SendPropertyChanged("Genotyp");
				}
			}
		}
		
		/// <summary>
		/// Foreign-key reference joining CisloLinie to CISLIN. Its setter follows the same steps as
		/// Genotyp: move between Ovcas sets, then copy or clear the key field.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SC_SubLin_Ovca", Storage="_Linia", ThisKey="CisloLinie", OtherKey="CISLIN", IsForeignKey=true)]
		public SC_SubLin Linia
		{
			get
			{
				return this._Linia.Entity;
			}
			set
			{
				SC_SubLin previousValue = this._Linia.Entity;
				if (((previousValue != value) 
							|| (this._Linia.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Linia.Entity = null;
						previousValue.Ovcas.Remove(this);
					}
					this._Linia.Entity = value;
					if ((value != null))
					{
						value.Ovcas.Add(this);
						this._CisloLinie = value.CISLIN;
					}
					else
					{
						this._CisloLinie = default(string);
					}
					this.SendPropertyChanged("Linia");
				}
			}
		}
		
		/// <summary>
		/// Foreign-key reference joining PlemenoID to the breed's ID. From assigns it either to a
		/// breed found by GetFromAlviriaPlemeno or to a newly built Ovca_Plemeno.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Ovca_Plemeno_Ovca", Storage="_Plemeno", ThisKey="PlemenoID", OtherKey="ID", IsForeignKey=true)]
		public Ovca_Plemeno Plemeno
		{
			get
			{
				return this._Plemeno.Entity;
			}
			set
			{
				Ovca_Plemeno previousValue = this._Plemeno.Entity;
				if (((previousValue != value) 
							|| (this._Plemeno.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Plemeno.Entity = null;
						previousValue.Ovcas.Remove(this);
					}
					this._Plemeno.Entity = value;
					if ((value != null))
					{
						value.Ovcas.Add(this);
						this._PlemenoID = value.ID;
					}
					else
					{
						// default(Nullable<int>) is null, so removing the breed also clears
						// PlemenoID.
						this._PlemenoID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Plemeno");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called by every column and reference setter and by the set callbacks before they change
		/// anything. Being virtual, a subclass can change how the notice is raised.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike SendPropertyChanging, this builds new event args with the property name on each
		/// call, so PropertyChanged listeners can tell which property changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Raises PropertyChanging on this sheep before the child is relinked, because adding to
		/// the set changes this object's side of the association as well.
		/// </summary>
		private void attach_SpracovanieOvces(SpracovanieOvce entity)
		{
			this.SendPropertyChanging();
			entity.Ovca = this;
		}
		
		private void detach_SpracovanieOvces(SpracovanieOvce entity)
		{
			this.SendPropertyChanging();
			entity.Ovca = null;
		}
		/// <summary>
		/// Both flags are read from Plemeno directly, so Plemeno must be loaded or assigned before
		/// either is used.
		/// </summary>
		public bool IsQuessantska => this.Plemeno.IsQuessantska;
        public bool IsValaska => this.Plemeno.IsValaska;

        /// <summary>
        /// Divides DLVLPO by DLVLPE and scales to a percent. A missing DLVLPO counts as 0 and a
        /// missing DLVLPE as 1. For 3.0 and 12.0 the result is 25, and with DLVLPE null and DLVLPO
        /// 0.4 it is 40. A DLVLPE of 0 gives Infinity or NaN under double division instead of an
        /// exception.
        /// </summary>
        public double PodielPodsadaPesik => (this.DLVLPO ?? 0) / (this.DLVLPE ?? 1) * 100;

        /// <summary>
        /// CEHZ must be non-null here. For objects built by From it starts with the ZVSTAT part, so
        /// the check looks at the source's state prefix.
        /// </summary>
        public bool IsFromSK => CEHZ.StartsWith("SK");

        /// <summary>
        /// Case-insensitive match of Trieda against "X", so "x" also counts. A null Trieda gives
        /// false.
        /// </summary>
        public bool IsVyradena => Trieda?.Equals("X", StringComparison.OrdinalIgnoreCase) ?? false;
        /// <summary>
        /// Returns the row with the same JedinecneCislo from the shared database context if it
        /// exists, leaving its fields untouched. Otherwise it builds a new Ovca and its related
        /// entities from the herd-book record.
        /// </summary>
        public static Ovca From(IPKOvca pkOvca)
        {
            // SingleOrDefault gives null when no row matches. Because the lookup is on the primary
            // key, at most one row can match.
            var ovca = DatabaseUtils.Instance.Db.Ovcas.SingleOrDefault(x => x.JedinecneCislo == pkOvca.JEDCIS);

            if (ovca == null)
            {
                // The fallback breed below reads chunks 0 to 4, so PLEM must give at least five
                // two-character pieces. The initializer only runs when GetFromAlviriaPlemeno finds no
                // match, so short codes fail only in that case.
                var castiPlem = pkOvca.PLEM.Chunk(2, true).ToArray();
                castiPlem.ForEach(x => x?.Trim());
                var gen = DatabaseUtils.Instance.GetGenotyp(pkOvca.GENOTYP);

                // The full PLEM code is tried first. The fallback breed takes four breed codes
                // from the first four pieces and turns the fifth piece into a blood share through
                // GetPodielKrvi.
                var plemenoAlviria = DatabaseUtils.Instance.GetFromAlviriaPlemeno(pkOvca.PLEM) ?? new Ovca_Plemeno()
                {
                    KodPlemena_1 = castiPlem[0],
                    KodPlemena_2 = castiPlem[1],
                    KodPlemena_3 = castiPlem[2],
                    KodPlemena_4 = castiPlem[3],
                    PodielKrvi = DatabaseUtils.Instance.GetPodielKrvi(castiPlem[4])
                };

                // The initializer assigns properties in the order written. GenTyp and CisloLinie
                // are set while their references are still empty, so their key setters do not
                // throw. Plemeno's setter then overwrites PlemenoID with the breed's ID. LUC and
                // PUC must be non-null on the source because Trim is called on them. CEHZ is a
                // string concatenation, which treats a null part as empty and so is never null.
                ovca = new Ovca
                {
                    KrajOkres = pkOvca.KROKR,
                    Podnik = pkOvca.PODNIK,
                    Stado = pkOvca.STADO,
                    JedinecneCislo = pkOvca.JEDCIS,
                    CEHZ = pkOvca.ZVSTAT + pkOvca.JCCEHZ,
                    KodPlemennejKnihy = pkOvca.KODPK,
                    LUC = pkOvca.LUC.Trim(),
                    PUC = pkOvca.PUC.Trim(),
                    GenTyp = pkOvca.GENOTYP,
                    Plemeno = plemenoAlviria,
                    DatumNarodenia = pkOvca.DATNAR,
                    OtecCislo = pkOvca.OTCIS,
                    MatkaCislo = pkOvca.MACIS,
                    Rodic = pkOvca is IPKRodic ? new Rodic
                    {
                        DatumVyradenia = (pkOvca as IPKRodic).DATVYR,
                        DovodVyradenia = (pkOvca as IPKRodic).DOVOD == "0" ? null : (pkOvca as IPKRodic).DOVOD
                    } : null,
                    Pohlavie = (int)pkOvca.POHL,
                    CisloLinie = pkOvca.CISLIN,
                    DatumHodnotenia = pkOvca.DATNT,
                    Trieda = pkOvca.TRIED,
                    KodPlod = pkOvca.KODPLOD,
                    Body = new Body
                    {
                        BDEFEKT = pkOvca.BDEFEKT ?? 0,
                        BEXTER = pkOvca.BEXTER ?? 0,
                        BMLUZMA = pkOvca.BMLUZMA ?? 0,
                        BOSVAL = pkOvca.BOSVAL ?? 0,
                        BPOVOD = pkOvca.BPOVOD ?? 0,
                        BVLCH = pkOvca.BVLCH ?? 0,
                        BVLS = pkOvca.BVLS ?? 0,
                        BVU = pkOvca.BVU ?? 0
                    },
                };

                // MLLT is created only when milk, fat or index is above zero or HVMLLT has text. A
                // record with MLD 0, TUK null, MLLT_INDEX null and HVMLLT "" gets no MLLT.
                if ((pkOvca.MLD ?? 0) > 0 || (pkOvca.TUK ?? 0) > 0 || (pkOvca.MLLT_INDEX ?? 0) > 0 || !string.IsNullOrEmpty(pkOvca.HVMLLT))
                    ovca.MLLT = new MLLT
                    {
                        Mld = pkOvca.MLD,
                        Tuk = pkOvca.TUK,
                        Index = pkOvca.MLLT_INDEX,
                        Hodnotenie = pkOvca.HVMLLT
                    };

                // Only the three breeding values decide whether PlemenneHodnoty is created. The
                // HV* ratings are copied along but do not trigger creation on their own.
                if (pkOvca.PHHMODS != null || pkOvca.PHMLIEKO != null || pkOvca.PHVELVRH != null)
                    ovca.PlemenneHodnoty = new PlemenneHodnoty
                    {
                        Mlieko = pkOvca.PHMLIEKO,
                        Hmotnost = pkOvca.PHHMODS,
                        VelkostVrhu = pkOvca.PHVELVRH,
                        HodnotenieMlieko = pkOvca.HVPORML,
                        HodnotenieHmotnost = pkOvca.HVPORHO,
                        HodnotenieVrh = pkOvca.HVPORVV

                    };
            }

            // The caller gets either the tracked row found in the database or the newly built
            // object graph.
            return ovca;
        }

        /// <summary>
        /// Builds a fresh, lightweight Ovca for summaries without querying the database. It carries
        /// only the key, CEHZ, class, sex, birth date, an optional Rodic and the Predvedena flag.
        /// </summary>
        public static Ovca AsSumarOvcaFromPK(IPKOvca pkOvca)
        {
            var ovca = new Ovca
            {
                JedinecneCislo = pkOvca.JEDCIS,
                CEHZ = pkOvca.ZVSTAT + pkOvca.JCCEHZ,
                Trieda = pkOvca.TRIED,
                Pohlavie = (int)pkOvca.POHL,
                DatumNarodenia = pkOvca.DATNAR,
            };

            if (pkOvca is IPKRodic)
            {
                ovca.Rodic = new Rodic
                {
                    DatumVyradenia = (pkOvca as IPKRodic).DATVYR,
                    DovodVyradenia = (pkOvca as IPKRodic).DOVOD == "0" ? null : (pkOvca as IPKRodic).DOVOD
                };

                // For parent records the sheep counts as shown when either DOVOD or DATVYR is
                // present. A DOVOD of "0" still counts here even though DovodVyradenia is stored
                // as null.
                ovca.Predvedena = (pkOvca as IPKRodic).DOVOD != null || (pkOvca as IPKRodic).DATVYR != null;
            }
            else
                ovca.Predvedena = ovca.Trieda != null;

            return ovca;
        }


        /// <summary>
        /// Each access calls GetParentsPK again with the current number. The two variants below do
        /// the same with the father's and the mother's number, giving the grandparents' numbers.
        /// </summary>
        public (string otec, string matka) ParentsPK => DatabaseUtils.Instance.GetParentsPK(JedinecneCislo);
        public (string otec, string matka) OtecParentsPK => DatabaseUtils.Instance.GetParentsPK(OtecCislo);
        public (string otec, string matka) MatkaParentsPK => DatabaseUtils.Instance.GetParentsPK(MatkaCislo);

        /// <summary>
        /// Every get creates a new Lazy, so the cached value lives only as long as the caller keeps
        /// that Lazy. Reading Otec.Value on two separate accesses runs the query twice. Fathers are
        /// looked up as SM_BARAN and mothers as SM_BAHNICA.
        /// </summary>
        public Lazy<IPKOvca> Otec => new Lazy<IPKOvca>(() => DatabaseUtils.SelectPKOvcaByJedCis<SM_BARAN>(OtecCislo));
        public Lazy<IPKOvca> Matka => new Lazy<IPKOvca>(() => DatabaseUtils.SelectPKOvcaByJedCis<SM_BAHNICA>(MatkaCislo));

        /// <summary>
        /// If the parent is not in the herd book, the grandparent lookups find nothing and give null.
        /// </summary>
        public Lazy<IPKOvca> OtecOtca => new Lazy<IPKOvca>(() => DatabaseUtils.SelectPKOvcaByJedCis<SM_BARAN>(Otec.Value?.OTCIS));
        /// <summary>
        /// Resolving a grandparent first resolves the parent through a new Otec or Matka Lazy, then
        /// queries by that parent's OTCIS or MACIS, so one Value read costs two lookups.
        /// </summary>
        public Lazy<IPKOvca> MatkaOtca => new Lazy<IPKOvca>(() => DatabaseUtils.SelectPKOvcaByJedCis<SM_BAHNICA>(Otec.Value?.MACIS));

        public Lazy<IPKOvca> OtecMatky => new Lazy<IPKOvca>(() => DatabaseUtils.SelectPKOvcaByJedCis<SM_BARAN>(Matka.Value?.OTCIS));
        public Lazy<IPKOvca> MatkaMatky => new Lazy<IPKOvca>(() => DatabaseUtils.SelectPKOvcaByJedCis<SM_BAHNICA>(Matka.Value?.MACIS));

        /// <summary>
        /// Two sheep are equal only when both JedinecneCislo and CEHZ match by string value. Null
        /// matches null for either field.
        /// </summary>
        public override bool Equals(object obj) =>
            obj is Ovca && JedinecneCislo == (obj as Ovca).JedinecneCislo && CEHZ == (obj as Ovca).CEHZ;

        /// <summary>
        /// Hash of (91 + hash of JedinecneCislo) times 7 plus hash of CEHZ, built from the same two
        /// fields as Equals so equal objects hash alike. Both fields must be non-null here.
        /// Changing either one while the object sits in a hash-based collection leaves it filed
        /// under its old hash.
        /// </summary>
        public override int GetHashCode() =>
            unchecked(13 * 7 + JedinecneCislo.GetHashCode()) * 7 + CEHZ.GetHashCode();
    }
}
#pragma warning restore 1591
