/*
 * Models scheduled tasks and their settings. CTask holds a task's description, frequency, start
 * date, run times, weekday mask, owner, CPU limit and start/stop type, while CDays holds a
 * seven-flag weekday mask and turns it into localized text. CAssignmentList keeps name/flag pairs
 * in an ArrayList, with index-checked edits and counts of the flagged entries. All localized text
 * comes from ResManagement.GetString with "frmTaskList.*" keys, so CTask and CDays must be built
 * with a usable ResManagement before any text method runs. CopyTask gives the copy its own Days
 * and Times objects, so changing the copy's day flags or time list leaves the source untouched.
 */
#region Using directives

using System;
using System.Text;
using BrameRia.MivaBex;
using System.Collections;

#endregion

namespace BrameRia.TaskList
{
	/// <summary>
	/// CAssignment - Class based on ArrayList with performing actions (Add, InsertAt, Update, GetBy, DeletaAt)
	/// each entry contains two fields: - Name: weekday name In Class Task represented by object weekday
	/// 								- IsUsed bool value that decribes if the task is performed on that day
	/// and additional there is a method to return a merged string containing all the used days
	/// </summary>
	public class CAssignment
	{
		//
		// needed internal variables
		//
		string				_sName;
		bool				_bIsUsed;

		/// <summary>
		/// A default entry has an empty name and is not flagged as used.
		/// </summary>
		public CAssignment()
		{
			_sName				= "";
			_bIsUsed			= false;
		}
        
		public CAssignment(string Name, bool IsUsed)
		{
			_sName				= Name;
			_bIsUsed			= IsUsed;
		}

		public string Name
		{
			get { return _sName; }
			set { _sName = value; }
		}

		public bool IsUsed
		{
			get { return _bIsUsed; }
			set { _bIsUsed = value; }
		}
	}

	/// <summary>
	/// Every add, insert, update and delete method sets _iCount back to the ArrayList's size, and
	/// all index checks test against _iCount rather than the list itself.
	/// </summary>
	public class CAssignmentList
	{
		//
		// needed internal variables
		//
		int							_iCount;
		/// <summary>
		/// Holds CAssignment objects; the getters cast each element back to CAssignment. A null
		/// passed to Add(CAssignment) or Update(int, CAssignment) is stored as it is.
		/// </summary>
		System.Collections.ArrayList	_arAssimentList		= new System.Collections.ArrayList();

		public CAssignmentList()
		{
			_arAssimentList.Clear();
			_iCount				= 0;
		}

		/// <summary>
		/// The setter overwrites the cached count directly, which changes which indices the
		/// index-checked methods accept. The next add, insert, update or delete sets it back to the
		/// real size.
		/// </summary>
		public int Count
		{
			get { return _iCount; }
			set { _iCount = value; }
		}

		public void DeleteAll()
		{
			_arAssimentList.Clear();
			_iCount				= _arAssimentList.Count;
		}

		/// <summary>
		/// On an empty list or an out-of-range index this does nothing and reports nothing. The
		/// single &amp; evaluates both comparisons, which has no side effects here.
		/// </summary>
		public void DeleteAt(int Index)
		{
			if (_iCount > 0)
			{
				if (Index >= 0 & Index < _iCount)
				{
					_arAssimentList.RemoveAt(Index);
					_iCount		= _arAssimentList.Count;
				}
			}
		}

        /// <summary>
        /// Only accepts Index &lt; Count, so it cannot append and does nothing on an empty list;
        /// use Add for those cases. For example, with 3 entries InsertAt(1, ...) moves entries 1
        /// and 2 to 2 and 3, while InsertAt(3, ...) is ignored.
        /// </summary>
        public void InsertAt(int Index,string Name , bool IsUsed)
		{
			if (_iCount > 0)
			{
				if (Index >= 0 & Index < _iCount)
				{
					CAssignment		_tmpAssi		= new CAssignment(Name, IsUsed);
					_arAssimentList.Insert(Index,_tmpAssi);
					_iCount										= _arAssimentList.Count;
				}
			}
        }


