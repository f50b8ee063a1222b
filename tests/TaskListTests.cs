/*
 * Exercises the task scheduler end to end. Each test builds a CTaskList on a fresh temp settings
 * folder and drives its frmTaskList or frmReminder dialogs through reflection on private fields
 * and handlers. It then checks which tasks fire, what is saved, and what a new list built on the
 * same folder reads back. WhileOpen drives the modal dialogs: a Windows Forms timer finds the open
 * form while ShowDialog or a validation call is blocked on it. The private Validate*Task methods
 * are called directly with chosen times, so most tests do not wait on the clock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BrameRia.TaskList;
using Xunit;

namespace BrameRia.Tests
{
    /// <summary>
    /// xUnit creates a new instance of this class for each test, so Folder is set up and disposed
    /// around every single test.
    /// </summary>
    public class TaskListTests : IDisposable
    {
        /// <summary>
        /// Flags for instance members that are not public, used by Get and Call; a static or public
        /// member would not be found with them.
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        // The scheduler's language file, beside the program.
        readonly ProgramFolder Folder = new ProgramFolder("Language/ENschedulerStrings.xml");

        public void Dispose() => Folder.Dispose();

        // The scheduler as the desktop program creates it, on a settings folder of its own.
        static CTaskList NewList(string dir, int group = 1)
        {
            // Every list built on the same dir reads and writes the same TaskListFile.xml, which
            // is how the tests play a restart of the program.
            return new CTaskList("en", CTaskList.CLASS_USER.APPLICATION, group, CTaskList.RUN_AS_PART_OF.ELVAVIO, dir, false);
        }

        static string NewDir()
        {
            // The GUID in N format (32 hex digits, no hyphens) keeps each test's folder apart, so
            // no test reads a task file left by another.
            string dir = Path.Combine(Path.GetTempPath(), "tasklist-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        // Now, but not in the last seconds of a minute, so that a task due now is still due when it is checked.
        static DateTime Due()
        {
            while (DateTime.Now.Second > 55) Thread.Sleep(500);
            // At 12:00:57, for example, the loop sleeps in half-second steps and returns a time
            // close to 12:01:00.
            return DateTime.Now;
        }

        /// <summary>
        /// GetField returns null for a wrong name, so a typo shows up as a NullReferenceException
        /// that fails the test.
        /// </summary>
        static T Get<T>(object o, string name) => (T)o.GetType().GetField(name, Private).GetValue(o);
        /// <summary>
        /// Exceptions thrown by the invoked method arrive wrapped in TargetInvocationException, and
        /// an overloaded name makes GetMethod throw AmbiguousMatchException.
        /// </summary>
        static void Call(object o, string name, params object[] args) => o.GetType().GetMethod(name, Private).Invoke(o, args);

        // Runs run; once a form of type T is open (a modal dialog inside run), a timer hands it to onOpen.
        static void WhileOpen<T>(Action<T> onOpen, Action run) where T : Form
        {
            // Carries a failure out of the Tick handler, where an exception would not reach the
            // test through run.
            Exception error = null;
            // The timer ticks on this thread's message loop, which the modal dialog in run keeps
            // pumping, so onOpen runs on the UI thread while the dialog is up.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // Until run has shown a form of type T, the tick just returns and the timer
                    // tries again 50 ms later.
                    T f = Application.OpenForms.OfType<T>().FirstOrDefault();
                    if (f == null) return;
                    // The timer is stopped before onOpen so the handler runs once, even if onOpen
                    // pumps messages or opens other dialogs.
                    timer.Stop();
                    // On failure the form is closed so that the modal call in run returns instead
                    // of blocking forever; the error is rethrown after the using block.
                    try { onOpen(f); } catch (Exception ex) { error = ex; f.Close(); }
                };
                timer.Start();
                // Blocks until the dialog closes, so onOpen has to close it itself or through a
                // button that does.
                run();
            }
            // Rethrowing with throw error keeps the exception's type and message but resets its
            // stack trace to this line.
            if (error != null) throw error;
        }

        /// <summary>
        /// The frequency enum value is used directly as the combo box index, so the item order has
        /// to follow CTask.FREQUENCY.
        /// </summary>
        static void Fill(frmTaskList f, string description, CTask.FREQUENCY frequency, string times)
        {
            Get<TextBox>(f, "txtDescription").Text = description;
            Get<ComboBox>(f, "cbFrequency").SelectedIndex = (int)frequency;
            Get<TextBox>(f, "txtTimes").Text = times;
        }

        static CTask NewTask(CTaskList list, string name, DateTime time, CTask.TASKTYPE type)
        {
            // GroupID 1 matches NewList's default group, so the list acts on this one-time task
            // with its single time entry.
            CTask task = new CTask(list._myRM) { Assignment = name, Frequency = CTask.FREQUENCY.ONE_TIME, StartDate = time.Date, GroupID = 1, TaskType = type };
            task.Times.Add(time);
            list.AddTask(task);
            return task;
        }

        /// <summary>
        /// Adds three tasks through the dialog and reloads them from the folder. It then changes
        /// one task's time, deletes another, and checks the saved result once more.
        /// </summary>
        [Fact]
        public void TasksAddedInTheDialogAreSavedListedAfterARestartChangedAndDeleted()
        {
            string dir = NewDir();
            CTaskList list = NewList(dir);
            // One minute ahead keeps the one-time task in the future; it is typed as hours and
            // minutes only, so it can be compared as text after the reload.
            string next = DateTime.Now.AddMinutes(1).ToString("HH:mm");
            WhileOpen<frmTaskList>(f =>
            {
                Fill(f, "Backup once", CTask.FREQUENCY.ONE_TIME, next);
                Get<Button>(f, "btnAdd").PerformClick();
                Fill(f, "Daily index", CTask.FREQUENCY.DAILY, "08:00");
                Get<Button>(f, "btnAdd").PerformClick();
                Fill(f, "Weekly index", CTask.FREQUENCY.WEEKLY, "09:30");
                // Remind is turned off for the weekly task only, and the reloaded weekly task has
                // to report it as false.
                Get<CheckBox>(f, "cbRemind").Checked = false;
                Get<Button>(f, "btnAdd").PerformClick();
                f.Close();
            }, list.ShowDialog);
            // The file exists right after the dialog closes, so adding tasks saved them without
            // any other call.
            Assert.True(File.Exists(Path.Combine(dir, "TaskListFile.xml")));

            CTaskList restarted = NewList(dir);
            // Indexes follow the order of adding: 0 is the one-time task, 1 the daily one and 2
            // the weekly one.
            CTask once = restarted.GetTask(0), weekly = restarted.GetTask(2);
            Assert.Equal(CTask.FREQUENCY.ONE_TIME, once.Frequency);
            Assert.Equal(DateTime.Today, once.StartDate);
            Assert.Equal(next, once.Times.GetEntryByID(0).ToString("HH:mm"));
            Assert.Equal(CTask.FREQUENCY.WEEKLY, weekly.Frequency);
            // A new weekly task's LastUpdate is today at its time: 09:30 gives Today plus 9.5
            // hours.
            Assert.Equal(DateTime.Today.AddHours(9.5), weekly.LastUpdate);
            Assert.False(weekly.Remind);
            WhileOpen<frmTaskList>(f =>
            {
                ListView lv = Get<ListView>(f, "lvTasks");
                Assert.Equal(new[] { "Backup once", "Daily index", "Weekly index" }, lv.Items.Cast<ListViewItem>().Select(i => i.Text));
                // Selecting a row loads that task into the input fields, checked here by its
                // description.
                lv.Items[1].Selected = true;
                Assert.Equal("Daily index", Get<TextBox>(f, "txtDescription").Text);
                Get<TextBox>(f, "txtTimes").Text = "20:15";
                Get<Button>(f, "btnChange").PerformClick();
                // Deleting row 0 removes the one-time task, so the changed daily task moves to
                // index 0 in the reloaded list.
                lv.Items[0].Selected = true;
                Get<Button>(f, "btnDelete").PerformClick();
                f.Close();
            }, restarted.ShowDialog);

            CTaskList again = NewList(dir);
            Assert.Equal(2, again.TaskCount);
            Assert.Equal("Daily index", again.GetTask(0).Assignment);
            // The changed time 20:15 is Today plus 20.25 hours.
            Assert.Equal(DateTime.Today.AddHours(20.25), again.GetTask(0).LastUpdate);
        }

        /// <summary>
        /// A time that cannot be read gives a message on both add and change, and the dialog stays
        /// open. The one valid task is the only task, and its time stays unchanged.
        /// </summary>
        [Fact]
        public void ATimeThatIsNoTimeIsShownAndNeitherAddsNorChangesATask()
        {
            CTaskList list = NewList(NewDir());
            List<string> said = new List<string>();
            WhileOpen<frmTaskList>(f =>
            {
                Fill(f, "Backup", CTask.FREQUENCY.DAILY, "08:00");
                Get<Button>(f, "btnAdd").PerformClick();
                Get<TextBox>(f, "txtTimes").Text = "8 o'clock";
                // The string MessageOf returns for each click is collected, so both failing clicks
                // can be compared afterwards.
                said.Add(PortalTests.MessageOf(() => Get<Button>(f, "btnAdd").PerformClick()));
                Get<ListView>(f, "lvTasks").Items[0].Selected = true;
                Get<TextBox>(f, "txtTimes").Text = "8 o'clock";
                said.Add(PortalTests.MessageOf(() => Get<Button>(f, "btnChange").PerformClick()));
                Assert.True(f.Visible);
                f.Close();
            }, list.ShowDialog);
            // Distinct folds the two messages into one, so add and change have to have produced
            // exactly the same hint.
            Assert.Equal(new[] { "Please give the times as hh:mm, separated by a semicolon." }, said.Distinct());
            Assert.Equal(1, list.TaskCount);
            // The task still holds 08:00, Today plus 8 hours, so the failed change left its time
            // entry alone.
            Assert.Equal(DateTime.Today.AddHours(8), list.GetTask(0).Times.GetEntryByID(0));
        }

        /// <summary>
        /// Lets the real scheduler timer find a task due now and open its reminder. Then it counts
        /// the reminder down by hand and checks that the task fired and was saved.
        /// </summary>
        [Fact]
        public void TheTimerFiresADueTaskWhenTheReminderCountdownRunsOut()
        {
            string dir = NewDir();
            CTaskList list = NewList(dir);
            DateTime due = Due();
            list.AddTask(CTask.FREQUENCY.DAILY, due, CTask.OWNER_TYPE.USER_TASK, 1);
            CTask fired = null;
            list.TimerAlarmMsg += (s, a) => fired = a.Task;
            string countdown = null;
            // A 100 ms interval lets the scheduler check the task almost at once instead of after
            // its usual wait.
            list.changeTimerInterval(100);
            list.startTimer();
            // run pumps messages for up to 200 rounds of 20 ms, about four seconds, and stops
            // early once the task has fired.
            WhileOpen<frmReminder>(r =>
            {
                // The scheduler timer is stopped first, so no further checks run while this
                // reminder is counted down.
                list.stopTimer();
                countdown = Get<Label>(r, "lbCountDown").Text;
                // Sixty direct calls of the reminder's tick handler play the sixty seconds its
                // label announces; when they are done the task has to have fired.
                for (int i = 0; i < 60; i++) Call(r, "timer_Tick", null, EventArgs.Empty);
            }, () => { for (int i = 0; i < 200 && fired == null; i++) { Application.DoEvents(); Thread.Sleep(20); } });

            Assert.Equal("The task runs in 60 seconds.", countdown);
            Assert.Same(list.GetTask(0), fired);
            // A new list on the same folder reads a LastUpdate no earlier than due less one
            // second, so firing saved the task.
            Assert.True(NewList(dir).GetTask(0).LastUpdate > due.AddSeconds(-1));
        }

        [Fact]
        public void APostponedTaskFiresAtItsNewTime()
        {
            CTaskList list = NewList(NewDir());
            // 10:00 today is passed to ValidateDailyTask as the current time, so the test does not
            // depend on the clock.
            DateTime due = DateTime.Today.AddHours(10);
            list.AddTask(CTask.FREQUENCY.DAILY, due, CTask.OWNER_TYPE.USER_TASK, 1);
            CTask fired = null;
            list.TimerAlarmMsg += (s, a) => fired = a.Task;
            string shown = null;
            // The validation of task 0 at its due time opens the reminder on which this handler
            // acts.
            WhileOpen<frmReminder>(r =>
            {
                // With cbRemove checked, closing the reminder does not fire the task; a second
                // task appears at the postponed time instead.
                Get<RadioButton>(r, "cbRemove").Checked = true;
                Call(r, "btnAddHours_Click", null, EventArgs.Empty);
                Call(r, "btnAddHours_Click", null, EventArgs.Empty);
                // Two hours are added, then reset, then one added, so the net postponement is one
                // hour: 10:00 becomes 11:00, which the text box has to end with.
                Call(r, "btnReset_Click", null, EventArgs.Empty);
                Call(r, "btnAddHours_Click", null, EventArgs.Empty);
                shown = Get<TextBox>(r, "txtNowPlus").Text;
                Get<Button>(r, "btnClose").PerformClick();
            }, () => Call(list, "ValidateDailyTask", due, list.GetTask(0), 0));
            Assert.Null(fired);
            Assert.EndsWith(due.AddHours(1).ToShortTimeString(), shown);
            Assert.Equal(due.AddHours(1), list.GetTask(1).LastUpdate);
            // The original task keeps its LastUpdate and its owner type; only the new task at
            // index 1 carries the postponed time.
            Assert.Equal(due, list.GetTask(0).LastUpdate);
            Assert.Equal(CTask.OWNER_TYPE.USER_TASK, list.GetTask(0).Owner);

            CTask postponed = list.GetTask(1);
            // Validating the postponed task at 11:00 and closing its reminder normally fires it.
            WhileOpen<frmReminder>(r => Get<Button>(r, "btnClose").PerformClick(), () => Call(list, "ValidateDailyTask", due.AddHours(1), postponed, 1));
            Assert.Same(postponed, fired);
            // After firing, the postponed task is gone and only the original daily task is left.
            Assert.Equal(1, list.TaskCount);
        }

        [Fact]
        public void AMonthlyTaskKeepsItsDayAfterShortMonthsAndAConfirmedHourlyTaskComesBackTheNextHour()
        {
            CTaskList list = NewList(NewDir());
            // Day 31 is the case under test: the check on 28 March must not fire, and the one on
            // 31 March must.
            list.AddTask(CTask.FREQUENCY.MONTHLY, new DateTime(2026, 1, 31), CTask.OWNER_TYPE.USER_TASK, 1);
            CTask monthly = list.GetTask(0);
            // With Remind off the monthly check fires without opening a reminder, so no WhileOpen
            // is needed around it.
            monthly.Remind = false;
            // The hour comes from the task's own time entry, so the checked moments match whatever
            // hour AddTask stored.
            int hour = monthly.Times.GetEntryByID(0).Hour;
            int fired = 0;
            list.TimerAlarmMsg += (s, a) => fired++;
            Call(list, "ValidateMonthlyTask", new DateTime(2026, 3, 28, hour, 0, 0), monthly, 0);
            Assert.Equal(0, fired);
            Call(list, "ValidateMonthlyTask", new DateTime(2026, 3, 31, hour, 0, 0), monthly, 0);
            Assert.Equal(1, fired);

            DateTime due = new DateTime(2026, 4, 1, 10, 0, 0);
            list.AddTask(CTask.FREQUENCY.HOURLY, due, CTask.OWNER_TYPE.USER_TASK, 1);
            CTask hourly = list.GetTask(1);
            // The hourly task opens a reminder, which is closed with btnClose to let the task run.
            WhileOpen<frmReminder>(r => Get<Button>(r, "btnClose").PerformClick(), () => Call(list, "ValidateHourlyTask", due, hourly, 1));
            Assert.Equal(2, fired);
            // Run at 10:00, the hourly task's LastUpdate moves to 11:00.
            Assert.Equal(due.AddHours(1), hourly.LastUpdate);
        }

        [Fact]
        public void PostponingByAnHourNeverLeavesTheDay()
        {
            CTaskList list = NewList(NewDir());
            DateTime late = DateTime.Today.AddHours(23.5);
            // The reminder is built directly and never shown, so its handlers can be called one by
            // one.
            frmReminder r = new frmReminder(new CTask(list._myRM), late, list._myRM, CTaskList.RUN_AS_PART_OF.ELVAVIO);
            Get<RadioButton>(r, "cbRemove").Checked = true;
            Call(r, "btnAddHours_Click", null, EventArgs.Empty);
            Call(r, "btnClose_Click", null, EventArgs.Empty);
            // 23:30 plus one hour would be 00:30 tomorrow; Tag still holds 23:30, so a
            // postponement never crosses into the next day.
            Assert.Equal(late, r.Tag);
        }

        [Fact]
        public void IgnoringCancellingOrClosingTheReminderDoesNotRunTheTask()
        {
            CTaskList list = NewList(NewDir());
            DateTime due = Due();
            list.AddTask(CTask.FREQUENCY.DAILY, due, CTask.OWNER_TYPE.USER_TASK, 1);
            int fired = 0;
            list.TimerAlarmMsg += (s, a) => fired++;
            // Three ways out: the cancel option plus close, the cancel button, and closing the
            // window. Each runs a full ValidateTasks on a task due now.
            foreach (Action<frmReminder> choose in new Action<frmReminder>[] {
                r => { Get<RadioButton>(r, "cbCancel").Checked = true; Get<Button>(r, "btnClose").PerformClick(); },
                r => Get<Button>(r, "btnCancel").PerformClick(),
                r => r.Close() })
                WhileOpen(choose, list.ValidateTasks);
            Assert.Equal(0, fired);
            // LastUpdate still equals due, so none of the three ways counted as a run.
            Assert.Equal(due, list.GetTask(0).LastUpdate);
        }

        [Fact]
        public void TheProgramsWindowRunsTheSchedulerOnItsSettingsFolderAndSaysWhichTaskFired()
        {
            // The settings path is set before the window is made, and it ends in a separator
            // because the file name is joined to it by plain concatenation below.
            Data_Search_Technologies.SearchServer.GlbSettings.glb_UserSettings = NewDir() + Path.DirectorySeparatorChar;
            using (new ProgramFolder(ProgramFolder.Window))
            using (BrameRia.ZalreVel.SearchDlg.frmSearchDlgXP window = DesktopSearchTests.Window())
            {
                DateTime due = Due();
                // The true argument makes the task active; once its type is STOP, the status label
                // shows its name followed by the type in parentheses.
                window.TheTaskList.AddTask("Stop indexing", CTask.FREQUENCY.DAILY, due, due, true, CTask.OWNER_TYPE.USER_TASK, 1);
                window.TheTaskList.GetTask(0).TaskType = CTask.TASKTYPE.STOP;
                window.TheTaskList.ValidateTasks();
                Assert.Equal("Task due: Stop indexing (STOP)", window.lblStatus.Text);
                Assert.True(File.Exists(Data_Search_Technologies.SearchServer.GlbSettings.glb_UserSettings + "TaskListFile.xml"));
            }
        }

        [Fact]
        public void OnlyActiveTasksOfTheGroupFireAndADueTaskFiresOnce()
        {
            // The list acts for group 1, so the group-2 task is ignored, as is the inactive task
            // of group 1.
            CTaskList list = NewList(NewDir(), 1);
            DateTime due = Due();
            list.AddTask("other group", CTask.FREQUENCY.DAILY, due, due, true, CTask.OWNER_TYPE.USER_TASK, 2);
            list.AddTask("inactive", CTask.FREQUENCY.DAILY, due, due, false, CTask.OWNER_TYPE.USER_TASK, 1);
            list.AddTask("active", CTask.FREQUENCY.DAILY, due, due, true, CTask.OWNER_TYPE.USER_TASK, 1);
            List<string> fired = new List<string>();
            list.TimerAlarmMsg += (s, a) => fired.Add(a.Task.Assignment);
            list.ValidateTasks();
            // A second ValidateTasks in the same minute must not fire the active task again.
            list.ValidateTasks();
            Assert.Equal(new[] { "active" }, fired);
        }

        [Fact]
        public void AfterAStartTaskOtherStartTasksWaitThreeMinutesButStopTasksDoNot()
        {
            CTaskList list = NewList(NewDir());
            DateTime ten = DateTime.Today.AddHours(10);
            List<string> fired = new List<string>();
            list.TimerAlarmMsg += (s, a) => fired.Add(a.Task.Assignment);
            // Each tuple gives a name, minutes after 10:00 and a type. Each task is added and
            // validated at its own time, and TaskCount - 1 is the index of the task just added.
            foreach (var t in new[] { ("start 10:00", 0, CTask.TASKTYPE.START), ("start 10:02", 2, CTask.TASKTYPE.START), ("start 10:03", 3, CTask.TASKTYPE.START), ("stop 10:04", 4, CTask.TASKTYPE.STOP) })
                Call(list, "ValidateOneTimeTask", ten.AddMinutes(t.Item2), NewTask(list, t.Item1, ten.AddMinutes(t.Item2), t.Item3), list.TaskCount - 1);
            // The 10:02 start falls inside three minutes of the 10:00 start and is held back,
            // while 10:03 is not. The stop task at 10:04 fires even though it falls within three
            // minutes of the 10:03 start.
            Assert.Equal(new[] { "start 10:00", "start 10:03", "stop 10:04" }, fired);
        }
    }
}
