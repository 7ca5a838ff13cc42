/*
 * Maps one row of dbo.PokerTable, a record of table state that is matched to columns by the
 * attributes below. The record holds a name, pot, opponent count, five Enabled flags with matching
 * Text strings, card strings, two rate strings, state and action strings, CallChips and a time
 * stamp. Apart from the identity key, every column accepts null, so null means no value was stored
 * rather than zero or false. Each setter compares the new value with the stored one, raises
 * PropertyChanging, assigns the value and then raises PropertyChanged, so the DataContext keeps
 * the original value and writes only rows that really changed.
 */
namespace DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using System.Data;
	using System;


	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PokerTable")]
	public class PokerTable : INotifyPropertyChanging, INotifyPropertyChanged
	{

		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging event, so
		/// no allocation is needed per assignment.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _ID;

		private string _TableName;

		/// <summary>
		/// Nullable so that an absent pot is stored as NULL rather than 0.
		/// </summary>
		private System.Nullable<decimal> _Pot;

		private System.Nullable<int> _OpponentsCount;

		/// <summary>
		/// Each flag is a three-state value: true, false, or null when nothing was recorded.
		/// </summary>
		private System.Nullable<bool> _CheckEnabled;

		private System.Nullable<bool> _CallEnabled;

		private System.Nullable<bool> _BetEnabled;

		private System.Nullable<bool> _RaiseEnabled;

		private System.Nullable<bool> _FoldEnabled;

		/// <summary>
		/// Cards are kept as free text of up to 50 characters; no format is checked here.
		/// </summary>
		private string _HoleCards;

		private string _FlopCards;

		private string _TurnCard;

		private string _RiverCard;

		private string _HeroRate;

		private string _VillianRate;

		private string _TableState;

		private string _Action;

		/// <summary>
		/// Unlike Exception.TimeStamp, this is nullable, so a row can be inserted without a time.
		/// </summary>
		private System.Nullable<System.DateTime> _TimeStamp;

		private string _CheckText;

		private string _CallText;

		private string _BetText;

		private string _RaiseText;

		private string _FoldText;

		private System.Nullable<decimal> _CallChips;

		public PokerTable()
		{
		}

		/// <summary>
		/// IsDbGenerated keeps ID out of the INSERT statement; AutoSync.OnInsert then reads the new
		/// identity back, so ID stays 0 until changes are submitted.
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
				// Only a different value raises the events; assigning an equal value leaves the
				// row unchanged for the DataContext.
				if ((this._ID != value))
				{
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}

		/// <summary>
		/// Up to 500 characters, longer than the other text columns; the length is enforced by the
		/// database, not here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TableName", DbType="NVarChar(500)")]
		public string TableName
		{
			get
			{
				return this._TableName;
			}
			set
			{
				if ((this._TableName != value))
				{
					this.SendPropertyChanging();
					this._TableName = value;
					this.SendPropertyChanged("TableName");
				}
			}
		}

		/// <summary>
		/// The SQL money type keeps four decimal places, so a value such as 1.23456 reads back as
		/// 1.2346 after a round trip.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pot", DbType="Money")]
		public System.Nullable<decimal> Pot
		{
			get
			{
				return this._Pot;
			}
			set
			{
				// The lifted comparison treats null and null as equal and null and 0 as different,
				// so changing null to 0 counts as a change and raises both events.
				if ((this._Pot != value))
				{
					this.SendPropertyChanging();
					this._Pot = value;
					this.SendPropertyChanged("Pot");
				}
			}
		}

		/// <summary>
		/// Null and 0 differ here: null means no count was stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OpponentsCount", DbType="Int")]
		public System.Nullable<int> OpponentsCount
		{
			get
			{
				return this._OpponentsCount;
			}
			set
			{
				if ((this._OpponentsCount != value))
				{
					this.SendPropertyChanging();
					this._OpponentsCount = value;
					this.SendPropertyChanged("OpponentsCount");
				}
			}
		}

		/// <summary>
		/// Check, Call, Bet, Raise and Fold each have an Enabled flag and a matching Text string;
		/// the flag and the text are separate columns with no link kept between them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CheckEnabled", DbType="Bit")]
		public System.Nullable<bool> CheckEnabled
		{
			get
			{
				return this._CheckEnabled;
			}
			set
			{
				// Going from false to null is a change, so clearing a flag marks the row as
				// modified.
				if ((this._CheckEnabled != value))
				{
					this.SendPropertyChanging();
					this._CheckEnabled = value;
					this.SendPropertyChanged("CheckEnabled");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CallEnabled", DbType="Bit")]
		public System.Nullable<bool> CallEnabled
		{
			get
			{
				return this._CallEnabled;
			}
			set
			{
				if ((this._CallEnabled != value))
				{
					this.SendPropertyChanging();
					this._CallEnabled = value;
					this.SendPropertyChanged("CallEnabled");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BetEnabled", DbType="Bit")]
		public System.Nullable<bool> BetEnabled
		{
			get
			{
				return this._BetEnabled;
			}
			set
			{
				if ((this._BetEnabled != value))
				{
					this.SendPropertyChanging();
					this._BetEnabled = value;
					this.SendPropertyChanged("BetEnabled");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RaiseEnabled", DbType="Bit")]
		public System.Nullable<bool> RaiseEnabled
		{
			get
			{
				return this._RaiseEnabled;
			}
			set
			{
				if ((this._RaiseEnabled != value))
				{
					this.SendPropertyChanging();
					this._RaiseEnabled = value;
					this.SendPropertyChanged("RaiseEnabled");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FoldEnabled", DbType="Bit")]
		public System.Nullable<bool> FoldEnabled
		{
			get
			{
				return this._FoldEnabled;
			}
			set
			{
				if ((this._FoldEnabled != value))
				{
					this.SendPropertyChanging();
					this._FoldEnabled = value;
					this.SendPropertyChanged("FoldEnabled");
				}
			}
		}

		/// <summary>
		/// Up to 50 characters; longer strings are left for the database to reject.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HoleCards", DbType="NVarChar(50)")]
		public string HoleCards
		{
			get
			{
				return this._HoleCards;
			}
			set
			{
				if ((this._HoleCards != value))
				{
					this.SendPropertyChanging();
					this._HoleCards = value;
					this.SendPropertyChanged("HoleCards");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FlopCards", DbType="NVarChar(50)")]
		public string FlopCards
		{
			get
			{
				return this._FlopCards;
			}
			set
			{
				if ((this._FlopCards != value))
				{
					this.SendPropertyChanging();
					this._FlopCards = value;
					this.SendPropertyChanged("FlopCards");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TurnCard", DbType="NVarChar(50)")]
		public string TurnCard
		{
			get
			{
				return this._TurnCard;
			}
			set
			{
				if ((this._TurnCard != value))
				{
					this.SendPropertyChanging();
					this._TurnCard = value;
					this.SendPropertyChanged("TurnCard");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RiverCard", DbType="NVarChar(50)")]
		public string RiverCard
		{
			get
			{
				return this._RiverCard;
			}
			set
			{
				if ((this._RiverCard != value))
				{
					this.SendPropertyChanging();
					this._RiverCard = value;
					this.SendPropertyChanged("RiverCard");
				}
			}
		}

		/// <summary>
		/// HeroRate and VillianRate are strings, not numbers, so any arithmetic on them needs
		/// parsing by the caller.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HeroRate", DbType="NVarChar(50)")]
		public string HeroRate
		{
			get
			{
				return this._HeroRate;
			}
			set
			{
				if ((this._HeroRate != value))
				{
					this.SendPropertyChanging();
					this._HeroRate = value;
					this.SendPropertyChanged("HeroRate");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VillianRate", DbType="NVarChar(50)")]
		public string VillianRate
		{
			get
			{
				return this._VillianRate;
			}
			set
			{
				if ((this._VillianRate != value))
				{
					this.SendPropertyChanging();
					this._VillianRate = value;
					this.SendPropertyChanged("VillianRate");
				}
			}
		}

		/// <summary>
		/// Free text of up to 50 characters, with no set of allowed values defined in this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TableState", DbType="NVarChar(50)")]
		public string TableState
		{
			get
			{
				return this._TableState;
			}
			set
			{
				if ((this._TableState != value))
				{
					this.SendPropertyChanging();
					this._TableState = value;
					this.SendPropertyChanged("TableState");
				}
			}
		}

		/// <summary>
		/// Inside this class, the name Action refers to this property; code here that needs the
		/// System.Action delegate must qualify it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Action", DbType="NVarChar(50)")]
		public string Action
		{
			get
			{
				return this._Action;
			}
			set
			{
				if ((this._Action != value))
				{
					this.SendPropertyChanging();
					this._Action = value;
					this.SendPropertyChanged("Action");
				}
			}
		}

		/// <summary>
		/// Null is a valid stored value, so readers must check HasValue before using Value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TimeStamp", DbType="DateTime")]
		public System.Nullable<System.DateTime> TimeStamp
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

		/// <summary>
		/// Shares the NVarChar(50) limit with the other Text columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CheckText", DbType="NVarChar(50)")]
		public string CheckText
		{
			get
			{
				return this._CheckText;
			}
			set
			{
				if ((this._CheckText != value))
				{
					this.SendPropertyChanging();
					this._CheckText = value;
					this.SendPropertyChanged("CheckText");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CallText", DbType="NVarChar(50)")]
		public string CallText
		{
			get
			{
				return this._CallText;
			}
			set
			{
				if ((this._CallText != value))
				{
					this.SendPropertyChanging();
					this._CallText = value;
					this.SendPropertyChanged("CallText");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BetText", DbType="NVarChar(50)")]
		public string BetText
		{
			get
			{
				return this._BetText;
			}
			set
			{
				if ((this._BetText != value))
				{
					this.SendPropertyChanging();
					this._BetText = value;
					this.SendPropertyChanged("BetText");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RaiseText", DbType="NVarChar(50)")]
		public string RaiseText
		{
			get
			{
				return this._RaiseText;
			}
			set
			{
				if ((this._RaiseText != value))
				{
					this.SendPropertyChanging();
					this._RaiseText = value;
					this.SendPropertyChanged("RaiseText");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FoldText", DbType="NVarChar(50)")]
		public string FoldText
		{
			get
			{
				return this._FoldText;
			}
			set
			{
				if ((this._FoldText != value))
				{
					this.SendPropertyChanging();
					this._FoldText = value;
					this.SendPropertyChanged("FoldText");
				}
			}
		}

		/// <summary>
		/// Also money, so it shares Pot's four-decimal rounding; null is distinct from 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CallChips", DbType="Money")]
		public System.Nullable<decimal> CallChips
		{
			get
			{
				return this._CallChips;
			}
			set
			{
				if ((this._CallChips != value))
				{
					this.SendPropertyChanging();
					this._CallChips = value;
					this.SendPropertyChanged("CallChips");
				}
			}
		}

		/// <summary>
		/// The DataContext subscribes to these events when it tracks an object, and that
		/// subscription is how it learns about edits.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Must fire before the field changes so the original value can be saved for the UPDATE and
		/// for conflict checks.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Fired after the assignment with the property name, so listeners can read the new value.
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