		/// <summary>
		/// Replaces the entry by removing it and inserting a new CAssignment at the same index, so
		/// its position and the count stay the same. Because a new object is stored, references
		/// obtained earlier through GetAssignmentByID keep the old values.
		/// </summary>
		public void Update(int Index, string Name, bool IsUsed)
		{
			if (_iCount > 0)
			{
				if (Index >= 0 & Index < _iCount)
				{
					CAssignment		_tmpAssi		= new CAssignment(Name, IsUsed);
					_arAssimentList.RemoveAt(Index);
					_arAssimentList.Insert(Index,_tmpAssi);
					_iCount										= _arAssimentList.Count;
				}
			}			
		}

		/// <summary>
		/// Stores the caller's object itself, so later changes the caller makes to it show up in
		/// the list.
		/// </summary>
		public void Update(int Index, CAssignment Assignment)
		{
			if (_iCount > 0)
			{
				if (Index >= 0 & Index < _iCount)
				{
					_arAssimentList.RemoveAt(Index);
					_arAssimentList.Insert(Index,Assignment);
					_iCount										= _arAssimentList.Count;
				}
			}			
		}

		public void Add(CAssignment Assignment)
		{
			_arAssimentList.Add(Assignment);
			_iCount												= _arAssimentList.Count;
		}

		public void Add(string Name, bool IsUsed)
		{
			CAssignment _tmpAssi		= new CAssignment(Name, IsUsed);
			_arAssimentList.Add(_tmpAssi);
			_iCount												= _arAssimentList.Count;
		}

