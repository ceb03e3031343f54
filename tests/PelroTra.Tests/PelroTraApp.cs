using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace PelroTra.Tests
{
	/// <summary>
	/// PelroTra's main window inside a test, joined as Program.Main joins it: the profile's settings
	/// in Mono's registry, Form1 shown (its Load runs), message boxes read and answered, other modal
	/// dialogs handed to <see cref="OnDialog"/>.
	/// </summary>
	sealed class PelroTraApp : IDisposable
	{
		public const string SettingsKey = "Software\\tallevio\\ipkonfig31\\CurrentVersion\\Settings";
		public readonly List<string> Messages = new List<string>();
		/// <summary>The answer to a message box by its text; the default takes OK or Yes.</summary>
		public Func<string, DialogResult?> MessageAnswer = text => null;
		/// <summary>Called for each other modal dialog: fill it in and set its DialogResult.</summary>
		public Action<Form> OnDialog = f => f.DialogResult = DialogResult.Cancel;
		public Form1 Form;
		private readonly System.Windows.Forms.Timer _watcher = new System.Windows.Forms.Timer { Interval = 50 };
		private readonly HashSet<Form> _handled = new HashSet<Form>();

		/// <summary>Settings of a fresh installation that uses the local SQL stand-in, with a customer folder of the test's own.</summary>
		public static Dictionary<string, object> LocalSqlSettings(string dataFolder)
		{
			return new Dictionary<string, object> {
				{ "usesqlserver", 1 }, { "sqlserver", "localhost" }, { "kundendatenpfad", dataFolder.TrimEnd('/') + "/" }, { "autoupdate", 0 } };
		}

		/// <summary>Replaces all PelroTra settings with these values of the Default profile.</summary>
		public static void ResetSettings(Dictionary<string, object> values)
		{
			Registry.CurrentUser.DeleteSubKeyTree("Software\\tallevio", false);
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(SettingsKey))
				foreach (var v in values)
					key.SetValue(v.Key, v.Value);
		}

		public static object Setting(string name, string profile = "Default")
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(profile == "Default" ? SettingsKey : SettingsKey + "\\" + profile))
				return key.GetValue(name);
		}

		public PelroTraApp Start()
		{
			_watcher.Tick += Watch;
			_watcher.Start();
			// As in a new process: no tool-version list yet (Module1.toolversionengeladen is static, the list is Form1's).
			Module1.toolversionengeladen = 0;
			Form = new Form1();
			Form.Show();
			Pump(300);
			return this;
		}

		private void Watch(object sender, EventArgs e)
		{
			// Form1 shows the same dialog instance again: a hidden one is handled anew next time.
			_handled.RemoveWhere(f => !f.Visible);
			foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
			{
				if (f == Form || !f.Visible || !f.Modal || !_handled.Add(f))
					continue;
				EventHandler hidden = null; // also when it is shown again before the next tick
				hidden = (s, a) => { if (!f.Visible) { _handled.Remove(f); f.VisibleChanged -= hidden; } };
				f.VisibleChanged += hidden;
				FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
				if (text != null)
				{
					string message = (string)text.GetValue(f);
					Messages.Add(message);
					var buttons = (MessageBoxButtons)f.GetType().GetField("msgbox_buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
					f.DialogResult = MessageAnswer(message) ?? (buttons == MessageBoxButtons.YesNo || buttons == MessageBoxButtons.YesNoCancel ? DialogResult.Yes : DialogResult.OK);
				}
				else // from the message loop, so that dialogs the handler opens are handled too
					f.BeginInvoke((Action)(() => OnDialog(f)));
			}
		}

		/// <summary>In a shown file dialog (Mono's own), types the file name and presses Save/Open as a user does.</summary>
		public static void ChooseFile(FileDialog dialog, string file)
		{
			BindingFlags own = BindingFlags.NonPublic | BindingFlags.Instance;
			((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", own).GetValue(dialog)).Text = file;
			((Button)typeof(FileDialog).GetField("openSaveButton", own).GetValue(dialog)).PerformClick();
		}

		/// <summary>Runs the window's message loop for a while.</summary>
		public void Pump(int milliseconds)
		{
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			while (DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		/// <summary>Runs the message loop until the condition holds; false after the timeout.</summary>
		public bool Until(Func<bool> condition, int milliseconds = 20000)
		{
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			while (!condition())
			{
				if (DateTime.Now > end)
					return false;
				Application.DoEvents();
				Thread.Sleep(10);
			}
			return true;
		}

		public T Get<T>(string field)
		{
			return (T)typeof(Form1).GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(Form);
		}

		public object Call(string method, params object[] args)
		{
			return typeof(Form1).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(Form, args);
		}

		/// <summary>Calls an event handler as its control does.</summary>
		public void Click(string handler)
		{
			Call(handler, null, EventArgs.Empty);
			Pump(100);
		}

		/// <summary>Disposes the dialogs a form keeps in its fields, and theirs: left to the finalizer, Mono lays out their tool strips off the UI thread and fails.</summary>
		static void DisposeDialogs(object owner, HashSet<object> seen)
		{
			foreach (FieldInfo f in owner.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance))
			{
				var dialog = f.GetValue(owner) as Form;
				if (dialog == null || !seen.Add(dialog))
					continue;
				DisposeDialogs(dialog, seen);
				dialog.Dispose();
			}
		}

		public void Dispose()
		{
			if (Form != null)
			{
				// Workers still running (the sync check started at load takes seconds) would go on
				// into the next test and hold Module1's locks: the window closes when they are done.
				foreach (FieldInfo f in typeof(Form1).GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(f => f.FieldType == typeof(System.ComponentModel.BackgroundWorker)))
					Until(() => !((System.ComponentModel.BackgroundWorker)f.GetValue(Form)).IsBusy, 30000);
				if (!Form.IsDisposed)
					Form.Close();
				DisposeDialogs(Form, new HashSet<object> { Form });
				Form.Dispose();
			}
			_watcher.Stop();
			_watcher.Dispose();
			Pump(100);
		}
	}
}
