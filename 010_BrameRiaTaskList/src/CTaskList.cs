/*
 * Keeps a list of scheduled CTask entries, stores it as XML next to a chosen folder, and checks it
 * on a timer to raise alarms when a task's time arrives. The six-argument constructor picks the UI
 * culture and the timer kind, builds the save path, and loads the saved list; startTimer must then
 * be called before any checks run. Each tick calls ValidateTasks, which sends every active task of
 * the current group to a per-frequency check. When a task's hour and minute match the current
 * time, a reminder dialog or the check itself fires TimerAlarmMsg. An admin task is then removed
 * and a user task is rescheduled, and the list is saved. _arTaskList, _iTaskCount and
 * _dtLastExecutedTask are shared by all these paths.
 */
using System;
using System.Windows.Forms;
using System.Timers;
using System.Text;
using System.Globalization;
using System.IO;
using System.Security.Permissions;
using System.Security.Principal;
using System.Xml;
using System.Threading;
using System.Collections;
using System.Drawing;

using BrameRia.MivaBex;


namespace BrameRia.TaskList
{
	/// <summary>
	/// Task-List API
	/// </summary>
	public class CTaskList
	{
#region constants

		/// <summary>
		/// File name appended to the folder given to the constructor; LoadTaskList and SaveTaskList
		/// both use the combined path.
		/// </summary>
		private const string sSaveFileName = "TaskListFile.xml";

#endregion

#region readonly member

		/// <summary>
		/// Full path of the XML file, built once in the constructor from the folder argument and
		/// sSaveFileName.
		/// </summary>
		public string SavePath
		{
			get { return _sSavePath; }
		}

#endregion

#region members
		/// <summary>
		/// Time of the most recent alarm fired by this instance. checkIsTaskRunning compares
		/// against it so the same task is not fired again within a couple of minutes.
		/// </summary>
		private DateTime _dtLastExecutedTask;
		private ArrayList _arAssignment = new ArrayList();
		private ArrayList _arTaskList   = new ArrayList();
		public  CAssignmentList AssignmentList;
		/// <summary>
		/// Mirror of _arTaskList.Count, refreshed after each add or remove; the index checks,
		/// ValidateTasks and SaveTaskList bound their loops by it. It starts at -1 until
		/// LoadTaskList clears the list and sets it to 0.
		/// </summary>
		private int _iTaskCount = -1;
		public enum CLASS_USER
		{
			DEVELOPMENT = 1,
			APPLICATION = 2
		};

		public enum LANGUAGE_TYPE
		{
			GERMAN     = 1,
			ENGLISH    = 2,
			ITALENISCH = 3
		}

		public enum INTERVAL_TYPE
		{
			ONE_MINUTE = 0,
			ONE_HOUR   = 1
		}
		
		public enum RUN_AS_PART_OF
		{
			ZALREVEL = 1,
			EVVAREL    = 2,
			PRITEREL = 3,
			ELVAVIO= 4
		}
		/// <summary>
		/// Group whose tasks ValidateTasks processes; tasks with any other GroupID are skipped on
		/// every tick.
		/// </summary>
		private int          _iActGroup = -1;
		private bool         _bIgnorGroup = false;
		private CLASS_USER   _eClassUser = CLASS_USER.APPLICATION;
		private RUN_AS_PART_OF _eRunAsPartOf;
		private LANGUAGE_TYPE _eMainLanguage = LANGUAGE_TYPE.GERMAN;
		private INTERVAL_TYPE _eInterval = INTERVAL_TYPE.ONE_MINUTE;
		public BrameRia.MivaBex.ResManagement _myRM;
		private string       _sSavePath = "";

		// Timer
		private System.Windows.Forms.Timer _TimerForm   = new System.Windows.Forms.Timer();
		/// <summary>
		/// Used instead of _TimerForm when RemoteControl is true; its Elapsed handler runs on a
		/// thread-pool thread rather than the UI thread.
		/// </summary>
		private System.Timers.Timer        _TimerSystem = new System.Timers.Timer();
		/// <summary>
		/// Guards ValidateTasks against overlapping System.Timers ticks; the Forms timer ticks on
		/// the UI thread and does not take it.
		/// </summary>
		private readonly object            _oValidateLock = new object();

		/// <summary>
		/// Chooses which timer is wired up and started: false uses the Forms timer, true the
		/// System.Timers timer. The constructor sets it first because SetInterval and the handler
		/// hookup branch on it.
		/// </summary>
		public bool             RemoteControl = false;
		
#endregion

#region ctors
		/// <summary>
		/// Body is empty: every field keeps its initializer, _myRM and AssignmentList stay null, no
		/// timer handler is attached and no list is loaded.
		/// </summary>
		public CTaskList(string _Language, CLASS_USER oo, int pp, RUN_AS_PART_OF kk, string hh)
		{
		}

		/// <summary>
		/// Body is empty, like the string-language overload above.
		/// </summary>
		public CTaskList(LANGUAGE_TYPE _Language, CLASS_USER oo, int pp, RUN_AS_PART_OF kk, string hh)
		{
		}

