/*
 * Maps the schema-version table to an object that LINQ to SQL can track. Each setter announces a
 * change before and after writing its field, so a DataContext listening to PropertyChanging can
 * keep the original value for its update. Partial hooks let another part of the class react to
 * creation and to each column change.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace DradaLix.db
{
	/// <summary>
	/// LINQ to SQL entity for dbo.AlviriaDatabaseVersion of the herd-book database. Its one row
	/// holds the number of the last "PK." migration script run there.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AlviriaDatabaseVersion")]
	public partial class AlviriaDatabaseVersion : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Identity key: the server assigns it on insert and AutoSync.OnInsert copies it back after
		/// submit, so a new row reads 0 until then.
		/// </summary>
		private int _ID;
		
		private int _SchemaVersion;
		public AlviriaDatabaseVersion()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				// An equal value returns here, so no hook or event fires.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SchemaVersion", DbType="Int NOT NULL")]
		public int SchemaVersion
		{
			get
			{
				return this._SchemaVersion;
			}
			set
			{
				if ((this._SchemaVersion != value))
				{
					this.SchemaVersionChanging(value);
					this.SendPropertyChanging();
					this._SchemaVersion = value;
					this.SendPropertyChanged("SchemaVersion");
					this.SchemaVersionChanged();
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
		/// Partial hooks: when no other part of the class implements them, every call to them does
		/// nothing and its arguments are not evaluated.
		/// </summary>
		partial void IDChanging(int value);
		partial void IDChanged();
		partial void SchemaVersionChanging(int value);
		partial void SchemaVersionChanged();
		partial void OnCreated();
	}
}
