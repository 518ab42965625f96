/*
 * Maps rows of dbo.SpracovanieOvce, a link table whose composite key pairs a JedinecneCislo with a
 * SpracovanieID; each half is also a foreign key, to an Ovca and to a Spracovanie. The key fields
 * and the two EntityRef associations must agree. The association setters therefore write the key
 * fields themselves and add or remove this row in the other side's SpracovanieOvces set. The key
 * setters refuse to change a key once its association has been loaded or assigned.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace DradaLix.db
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SpracovanieOvce")]
	public partial class SpracovanieOvce : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
		
		private string _JedinecneCislo;
		
		private int _SpracovanieID;
		
		/// <summary>
		/// Each EntityRef holds the related object and records whether one has been loaded or
		/// assigned.
		/// </summary>
		private EntityRef<Spracovanie> _Spracovanie;
		
		private EntityRef<Ovca> _Ovca;
		public SpracovanieOvce()
		{
			// Both references start out neither loaded nor assigned, so the key setters still work
			// until an association is set.
			this._Spracovanie = default(EntityRef<Spracovanie>);
			this._Ovca = default(EntityRef<Ovca>);
			OnCreated();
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
					// Once the Ovca reference has been loaded or assigned, the key can change only
					// by assigning Ovca, which updates both the reference and the key; a direct
					// change here throws ForeignKeyReferenceAlreadyHasValueException.
					if (this._Ovca.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.JedinecneCisloChanging(value);
					this.SendPropertyChanging();
					this._JedinecneCislo = value;
					this.SendPropertyChanged("JedinecneCislo");
					this.JedinecneCisloChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SpracovanieID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int SpracovanieID
		{
			get
			{
				return this._SpracovanieID;
			}
			set
			{
				if ((this._SpracovanieID != value))
				{
					// The same rule applies to the Spracovanie reference: change it through the
					// Spracovanie property instead.
					if (this._Spracovanie.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SpracovanieIDChanging(value);
					this.SendPropertyChanging();
					this._SpracovanieID = value;
					this.SendPropertyChanged("SpracovanieID");
					this.SpracovanieIDChanged();
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull makes setting this to null mark the row for deletion on submit, and
		/// DeleteRule records a cascading delete on the foreign key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Spracovanie_SpracovanieOvce", Storage="_Spracovanie", ThisKey="SpracovanieID", OtherKey="ID", IsForeignKey=true, DeleteRule="CASCADE", DeleteOnNull=true)]
		public Spracovanie Spracovanie
		{
			get
			{
				return this._Spracovanie.Entity;
			}
			set
			{
				Spracovanie previousValue = this._Spracovanie.Entity;
				// The second test lets the first assignment through even when value equals the
				// current null, so assigning null still marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._Spracovanie.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The old reference is cleared before Remove, so when the detach callback
						// sets Spracovanie to null it finds null already stored in an assigned
						// reference and returns at once instead of re-entering this setter.
						this._Spracovanie.Entity = null;
						previousValue.SpracovanieOvces.Remove(this);
					}
					this._Spracovanie.Entity = value;
					if ((value != null))
					{
						// Entity is stored before Add for the same reason: when the attach
						// callback reassigns this same parent, the check above stops it. The
						// parent's ID is copied at this point and does not follow later changes to
						// the parent's ID.
						value.SpracovanieOvces.Add(this);
						this._SpracovanieID = value.ID;
					}
					else
					{
						// Setting null resets the key to 0.
						this._SpracovanieID = default(int);
					}
					this.SendPropertyChanged("Spracovanie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Ovca_SpracovanieOvce", Storage="_Ovca", ThisKey="JedinecneCislo", OtherKey="JedinecneCislo", IsForeignKey=true, DeleteRule="CASCADE", DeleteOnNull=true)]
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
						previousValue.SpracovanieOvces.Remove(this);
					}
					this._Ovca.Entity = value;
					if ((value != null))
					{
						value.SpracovanieOvces.Add(this);
						this._JedinecneCislo = value.JedinecneCislo;
					}
					else
					{
						// With null the key becomes null, and DeleteOnNull makes the row be
						// deleted on submit rather than saved that way.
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
		
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		partial void JedinecneCisloChanging(string value);
		partial void JedinecneCisloChanged();
		partial void SpracovanieIDChanging(int value);
		partial void SpracovanieIDChanged();
		partial void OnCreated();
	}
}
