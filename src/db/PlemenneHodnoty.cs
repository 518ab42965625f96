/*
 * Holds one sheep's breeding values and ratings as a LINQ to SQL entity, keyed by the sheep's
 * eight-character JedinecneCislo and tied one-to-one to Ovca. Setters raise PropertyChanging
 * before a real change and PropertyChanged after it, which lets a tracking DataContext record
 * original values. The Ovca association keeps both sides in step: setting it moves this row from
 * the old sheep to the new one and copies the key. Once the sheep is loaded or assigned, the key
 * can no longer be set directly.
 */
#pragma warning disable 1591

namespace DradaLix.db
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Breeding values of one sheep (milk, weight, litter size) and their ratings, as the herd
	/// book gives them (PHMLIEKO, PHHMODS, PHVELVRH, HVPORML, HVPORHO, HVPORVV).
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PlemenneHodnoty")]
	public partial class PlemenneHodnoty : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared argument with an empty name serves every PropertyChanging call, so no object
		/// is made per change; listeners learn that something is changing, not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _JedinecneCislo;
		
		/// <summary>
		/// Nullable, so a sheep can lack any of the three values; the setters' != treats null and a
		/// number as different and two nulls as equal.
		/// </summary>
		private System.Nullable<double> _Mlieko;
		
		private System.Nullable<double> _Hmotnost;
		
		private System.Nullable<double> _VelkostVrhu;
		
		private string _HodnotenieMlieko;
		
		private string _HodnotenieHmotnost;
		
		private string _HodnotenieVrh;
		
		private EntityRef<Ovca> _Ovca;
		
		public PlemenneHodnoty()
		{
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
					// Once the Ovca side is loaded or assigned, the key follows the sheep only,
					// and changing it here throws ForeignKeyReferenceAlreadyHasValueException.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Mlieko", DbType="Float")]
		public System.Nullable<double> Mlieko
		{
			get
			{
				return this._Mlieko;
			}
			set
			{
				if ((this._Mlieko != value))
				{
					this.SendPropertyChanging();
					this._Mlieko = value;
					this.SendPropertyChanged("Mlieko");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Hmotnost", DbType="Float")]
		public System.Nullable<double> Hmotnost
		{
			get
			{
				return this._Hmotnost;
			}
			set
			{
				if ((this._Hmotnost != value))
				{
					this.SendPropertyChanging();
					this._Hmotnost = value;
					this.SendPropertyChanged("Hmotnost");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VelkostVrhu", DbType="Float")]
		public System.Nullable<double> VelkostVrhu
		{
			get
			{
				return this._VelkostVrhu;
			}
			set
			{
				if ((this._VelkostVrhu != value))
				{
					this.SendPropertyChanging();
					this._VelkostVrhu = value;
					this.SendPropertyChanged("VelkostVrhu");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HodnotenieMlieko", DbType="VarChar(3)")]
		public string HodnotenieMlieko
		{
			get
			{
				return this._HodnotenieMlieko;
			}
			set
			{
				if ((this._HodnotenieMlieko != value))
				{
					this.SendPropertyChanging();
					this._HodnotenieMlieko = value;
					this.SendPropertyChanged("HodnotenieMlieko");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HodnotenieHmotnost", DbType="VarChar(3)")]
		public string HodnotenieHmotnost
		{
			get
			{
				return this._HodnotenieHmotnost;
			}
			set
			{
				if ((this._HodnotenieHmotnost != value))
				{
					this.SendPropertyChanging();
					this._HodnotenieHmotnost = value;
					this.SendPropertyChanged("HodnotenieHmotnost");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HodnotenieVrh", DbType="VarChar(3)")]
		public string HodnotenieVrh
		{
			get
			{
				return this._HodnotenieVrh;
			}
			set
			{
				if ((this._HodnotenieVrh != value))
				{
					this.SendPropertyChanging();
					this._HodnotenieVrh = value;
					this.SendPropertyChanged("HodnotenieVrh");
				}
			}
		}
		
		/// <summary>
		/// CASCADE: removing the sheep removes this row, and so does setting Ovca to null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Ovca_PlemenneHodnoty", Storage="_Ovca", ThisKey="JedinecneCislo", OtherKey="JedinecneCislo", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public Ovca Ovca
		{
			get
			{
				return this._Ovca.Entity;
			}
			set
			{
				Ovca previousValue = this._Ovca.Entity;
				// The second test lets the first assignment through even when value equals the
				// current null entity, so assigning null to a never-loaded reference still marks
				// it as assigned.
				if (((previousValue != value) 
							|| (this._Ovca.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// This side is cleared before the old sheep is unlinked, so a call back
						// into this setter from the sheep's side finds no previous sheep, value
						// null and the reference already assigned, and returns without unlinking
						// again.
						this._Ovca.Entity = null;
						previousValue.PlemenneHodnoty = null;
					}
					this._Ovca.Entity = value;
					if ((value != null))
					{
						value.PlemenneHodnoty = this;
						// The key goes straight into the field rather than through JedinecneCislo,
						// because that setter would throw now that the reference holds a value.
						this._JedinecneCislo = value.JedinecneCislo;
					}
					else
					{
						this._JedinecneCislo = default(string);
					}
					this.SendPropertyChanged("Ovca");
				}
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
				// A new argument per call carries the property name, so listeners can refresh just
				// that property.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