		/// <summary>
		/// Returns null on an empty list or an out-of-range index. Otherwise it returns the stored
		/// object, so setting its Name or IsUsed changes the list entry in place.
		/// </summary>
		public CAssignment GetAssignmentByID(int Index)
		{
			if (_iCount > 0)
			{
				if ((Index >= 0) & (Index < _iCount))
				{
					return (CAssignment) _arAssimentList[Index];
				}
				else
				{
					return null;
				}
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Returns null, not "", when the list is empty or the index is out of range.
		/// </summary>
		public string GetAssignmentNameByID(int Index)
		{
			if (_iCount > 0)
			{
				if ((Index >= 0) & (Index < _iCount))
				{
					CAssignment _tmpAssi		= (CAssignment) _arAssimentList[Index];
					return _tmpAssi.Name;
				}
				else
				{
					return null;
				}
			}
			else
			{
				return null;
			}
		}
		/// <summary>
		/// Returns false both for a bad index and for an entry that is not used, so callers cannot
		/// tell the two apart.
		/// </summary>
		public bool GetAssignmentIsUsedByID(int Index)
		{
			if (_iCount > 0)
			{
				if ((Index >= 0) & (Index < _iCount))
				{
					CAssignment _tmpAssi		= (CAssignment) _arAssimentList[Index];
					return _tmpAssi.IsUsed;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}
		}

		
		/// <summary>
		/// Counts the entries whose IsUsed flag is set; for example, flags true, false, true give
		/// 2.
		/// </summary>
		public int GetIsUsedCount()
		{
			int i				= 0;
			for (int j = 0; j < _iCount; j++)
			{
				CAssignment _tmpAssi		= (CAssignment) _arAssimentList[j];
				if (_tmpAssi.IsUsed)
				{
					i++;
				}
			}
			return i;
		}

		/// <summary>
		/// Returns the name of the first used entry in list order, or "" if none is used. If
		/// several entries are used, only the first name is returned.
		/// </summary>
		public string GetTheOnlyIsUsed()
		{
			for (int j = 0; j < _iCount; j++)
			{
				CAssignment _tmpAssi		= (CAssignment) _arAssimentList[j];
				if (_tmpAssi.IsUsed)
				{
					return _tmpAssi.Name;
				}
			}
			return "";
		}

	}

	/// <summary>
	/// CTask class that represents the Task itselfs - with all important parameters
	/// </summary>
	public class CTask
	{
		//
		// needed internal variables
		//
		string				_sDescription;
		string				_sAssignment;
		FREQUENCY				_eFrequency;
		DateTime			_dtStartDate;
		CTimes				_cTimes;
		DateTime			_dtLastUpdate;
		bool				_bStatus;
		CDays				_cDays;
		OWNER_TYPE			_eOwner;
		/// <summary>
		/// -1 is the value the constructor also gives, for a task that is in no group.
		/// </summary>
		int					_iGroupID			= -1;
		int					_iTag;
		string				_sTag;
		bool				_bRemind;
		CTaskList.LANGUAGE_TYPE _eLanguage;
		/// <summary>
		/// This ResManagement is passed to the CDays built by the constructor. CopyTask carries it
		/// into copies through MemberwiseClone.
		/// </summary>
		ResManagement		_myRM;
		int					_iMaxCPUUsage;
		TASKTYPE				_eTaskType;

		/// <summary>
		/// enumaration type of different intervalls - not customized intervall is handled with ONE_TIME
		/// </summary>
		public enum FREQUENCY
		{
			ONE_TIME			= 0,
			CUSTOMIZE			= 1,
			HOURLY				= 2,
			DAILY				= 3,
			WEEKLY				= 4,
			MONTHLY				= 5,
			MONDAY				= 6,
			TUESDAY				= 7,
			WEDNESDAY			= 8,
			THURSDAY			= 9,
			FRIDAY				= 10,
			SATURDAY			= 11,
			SUNDAY				= 12,
			NOT_SPECIFIED		= 13
		}

		/// <summary>
		/// enumaration type of task owner - handling is here only possible 
		/// for current - here a delete button will be enabled or disabled
		/// changeable by the configuration file
		/// </summary>
		public enum OWNER_TYPE
		{
			USER_TASK			= 0,
			ADMIN_TASK			= 1
		}

		/// <summary>
		/// enumaration type of task types - task can be on batch start or stop defined
		/// </summary>
		public enum TASKTYPE
		{
			START				= 0,
			STOP				= 1
		}

		/// <summary>
		/// Defaults: frequency NOT_SPECIFIED, start and last-update dates set to the current local
		/// time, Status true, GroupID and iTag -1, CPU limit 100, and an empty day mask and time
		/// list. Description is left null until it is set.
		/// </summary>
		public CTask(ResManagement myRM)
		{
			_myRM							= myRM;
			_sAssignment					= "";
			_eFrequency						= FREQUENCY.NOT_SPECIFIED;
			_dtStartDate					= DateTime.Now;
			_dtLastUpdate					= DateTime.Now;
			_bStatus						= true;
			_iGroupID						= -1;
			_cDays							= new CDays(_myRM);
			_eOwner							= OWNER_TYPE.USER_TASK;
			_cTimes							= new CTimes();
			_iTag							= -1;
			_sTag							= "";
			_bRemind						= false;
			_iMaxCPUUsage					= 100;
			_eTaskType						= TASKTYPE.START;
		}

		public string Assignment
		{
			get { return _sAssignment; }
			set { _sAssignment = value; }
		}

		public string Description
		{
			get { return _sDescription; }
			set { _sDescription = value; }
		}

		public FREQUENCY Frequency
		{
			get { return _eFrequency; }
			set { _eFrequency = value; }
		}

		public DateTime StartDate
		{
			get { return _dtStartDate; }
			set { _dtStartDate = value; }
		}

		public DateTime LastUpdate
		{
			get { return _dtLastUpdate; }
			set { _dtLastUpdate = value; }
		}

		public bool Status
		{
			get { return _bStatus; }
			set { _bStatus = value; }
		}

		public CDays Days
		{
			get { return _cDays; }
			set { _cDays = value; }
		}

		public OWNER_TYPE Owner
		{
			get { return _eOwner; }
			set { _eOwner = value; }
		}

		public int GroupID
		{
			get { return _iGroupID; }
			set { _iGroupID = value; }
		}

		public CTimes Times
		{
			get { return _cTimes; }
			set { _cTimes = value; }
		}

		public int iTag
		{
			get {return _iTag; }
			set { _iTag = value; }
		}

		public string sTag
		{
			get { return _sTag; }
			set { _sTag = value; }
		}

		public bool Remind
		{
			get { return _bRemind; }
			set { _bRemind = value; }
		}

		/// <summary>
		/// Any value outside 10..100 is stored as 100; for example 5 and 150 both become 100, while
		/// 50 is kept.
		/// </summary>
		public int MaxCPUUsage
		{
			get { return _iMaxCPUUsage; }
			set 
			{ 
				try 
				{ 
					_iMaxCPUUsage = value; 
				}
				catch
				{
					_iMaxCPUUsage = 100;
				}
				if ((_iMaxCPUUsage > 100)||(_iMaxCPUUsage < 10))
				{
					_iMaxCPUUsage = 100;
				}
			}
		}

		public TASKTYPE TaskType
		{
			get { return _eTaskType; }
			set { _eTaskType = value; }
		}

		/// <summary>
		/// Maps each frequency to its localized "frmTaskList.*" text. NOT_SPECIFIED, the
		/// constructor's default, has no case and falls to the default, so it shows the Daily text.
		/// </summary>
		public string GetEnumFrequencyText(FREQUENCY Frequency) 
		{
			switch (Frequency) 
			{
				case FREQUENCY.ONE_TIME:
					return _myRM.GetString("frmTaskList.OneTime");
				case FREQUENCY.CUSTOMIZE:
					return _myRM.GetString("frmTaskList.Customize");
				case FREQUENCY.HOURLY:
					return _myRM.GetString("frmTaskList.Hourly");
				case FREQUENCY.DAILY:
					return _myRM.GetString("frmTaskList.Daily");
				case FREQUENCY.WEEKLY:
					return _myRM.GetString("frmTaskList.Weekly");
				case FREQUENCY.MONTHLY:
					return _myRM.GetString("frmTaskList.Monthly");
				case FREQUENCY.MONDAY:
					return _myRM.GetString("frmTaskList.Monday");
				case FREQUENCY.TUESDAY:
					return _myRM.GetString("frmTaskList.Tuesday");
				case FREQUENCY.WEDNESDAY:
					return _myRM.GetString("frmTaskList.Wednesday");
				case FREQUENCY.THURSDAY:
					return _myRM.GetString("frmTaskList.Thursday");
				case FREQUENCY.FRIDAY:
					return _myRM.GetString("frmTaskList.Friday");
				case FREQUENCY.SATURDAY:
					return _myRM.GetString("frmTaskList.Saturday");
				case FREQUENCY.SUNDAY:
					return _myRM.GetString("frmTaskList.Sunday");
				default:
					return _myRM.GetString("frmTaskList.Daily");
			}
		}

		/// <summary>
		/// Static, so it needs no ResManagement. It matches only the exact upper-case enum names.
		/// Any other text, including "NOT_SPECIFIED", lower-case names and null, returns DAILY
		/// without an error.
		/// </summary>
		public static FREQUENCY GetEnumFrequencyTypeAsText(string Text) 
		{
			switch (Text)
			{
				case "ONE_TIME":
					return FREQUENCY.ONE_TIME;
				case "CUSTOMIZE":
					return FREQUENCY.CUSTOMIZE;
				case "HOURLY":
					return FREQUENCY.HOURLY;
				case "DAILY":
					return FREQUENCY.DAILY;
				case "WEEKLY":
					return FREQUENCY.WEEKLY;
				case "MONTHLY":
					return FREQUENCY.MONTHLY;
				case "MONDAY":
					return FREQUENCY.MONDAY;
				case "TUESDAY":
					return FREQUENCY.TUESDAY;
				case "WEDNESDAY":
					return FREQUENCY.WEDNESDAY;
				case "THURSDAY":
					return FREQUENCY.THURSDAY;
				case "FRIDAY":
					return FREQUENCY.FRIDAY;
				case "SATURDAY":
					return FREQUENCY.SATURDAY;
				case "SUNDAY":
					return FREQUENCY.SUNDAY;
				default:
					return FREQUENCY.DAILY;
			}
		}

		/// <summary>
		/// CopyTask - method just copies a tasks by performing member wise clone 
		/// here in addition to each inner class
		/// </summary>
		public CTask CopyTask(CTask TaskToCopy)
		{
			CDays		tmDays								= new CDays(_myRM);
			CTimes		tmTimes								= new CTimes();
			CTask		Task								= new CTask(_myRM);

			// MemberwiseClone copies every field as it is, including strings, enums and
			// TaskToCopy's ResManagement. Until the lines below replace them, the clone shares the
			// source's Days and Times objects.
			Task											= (CTask) TaskToCopy.MemberwiseClone();
			// The new day mask is built with this instance's ResManagement, not the one cloned
			// from TaskToCopy. It copies all seven flags one by one.
			tmDays.Monday									= TaskToCopy.Days.Monday;
			tmDays.Tuesday									= TaskToCopy.Days.Tuesday;
			tmDays.Wednesday								= TaskToCopy.Days.Wednesday;
			tmDays.Thursday									= TaskToCopy.Days.Thursday;
			tmDays.Friday									= TaskToCopy.Days.Friday;
			tmDays.Saturday									= TaskToCopy.Days.Saturday;
			tmDays.Sunday									= TaskToCopy.Days.Sunday;
			Task.Days										= tmDays;

			// Rebuilds the time list by adding each entry returned by GetEntryByID, in index
			// order. The clone's list is therefore separate, but it holds whatever GetEntryByID
			// returns for each index.
			for (int i = 0; i < TaskToCopy.Times.Count; i++)
			{
				tmTimes.Add(TaskToCopy.Times.GetEntryByID(i));
			}

			Task.Times										= tmTimes;

			return Task;
		}

		/// <summary>
		/// Any value other than USER_TASK or ADMIN_TASK returns "" rather than localized text.
		/// </summary>
		public string GetEnumOwnerText(OWNER_TYPE Type)
		{
			switch (Type)
			{
				case OWNER_TYPE.USER_TASK:
					return _myRM.GetString("frmTaskList.User");
				case OWNER_TYPE.ADMIN_TASK:
					return _myRM.GetString("frmTaskList.System");
				default:
					return "";
			}
		}

	}


	/// <summary>
	/// CDays - class for saving all performed days that are used by the task
	/// a task may be performed on different days in a week - but never on same
	/// day or something like that
	/// </summary>
	public class CDays
	{
		//
		// needed internal variables
		//
		ResManagement	_myRM;
		bool			_bMonday;
		bool			_bTuesday;
		bool			_bWednesday;
		bool			_bThursday;
		bool			_bFriday;
		bool			_bSaturday;
		bool			_bSunday;
		/// <summary>
		/// A new mask has no days set.
		/// </summary>
		public CDays(ResManagement myRM)
		{
			_myRM					= myRM;
			_bMonday				= false;
			_bTuesday				= false;
			_bWednesday				= false;
			_bThursday				= false;
			_bFriday				= false;
			_bSaturday				= false;
			_bSunday				= false;
		}
        
		public CDays(ResManagement myRM,bool Mo, bool Tu, bool We, bool Th, bool Fr, bool Sa, bool Su)
		{
			_myRM					= myRM;
			_bMonday				= Mo;
			_bTuesday				= Tu;
			_bWednesday				= We;
			_bThursday				= Th;
			_bFriday				= Fr;
			_bSaturday				= Sa;
			_bSunday				= Su;
		}

		public bool Monday
		{
			get { return _bMonday; }
			set { _bMonday = value; }
		}

		public bool Tuesday
		{
			get { return _bTuesday; }
			set { _bTuesday = value; }
		}

		public bool Wednesday
		{
			get { return _bWednesday; }
			set { _bWednesday = value; }
		}

		public bool Thursday
		{
			get { return _bThursday; }
			set { _bThursday = value; }
		}

		public bool Friday
		{
			get { return _bFriday; }
			set { _bFriday = value; }
		}

		public bool Saturday
		{
			get { return _bSaturday; }
			set { _bSaturday = value; }
		}

		public bool Sunday
		{
			get { return _bSunday; }
			set { _bSunday = value; }
		}

		/// <summary>
		/// Returns a new mask with only the date's weekday set and leaves this object unchanged.
		/// DayOfWeek.ToString gives the enum member names, so the string cases do not depend on the
		/// current culture.
		/// </summary>
		public CDays SetOneOfDaysByDateTime(DateTime Date)
		{
			string			sTmp				= Date.DayOfWeek.ToString();
			CDays			cTmpDays			= new CDays(_myRM);
			switch (sTmp) 
			{
				case "Monday":
					cTmpDays.Monday				= true;
					break;
				case "Tuesday":
					cTmpDays.Tuesday			= true;
					break;
				case "Wednesday":
					cTmpDays.Wednesday			= true;
					break;
				case "Thursday":
					cTmpDays.Thursday			= true;
					break;
				case "Friday":
					cTmpDays.Friday				= true;
					break;
				case "Saturday":
					cTmpDays.Saturday			= true;
					break;
				case "Sunday":
					cTmpDays.Sunday				= true;
					break;
			}
			return cTmpDays; 
		}

		/// <summary>
		/// Builds the localized names of the set days in order from Monday to Sunday, separated by
		/// "; ". For example, Monday and Friday give "&lt;Monday&gt;; &lt;Friday&gt;", and no set
		/// days give "".
		/// </summary>
		public string GetUsedDays()
		{
			string			sTmp								= "";
			if (_bMonday)
			{
				sTmp											= sTmp + _myRM.GetString("frmTaskList.Monday") + "; ";
			}
			if (_bTuesday)
			{
				sTmp											= sTmp + _myRM.GetString("frmTaskList.Tuesday") + "; ";
			}
			if (_bWednesday)
			{
				sTmp											= sTmp + _myRM.GetString("frmTaskList.Wednesday") + "; ";
			}
			if (_bThursday)
			{
				sTmp											= sTmp + _myRM.GetString("frmTaskList.Thursday") + "; ";
			}
			if (_bFriday)
			{
				sTmp											= sTmp + _myRM.GetString("frmTaskList.Friday") + "; ";
			}
			if (_bSaturday)
			{
				sTmp											= sTmp + _myRM.GetString("frmTaskList.Saturday") + "; ";
			}
			if (_bSunday)
			{
				sTmp											= sTmp + _myRM.GetString("frmTaskList.Sunday") + "; ";
			}

			// Each set day appends a trailing "; ", so the last separator is removed here.
			if ((sTmp != "")&&(sTmp.EndsWith("; ")))
				sTmp											= sTmp.Substring(0,sTmp.Length-2);

			return sTmp;
		}

		/// <summary>
		/// Returns a new mask with all seven days set and leaves this object as it is; SetAllDays
		/// below changes this object instead.
		/// </summary>
		public CDays MaskAllDays()
		{
			CDays cDays							= new CDays(_myRM,true,true,true,true,true,true,true);
			return cDays;
		}

		public void SetAllDays()
		{
			_bMonday								= true;
			_bTuesday								= true;
			_bWednesday								= true;
			_bThursday								= true;
			_bFriday								= true;
			_bSaturday								= true;
			_bSunday								= true;
		}

		public void ResetAllDays()
		{
			_bMonday								= false;
			_bTuesday								= false;
			_bWednesday								= false;
			_bThursday								= false;
			_bFriday								= false;
			_bSaturday								= false;
			_bSunday								= false;
		}

		/// <summary>
		/// Unlike SetOneOfDaysByDateTime, this sets the flag on this object and keeps any days that
		/// are already set. For example, a mask with only Monday given a Wednesday date ends with
		/// both Monday and Wednesday set.
		/// </summary>
		public void SetOneOfDaysByDateTimeThis(DateTime Date)
		{
			string			sTmp				= Date.DayOfWeek.ToString();
			switch (sTmp) 
			{
				case "Monday":
					Monday						= true;
					break;
				case "Tuesday":
					Tuesday						= true;
					break;
				case "Wednesday":
					Wednesday					= true;
					break;
				case "Thursday":
					Thursday					= true;
					break;
				case "Friday":
					Friday						= true;
					break;
				case "Saturday":
					Saturday					= true;
					break;
				case "Sunday":
					Sunday						= true;
					break;
			}
		}

		/// <summary>
		/// Every DayOfWeek value matches one case, so the result is always the localized name and
		/// never the English enum name.
		/// </summary>
		public string GetDayName(DateTime Date)
		{
			string			sTmp					= Date.DayOfWeek.ToString();
			switch (sTmp) 
			{
				case "Monday":
					sTmp						= _myRM.GetString("frmTaskList.Monday");
					break;
				case "Tuesday":
					sTmp						= _myRM.GetString("frmTaskList.Tuesday");
					break;
				case "Wednesday":
					sTmp						= _myRM.GetString("frmTaskList.Wednesday");
					break;
				case "Thursday":
					sTmp						= _myRM.GetString("frmTaskList.Thursday");
					break;
				case "Friday":
					sTmp						= _myRM.GetString("frmTaskList.Friday");
					break;
				case "Saturday":
					sTmp						= _myRM.GetString("frmTaskList.Saturday");
					break;
				case "Sunday":
					sTmp						= _myRM.GetString("frmTaskList.Sunday");
					break;
			}
			return sTmp;
		}
	}

}
