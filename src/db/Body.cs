#pragma warning disable 1591

namespace DradaLix.db
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Bonitation points of one sheep. The eight scored parts are stored; wool points, total and
	/// class are worked out from them.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Body")]
	public partial class Body : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _JedinecneCislo;
		
		private int _BVLS;
		
		private int _BVLCH;
		
		private int _BDEFEKT;
		
		private int _BOSVAL;
		
		private int _BPOVOD;
		
		private int _BEXTER;
		
		private int _BVU;
		
		private int _BMLUZMA;
		
		private EntityRef<Ovca> _Ovca;
		
		public Body()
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BVLS", DbType="Int NOT NULL")]
		public int BVLS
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BVLCH", DbType="Int NOT NULL")]
		public int BVLCH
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BDEFEKT", DbType="Int NOT NULL")]
		public int BDEFEKT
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BOSVAL", DbType="Int NOT NULL")]
		public int BOSVAL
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BPOVOD", DbType="Int NOT NULL")]
		public int BPOVOD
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BEXTER", DbType="Int NOT NULL")]
		public int BEXTER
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BVU", DbType="Int NOT NULL")]
		public int BVU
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BMLUZMA", DbType="Int NOT NULL")]
		public int BMLUZMA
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
		/// CASCADE: removing the sheep removes this row, and so does setting Ovca to null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Ovca_Body", Storage="_Ovca", ThisKey="JedinecneCislo", OtherKey="JedinecneCislo", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public Ovca Ovca
		{
			get
			{
				return this._Ovca.Entity;
			}
			set
			{
				Ovca previousValue = this._Ovca.Entity;
				if (((previousValue != value) 
							|| (this._Ovca.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Ovca.Entity = null;
						previousValue.Body = null;
					}
					this._Ovca.Entity = value;
					if ((value != null))
					{
						value.Body = this;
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
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Undercoat points of a Valaska: the undercoat as a percent of the fleece length
		/// (Ovca.PodielPodsadaPesik) up to 50 gives 15, up to 60 gives 10, more gives 5, the same
		/// scale as the market's BVLPP. Other breeds have none (null).
		/// </summary>
		public int? BPP
		{
			get
			{
				if (!Ovca.IsValaska) return null;
				var podiel = Ovca.PodielPodsadaPesik;
				if (podiel <= 50) return 15;
				if (podiel <= 60) return 10;
				return 5;
			}
		}
		
		/// <summary>
		/// Wool points: sortiment and character, plus the undercoat points of a Valaska, less
		/// the defect points. Example: 5 + 3 - 1 gives 7.
		/// </summary>
		public int BVLNA => BVLS + BVLCH + (BPP ?? 0) - BDEFEKT;
		
		/// <summary>
		/// Total points, the sum BonitaciaJarky shows while scoring.
		/// </summary>
		public int BCELKOM => BPOVOD + BVU + BVLNA + BEXTER + BOSVAL + BMLUZMA;
		
		/// <summary>
		/// The class for the total points: 85 and more ER, from 70 EA, from 55 EB, from 40 I,
		/// from 25 II, below 25 none (null). Example: 70 points give EA, 69 give EB.
		/// </summary>
		public static string GetTrieda(Ovca ovca)
		{
			var body = ovca.Body.BCELKOM;
			if (body >= 85) return TriedyHodnotenia.ER;
			if (body >= 70) return TriedyHodnotenia.EA;
			if (body >= 55) return TriedyHodnotenia.EB;
			if (body >= 40) return TriedyHodnotenia.I;
			if (body >= 25) return TriedyHodnotenia.II;
			return null;
		}
	}
}
#pragma warning restore 1591
