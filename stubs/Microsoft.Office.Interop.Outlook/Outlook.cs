// Stand-in for Microsoft.Office.Interop.Outlook (Outlook, a host program not at hand): only the mail
// members that 012's "send list by mail" calls. Display opens a plain mail window (to, subject,
// attached files) instead of Outlook's; nothing is sent.
using System.Collections;
using System.Windows.Forms;

namespace Microsoft.Office.Interop.Outlook
{
	public enum OlItemType { olMailItem = 0 }

	public class Application
	{
		public _NameSpace GetNamespace(string Type) { return new _NameSpace(); }

		public object CreateItem(OlItemType ItemType) { return new MailItem(); }
	}

	public class _NameSpace { }

	public class Attachments : ArrayList
	{
		/// <summary>Source is the file path; DisplayName the name shown in the mail.</summary>
		public void Add(object Source, object Type, object Position, object DisplayName) { base.Add(DisplayName + " (" + Source + ")"); }
	}

	public class MailItem
	{
		public string To = "";
		public string Subject = "";
		public Attachments Attachments = new Attachments();

		/// <summary>Opens the mail window; Modal waits until it is closed.</summary>
		public void Display(object Modal)
		{
			Form f = new Form();
			f.Text = Subject;
			ListBox lb = new ListBox();
			lb.Dock = DockStyle.Fill;
			lb.Items.Add("To: " + To);
			lb.Items.Add("Subject: " + Subject);
			foreach (object a in Attachments)
				lb.Items.Add("Attachment: " + a);
			f.Controls.Add(lb);
			if ((bool)Modal)
				f.ShowDialog();
			else
				f.Show();
		}
	}
}
