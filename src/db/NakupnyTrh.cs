#pragma warning disable 1591

namespace DradaLix
{
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using System;
	using Newtonsoft.Json;

	/// <summary>
	/// A purchase market. It is the row of dbo.NakupnyTrh (Datum, MiestoKonania), loaded from
	/// the herd-book export, and the market of the server's JSON and the market screens, which
	/// name the same two values DatumTrhu and MiestoTrhu. It sits in namespace DradaLix so the
	/// download window reaches it without a using.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.NakupnyTrh")]
	public partial class NakupnyTrh : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.DateTime _Datum;
		
		private string _MiestoKonania;
		
		public NakupnyTrh()
		{
		}
		
		/// <summary>
		/// The market day is the key: DatabaseUtils.GetTrh finds a market by an animal's DATNT.
		/// </summary>
		[JsonIgnore]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Datum", DbType="Date NOT NULL", IsPrimaryKey=true)]
		public System.DateTime Datum
		{
			get
			{
				return this._Datum;
			}
			set
			{
				if ((this._Datum != value))
				{
					this.SendPropertyChanging();
					this._Datum = value;
					this.SendPropertyChanged("Datum");
				}
			}
		}
		
		[JsonIgnore]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MiestoKonania", DbType="NVarChar(50)")]
		public string MiestoKonania
		{
			get
			{
				return this._MiestoKonania;
			}
			set
			{
				if ((this._MiestoKonania != value))
				{
					this.SendPropertyChanging();
					this._MiestoKonania = value;
					this.SendPropertyChanged("MiestoKonania");
				}
			}
		}
		
		/// <summary>
		/// Datum under the market's name; in JSON the market is {"DatumTrhu": ..., "MiestoTrhu": ...}.
		/// </summary>
		[JsonProperty("DatumTrhu")]
		public System.DateTime DatumTrhu
		{
			get => Datum;
			set => Datum = value;
		}
		
		/// <summary>
		/// MiestoKonania under the market's name.
		/// </summary>
		[JsonProperty("MiestoTrhu")]
		public string MiestoTrhu
		{
			get => MiestoKonania;
			set => MiestoKonania = value;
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
	}
}
#pragma warning restore 1591