		/// <summary>
		/// ctor: Use it to let it run as part of a host application.
		/// </summary>
		/// <param name="_Language"></param>
		/// <param name="User"></param>
		/// <param name="Group"></param>
		/// <param name="RunASPartOf"></param>
		/// <param name="SavePath"></param>
		/// <param name="Remote"></param>
		public CTaskList(string _Language, CLASS_USER User, int Group, RUN_AS_PART_OF RunASPartOf, string SavePath, bool Remote)
		{
			RemoteControl = Remote;
			// The resource manager is passed to every CTask and dialog this class creates.
			_myRM = new BrameRia.MivaBex.ResManagement(_Language, "Scheduler");

			// "de" and any unknown code set the invariant UI culture (CultureInfo("") is the
			// invariant culture); "en" and "it" set their own. The comparison ignores case, so
			// "DE" matches too.
			if      (_Language.ToLower() == "de") 
			{
				_eMainLanguage = LANGUAGE_TYPE.GERMAN;
				System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("");
			}
			else if (_Language.ToLower() == "en")
			{
				_eMainLanguage = LANGUAGE_TYPE.ENGLISH;
				System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
			}
			else if (_Language.ToLower() == "it")
			{
				_eMainLanguage = LANGUAGE_TYPE.ITALENISCH;
				System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("it");
			}
			else 
			{
				_eMainLanguage = LANGUAGE_TYPE.ENGLISH;
				System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("");
			}
			
			_sSavePath = SavePath;
			// Adds a backslash only when the folder lacks one, e.g. "Sched" becomes
			// "Sched\TaskListFile.xml" and "Sched\" becomes the same path.
			if (_sSavePath.EndsWith(@"\"))
			{
				_sSavePath += sSaveFileName;
			}
			else
			{
				_sSavePath += @"\" + sSaveFileName;
			}
			
			_dtLastExecutedTask = System.DateTime.Now;
			// Five years in the past, so the same-date test in checkIsTaskRunning fails until the
			// first alarm sets a real time.
			_dtLastExecutedTask = System.DateTime.Now.AddYears(-5);
			
			_eMainLanguage = Language;
			_eClassUser    = User;
			_iActGroup     = Group;
			_eRunAsPartOf  = RunASPartOf;

			// Timer INit
			SetInterval(INTERVAL_TYPE.ONE_MINUTE);
			AssignmentList= new CAssignmentList();
			if (!RemoteControl)
			{
				_TimerForm.Tick += new EventHandler(this.timerTickForm);
			}
			else
			{
				_TimerSystem.Elapsed += new ElapsedEventHandler(this.timerTickSystem);
			}

			// Reads the saved tasks now, so the list is filled before the caller starts the timer
			// or opens the dialog.
			LoadTaskList();
	
		}
#endregion

#region properties
		public CLASS_USER ClassUser
		{
			set { _eClassUser = value; }
			get { return _eClassUser; }
		}

		public int ActGroup
		{
			set { _iActGroup = value; }
			get { return _iActGroup; }
		}

		public bool IgnorGroup
		{
			set { _bIgnorGroup = value; }
			get { return _bIgnorGroup; }
		}

		public RUN_AS_PART_OF RunAsPartOf
		{
			set { _eRunAsPartOf = value; }
			get { return _eRunAsPartOf; }
		}

		public string Path
		{
			// Built from the application's startup folder and a fixed name, which is a different
			// path from _sSavePath used by LoadTaskList and SaveTaskList.
			get { return Application.StartupPath + @"\TaskList.xml"; }
		}


		public LANGUAGE_TYPE Language
		{
			get { return this._eMainLanguage; }
		}
#endregion

#region Timer

		/// <summary>
		/// Starts only the timer chosen by RemoteControl; the other timer never receives a handler.
		/// </summary>
		public void startTimer()
		{
			if (!RemoteControl) { _TimerForm.Start(); }
			else                { _TimerSystem.Start(); }
		}
		
		public void stopTimer()
		{
			if (!RemoteControl) { _TimerForm.Stop(); }
			else                { _TimerSystem.Stop(); }
		}
		
		private void timerTickSystem(object sender, System.Timers.ElapsedEventArgs e)
		{
			// TryEnter does not wait: if a previous tick is still validating, this tick skips
			// ValidateTasks but still raises TimerTickMsg.
			if (Monitor.TryEnter(_oValidateLock))
			{
				try
				{
					ValidateTasks();
				}
				finally
				{
					Monitor.Exit(_oValidateLock);
				}
			}
			fireTimerTickMsg(DateTime.Now.ToShortDateString());
		}

		private void timerTickForm(object sender, System.EventArgs e)
		{
			// Runs on the UI thread, so a tick cannot begin while a reminder dialog opened by
			// ValidateTasks is still showing.
			ValidateTasks();
			fireTimerTickMsg(DateTime.Now.ToShortDateString());
		}

		/// <summary>
		/// The value is stored unchanged as the timer's Interval, which both timer classes measure
		/// in milliseconds.
		/// </summary>
		public void changeTimerInterval(int Seconds)
		{
			if (!RemoteControl) { _TimerForm.Interval   = Seconds; }
			else                { _TimerSystem.Interval = Seconds; }
		}


		/// <summary>
		/// Values without a case leave the interval unchanged. ONE_MINUTE gives 60000 ms, so each
		/// minute value of HHMM is normally seen once.
		/// </summary>
		private void SetInterval(INTERVAL_TYPE Interval)
		{
			if (!RemoteControl)
			{
				switch (Interval)
				{
					case INTERVAL_TYPE.ONE_MINUTE:
						_TimerForm.Interval = 60000; 
						break;
					case INTERVAL_TYPE.ONE_HOUR:
						_TimerForm.Interval = 6000000; 
						break;
					default:
						break;
				}
			}
			else
			{
				switch (Interval)
				{
					case INTERVAL_TYPE.ONE_MINUTE:
						_TimerSystem.Interval = 60000; 
						break;
					case INTERVAL_TYPE.ONE_HOUR:
						_TimerSystem.Interval = 6000000; 
						break;
					default:
						break;
				}
			}
		}
#endregion

#region EVENTS
		public delegate void TimerTickMsgEventHandler(object sender, MsgTimerTickEventArgs args);
		public delegate void TimerAlarmMsgEventHandler(object sender, MsgTimerAlarmEventArgs args);

		// Event Tick
		public event TimerTickMsgEventHandler TimerTickMsg;

		/// <summary>
		/// Carries the text passed to fireTimerTickMsg; the timer handlers pass
		/// DateTime.Now.ToShortDateString().
		/// </summary>
		public class MsgTimerTickEventArgs : System.EventArgs
		{
			public readonly String _sTime;

			public MsgTimerTickEventArgs(String Time)
			{
				this._sTime = Time;
			}
		}
		protected virtual void OnTimerTickMsg(MsgTimerTickEventArgs e)
		{
			// Raised on the thread that fired the tick, so in RemoteControl mode handlers run off
			// the UI thread.
			if (TimerTickMsg != null) TimerTickMsg(this, e);
		}

		public void fireTimerTickMsg(String Time)
		{
			MsgTimerTickEventArgs e = new MsgTimerTickEventArgs(Time);
			OnTimerTickMsg(e);
		}

		// Event Alarm		
		public event TimerAlarmMsgEventHandler TimerAlarmMsg;

		/// <summary>
		/// Carries the task that was just fired; for an admin task it has already been removed from
		/// the list.
		/// </summary>
		public class MsgTimerAlarmEventArgs : System.EventArgs
		{
			public readonly CTask Task;

			public MsgTimerAlarmEventArgs(CTask Task)
			{
				this.Task = Task;
			}
		}
		
		protected virtual void OnTimerAlarmMsg(MsgTimerAlarmEventArgs e)
		{
			if(TimerAlarmMsg != null) TimerAlarmMsg(this, e);
		}

		public void fireTimerAlarmMsg(CTask Task)
		{
			MsgTimerAlarmEventArgs e = new MsgTimerAlarmEventArgs(Task);
			OnTimerAlarmMsg(e);
		}

#endregion

#region TaskList

		public void AddTask(CTask.FREQUENCY Frequency, System.DateTime StartDate, CTask.OWNER_TYPE Owner, int GroupID)
		{
			// Creates a task starting on the date part of StartDate, with LastUpdate keeping the
			// full time that the daily, hourly and weekly checks match against.
			CTask Task = new CTask(this._myRM);
			
			Task.Assignment    = "";
			Task.Frequency     = Frequency;
			Task.StartDate     = StartDate.Date;
			Task.LastUpdate    = StartDate;
			Task.Status        = true;
			if (Frequency == CTask.FREQUENCY.CUSTOMIZE)
			{
				// A CUSTOMIZE task starts with every weekday enabled; other frequencies get only
				// the day derived from StartDate.
				Task.Days      = Task.Days.MaskAllDays();
			}
			else
			{
				Task.Days      = Task.Days.SetOneOfDaysByDateTime(StartDate);
			}
			// Takes the current time back to minute zero, e.g. 14:37:12 becomes 14:00:12; this is
			// the time the monthly and one-time checks read from Times[0].
			Task.Times.Add(DateTime.Now.AddMinutes(-DateTime.Now.Minute));
			Task.GroupID       = GroupID;
			Task.Owner         = Owner;
			Task.Remind        = true;

			_arTaskList.Add(Task);
			this._iTaskCount   = _arTaskList.Count;
		}

		public void AddTask(string Assignment, CTask.FREQUENCY Frequency, DateTime StartDate, DateTime LastUpdate, bool Status, CTask.OWNER_TYPE Owner, int GroupID)
		{
			// Unlike the overload above, StartDate keeps its time part and Remind is not set here.
			CTask Task = new CTask(this._myRM);
			
			Task.Assignment    = Assignment;
			Task.Frequency     = Frequency;
			Task.StartDate     = StartDate;
			Task.LastUpdate    = LastUpdate;
			Task.Status        = Status;
			Task.Days          = Task.Days.SetOneOfDaysByDateTime(StartDate);
			Task.Times.Add(DateTime.Now.AddMinutes(-DateTime.Now.Minute));
			Task.GroupID       = GroupID;
			Task.Owner         = Owner;

			_arTaskList.Add(Task);
			this._iTaskCount   = _arTaskList.Count;
		}

		/// <summary>
		/// Appends the task as given; LoadTaskList and the remind-later copy in ShowReminder use
		/// this overload.
		/// </summary>
		public void AddTask(CTask Task)
		{
			_arTaskList.Add(Task);
			this._iTaskCount = _arTaskList.Count;
		}

		public CTask GetTask(int Index)
		{
			// Returns null for any index outside 0 to _iTaskCount-1, including a negative one.
			if (Index >=0 && Index < this._iTaskCount)
			{
				return (CTask)_arTaskList[Index];
			}
			return null;
		}

		public void DeleteAllTasks()
		{
			_arTaskList.Clear();
			this._iTaskCount = _arTaskList.Count;
		}

		public void DeleteAllTasksOfGroupID(int GroupID)
		{
			// Walks backwards so removing entry i does not shift the entries still to be visited.
			for(int i = (_iTaskCount - 1); i >= 0 ; i--) 
			{
				CTask Task = (CTask)_arTaskList[i];
				if (Task.GroupID == GroupID)
				{
					DeleteTask(i);
				}

			}
		}

		public void DeleteTask(int Index)
		{
			if (Index >=0 && Index < this._iTaskCount)
			{
				_arTaskList.RemoveAt(Index);
				this._iTaskCount = _arTaskList.Count;
			}
		}

		/// <summary>
		/// Index must name an existing entry; a task cannot be appended at the end through this
		/// method.
		/// </summary>
		public void InsertTask(int Index, CTask Task)
		{
			// InsertTask refreshes _iTaskCount after an insert so that every index check and the
			// save see the whole list.
			if (Index >=0 && Index < this._iTaskCount)
			{
				_arTaskList.Insert(Index, Task);
				this._iTaskCount = _arTaskList.Count;
			}
		}
		
		/// <summary>
		/// Replaces the entry at Index in place. The count does not change, so _iTaskCount is not
		/// refreshed. The validators pass the same object that is already there, so only its
		/// changed fields matter.
		/// </summary>
		public void UpdateTask(int Index, CTask Task)
		{
			if (Index >=0 && Index < this._iTaskCount)
			{
				_arTaskList.RemoveAt(Index);
				_arTaskList.Insert(Index, Task);
			}
		}

		public int TaskCount 
		{
			get { return _iTaskCount; }
		}
#endregion

#region TESTCODE
		/// <summary>
		/// Adds two CUSTOMIZE user tasks one minute from now, in groups 1 and 2.
		/// </summary>
		public void TestDiver()
		{
			DateTime d = DateTime.Now;
			d = d.AddMinutes(1);
			AddTask(CTask.FREQUENCY.CUSTOMIZE, d, CTask.OWNER_TYPE.USER_TASK, 1);
			AddTask(CTask.FREQUENCY.CUSTOMIZE, d, CTask.OWNER_TYPE.USER_TASK, 2);
		}
#endregion

#region ValidateTaskList

		private void ValidateDailyTask(DateTime dtNow, CTask Task, int Index)
		{
			// Times are compared as HHMM numbers, e.g. 14:05 gives 1405. The date of LastUpdate is
			// ignored, so the task fires every day at that minute.
			long lNow   = dtNow.Hour * 100 + dtNow.Minute;
			long lStart = Task.LastUpdate.Hour * 100 + Task.LastUpdate.Minute;
			if (lNow == lStart)
			{
				// A true result means the reminder dialog handled the task, so this method does
				// nothing more. A false result means Remind is off and the task is fired here.
				bool bContinue = ShowReminder(Index, Task, dtNow);
				if (bContinue == false)
				{
					bool bTaskRunning = false;
					bTaskRunning = checkIsTaskRunning(dtNow, lNow, Task.TaskType);
					if (bTaskRunning == false)
					{
						if (Task.Owner == CTask.OWNER_TYPE.ADMIN_TASK)
						{
							DeleteTask(Index);
							SaveTaskList();
							this._dtLastExecutedTask = dtNow;
							fireTimerAlarmMsg(Task);
						}
						else 
						{
							// LastUpdate is set to the firing time, whose HHMM equals the old
							// value, so the daily time of day stays the same.
							Task.LastUpdate = dtNow;
							UpdateTask(Index, Task);
							SaveTaskList();
							this._dtLastExecutedTask = dtNow;
							fireTimerAlarmMsg(Task);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// dtPlusOneHour is computed but not read; the match uses the HHMM of LastUpdate, as in the
		/// daily check.
		/// </summary>
		private void ValidateHourlyTask(DateTime dtNow, CTask Task, int Index)
		{
			long lNow   = dtNow.Hour * 100 + dtNow.Minute;
			DateTime dtPlusOneHour = Task.LastUpdate.AddHours(1);
			long lStart = Task.LastUpdate.Hour * 100 + Task.LastUpdate.Minute;
			if (lNow == lStart)
			{
				bool bContinue = ShowReminder(Index, Task, dtNow);
				if (bContinue == false)
				{
					bool bTaskRunning = false;
					bTaskRunning      = checkIsTaskRunning(dtNow, lNow, Task.TaskType);
					if (bTaskRunning == false)
					{
						if (Task.Owner == CTask.OWNER_TYPE.ADMIN_TASK)
						{
							DeleteTask(Index);
							SaveTaskList();
							this._dtLastExecutedTask = dtNow;
							fireTimerAlarmMsg(Task);
						}
						else 
						{
							// Moving LastUpdate one hour ahead makes the next match happen an hour
							// later, e.g. fired at 09:15 gives 10:15. ShowReminder applies the
							// same shift for HOURLY tasks.
							Task.LastUpdate = dtNow.AddHours(1);
							UpdateTask(Index, Task);
							SaveTaskList();
							this._dtLastExecutedTask = dtNow;
							fireTimerAlarmMsg(Task);
						}
					}
				}
			}
		}

		private void ValidateWeeklyTask(DateTime dtNow, CTask Task, int Index)
		{
			// The weekday comes from StartDate and the time of day from LastUpdate; both must
			// match the current moment.
			String sTimeDayOfWeek  = dtNow.DayOfWeek.ToString();
			String sTaskDayOfWeek  = Task.StartDate.DayOfWeek.ToString();
		
			if (sTimeDayOfWeek == sTaskDayOfWeek)
			{	
				long lNow   = dtNow.Hour * 100 + dtNow.Minute;
				long lStart = Task.LastUpdate.Hour * 100 + Task.LastUpdate.Minute;
				if (lNow == lStart)
				{
					bool bContinue = ShowReminder(Index, Task, dtNow);
					if (bContinue == false)
					{
						bool bTaskRunning = false;
						bTaskRunning      = checkIsTaskRunning(dtNow, lNow, Task.TaskType);
						if (bTaskRunning == false)
						{
							if (Task.Owner == CTask.OWNER_TYPE.ADMIN_TASK)
							{
								DeleteTask(Index);
								SaveTaskList();
								this._dtLastExecutedTask = dtNow;
								fireTimerAlarmMsg(Task);
							}
							else 
							{
								Task.LastUpdate = dtNow;
								UpdateTask(Index, Task);
								SaveTaskList();
								this._dtLastExecutedTask = dtNow;
								fireTimerAlarmMsg(Task);
							}
						}
					}
				}
			}
		}

		private void ValidateMonthlyTask(DateTime dtNow, CTask Task, int Index)
		{
			// Steps forward from StartDate one month at a time until reaching today. A start on
			// the 31st becomes the 30th or 28th in short months, and each step is counted from
			// StartDate, so later months return to the original day.
			if (dtNow.Date >= Task.StartDate.Date)
			{
				// Each step is taken from StartDate, so dtDiver is the first monthly date on or
				// after today; the task fires only when that date is today.
				DateTime dtDiver = Task.StartDate.Date;
				int iMonths = 0;

				while (dtDiver.Date < dtNow.Date)
				{
					iMonths++;
					dtDiver = Task.StartDate.Date.AddMonths(iMonths);
				}
				
				if (dtNow.Date == dtDiver.Date)
				{
					long lNow    = dtNow.Hour * 100 + dtNow.Minute;
					// The monthly check uses the first entry in Times, not LastUpdate, for the
					// time of day.
					long lStart  = Task.Times.GetEntryByID(0).Hour * 100 + Task.Times.GetEntryByID(0).Minute;
					if (lNow == lStart)
					{
						bool bContinue = ShowReminder(Index, Task, dtNow);
						if (bContinue == false)
						{
							bool bTaskRunning = false;
							bTaskRunning      = checkIsTaskRunning(dtNow, lNow, Task.TaskType);
							if (bTaskRunning == false)
							{
								if (Task.Owner == CTask.OWNER_TYPE.ADMIN_TASK)
								{
									DeleteTask(Index);
									SaveTaskList();
									this._dtLastExecutedTask = dtNow;
									fireTimerAlarmMsg(Task);
								}
								else 
								{
									Task.LastUpdate = dtNow;
									UpdateTask(Index, Task);
									SaveTaskList();
									this._dtLastExecutedTask = dtNow;
									fireTimerAlarmMsg(Task);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Fires only Monday to Friday on or after StartDate. The day loop always ends on today's
		/// date, so the date test that follows always passes, and the time comes from LastUpdate.
		/// </summary>
		private void ValidateWeekdaysTask(DateTime dtNow, CTask Task, int Index, int Group)
		{
			if(   dtNow.Date >= Task.StartDate.Date 
				&&(dtNow.DayOfWeek.ToString().ToLower() == "monday"
				|| dtNow.DayOfWeek.ToString().ToLower() == "tuesday"
				|| dtNow.DayOfWeek.ToString().ToLower() == "wednesday"
				|| dtNow.DayOfWeek.ToString().ToLower() == "thursday"
				|| dtNow.DayOfWeek.ToString().ToLower() == "friday"))
			{	
				DateTime dtDiver = Task.StartDate.Date;

				while (dtDiver.Date < dtNow.Date)
				{
					dtDiver = dtDiver.AddDays(1);
				}
				
				if (dtNow.Date == dtDiver.Date)
				{
					long lNow   = dtNow.Hour * 100 + dtNow.Minute;
					long lStart = Task.LastUpdate.Hour * 100 + Task.LastUpdate.Minute;
					if (lNow == lStart)
					{
						bool bContinue = ShowReminder(Index, Task, dtNow);
						if (bContinue == false)
						{
							bool bTaskRunning = false;
							bTaskRunning      = checkIsTaskRunning(dtNow, lNow, Task.TaskType);
							if (bTaskRunning == false)
							{
								if (Task.Owner == CTask.OWNER_TYPE.ADMIN_TASK)
								{
									DeleteTask(Index);
									SaveTaskList();
									this._dtLastExecutedTask = dtNow;
									fireTimerAlarmMsg(Task);
								}
								else 
								{
									Task.LastUpdate = dtNow;
									UpdateTask(Index, Task);
									SaveTaskList();
									this._dtLastExecutedTask = dtNow;
									fireTimerAlarmMsg(Task);
								}
							}
						}
					}
				}
			}
		}

		private void ValidateDayOfWeekTask(DateTime dtNow, CTask Task, int Index)
		{
			// The task's frequency name must equal today's weekday name, e.g. FREQUENCY.MONDAY as
			// "monday" matches DayOfWeek.Monday.
			if(   dtNow.Date >= Task.StartDate.Date 
				&& dtNow.DayOfWeek.ToString().ToLower() == Task.Frequency.ToString().ToLower())
			{
				// Stepping a day at a time from LastUpdate always reaches today once today is not
				// earlier, so only the weekday and time tests decide.
				DateTime dtDiver = Task.LastUpdate.Date;

				while (dtDiver.Date < dtNow.Date)
				{
					dtDiver = dtDiver.AddDays(1);
				}
				
				if (dtNow.Date == dtDiver.Date)
				{
					// Every entry in Times is tried, so one task can fire several times on the
					// same day.
					for (int j = 0; j < Task.Times.Count; j++)
					{
						long lNow   = dtNow.Hour * 100 + dtNow.Minute;
						long lStart = Task.Times.GetEntryByID(j).Hour * 100 + Task.Times.GetEntryByID(j).Minute;
						if (lNow == lStart)
						{	
							// Unlike most checks, this one tests for a recent run before showing
							// the reminder.
							bool bTaskRunning = false;
							bTaskRunning      = checkIsTaskRunning(dtNow, lNow, Task.TaskType);
							if (bTaskRunning == false)
							{
								bool bContinue    = ShowReminder(Index, Task, dtNow);
								if (bContinue == false)
								{
									if (Task.Owner == CTask.OWNER_TYPE.ADMIN_TASK)
									{
										DeleteTask(Index);
										SaveTaskList();
										this._dtLastExecutedTask = dtNow;
										fireTimerAlarmMsg(Task);
									}
									else 
									{
										Task.LastUpdate = dtNow;
										UpdateTask(Index, Task);
										SaveTaskList();
										this._dtLastExecutedTask = dtNow;
										fireTimerAlarmMsg(Task);
									}
								}
							}
						}
					}
				}
			}
		}

		private void ValidateCustomizeTask(DateTime dtNow, CTask Task, int Index)
		{
			// Tasks whose LastUpdate lies in the future are skipped until that date. The switch
			// uses DayOfWeek enum names, which are English whatever the culture.
			if (dtNow.Date >= Task.LastUpdate.Date)
			{
				switch (dtNow.DayOfWeek.ToString())
				{
					case "Monday":
						// Each weekday case repeats the same steps, gated by that day's flag in
						// Task.Days and tried against every entry in Times.
						if (Task.Days.Monday == true)
						{
							for (int j = 0; j < Task.Times.Count; j++)
							{
								long lNow   = dtNow.Hour * 100 + dtNow.Minute;
								long lStart = Task.Times.GetEntryByID(j).Hour * 100 + Task.Times.GetEntryByID(j).Minute;
								if (lNow == lStart)
								{
									bool bContinue = ShowReminder(Index, Task, dtNow);
									if (bContinue == false)
									{
										bool bTaskRunning = false;
										bTaskRunning      = checkIsTaskRunning(dtNow, lNow, Task.TaskType);
										if (bTaskRunning == false)
										{
											if (Task.Owner == CTask.OWNER_TYPE.ADMIN_TASK)
											{
												DeleteTask(Index);
												SaveTaskList();
												this._dtLastExecutedTask = dtNow;
												fireTimerAlarmMsg(Task);
											}
											else 
											{
												Task.LastUpdate = dtNow;
												UpdateTask(Index, Task);
												SaveTaskList();
												this._dtLastExecutedTask = dtNow;
												fireTimerAlarmMsg(Task);
											}
										}
									}
								}
							}
						}
						break;
					case "Tuesday":
						if (Task.Days.Tuesday == true)
						{
							for (int j = 0; j < Task.Times.Count; j++)
							{
								long lNow   = dtNow.Hour * 100 + dtNow.Minute;
								long lStart = Task.Times.GetEntryByID(j).Hour * 100 + Task.Times.GetEntryByID(j).Minute;
								if (lNow == lStart)
								{									
									bool bContinue = ShowReminder(Index, Task, dtNow);
									if (bContinue == false)
									{
										bool bTaskRunning = false;
										bTaskRunning      = checkIsTaskRunning(dtNow, lNow, Task.TaskType);
										if (bTaskRunning == false)
										{
											if (Task.Owner == CTask.OWNER_TYPE.ADMIN_TASK)
											{
												DeleteTask(Index);
												SaveTaskList();
												this._dtLastExecutedTask = dtNow;
												fireTimerAlarmMsg(Task);
											}
											else 
											{
												Task.LastUpdate = dtNow;
												UpdateTask(Index, Task);
												SaveTaskList();
												this._dtLastExecutedTask = dtNow;
												fireTimerAlarmMsg(Task);
											}
										}
									}
								}
							}
						}
						break;
					case "Wednesday":
						if (Task.Days.Wednesday == true)
						{
							for (int j = 0; j < Task.Times.Count; j++)
							{
								long lNow   = dtNow.Hour * 100 + dtNow.Minute;
								long lStart = Task.Times.GetEntryByID(j).Hour * 100 + Task.Times.GetEntryByID(j).Minute;
								if (lNow == lStart)
								{
									bool bContinue = ShowReminder(Index, Task, dtNow);
									if (bContinue == false)
									{
										bool bTaskRunning   = false;
										bTaskRunning        = checkIsTaskRunning(dtNow, lNow, Task.TaskType);
										if (bTaskRunning == false)
										{
											if (Task.Owner == CTask.OWNER_TYPE.ADMIN_TASK)
											{
												DeleteTask(Index);
												SaveTaskList();
												this._dtLastExecutedTask = dtNow;
												fireTimerAlarmMsg(Task);
											}
											else 
											{
												Task.LastUpdate = dtNow;
												UpdateTask(Index, Task);
												SaveTaskList();
												this._dtLastExecutedTask = dtNow;
												fireTimerAlarmMsg(Task);
											}
										}
									}
								}
							}
						}
						break;
					case "Thursday":
						if (Task.Days.Thursday == true)
						{
							for (int j = 0; j < Task.Times.Count; j++)
							{
								long lNow   = dtNow.Hour * 100 + dtNow.Minute;
								long lStart = Task.Times.GetEntryByID(j).Hour * 100 + Task.Times.GetEntryByID(j).Minute;
								if (lNow == lStart)
								{
									bool bContinue = ShowReminder(Index, Task, dtNow);
									if (bContinue == false)
									{
										bool bTaskRunning = false;
										bTaskRunning      = checkIsTaskRunning(dtNow, lNow, Task.TaskType);
										if (bTaskRunning == false)
										{
											if (Task.Owner == CTask.OWNER_TYPE.ADMIN_TASK)
											{
												DeleteTask(Index);
												SaveTaskList();
												this._dtLastExecutedTask = dtNow;
												fireTimerAlarmMsg(Task);
											}
											else 
											{
												Task.LastUpdate = dtNow;
												UpdateTask(Index, Task);
												SaveTaskList();
												this._dtLastExecutedTask = dtNow;
												fireTimerAlarmMsg(Task);
											}
										}
									}
								}
							}
						}
						break;
					case "Friday":
						if (Task.Days.Friday == true)
						{
							for (int j = 0; j < Task.Times.Count; j++)
							{
								long lNow   = dtNow.Hour * 100 + dtNow.Minute;
								long lStart = Task.Times.GetEntryByID(j).Hour * 100 + Task.Times.GetEntryByID(j).Minute;
								if (lNow == lStart)
								{
									bool bContinue = ShowReminder(Index, Task, dtNow);
									if (bContinue == false)
									{
										bool bTaskRunning = false;
										bTaskRunning      = checkIsTaskRunning(dtNow, lNow, Task.TaskType);
										if (bTaskRunning == false)
										{
											if (Task.Owner == CTask.OWNER_TYPE.ADMIN_TASK)
											{
												DeleteTask(Index);
												SaveTaskList();
												this._dtLastExecutedTask = dtNow;
												fireTimerAlarmMsg(Task);
											}
											else 
											{
												Task.LastUpdate = dtNow;
												UpdateTask(Index, Task);
												SaveTaskList();
												this._dtLastExecutedTask = dtNow;
												fireTimerAlarmMsg(Task);
											}
										}
									}
								}
							}
						}
						break;
					case "Saturday":
						if (Task.Days.Saturday == true)
						{
							for (int j = 0; j < Task.Times.Count; j++)
							{
								long lNow   = dtNow.Hour * 100 + dtNow.Minute;
								long lStart = Task.Times.GetEntryByID(j).Hour * 100 + Task.Times.GetEntryByID(j).Minute;
								if (lNow == lStart)
								{
									bool bContinue = ShowReminder(Index, Task, dtNow);
									if (bContinue == false)
									{
										bool bTaskRunning = false;
										bTaskRunning      = checkIsTaskRunning(dtNow, lNow, Task.TaskType);
										if (bTaskRunning == false)
										{
											if (Task.Owner == CTask.OWNER_TYPE.ADMIN_TASK)
											{
												DeleteTask(Index);
												SaveTaskList();
												this._dtLastExecutedTask = dtNow;
												fireTimerAlarmMsg(Task);
											}
											else 
											{
												Task.LastUpdate = dtNow;
												UpdateTask(Index, Task);
												SaveTaskList();
												this._dtLastExecutedTask = dtNow;
												fireTimerAlarmMsg(Task);
											}
										}
									}
								}
							}
						}
						break;
					case "Sunday":
						if (Task.Days.Sunday == true)
						{
							for (int j = 0; j < Task.Times.Count; j++)
							{
								long lNow   = dtNow.Hour * 100 + dtNow.Minute;

								long lStart = Task.Times.GetEntryByID(j).Hour * 100 + Task.Times.GetEntryByID(j).Minute;
								if (lNow == lStart)
								{
									bool bContinue = ShowReminder(Index, Task, dtNow);
									if (bContinue == false)
									{	
										bool bTaskRunning = false;
										bTaskRunning      = checkIsTaskRunning(dtNow, lNow, Task.TaskType);
										if (bTaskRunning == false)
										{	
											if (Task.Owner == CTask.OWNER_TYPE.ADMIN_TASK)
											{
												DeleteTask(Index);
												SaveTaskList();
												this._dtLastExecutedTask = dtNow;
												fireTimerAlarmMsg(Task);
											}
											else 
											{
												Task.LastUpdate = dtNow;
												UpdateTask(Index, Task);
												SaveTaskList();
												this._dtLastExecutedTask = dtNow;
												fireTimerAlarmMsg(Task);
											}
										}
									}
								}
							}
						}
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// STOP tasks are never blocked. For other types, the task counts as running when the last
		/// alarm was today and lNow lies 0 to 2 HHMM units after it, e.g. a last run at 10:30
		/// (1030) blocks 1030 to 1032.
		/// </summary>
		private bool checkIsTaskRunning(DateTime dtStart, long lNow, CTask.TASKTYPE TaskType)
		{
			if (TaskType == CTask.TASKTYPE.STOP)
			{
				return false;
			}
			else
			{
				if (_dtLastExecutedTask.Date == dtStart.Date)
				{
					
					long lThen  = _dtLastExecutedTask.Hour * 100 + _dtLastExecutedTask.Minute;
					if (lNow >= lThen && lNow <= lThen+2)
					{
						return true;
					}
				}
				return false;
			}
		}



		private void ValidateOneTimeTask(DateTime dtNow, CTask Task, int Index)
		{
			// The time of day comes from Times[0] and the date from StartDate; the task fires only
			// on that one minute.
			DateTime dtTask = Task.Times.GetEntryByID(0);

			long lNow   = dtNow.Hour * 100 + dtNow.Minute;
			long lStart = dtTask.Hour * 100 + dtTask.Minute;
			
			if(dtNow.Date == Task.StartDate.Date && lNow == lStart)
			{
				bool bTaskRunning = false;
				bTaskRunning = checkIsTaskRunning(dtNow, lNow, Task.TaskType);
			
				if (bTaskRunning == false)
				{
					bool bContinue = false;
					bContinue = ShowReminder(Index, Task, dtNow);
					if (bContinue == false)
					{
						if (Task.Owner == CTask.OWNER_TYPE.ADMIN_TASK)
						{
							DeleteTask(Index);
							SaveTaskList();
							this._dtLastExecutedTask = dtNow;
							fireTimerAlarmMsg(Task);
						}
						else 
						{
							Task.LastUpdate = dtNow;
							UpdateTask(Index, Task);
							SaveTaskList();
							this._dtLastExecutedTask = dtNow;
							fireTimerAlarmMsg(Task);
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns true whenever Remind is set, whatever the dialog result, so callers skip their
		/// own firing. It returns false only when Remind is off, which tells the caller to fire the
		/// task itself.
		/// </summary>
		private bool ShowReminder(int Index, CTask Task, DateTime Now)
		{
            if (Task.Remind)
            {
                Form frmRem = new frmReminder(Task, Now, this._myRM, _eRunAsPartOf);
                frmRem.ShowDialog();
                // A string tag "OK" confirms the reminder. The task is then fired with the same
                // recent-run test, delete-or-reschedule and save that the validators use.
                if (frmRem.Tag.GetType().Name.ToLower() == "string" && Convert.ToString(frmRem.Tag) == "OK")
                {
                    CTask t = Task;
                    bool bTaskRunning = false;

                    long lNow = Now.Hour * 100 + Now.Minute;

                    bTaskRunning = checkIsTaskRunning(Now, lNow, t.TaskType);
                    if (bTaskRunning == false)
                    {
                        if (t.Owner == CTask.OWNER_TYPE.ADMIN_TASK)
                        {
                            DeleteTask(Index);
                            SaveTaskList();
                            _dtLastExecutedTask = Now;
                            fireTimerAlarmMsg(Task);
                        }
                        else
                        {
                            // Hourly tasks are pushed one hour ahead, as in ValidateHourlyTask;
                            // all other frequencies keep the current time.
                            Task.LastUpdate = (Task.Frequency == CTask.FREQUENCY.HOURLY) ? Now.AddHours(1) : Now;
                            UpdateTask(Index, Task);
                            SaveTaskList();
                            _dtLastExecutedTask = Now;
                            fireTimerAlarmMsg(Task);
                        }
                    }
                }

                // A DateTime tag means "remind me later". Every task gets a copy added at the end
                // of the list as an admin task, which is removed after its firing. An admin
                // original is deleted only when it fires; a user task keeps its schedule.
                if (frmRem.Tag.GetType().Name.ToLower() == "datetime")
                {
                    CTask NewApptTask = new CTask(this._myRM);
                    NewApptTask = Task.CopyTask(Task);
                    NewApptTask.LastUpdate = Convert.ToDateTime(frmRem.Tag);
                    NewApptTask.Times.DeleteAll();
                    NewApptTask.Times.Add(NewApptTask.LastUpdate);
                    NewApptTask.Owner = CTask.OWNER_TYPE.ADMIN_TASK;
                    AddTask(NewApptTask);
                    SaveTaskList();
                }
                // Any other tag, or none, closes the dialog with no further change.
                return true;
            }
            return false;
		}

		public void ValidateTasks()
		{
			DateTime dtNow = System.DateTime.Now;

			int iCount = 0;

			// The count is captured before the loop, so remind-later copies appended during this
			// pass are not checked until the next tick. The second bound stops the loop when a
			// deletion shrinks the list.
			iCount = _iTaskCount;

			for(int i = 0; i < iCount && i < _iTaskCount; i++) 
			{
				CTask Task;
				Task = (CTask)_arTaskList[i];

				// Only enabled tasks of the current group are checked; IgnorGroup is not consulted
				// here.
				if (Task.GroupID == this.ActGroup && Task.Status == true)
				{
					// All seven single-weekday frequencies go to ValidateDayOfWeekTask.
					// Frequencies without a case are never fired.
					switch(Task.Frequency)
					{
						case CTask.FREQUENCY.ONE_TIME:
							ValidateOneTimeTask(dtNow, Task, i);
							break;
						case CTask.FREQUENCY.DAILY:
							ValidateDailyTask(dtNow, Task, i);
							break;
						case CTask.FREQUENCY.HOURLY:
							ValidateHourlyTask(dtNow, Task, i);
							break;
						case CTask.FREQUENCY.MONTHLY:
							ValidateMonthlyTask(dtNow, Task, i);
							break;
						case CTask.FREQUENCY.WEEKLY:
							ValidateWeeklyTask(dtNow, Task, i);
							break;
						case CTask.FREQUENCY.CUSTOMIZE:
							ValidateCustomizeTask(dtNow, Task, i);
							break;
						case CTask.FREQUENCY.MONDAY:
							ValidateDayOfWeekTask(dtNow, Task, i);
							break;
						case CTask.FREQUENCY.TUESDAY:
							ValidateDayOfWeekTask(dtNow, Task, i);
							break;
						case CTask.FREQUENCY.WEDNESDAY:
							ValidateDayOfWeekTask(dtNow, Task, i);
							break;
						case CTask.FREQUENCY.THURSDAY:
							ValidateDayOfWeekTask(dtNow, Task, i);
							break;
						case CTask.FREQUENCY.FRIDAY:
							ValidateDayOfWeekTask(dtNow, Task, i);
							break;
						case CTask.FREQUENCY.SATURDAY:
							ValidateDayOfWeekTask(dtNow, Task, i);
							break;
						case CTask.FREQUENCY.SUNDAY:
							ValidateDayOfWeekTask(dtNow, Task, i);
							break;
						default:
							break;
					}
				}
			}
		}
#endregion

#region Load-DialogBox
		public void ShowDialog()
		{
			this.ShowDialog(null);
		}

		/// <summary>
		/// Reloads the list from disk first, so the dialog starts from the saved state.
		/// </summary>
		public void ShowDialog(Icon icon)
		{
			this.LoadTaskList();
			Form frmMain = new frmTaskList(this, _myRM, _eRunAsPartOf);
			if (icon != null)
			{
				frmMain.Icon = icon;
			}
			frmMain.ShowDialog();
			// IgnorGroup is always reset to false once the dialog closes.
			this._bIgnorGroup = false;
		}
#endregion

#region Load and Save TaskList
		
		public void LoadTaskList()
		{
			// Clears the list first, so a missing file leaves it empty rather than unchanged.
			this.DeleteAllTasks();
			
			string strFile = _sSavePath;
			
			if (File.Exists(strFile)) 
			{
				StreamReader streamXmlTasksFile = File.OpenText(strFile);
				string strTaskList = streamXmlTasksFile.ReadToEnd();
				streamXmlTasksFile.Close();

				XmlDocument xmlTasksDocument = new XmlDocument();
				// Null resolver stops the document from fetching external entities or DTDs while
				// it is parsed.
				xmlTasksDocument.XmlResolver = null;
				xmlTasksDocument.LoadXml(strTaskList);

				XmlElement xTaskList = xmlTasksDocument.DocumentElement;
				// Only direct Task children of the root are read; any other element is ignored.
				XmlNodeList xnTaskList = xTaskList.SelectNodes("Task");

				// SaveTaskList writes dates under de-DE, so German parsing is tried first, with
				// the current culture as a fallback.
				CultureInfo ciGer = new CultureInfo("de-DE");

				foreach(XmlNode xnTask in xnTaskList)
				{
					CTask Task = new CTask(this._myRM);

					// Child names are matched without case, and unknown elements are skipped. A
					// malformed boolean or integer throws out of this method and out of the
					// constructor.
					foreach(XmlNode xnSubTask in xnTask)
					{
						string name = xnSubTask.Name.ToLower();
						switch(name)
						{
							case "assignment":
								Task.Assignment = xnSubTask.InnerText;
								break;
							case "description":
								Task.Description = xnSubTask.InnerText;
								break;
							case "tasktype":
								// Any value other than "stop" becomes START.
								if (xnSubTask.InnerText.ToLower() == "stop")
								{
									Task.TaskType = CTask.TASKTYPE.STOP;
								}
								else
								{
									Task.TaskType = CTask.TASKTYPE.START;
								}
								break;
							case "frequency":
								Task.Frequency = CTask.GetEnumFrequencyTypeAsText(xnSubTask.InnerText);
								break;
							case "startdate":
								try
								{
									Task.StartDate = Convert.ToDateTime(xnSubTask.InnerText, ciGer);
								}
								catch 
								{
									Task.StartDate = Convert.ToDateTime(xnSubTask.InnerText);
								}

								break;
							case "times":
								foreach(XmlNode xnTimes in xnSubTask)
								{
									try
									{
										// Times are saved without a date, so a time-only string
										// parses to that time on the day of loading.
										Task.Times.Add(Convert.ToDateTime(xnTimes.InnerText, ciGer));
									}
									catch
									{
										Task.Times.Add(Convert.ToDateTime(xnTimes.InnerText));
									}
								}
								break;
							case "lastupdate":
								try
								{
									Task.LastUpdate = Convert.ToDateTime(xnSubTask.InnerText, ciGer);
								}
								catch
								{
									Task.LastUpdate = Convert.ToDateTime(xnSubTask.InnerText);
								}
								break;
							case "status":
								Task.Status = Convert.ToBoolean(xnSubTask.InnerText);
								break;

							case "owner":
								// Any value other than "user_task" becomes ADMIN_TASK.
								if (xnSubTask.InnerText.ToLower() == "user_task")
								{
									Task.Owner = CTask.OWNER_TYPE.USER_TASK;
								}
								else
								{
									Task.Owner = CTask.OWNER_TYPE.ADMIN_TASK;
								}
								break;
							case "groupid":
								Task.GroupID = Convert.ToInt32(xnSubTask.InnerText);
								break;
							case "remind":
								Task.Remind = Convert.ToBoolean(xnSubTask.InnerText);
								break;
							case "cpuusage":
								Task.MaxCPUUsage = Convert.ToInt32(xnSubTask.InnerText);
								break;
							case "days":
								foreach(XmlNode xnDays in xnSubTask)
								{
									switch(xnDays.Name.ToLower())
									{
										case "monday":
											Task.Days.Monday = Convert.ToBoolean(xnDays.InnerText);
											break;
										case "tuesday":
											Task.Days.Tuesday = Convert.ToBoolean(xnDays.InnerText);
											break;
										case "wednesday":
											Task.Days.Wednesday = Convert.ToBoolean(xnDays.InnerText);
											break;
										case "thursday":
											Task.Days.Thursday = Convert.ToBoolean(xnDays.InnerText);
											break;
										case "friday":
											Task.Days.Friday = Convert.ToBoolean(xnDays.InnerText);
											break;
										case "saturday":
											Task.Days.Saturday = Convert.ToBoolean(xnDays.InnerText);
											break;
										case "sunday":
											Task.Days.Sunday = Convert.ToBoolean(xnDays.InnerText);
											break;
										default:
											break;
									}
								}
								break;
							case "itag":
								Task.iTag = Convert.ToInt32(xnSubTask.InnerText);
								break;
							case "stag":
								Task.sTag = xnSubTask.InnerText;
								break;
							default:
								break;
						}
					}

					// Appends through AddTask, which keeps _iTaskCount equal to the list size.
					AddTask(Task);
				}

				xmlTasksDocument = null;
			}
		}
		
		public void SaveTaskList()
		{
			string strFile = _sSavePath;
			// The culture is switched to de-DE so ToShortDateString and ToString produce the
			// format LoadTaskList parses first. The saved clone is restored at the end.
			CultureInfo ciOld = (CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
			CultureInfo ciGer = new CultureInfo("de-DE");

			System.Threading.Thread.CurrentThread.CurrentCulture = ciGer;
			// The writer creates or overwrites the file at _sSavePath in UTF-8.
			XmlTextWriter textWriter = new XmlTextWriter(strFile, System.Text.Encoding.UTF8);

				// writes the startelement.
				textWriter.WriteStartElement("TaskList");

				// Only the first _iTaskCount entries are written, which matches what the list
				// holds.
				for (int i=0; i<this._iTaskCount; i++) 
				{
					CTask Task = (CTask)_arTaskList[i];
					textWriter.WriteStartElement("Task");
						textWriter.WriteElementString("Assignment",  Task.Assignment);
						textWriter.WriteElementString("Description", Task.Description);
						textWriter.WriteElementString("TaskType",    Task.TaskType.ToString());
						textWriter.WriteElementString("Frequency",   Task.Frequency.ToString());
						// Only the date part of StartDate is stored, so a time of day it held is
						// lost on reload.
						textWriter.WriteElementString("StartDate",   Task.StartDate.ToShortDateString());
						textWriter.WriteStartElement("Times");
							for (int j = 0; j < Task.Times.Count; j++)
							{
								// Each time is written as a long time string with no date.
								textWriter.WriteElementString("Time", Task.Times.GetEntryByID(j).ToLongTimeString());
							}
						textWriter.WriteEndElement();
						// LastUpdate keeps both date and time, which the daily, hourly and weekly
						// checks need.
						textWriter.WriteElementString("LastUpdate",  Task.LastUpdate.ToString());
						textWriter.WriteElementString("Status",      Task.Status.ToString());
						textWriter.WriteElementString("Owner",       Task.Owner.ToString());
						textWriter.WriteElementString("GroupID",     Task.GroupID.ToString());
						textWriter.WriteStartElement("Days");
							textWriter.WriteElementString("Monday",    Task.Days.Monday.ToString());
							textWriter.WriteElementString("Tuesday",   Task.Days.Tuesday.ToString());
							textWriter.WriteElementString("Wednesday", Task.Days.Wednesday.ToString());
							textWriter.WriteElementString("Thursday",  Task.Days.Thursday.ToString());
							textWriter.WriteElementString("Friday",    Task.Days.Friday.ToString());
							textWriter.WriteElementString("Saturday",  Task.Days.Saturday.ToString());
							textWriter.WriteElementString("Sunday",    Task.Days.Sunday.ToString());
						textWriter.WriteEndElement();
						textWriter.WriteElementString("Remind",      Task.Remind.ToString());
						textWriter.WriteElementString("CPUUsage",    Task.MaxCPUUsage.ToString());
						textWriter.WriteElementString("iTag",        Task.iTag.ToString());
						textWriter.WriteElementString("sTag",        Task.sTag);
					textWriter.WriteEndElement();
				}

				textWriter.Flush();
				// Closing the writer writes out any open elements, including the TaskList root,
				// and releases the file.
				textWriter.Close();

			System.Threading.Thread.CurrentThread.CurrentCulture = ciOld;
		}
#endregion
	}
}
