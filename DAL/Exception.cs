/*
 * Maps one row of dbo.Exceptions, an error message with its inner exception text and a time stamp,
 * to an object that LINQ to SQL can track. Each setter first compares the new value with the
 * stored one. Only when they differ does it raise PropertyChanging before the assignment and
 * PropertyChanged after it. This lets the DataContext capture the original value and mark the row
 * as modified only on a real change.
 */
namespace DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using System.Data;
	using System;


	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Exceptions")]
	public class Exception : INotifyPropertyChanging, INotifyPropertyChanged
	{

		/// <summary>
		/// One shared instance with an empty property name is sent for every pending change, so no
		/// argument object is allocated per assignment.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _ID;

		private string _ExceptionMessage;

		private string _InnerException;

		private System.DateTime _TimeStamp;

		public Exception()
		{
		}

		/// <summary>
		/// The database assigns this identity on insert, and AutoSync.OnInsert copies it back
		/// afterwards, so a new object keeps 0 here until changes are submitted.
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
				// Assigning the same value raises no events, so the row is not flagged for update.
				if ((this._ID != value))
				{
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}

		/// <summary>
		/// The column is NOT NULL, so this must be set before insert; the 4000-character limit is
		/// left to the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExceptionMessage", DbType="NVarChar(4000) NOT NULL", CanBeNull=false)]
		public string ExceptionMessage
		{
			get
			{
				return this._ExceptionMessage;
			}
			set
			{
				if ((this._ExceptionMessage != value))
				{
					this.SendPropertyChanging();
					this._ExceptionMessage = value;
					this.SendPropertyChanged("ExceptionMessage");
				}
			}
		}

		/// <summary>
		/// Stores the inner exception as text under the same NOT NULL and length rules as
		/// ExceptionMessage.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InnerException", DbType="NVarChar(4000) NOT NULL", CanBeNull=false)]
		public string InnerException
		{
			get
			{
				return this._InnerException;
			}
			set
			{
				if ((this._InnerException != value))
				{
					this.SendPropertyChanging();
					this._InnerException = value;
					this.SendPropertyChanged("InnerException");
				}
			}
		}

		/// <summary>
		/// Must be set before insert, because the default DateTime value lies below the earliest
		/// value the SQL datetime type can hold.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TimeStamp", DbType="DateTime NOT NULL")]
		public System.DateTime TimeStamp
		{
			get
			{
				return this._TimeStamp;
			}
			set
			{
				if ((this._TimeStamp != value))
				{
					this.SendPropertyChanging();
					this._TimeStamp = value;
					this.SendPropertyChanged("TimeStamp");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Must run before the field is overwritten, or the change tracker sees only the new value;
		/// with no subscriber nothing is sent.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// A new argument object is built on each call because it carries the property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
