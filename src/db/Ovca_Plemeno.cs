#pragma warning disable 1591

namespace DradaLix.db
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using System.Linq;
	using System;

	/// <summary>
	/// One breed combination as the herd book writes it in PLEM: up to four breed codes and the
	/// blood-share code that gives each slot its percentage. Sheep refer to it through PlemenoID.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Ovca_Plemeno")]
	public partial class Ovca_Plemeno : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _KodPlemena_1;
		
		private string _KodPlemena_2;
		
		private string _KodPlemena_3;
		
		private string _KodPlemena_4;
		
		private string _PodielKrviKod;
		
		private EntitySet<Ovca> _Ovcas;
		
		private EntityRef<SC_Plemena> _SC_Plemena1;
		
		private EntityRef<SC_Plemena> _SC_Plemena2;
		
		private EntityRef<SC_Plemena> _SC_Plemena3;
		
		private EntityRef<SC_Plemena> _SC_Plemena4;
		
		private EntityRef<SC_PodKrvi> _PodielKrvi;
		
		public Ovca_Plemeno()
		{
			this._Ovcas = new EntitySet<Ovca>(new Action<Ovca>(this.attach_Ovcas), new Action<Ovca>(this.detach_Ovcas));
			this._SC_Plemena1 = default(EntityRef<SC_Plemena>);
			this._SC_Plemena2 = default(EntityRef<SC_Plemena>);
			this._SC_Plemena3 = default(EntityRef<SC_Plemena>);
			this._SC_Plemena4 = default(EntityRef<SC_Plemena>);
			this._PodielKrvi = default(EntityRef<SC_PodKrvi>);
		}
		
		/// <summary>
		/// Identity column: the server assigns it on insert and AutoSync copies it back, so a new
		/// combination assigned to Ovca.Plemeno gets its key on submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				if ((this._ID != value))
				{
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KodPlemena_1", DbType="VarChar(2)")]
		public string KodPlemena_1
		{
			get
			{
				return this._KodPlemena_1;
			}
			set
			{
				if ((this._KodPlemena_1 != value))
				{
					if (this._SC_Plemena1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._KodPlemena_1 = value;
					this.SendPropertyChanged("KodPlemena_1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KodPlemena_2", DbType="VarChar(2)")]
		public string KodPlemena_2
		{
			get
			{
				return this._KodPlemena_2;
			}
			set
			{
				if ((this._KodPlemena_2 != value))
				{
					if (this._SC_Plemena2.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._KodPlemena_2 = value;
					this.SendPropertyChanged("KodPlemena_2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KodPlemena_3", DbType="VarChar(2)")]
		public string KodPlemena_3
		{
			get
			{
				return this._KodPlemena_3;
			}
			set
			{
				if ((this._KodPlemena_3 != value))
				{
					if (this._SC_Plemena3.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._KodPlemena_3 = value;
					this.SendPropertyChanged("KodPlemena_3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KodPlemena_4", DbType="VarChar(2)")]
		public string KodPlemena_4
		{
			get
			{
				return this._KodPlemena_4;
			}
			set
			{
				if ((this._KodPlemena_4 != value))
				{
					if (this._SC_Plemena4.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._KodPlemena_4 = value;
					this.SendPropertyChanged("KodPlemena_4");
				}
			}
		}
		
		/// <summary>
		/// The blood-share code, the last two characters of PLEM, kept untrimmed.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PodielKrviKod", DbType="VarChar(2)")]
		public string PodielKrviKod
		{
			get
			{
				return this._PodielKrviKod;
			}
			set
			{
				if ((this._PodielKrviKod != value))
				{
					if (this._PodielKrvi.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PodielKrviKod = value;
					this.SendPropertyChanged("PodielKrviKod");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Ovca_Plemeno_Ovca", Storage="_Ovcas", ThisKey="ID", OtherKey="PlemenoID")]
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
		
		/// <summary>
		/// The four breed slots. Each pairs with its own set on SC_Plemena, whose suffix is one
		/// lower: SC_Plemena1 with Ovca_Plemenos, SC_Plemena4 with Ovca_Plemenos3.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SC_Plemena_Ovca_Plemeno", Storage="_SC_Plemena1", ThisKey="KodPlemena_1", OtherKey="KodPlemena", IsForeignKey=true)]
		public SC_Plemena SC_Plemena1
		{
			get
			{
				return this._SC_Plemena1.Entity;
			}
			set
			{
				SC_Plemena previousValue = this._SC_Plemena1.Entity;
				if (((previousValue != value) 
							|| (this._SC_Plemena1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SC_Plemena1.Entity = null;
						previousValue.Ovca_Plemenos.Remove(this);
					}
					this._SC_Plemena1.Entity = value;
					if ((value != null))
					{
						value.Ovca_Plemenos.Add(this);
						this._KodPlemena_1 = value.KodPlemena;
					}
					else
					{
						this._KodPlemena_1 = default(string);
					}
					this.SendPropertyChanged("SC_Plemena1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SC_Plemena_Ovca_Plemeno1", Storage="_SC_Plemena2", ThisKey="KodPlemena_2", OtherKey="KodPlemena", IsForeignKey=true)]
		public SC_Plemena SC_Plemena2
		{
			get
			{
				return this._SC_Plemena2.Entity;
			}
			set
			{
				SC_Plemena previousValue = this._SC_Plemena2.Entity;
				if (((previousValue != value) 
							|| (this._SC_Plemena2.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SC_Plemena2.Entity = null;
						previousValue.Ovca_Plemenos1.Remove(this);
					}
					this._SC_Plemena2.Entity = value;
					if ((value != null))
					{
						value.Ovca_Plemenos1.Add(this);
						this._KodPlemena_2 = value.KodPlemena;
					}
					else
					{
						this._KodPlemena_2 = default(string);
					}
					this.SendPropertyChanged("SC_Plemena2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SC_Plemena_Ovca_Plemeno2", Storage="_SC_Plemena3", ThisKey="KodPlemena_3", OtherKey="KodPlemena", IsForeignKey=true)]
		public SC_Plemena SC_Plemena3
		{
			get
			{
				return this._SC_Plemena3.Entity;
			}
			set
			{
				SC_Plemena previousValue = this._SC_Plemena3.Entity;
				if (((previousValue != value) 
							|| (this._SC_Plemena3.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SC_Plemena3.Entity = null;
						previousValue.Ovca_Plemenos2.Remove(this);
					}
					this._SC_Plemena3.Entity = value;
					if ((value != null))
					{
						value.Ovca_Plemenos2.Add(this);
						this._KodPlemena_3 = value.KodPlemena;
					}
					else
					{
						this._KodPlemena_3 = default(string);
					}
					this.SendPropertyChanged("SC_Plemena3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SC_Plemena_Ovca_Plemeno3", Storage="_SC_Plemena4", ThisKey="KodPlemena_4", OtherKey="KodPlemena", IsForeignKey=true)]
		public SC_Plemena SC_Plemena4
		{
			get
			{
				return this._SC_Plemena4.Entity;
			}
			set
			{
				SC_Plemena previousValue = this._SC_Plemena4.Entity;
				if (((previousValue != value) 
							|| (this._SC_Plemena4.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SC_Plemena4.Entity = null;
						previousValue.Ovca_Plemenos3.Remove(this);
					}
					this._SC_Plemena4.Entity = value;
					if ((value != null))
					{
						value.Ovca_Plemenos3.Add(this);
						this._KodPlemena_4 = value.KodPlemena;
					}
					else
					{
						this._KodPlemena_4 = default(string);
					}
					this.SendPropertyChanged("SC_Plemena4");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SC_PodKrvi_Ovca_Plemeno", Storage="_PodielKrvi", ThisKey="PodielKrviKod", OtherKey="Kod", IsForeignKey=true)]
		public SC_PodKrvi PodielKrvi
		{
			get
			{
				return this._PodielKrvi.Entity;
			}
			set
			{
				SC_PodKrvi previousValue = this._PodielKrvi.Entity;
				if (((previousValue != value) 
							|| (this._PodielKrvi.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PodielKrvi.Entity = null;
						previousValue.Ovca_Plemenos.Remove(this);
					}
					this._PodielKrvi.Entity = value;
					if ((value != null))
					{
						value.Ovca_Plemenos.Add(this);
						this._PodielKrviKod = value.Kod;
					}
					else
					{
						this._PodielKrviKod = default(string);
					}
					this.SendPropertyChanged("PodielKrvi");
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
		
		private void attach_Ovcas(Ovca entity)
		{
			this.SendPropertyChanging();
			entity.Plemeno = this;
		}
		
		private void detach_Ovcas(Ovca entity)
		{
			this.SendPropertyChanging();
			entity.Plemeno = null;
		}
		
		/// <summary>
		/// The breed flags follow the first (main) breed only, as PLEM.StartsWith("V ") does on
		/// the herd-book rows: a V crossbred is Valaska too, purity is PodielKrvi's matter.
		/// </summary>
		public bool IsValaska => SC_Plemena1.IsValaska;
		public bool IsQuessantska => SC_Plemena1.IsQuessantska;
		public bool IsSlovenskaDojna => SC_Plemena1.IsSlovenskaDojna;
		
		/// <summary>
		/// A slot is used when its breed row is there; callers read SC_Plemena2 to 4 only after
		/// these checks.
		/// </summary>
		public bool HasSecondaryPlemeno => SC_Plemena2 != null;
		public bool HasTertiaryPlemeno => SC_Plemena3 != null;
		public bool HasQuaternaryPlemeno => SC_Plemena4 != null;
		
		/// <summary>
		/// True when one of the first searchCount breed codes equals kodPlemena exactly. Empty
		/// slots never match. Example: "M LC" with Contains(3, "LC") gives true.
		/// </summary>
		public bool Contains(int searchCount, string kodPlemena) =>
			new[] { KodPlemena_1, KodPlemena_2, KodPlemena_3, KodPlemena_4 }.Take(searchCount).Contains(kodPlemena);
		
		/// <summary>
		/// The production focus (SC_Plemena.UzitkoveZameranie) that holds the largest blood share,
		/// and that share in percent. Shares of slots with the same focus add up; on a tie the
		/// focus of the earlier slot wins. Example: M 50 (focus 1) + AM 37.5 (focus 1) + C 12.5
		/// (focus 2) gives (1, 87.5).
		/// </summary>
		public (int, double) Uzitkovezameranie
		{
			get
			{
				var sloty = new[]
				{
					(SC_Plemena1, PodielKrvi.PercentualnyPodiel1),
					(SC_Plemena2, PodielKrvi.PercentualnyPodiel2),
					(SC_Plemena3, PodielKrvi.PercentualnyPodiel3),
					(SC_Plemena4, PodielKrvi.PercentualnyPodiel4)
				};
				return sloty.Where(x => x.Item1 != null)
							.GroupBy(x => x.Item1.UzitkoveZameranie.GetValueOrDefault(), x => x.Item2)
							.Select(x => (x.Key, x.Sum()))
							.OrderByDescending(x => x.Item2)
							.First();
			}
		}
		
		/// <summary>
		/// The breed codes as the herd book writes them in PLEM, two characters a slot, without
		/// the blood-share code. Example: M and LC give "M LC".
		/// </summary>
		public override string ToString() =>
			string.Concat(new[] { KodPlemena_1, KodPlemena_2, KodPlemena_3, KodPlemena_4 }.Where(x => x != null).Select(x => x.PadRight(2))).TrimEnd();
	}
}
#pragma warning restore 1591
