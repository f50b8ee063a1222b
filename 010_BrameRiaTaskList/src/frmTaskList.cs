/*
 * Edits the tasks of a CTaskList in one window built in code: a list on top and an edit panel
 * below. FillList rebuilds the list from the CTaskList and stores each row's task index in its
 * Tag. Selecting a row copies that task into the fields. Add and Change turn the fields back into
 * a task through FieldsToTask, then call the list's add or update, save and refill. The fields
 * keep their values after a save, so Add right after selecting a row makes a copy in the current
 * group.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrameRia.TaskList
{
	/// <summary>
	/// The task editor opened by CTaskList.ShowDialog: lists the tasks of the current group (of
	/// every group while IgnorGroup is set), and adds, changes and deletes them through the task
	/// calls of CTaskList. Every change is saved at once.
	/// </summary>
	public class frmTaskList : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shared with the caller: tasks are changed in it directly, and the list view only mirrors
		/// it.
		/// </summary>
		private CTaskList _TaskList;
		private BrameRia.MivaBex.ResManagement _myRM;
		private ListView lvTasks = new ListView();
		private TextBox txtDescription = new TextBox();
		private ComboBox cbTaskType = new ComboBox();
		private ComboBox cbFrequency = new ComboBox();
		private DateTimePicker dtpStartDate = new DateTimePicker();
		private TextBox txtTimes = new TextBox();
		/// <summary>
		/// Monday first, index 0 to 6, the order used both when loading and when building CDays.
		/// </summary>
		private CheckBox[] cbDays = new CheckBox[7];
		private CheckBox cbRemind = new CheckBox();
		private CheckBox cbActive = new CheckBox();
		private Button btnAdd = new Button();
		private Button btnChange = new Button();
		private Button btnDelete = new Button();
		private Button btnClose = new Button();

		public frmTaskList(CTaskList TaskList, BrameRia.MivaBex.ResManagement myRM, CTaskList.RUN_AS_PART_OF RunAsPartOf)
		{
			_TaskList = TaskList;
			_myRM = myRM;
			Text = _myRM.GetString("frmTaskList.Text");
			ClientSize = new Size(600, 520);
			StartPosition = FormStartPosition.CenterScreen;

			lvTasks.Dock = DockStyle.Fill;
			lvTasks.View = View.Details;
			lvTasks.FullRowSelect = true;
			lvTasks.HideSelection = false;
			lvTasks.MultiSelect = false;
			foreach (string sKey in new string[] { "Description", "Frequency", "Start", "Owner" })
				lvTasks.Columns.Add(_myRM.GetString("frmTaskList." + sKey), 140);
			lvTasks.SelectedIndexChanged += new EventHandler(lvTasks_SelectedIndexChanged);

			CTask Texts = new CTask(_myRM);
			// Adds one text for each FREQUENCY value from 0 to SUNDAY. The combo index is cast
			// straight to and from CTask.FREQUENCY, so index and value must match.
			for (int i = 0; i <= (int)CTask.FREQUENCY.SUNDAY; i++)
				cbFrequency.Items.Add(Texts.GetEnumFrequencyText((CTask.FREQUENCY)i));
			// The index is cast to and from CTask.TASKTYPE, so this order decides which type each
			// entry means.
			cbTaskType.Items.Add(_myRM.GetString("frmTaskList.TypeStart"));
			cbTaskType.Items.Add(_myRM.GetString("frmTaskList.TypeStop"));
			cbFrequency.DropDownStyle = cbTaskType.DropDownStyle = ComboBoxStyle.DropDownList;
			dtpStartDate.Format = DateTimePickerFormat.Short;

			FlowLayoutPanel flpDays = new FlowLayoutPanel();
			flpDays.AutoSize = true;
			string[] sDays = { "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday", "Sunday" };
			for (int i = 0; i < 7; i++)
			{
				cbDays[i] = new CheckBox();
				cbDays[i].Text = _myRM.GetString("frmTaskList." + sDays[i]);
				cbDays[i].AutoSize = true;
				flpDays.Controls.Add(cbDays[i]);
			}

			FlowLayoutPanel flpButtons = new FlowLayoutPanel();
			flpButtons.AutoSize = true;
			foreach (Button btn in new Button[] { btnAdd, btnChange, btnDelete, btnClose })
				flpButtons.Controls.Add(btn);
			btnAdd.Text = _myRM.GetString("frmTaskList.Add");
			btnChange.Text = _myRM.GetString("frmTaskList.Change");
			btnDelete.Text = _myRM.GetString("frmTaskList.Delete");
			btnClose.Text = _myRM.GetString("frmTaskList.Close");
			btnAdd.Click += new EventHandler(btnAdd_Click);
			btnChange.Click += new EventHandler(btnChange_Click);
			btnDelete.Click += new EventHandler(btnDelete_Click);
			btnClose.DialogResult = DialogResult.Cancel;
			CancelButton = btnClose;

			TableLayoutPanel tlpTask = new TableLayoutPanel();
			tlpTask.Dock = DockStyle.Bottom;
			tlpTask.AutoSize = true;
			tlpTask.ColumnCount = 2;
			// sLabels and Fields pair by index; the empty key leaves the button row without a
			// label.
			string[] sLabels = { "Description", "TaskType", "Frequency", "Start", "Times", "Days", "Remind", "Active", "" };
			Control[] Fields = { txtDescription, cbTaskType, cbFrequency, dtpStartDate, txtTimes, flpDays, cbRemind, cbActive, flpButtons };
			for (int i = 0; i < Fields.Length; i++)
			{
				Label lb = new Label();
				lb.Text = sLabels[i] == "" ? "" : _myRM.GetString("frmTaskList." + sLabels[i]);
				lb.AutoSize = true;
				tlpTask.Controls.Add(lb, 0, i);
				Fields[i].Width = 300;
				tlpTask.Controls.Add(Fields[i], 1, i);
			}

			// The fill list is added before the bottom panel, so the panel docks first and the
			// list takes only the space left.
			Controls.Add(lvTasks);
			Controls.Add(tlpTask);

			// A new task starts as an active one-time start task for now, with the reminder on.
			cbTaskType.SelectedIndex = 0;
			cbFrequency.SelectedIndex = 0;
			txtTimes.Text = DateTime.Now.ToShortTimeString();
			cbRemind.Checked = true;
			cbActive.Checked = true;
			FillList();
		}

		private void FillList()
		{
			// The list is rebuilt from scratch each time, so any selection is lost.
			lvTasks.Items.Clear();
			for (int i = 0; i < _TaskList.TaskCount; i++)
			{
				CTask Task = _TaskList.GetTask(i);
				// IgnorGroup shows the tasks of every group.
				if (Task.GroupID == _TaskList.ActGroup || _TaskList.IgnorGroup)
				{
					ListViewItem Item = new ListViewItem(new string[] { Task.Assignment, Task.GetEnumFrequencyText(Task.Frequency), Task.StartDate.ToShortDateString() + " - " + TimesText(Task), Task.GetEnumOwnerText(Task.Owner) });
					// The Tag holds the index into _TaskList, not the row position. If task 0
					// belongs to another group, the first row's Tag is 1.
					Item.Tag = i;
					lvTasks.Items.Add(Item);
				}
			}
		}

		private string TimesText(CTask Task)
		{
			string sTimes = "";
			for (int j = 0; j < Task.Times.Count; j++)
				sTimes += (j > 0 ? "; " : "") + Task.Times.GetEntryByID(j).ToShortTimeString();
			return sTimes;
		}

		private int SelectedIndex()
		{
			// -1 when no row is selected.
			return lvTasks.SelectedItems.Count > 0 ? (int)lvTasks.SelectedItems[0].Tag : -1;
		}

		private void lvTasks_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The event also fires when the selection is cleared; the fields stay as they are
			// whenever GetTask gives null.
			CTask Task = _TaskList.GetTask(SelectedIndex());
			if (Task == null) return;
			txtDescription.Text = Task.Assignment;
			cbTaskType.SelectedIndex = (int)Task.TaskType;
			cbFrequency.SelectedIndex = (int)Task.Frequency;
			dtpStartDate.Value = Task.StartDate;
			txtTimes.Text = TimesText(Task);
			bool[] bDays = { Task.Days.Monday, Task.Days.Tuesday, Task.Days.Wednesday, Task.Days.Thursday, Task.Days.Friday, Task.Days.Saturday, Task.Days.Sunday };
			for (int i = 0; i < 7; i++) cbDays[i].Checked = bDays[i];
			cbRemind.Checked = Task.Remind;
			cbActive.Checked = Task.Status;
		}

		/// <summary>
		/// Writes the fields into Task. The first time also goes to LastUpdate, which daily, hourly
		/// and weekly tasks fire by. A time that is not a time is shown as an error; Task stays as it
		/// is and null comes back.
		/// </summary>
		private CTask FieldsToTask(CTask Task)
		{
			// The times are parsed into a new CTimes before anything is written, so a bad entry
			// leaves Task unchanged.
			CTimes Times = new CTimes();
			try
			{
				foreach (string sTime in txtTimes.Text.Split(';'))
					if (sTime.Trim() != "") Times.Add(Convert.ToDateTime(sTime.Trim()));
			}
			catch (FormatException)
			{
				MessageBox.Show(_myRM.GetString("frmTaskList.WrongTime"), "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return null;
			}
			Task.Assignment = txtDescription.Text;
			Task.TaskType = (CTask.TASKTYPE)cbTaskType.SelectedIndex;
			Task.Frequency = (CTask.FREQUENCY)cbFrequency.SelectedIndex;
			Task.StartDate = dtpStartDate.Value.Date;
			Task.Times = Times;
			// Start date plus the first time's time of day, e.g. the chosen day at 08:00; the date
			// part of the parsed time is dropped.
			Task.LastUpdate = Task.StartDate + Task.Times.GetEntryByID(0).TimeOfDay;
			Task.Days = new CDays(_myRM, cbDays[0].Checked, cbDays[1].Checked, cbDays[2].Checked, cbDays[3].Checked, cbDays[4].Checked, cbDays[5].Checked, cbDays[6].Checked);
			Task.Remind = cbRemind.Checked;
			Task.Status = cbActive.Checked;
			return Task;
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			CTask Task = new CTask(_myRM);
			// A new task joins the current group, even while IgnorGroup shows all groups.
			Task.GroupID = _TaskList.ActGroup;
			// An invalid time adds nothing and saves nothing.
			if (FieldsToTask(Task) == null) return;
			_TaskList.AddTask(Task);
			_TaskList.SaveTaskList();
			FillList();
		}

		private void btnChange_Click(object sender, EventArgs e)
		{
			int Index = SelectedIndex();
			if (Index < 0) return;
			// FieldsToTask writes into the object GetTask returns, which UpdateTask then gets back
			// under the same index.
			CTask Task = FieldsToTask(_TaskList.GetTask(Index));
			if (Task == null) return;
			_TaskList.UpdateTask(Index, Task);
			_TaskList.SaveTaskList();
			FillList();
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			// Deletes without asking; the index comes from the selected row's Tag.
			_TaskList.DeleteTask(SelectedIndex());
			_TaskList.SaveTaskList();
			FillList();
		}
	}
}
