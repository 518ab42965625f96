/*
 * Maps rows of the dbo.Spracovanie table, each of which owns a set of SpracovanieOvce rows linked
 * through their SpracovanieID. Adding an item to SpracovanieOvces or removing one runs the attach
 * or detach callback. The callback points that item's Spracovanie back at this object or clears
 * it, so both sides of the link stay consistent without the caller touching either reference.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace DradaLix.db
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Spracovanie")]
	public partial class Spracovanie : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
		
		private int _ID;
		
		private int _Stav;
		
		private string _Login;
		
		private EntitySet<SpracovanieOvce> _SpracovanieOvces;
		public Spracovanie()
		{
			// The set is created before OnCreated runs so the hook can already use it; the two
			// callbacks keep each child's back-reference in step with the set.
			_SpracovanieOvces = new EntitySet<SpracovanieOvce>(new Action<SpracovanieOvce>(this.attach_SpracovanieOvces), new Action<SpracovanieOvce>(this.detach_SpracovanieOvces));
			OnCreated();
		}
		
		/// <summary>
		/// Not generated by the database, so the caller must supply ID; children copy it when they
		/// are attached.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
					this.IDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.IDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Stav", DbType="Int NOT NULL")]
		public int Stav
		{
			get
			{
				return this._Stav;
			}
			set
			{
				if ((this._Stav != value))
				{
					this.StavChanging(value);
					this.SendPropertyChanging();
					this._Stav = value;
					this.SendPropertyChanged("Stav");
					this.StavChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Login", DbType="VarChar(20)")]
		public string Login
		{
			get
			{
				return this._Login;
			}
			set
			{
				if ((this._Login != value))
				{
					this.LoginChanging(value);
					this.SendPropertyChanging();
					this._Login = value;
					this.SendPropertyChanged("Login");
					this.LoginChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Spracovanie_SpracovanieOvce", Storage="_SpracovanieOvces", ThisKey="ID", OtherKey="SpracovanieID")]
		public EntitySet<SpracovanieOvce> SpracovanieOvces
		{
			get
			{
				return this._SpracovanieOvces;
			}
			set
			{
				// Assign copies the items of value into the existing set instead of replacing it,
				// so this object keeps its own EntitySet together with its callbacks.
				this._SpracovanieOvces.Assign(value);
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
		
		/// <summary>
		/// Raising PropertyChanging first lets a tracker note that this parent is changing; setting
		/// entity.Spracovanie then copies this ID into the child's SpracovanieID.
		/// </summary>
		private void attach_SpracovanieOvces(SpracovanieOvce entity)
		{
			this.SendPropertyChanging();
			entity.Spracovanie = this;
		}
		
		/// <summary>
		/// Clearing the child's Spracovanie also resets its SpracovanieID to 0, and because that
		/// association has DeleteOnNull, the child row is deleted on submit.
		/// </summary>
		private void detach_SpracovanieOvces(SpracovanieOvce entity)
		{
			this.SendPropertyChanging();
			entity.Spracovanie = null;
		}

		partial void IDChanging(int value);
		partial void IDChanged();
		partial void StavChanging(int value);
		partial void StavChanged();
		partial void LoginChanging(string value);
		partial void LoginChanged();
		partial void OnCreated();
	}
}
