/*
 * Maps the dbo.Rodic table as a LINQ to SQL entity that a DataContext can track through the
 * INotifyPropertyChanging and INotifyPropertyChanged events its setters raise. Each setter stores
 * a value only when it differs, raising the changing event first and the changed event after. The
 * row's key, JedinecneCislo, is also its foreign key to Ovca. The Ovca setter keeps the key and
 * both ends of that one-to-one link in step, and the key setter refuses changes once the link is
 * set. IsVyradena is derived from DovodVyradenia alone.
 */
#pragma warning disable 1591

namespace DradaLix.db
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Marks a sheep as an adult (ram or ewe) and holds its culling date and reason. Young animals
	/// have no Rodic row. For assessed adults DatumVyradenia carries the bonitation date.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Rodic")]
	public partial class Rodic : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared argument object with an empty property name serves every PropertyChanging
		/// raise, so listeners learn only that some property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _JedinecneCislo;
		
		private System.Nullable<System.DateTime> _DatumVyradenia;
		
		private string _DovodVyradenia;
		
		/// <summary>
		/// Holds the associated Ovca, whether loaded from the database or assigned in code;
		/// HasLoadedOrAssignedValue tells these apart from a link never touched.
		/// </summary>
		private EntityRef<Ovca> _Ovca;
		
		public Rodic()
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
					// Once Ovca is loaded or assigned, the key is taken from that Ovca, and
					// changing it here would leave the key and the link disagreeing, so the setter
					// throws instead.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DatumVyradenia", DbType="Date")]
		public System.Nullable<System.DateTime> DatumVyradenia
		{
			get
			{
				return this._DatumVyradenia;
			}
			set
			{
				if ((this._DatumVyradenia != value))
				{
					this.SendPropertyChanging();
					this._DatumVyradenia = value;
					this.SendPropertyChanged("DatumVyradenia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DovodVyradenia", DbType="VarChar(1)")]
		public string DovodVyradenia
		{
			get
			{
				return this._DovodVyradenia;
			}
			set
			{
				if ((this._DovodVyradenia != value))
				{
					this.SendPropertyChanging();
					this._DovodVyradenia = value;
					this.SendPropertyChanged("DovodVyradenia");
				}
			}
		}
		
		/// <summary>
		/// CASCADE: removing the sheep removes this row, and so does setting Ovca to null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Ovca_Rodic", Storage="_Ovca", ThisKey="JedinecneCislo", OtherKey="JedinecneCislo", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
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
					// The old Ovca is released on both ends before the new one is attached, so it
					// no longer points back at this row.
					if ((previousValue != null))
					{
						this._Ovca.Entity = null;
						previousValue.Rodic = null;
					}
					this._Ovca.Entity = value;
					if ((value != null))
					{
						value.Rodic = this;
						// The key is written to the field, not through JedinecneCislo, because the
						// link is now assigned and that setter would throw.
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
		/// An adult is culled once it has a culling reason; Ovca.From stores the herd book's "0"
		/// (no reason) as null.
		/// </summary>
		public bool IsVyradena => DovodVyradenia != null;
	}
}
#pragma warning restore 1591
