/*
 * Maps each row of the dbo.NM_MenStadOv table onto an object with one property per column,
 * identified by the three key columns KrOkr, PODNIK and CHOV. Every setter ignores an equal value;
 * otherwise it raises PropertyChanging before the write and PropertyChanged after it, so a change
 * tracker or a binding can follow edits. Most setters also call a pair of partial hooks that other
 * parts of the class may implement, but the last eight columns skip them. IsZrusena and ToModel
 * only read the stored values: the first tests the ZRUS flag, and the second copies a subset of
 * columns into a new MenovkaModel, converting flags and numeric strings along the way.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;
using DradaLix.Models;

namespace DradaLix.db
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.NM_MenStadOv")]
	public partial class NM_MenStadOv : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is passed on every PropertyChanging
		/// notification, so listeners learn that the object is about to change but not which
		/// property, and nothing is allocated per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// The backing fields are the Storage targets named in the Column attributes, so when rows
		/// are loaded the mapping writes them directly and no change events fire during loading.
		/// </summary>
		private string _KrOkr;
		
		private string _PODNIK;
		
		private string _CHOV;
		
		private string _NAZOV;
		
		private string _CISFARMY;
		
		private string _ZRUS;
		
		private string _NazPod;
		
		private string _NazPod2;
		
		private string _NazPSkr;
		
		private string _STKU;
		
		private string _PLEM;
		
		private string _CISKON;
		
		private string _CISZOO;
		
		private string _VYKKU;
		
		/// <summary>
		/// Nullable because the Bit column allows NULL, so null, false and true are three distinct
		/// states.
		/// </summary>
		private System.Nullable<bool> _RCHPLEMK;
		
		private string _ROKZARPK;
		
		/// <summary>
		/// Stays null when the column is NULL.
		/// </summary>
		private System.Nullable<System.DateTime> _DATZRUS;
		
		private string _EXPCHOV;
		
		private string _UZITZST;
		
		private string _KOMUZOS;
		
		private string _TLACKU;
		
		private string _TLACKMU;
		
		private string _NazStKU;
		
		private string _NazVykKU;
		/// <summary>
		/// Plem1 through ZatetovaneJahnicky back the eight columns whose setters do not call
		/// partial hooks.
		/// </summary>
		private string _Plem1;
		private string _Plem2;
		private string _Plem3;
		private string _Plem4;
		private DateTime? _DatumBonitacieDospele;
		private DateTime? _DatumBonitacieMlade;
		/// <summary>
		/// Non-nullable ints start at 0, so on a fresh object assigning 0 raises no events, and 0
		/// is the value an insert writes unless something else is set.
		/// </summary>
		private int _ZatetovaneBaranceky;
		private int _ZatetovaneJahnicky;
		/// <summary>
		/// Only calls OnCreated, which does nothing unless another part of this partial class
		/// implements it; every field keeps its default value.
		/// </summary>
		public NM_MenStadOv()
		{
			OnCreated();
		}
		
		/// <summary>
		/// KrOkr, PODNIK and CHOV together form the composite primary key; each is a NOT NULL
		/// VarChar(3), and CanBeNull=false tells the mapping that null is not allowed.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KrOkr", DbType="VarChar(3) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string KrOkr
		{
			get
			{
				return this._KrOkr;
			}
			set
			{
				// String != compares ordinally, so assigning an equal string raises no events,
				// while a value that differs only in case, for example "ab" after "AB", counts as
				// a change.
				if ((this._KrOkr != value))
				{
					// Order matters: the Changing hook sees the new value while the field still
					// holds the old one, and SendPropertyChanging fires before the write so a
					// tracker can record the original value. PropertyChanged and the Changed hook
					// run only after the write, and every hooked setter below follows the same
					// sequence.
					this.KrOkrChanging(value);
					this.SendPropertyChanging();
					this._KrOkr = value;
					this.SendPropertyChanged("KrOkr");
					this.KrOkrChanged();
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
					this.PODNIKChanging(value);
					this.SendPropertyChanging();
					this._PODNIK = value;
					this.SendPropertyChanged("PODNIK");
					this.PODNIKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CHOV", DbType="VarChar(3) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string CHOV
		{
			get
			{
				return this._CHOV;
			}
			set
			{
				if ((this._CHOV != value))
				{
					this.CHOVChanging(value);
					this.SendPropertyChanging();
					this._CHOV = value;
					this.SendPropertyChanged("CHOV");
					this.CHOVChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar columns hold Unicode text, unlike the VarChar code columns above.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NAZOV", DbType="NVarChar(30)")]
		public string NAZOV
		{
			get
			{
				return this._NAZOV;
			}
			set
			{
				if ((this._NAZOV != value))
				{
					this.NAZOVChanging(value);
					this.SendPropertyChanging();
					this._NAZOV = value;
					this.SendPropertyChanged("NAZOV");
					this.NAZOVChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CISFARMY", DbType="VarChar(6)")]
		public string CISFARMY
		{
			get
			{
				return this._CISFARMY;
			}
			set
			{
				if ((this._CISFARMY != value))
				{
					this.CISFARMYChanging(value);
					this.SendPropertyChanging();
					this._CISFARMY = value;
					this.SendPropertyChanged("CISFARMY");
					this.CISFARMYChanged();
				}
			}
		}
		
		/// <summary>
		/// A single character. IsZrusena and ToModel both treat "X" as set and anything else,
		/// including null, as not set, but they differ on case.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ZRUS", DbType="VarChar(1)")]
		public string ZRUS
		{
			get
			{
				return this._ZRUS;
			}
			set
			{
				if ((this._ZRUS != value))
				{
					this.ZRUSChanging(value);
					this.SendPropertyChanging();
					this._ZRUS = value;
					this.SendPropertyChanged("ZRUS");
					this.ZRUSChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NazPod", DbType="NVarChar(70)")]
		public string NazPod
		{
			get
			{
				return this._NazPod;
			}
			set
			{
				if ((this._NazPod != value))
				{
					this.NazPodChanging(value);
					this.SendPropertyChanging();
					this._NazPod = value;
					this.SendPropertyChanged("NazPod");
					this.NazPodChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NazPod2", DbType="NVarChar(30)")]
		public string NazPod2
		{
			get
			{
				return this._NazPod2;
			}
			set
			{
				if ((this._NazPod2 != value))
				{
					this.NazPod2Changing(value);
					this.SendPropertyChanging();
					this._NazPod2 = value;
					this.SendPropertyChanged("NazPod2");
					this.NazPod2Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NazPSkr", DbType="NVarChar(25)")]
		public string NazPSkr
		{
			get
			{
				return this._NazPSkr;
			}
			set
			{
				if ((this._NazPSkr != value))
				{
					this.NazPSkrChanging(value);
					this.SendPropertyChanging();
					this._NazPSkr = value;
					this.SendPropertyChanged("NazPSkr");
					this.NazPSkrChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_STKU", DbType="VarChar(1)")]
		public string STKU
		{
			get
			{
				return this._STKU;
			}
			set
			{
				if ((this._STKU != value))
				{
					this.STKUChanging(value);
					this.SendPropertyChanging();
					this._STKU = value;
					this.SendPropertyChanged("STKU");
					this.STKUChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PLEM", DbType="VarChar(8)")]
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
					this.PLEMChanging(value);
					this.SendPropertyChanging();
					this._PLEM = value;
					this.SendPropertyChanged("PLEM");
					this.PLEMChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CISKON", DbType="VarChar(5)")]
		public string CISKON
		{
			get
			{
				return this._CISKON;
			}
			set
			{
				if ((this._CISKON != value))
				{
					this.CISKONChanging(value);
					this.SendPropertyChanging();
					this._CISKON = value;
					this.SendPropertyChanged("CISKON");
					this.CISKONChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CISZOO", DbType="VarChar(5)")]
		public string CISZOO
		{
			get
			{
				return this._CISZOO;
			}
			set
			{
				if ((this._CISZOO != value))
				{
					this.CISZOOChanging(value);
					this.SendPropertyChanging();
					this._CISZOO = value;
					this.SendPropertyChanged("CISZOO");
					this.CISZOOChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VYKKU", DbType="VarChar(1)")]
		public string VYKKU
		{
			get
			{
				return this._VYKKU;
			}
			set
			{
				if ((this._VYKKU != value))
				{
					this.VYKKUChanging(value);
					this.SendPropertyChanging();
					this._VYKKU = value;
					this.SendPropertyChanged("VYKKU");
					this.VYKKUChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RCHPLEMK", DbType="Bit")]
		public System.Nullable<bool> RCHPLEMK
		{
			get
			{
				return this._RCHPLEMK;
			}
			set
			{
				// This is a lifted comparison on bool?, so null and false are unequal and
				// replacing false with null raises both events.
				if ((this._RCHPLEMK != value))
				{
					this.RCHPLEMKChanging(value);
					this.SendPropertyChanging();
					this._RCHPLEMK = value;
					this.SendPropertyChanged("RCHPLEMK");
					this.RCHPLEMKChanged();
				}
			}
		}
		
		/// <summary>
		/// Kept here as a four-character string; ToModel converts it to a nullable int.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ROKZARPK", DbType="VarChar(4)")]
		public string ROKZARPK
		{
			get
			{
				return this._ROKZARPK;
			}
			set
			{
				if ((this._ROKZARPK != value))
				{
					this.ROKZARPKChanging(value);
					this.SendPropertyChanging();
					this._ROKZARPK = value;
					this.SendPropertyChanged("ROKZARPK");
					this.ROKZARPKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DATZRUS", DbType="DateTime")]
		public System.Nullable<System.DateTime> DATZRUS
		{
			get
			{
				return this._DATZRUS;
			}
			set
			{
				if ((this._DATZRUS != value))
				{
					this.DATZRUSChanging(value);
					this.SendPropertyChanging();
					this._DATZRUS = value;
					this.SendPropertyChanged("DATZRUS");
					this.DATZRUSChanged();
				}
			}
		}
		
		/// <summary>
		/// ToModel treats only an exact "E" as set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EXPCHOV", DbType="VarChar(1)")]
		public string EXPCHOV
		{
			get
			{
				return this._EXPCHOV;
			}
			set
			{
				if ((this._EXPCHOV != value))
				{
					this.EXPCHOVChanging(value);
					this.SendPropertyChanging();
					this._EXPCHOV = value;
					this.SendPropertyChanged("EXPCHOV");
					this.EXPCHOVChanged();
				}
			}
		}
		
		/// <summary>
		/// ToModel passes this value through Convert.ToInt32, so it must hold integer text or be
		/// null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UZITZST", DbType="VarChar(1)")]
		public string UZITZST
		{
			get
			{
				return this._UZITZST;
			}
			set
			{
				if ((this._UZITZST != value))
				{
					this.UZITZSTChanging(value);
					this.SendPropertyChanging();
					this._UZITZST = value;
					this.SendPropertyChanged("UZITZST");
					this.UZITZSTChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KOMUZOS", DbType="VarChar(1)")]
		public string KOMUZOS
		{
			get
			{
				return this._KOMUZOS;
			}
			set
			{
				if ((this._KOMUZOS != value))
				{
					this.KOMUZOSChanging(value);
					this.SendPropertyChanging();
					this._KOMUZOS = value;
					this.SendPropertyChanged("KOMUZOS");
					this.KOMUZOSChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TLACKU", DbType="VarChar(1)")]
		public string TLACKU
		{
			get
			{
				return this._TLACKU;
			}
			set
			{
				if ((this._TLACKU != value))
				{
					this.TLACKUChanging(value);
					this.SendPropertyChanging();
					this._TLACKU = value;
					this.SendPropertyChanged("TLACKU");
					this.TLACKUChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TLACKMU", DbType="VarChar(1)")]
		public string TLACKMU
		{
			get
			{
				return this._TLACKMU;
			}
			set
			{
				if ((this._TLACKMU != value))
				{
					this.TLACKMUChanging(value);
					this.SendPropertyChanging();
					this._TLACKMU = value;
					this.SendPropertyChanged("TLACKMU");
					this.TLACKMUChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NazStKU", DbType="NVarChar(3)")]
		public string NazStKU
		{
			get
			{
				return this._NazStKU;
			}
			set
			{
				if ((this._NazStKU != value))
				{
					this.NazStKUChanging(value);
					this.SendPropertyChanging();
					this._NazStKU = value;
					this.SendPropertyChanged("NazStKU");
					this.NazStKUChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NazVykKU", DbType="NVarChar(10)")]
		public string NazVykKU
		{
			get
			{
				return this._NazVykKU;
			}
			set
			{
				if ((this._NazVykKU != value))
				{
					this.NazVykKUChanging(value);
					this.SendPropertyChanging();
					this._NazVykKU = value;
					this.SendPropertyChanged("NazVykKU");
					this.NazVykKUChanged();
				}
			}
		}

		/// <summary>
		/// From here on the setters call no Changing or Changed partial hooks, so code in other
		/// parts of the class cannot intercept these properties; the two change events still fire
		/// in the same order.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Plem1", DbType="VarChar(2)")]
		public string Plem1
		{
			get { return this._Plem1; }
			set
			{
				if ((this._Plem1 != value))
				{
					this.SendPropertyChanging();
					this._Plem1 = value;
					this.SendPropertyChanged("Plem1");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Plem2", DbType="VarChar(2)")]
		public string Plem2
		{
			get { return this._Plem2; }
			set
			{
				if ((this._Plem2 != value))
				{
					this.SendPropertyChanging();
					this._Plem2 = value;
					this.SendPropertyChanged("Plem2");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Plem3", DbType="VarChar(2)")]
		public string Plem3
		{
			get { return this._Plem3; }
			set
			{
				if ((this._Plem3 != value))
				{
					this.SendPropertyChanging();
					this._Plem3 = value;
					this.SendPropertyChanged("Plem3");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Plem4", DbType="VarChar(2)")]
		public string Plem4
		{
			get { return this._Plem4; }
			set
			{
				if ((this._Plem4 != value))
				{
					this.SendPropertyChanging();
					this._Plem4 = value;
					this.SendPropertyChanged("Plem4");
				}
			}
		}

		/// <summary>
		/// The Date column type keeps no time of day, so any time set here is lost on a round trip
		/// through the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DatumBonitacieDospele", DbType="Date")]
		public DateTime? DatumBonitacieDospele
		{
			get { return this._DatumBonitacieDospele; }
			set
			{
				if ((this._DatumBonitacieDospele != value))
				{
					this.SendPropertyChanging();
					this._DatumBonitacieDospele = value;
					this.SendPropertyChanged("DatumBonitacieDospele");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DatumBonitacieMlade", DbType="Date")]
		public DateTime? DatumBonitacieMlade
		{
			get { return this._DatumBonitacieMlade; }
			set
			{
				if ((this._DatumBonitacieMlade != value))
				{
					this.SendPropertyChanging();
					this._DatumBonitacieMlade = value;
					this.SendPropertyChanged("DatumBonitacieMlade");
				}
			}
		}

		/// <summary>
		/// Int NOT NULL maps to a plain int, so a new object writes 0 on insert unless a value is
		/// assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ZatetovaneBaranceky", DbType="Int NOT NULL")]
		public int ZatetovaneBaranceky
		{
			get { return this._ZatetovaneBaranceky; }
			set
			{
				if ((this._ZatetovaneBaranceky != value))
				{
					this.SendPropertyChanging();
					this._ZatetovaneBaranceky = value;
					this.SendPropertyChanged("ZatetovaneBaranceky");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ZatetovaneJahnicky", DbType="Int NOT NULL")]
		public int ZatetovaneJahnicky
		{
			get { return this._ZatetovaneJahnicky; }
			set
			{
				if ((this._ZatetovaneJahnicky != value))
				{
					this.SendPropertyChanging();
					this._ZatetovaneJahnicky = value;
					this.SendPropertyChanged("ZatetovaneJahnicky");
				}
			}
		}

		/// <summary>
		/// Raised by SendPropertyChanging; in this class its arguments always carry an empty
		/// property name.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after the value has changed and carries the property's name, for example "ZRUS"
		/// after ZRUS is set.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Checks for subscribers first because invoking a null event would throw; it is virtual so
		/// a derived class can extend it.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates new arguments on each call because the name differs from one property to the
		/// next.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Declared without bodies; any that stay unimplemented in other parts of the class are
		/// removed together with their calls, so they cost nothing at run time.
		/// </summary>
		partial void KrOkrChanging(string value);
		partial void KrOkrChanged();
		partial void PODNIKChanging(string value);
		partial void PODNIKChanged();
		partial void CHOVChanging(string value);
		partial void CHOVChanged();
		partial void NAZOVChanging(string value);
		partial void NAZOVChanged();
		partial void CISFARMYChanging(string value);
		partial void CISFARMYChanged();
		partial void ZRUSChanging(string value);
		partial void ZRUSChanged();
		partial void NazPodChanging(string value);
		partial void NazPodChanged();
		partial void NazPod2Changing(string value);
		partial void NazPod2Changed();
		partial void NazPSkrChanging(string value);
		partial void NazPSkrChanged();
		partial void STKUChanging(string value);
		partial void STKUChanged();
		partial void PLEMChanging(string value);
		partial void PLEMChanged();
		partial void CISKONChanging(string value);
		partial void CISKONChanged();
		partial void CISZOOChanging(string value);
		partial void CISZOOChanged();
		partial void VYKKUChanging(string value);
		partial void VYKKUChanged();
		partial void RCHPLEMKChanging(System.Nullable<bool> value);
		partial void RCHPLEMKChanged();
		partial void ROKZARPKChanging(string value);
		partial void ROKZARPKChanged();
		partial void DATZRUSChanging(System.Nullable<System.DateTime> value);
		partial void DATZRUSChanged();
		partial void EXPCHOVChanging(string value);
		partial void EXPCHOVChanged();
		partial void UZITZSTChanging(string value);
		partial void UZITZSTChanged();
		partial void KOMUZOSChanging(string value);
		partial void KOMUZOSChanged();
		partial void TLACKUChanging(string value);
		partial void TLACKUChanged();
		partial void TLACKMUChanging(string value);
		partial void TLACKMUChanged();
		partial void NazStKUChanging(string value);
		partial void NazStKUChanged();
		partial void NazVykKUChanging(string value);
		partial void NazVykKUChanged();
		/// <summary>
		/// Called once, from the constructor.
		/// </summary>
		partial void OnCreated();

		/// <summary>
		/// The comparison ignores case, so "x" and "X" both count, and a null ZRUS gives false.
		/// </summary>
		public bool IsZrusena => string.Equals(ZRUS, "X", StringComparison.OrdinalIgnoreCase);

		/// <summary>
		/// Builds a new MenovkaModel from the current values and leaves this object unchanged.
		/// NazPod2, CISKON, CISZOO, VYKKU, NazVykKU, RCHPLEMK, KOMUZOS, TLACKU and TLACKMU are not
		/// carried over.
		/// </summary>
		public MenovkaModel ToModel()
		{
			// Zrusena uses a case-sensitive ==, unlike IsZrusena, so a ZRUS of "x" gives false
			// here but true there. UzitkoveZameranieStada goes through Convert.ToInt32, which
			// returns 0 for null and throws FormatException for text that is not an integer, such
			// as "A" or an empty string. The model's STKU receives a converted number, not the
			// string.
			return new MenovkaModel
			{
				KrajOkres = KrOkr,
				Podnik = PODNIK,
				Stado = CHOV,
				CisloFarmy = CISFARMY,
				DatumZrusenia = DATZRUS,
				Nazov = NAZOV,
				NazovPodniku = NazPod,
				SkratenyNazovPodniku = NazPSkr,
				Plemeno = PLEM,
				Zrusena = ZRUS == "X",
				RokZaradeniaDoPK = ROKZARPK.ToNullableInt(),
				STKU = STKU.ToNullableInt(),
				CharakterChovu = NazStKU,
				ExperimentalnyChov = EXPCHOV == "E",
				UzitkoveZameranieStada = Convert.ToInt32(UZITZST),
				Plem1 = Plem1,
				Plem2 = Plem2,
				Plem3 = Plem3,
				Plem4 = Plem4,
				DatumBonitacieDospele = DatumBonitacieDospele,
				DatumBonitacieMlade = DatumBonitacieMlade,
				ZatetovaneBaranceky = ZatetovaneBaranceky,
				ZatetovaneJahnicky = ZatetovaneJahnicky
			};
		}
	}
}
