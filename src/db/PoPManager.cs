/*
 * Maps rows of the dbo.PoPManager table onto an object whose ID the database assigns on insert and
 * whose seven other columns hold plain values. Each setter ignores an equal value; otherwise it
 * calls the partial Changing hook, raises PropertyChanging, stores the value, raises
 * PropertyChanged with the property's name and then calls the partial Changed hook, in that order.
 * Apart from these notifications the type has no behavior of its own.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace DradaLix.db
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PoPManager")]
	public partial class PoPManager : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single shared instance with an empty name is reused for every PropertyChanging
		/// notification.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Zero on a new object until an insert fills it in.
		/// </summary>
		private long _ID;
		
		private string _ZVSTAT;
		
		private string _CEHZ;
		
		private string _TypSuboru;
		
		private string _User;
		
		private System.DateTime _CasTlace;
		
		private bool _Odoslane;
		
		private System.Nullable<int> _Originalita;

		public PoPManager()
		{
			OnCreated();
		}
		
		/// <summary>
		/// IsDbGenerated with AutoSync.OnInsert means the IDENTITY value is read back into _ID
		/// after the row is inserted, and any value set on a new object is not used for the insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				if ((this._ID != value))
				{
					this.IDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.IDChanged();
				}
			}
		}
		
		/// <summary>
		/// Char columns are fixed length, so values read back are padded with trailing spaces to
		/// the declared width; ZVSTAT may also be null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ZVSTAT", DbType="Char(2)")]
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
					this.ZVSTATChanging(value);
					this.SendPropertyChanging();
					this._ZVSTAT = value;
					this.SendPropertyChanged("ZVSTAT");
					this.ZVSTATChanged();
				}
			}
		}
		
		/// <summary>
		/// Must be set before an insert because NOT NULL and CanBeNull=false reject null. A stored
		/// "AB" reads back as "AB" followed by ten spaces, and the setter's comparison treats that
		/// as different from "AB".
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CEHZ", DbType="Char(12) NOT NULL", CanBeNull=false)]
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
					this.CEHZChanging(value);
					this.SendPropertyChanging();
					this._CEHZ = value;
					this.SendPropertyChanged("CEHZ");
					this.CEHZChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TypSuboru", DbType="Char(3) NOT NULL", CanBeNull=false)]
		public string TypSuboru
		{
			get
			{
				return this._TypSuboru;
			}
			set
			{
				if ((this._TypSuboru != value))
				{
					this.TypSuboruChanging(value);
					this.SendPropertyChanging();
					this._TypSuboru = value;
					this.SendPropertyChanged("TypSuboru");
					this.TypSuboruChanged();
				}
			}
		}
		
		/// <summary>
		/// USER is a reserved word in SQL Server, so the mapping bracket-quotes the column name
		/// while the property keeps the name User.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[User]", Storage="_User", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string User
		{
			get
			{
				return this._User;
			}
			set
			{
				if ((this._User != value))
				{
					this.UserChanging(value);
					this.SendPropertyChanging();
					this._User = value;
					this.SendPropertyChanged("User");
					this.UserChanged();
				}
			}
		}
		
		/// <summary>
		/// Must be assigned before an insert, because the default DateTime.MinValue is below the
		/// lowest value that SQL Server's datetime type accepts.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CasTlace", DbType="DateTime NOT NULL")]
		public System.DateTime CasTlace
		{
			get
			{
				return this._CasTlace;
			}
			set
			{
				if ((this._CasTlace != value))
				{
					this.CasTlaceChanging(value);
					this.SendPropertyChanging();
					this._CasTlace = value;
					this.SendPropertyChanged("CasTlace");
					this.CasTlaceChanged();
				}
			}
		}
		
		/// <summary>
		/// A plain bool starts as false, and an insert stores false unless the property is set.
		/// </summary>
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
					this.OdoslaneChanging(value);
					this.SendPropertyChanging();
					this._Odoslane = value;
					this.SendPropertyChanged("Odoslane");
					this.OdoslaneChanged();
				}
			}
		}
		
		/// <summary>
		/// A nullable int, so the column may stay NULL; for the setter's comparison null and 0 are
		/// different values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Originalita", DbType="Int")]
		public System.Nullable<int> Originalita
		{
			get
			{
				return this._Originalita;
			}
			set
			{
				if ((this._Originalita != value))
				{
					this.OriginalitaChanging(value);
					this.SendPropertyChanging();
					this._Originalita = value;
					this.SendPropertyChanged("Originalita");
					this.OriginalitaChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Skips the notification when nobody has subscribed.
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
		/// Hooks left without an implementation are removed along with their calls.
		/// </summary>
		partial void IDChanging(long value);
		partial void IDChanged();
		partial void ZVSTATChanging(string value);
		partial void ZVSTATChanged();
		partial void CEHZChanging(string value);
		partial void CEHZChanged();
		partial void TypSuboruChanging(string value);
		partial void TypSuboruChanged();
		partial void UserChanging(string value);
		partial void UserChanged();
		partial void CasTlaceChanging(System.DateTime value);
		partial void CasTlaceChanged();
		partial void OdoslaneChanging(bool value);
		partial void OdoslaneChanged();
		partial void OriginalitaChanging(System.Nullable<int> value);
		partial void OriginalitaChanged();

		partial void OnCreated();
	}
}
