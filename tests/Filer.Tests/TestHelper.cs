using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NijigenFiler;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Filer.Tests
{
	/// <summary>
	/// Starts the program's forms as Main does and reaches their private parts by name.
	/// </summary>
	static class H
	{
		const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

		/// <summary>
		/// Removes the settings and data files from the program's folder, for a first start.
		/// </summary>
		public static void Reset()
		{
			string app = Util.GetAppPath();
			foreach (string f in new[] { "init.ini", "filelist.txt", "memo.txt", "recent.txt", "launch.txt" })
				File.Delete(Path.Combine(app, f));
			foreach (string d in new[] { Path.Combine(app, "data"), Path.Combine(Path.GetTempPath(), "filer-tests") })
				if (Directory.Exists(d))
					Directory.Delete(d, true);
		}

		public static FrmMain Start(params string[] args)
		{
			FrmMain fm = new FrmMain(args);
			fm.Show();
			Application.DoEvents();
			return fm;
		}

		/// <summary>
		/// Starts the project p1 and opens a folder window on each folder, as 開く does.
		/// </summary>
		public static Filer1[] Open(out FrmMain fm, params string[] dirs)
		{
			fm = Start("p1");
			foreach (string d in dirs)
				fm.Btn_new_Click_Start(d);
			return Filers(fm);
		}

		public static T Get<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, All).GetValue(o);
		}

		public static object Call(object o, string name, params object[] args)
		{
			MethodInfo m = o.GetType().GetMethods(All).First(x => x.Name == name && x.GetParameters().Length == args.Length);
			return m.Invoke(o, args);
		}

		public static Hashtable Admin(FrmMain fm)
		{
			return Get<Hashtable>(fm, "admin");
		}

		/// <summary>
		/// The project's open windows, in the order of their ids.
		/// </summary>
		public static Filer1[] Filers(FrmMain fm)
		{
			Hashtable ht = Get<Hashtable>(fm, "main_ht");
			return ht.Keys.Cast<string>().OrderBy(int.Parse).Select(k => (Filer1)ht[k]).Where(f => !f.IsDisposed).ToArray();
		}

		public static ListView List(Form f)
		{
			return Get<ListView>(f, "listView1");
		}

		public static string[] Names(Form f)
		{
			return List(f).Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
		}

		public static void Select(Filer1 f, string name)
		{
			ListView lv = List(f);
			lv.SelectedItems.Clear();
			lv.Items.Cast<ListViewItem>().First(i => i.Text == name).Selected = true;
			Application.DoEvents();
		}

		public static ContextMenuStrip RightClick(Form w)
		{
			MouseEventArgs right = new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0);
			Call(w, "listView1_MouseDown", null, right);
			Call(w, "listView1_MouseUp", null, right);
			ContextMenuStrip menu = Get<ContextMenuStrip>(w, "contextMenuStrip1");
			menu.Close();
			return menu;
		}

		public static void Key(Filer1 f, Keys keys)
		{
			Call(f, "listView1_KeyDown", null, new KeyEventArgs(keys));
		}

		/// <summary>
		/// Runs act on the next modal form of type T (and title) once it is shown, from inside its ShowDialog.
		/// </summary>
		public static void OnDialog<T>(Action<T> act, string title = null) where T : Form
		{
			Timer t = new Timer();
			t.Interval = 50;
			t.Tick += delegate
			{
				T dlg = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible && (title == null || x.Text == title));
				if (dlg == null)
					return;
				t.Stop();
				act(dlg);
			};
			t.Start();
		}

		/// <summary>
		/// Types text into the dialog's text box and presses its button.
		/// </summary>
		public static void Answer<T>(string box, string text, string button) where T : Form
		{
			OnDialog<T>(d =>
			{
				if (text != null)
					Get<TextBox>(d, box).Text = text;
				Get<Button>(d, button).PerformClick();
			});
		}

		public static string TempDir()
		{
			string d = Path.Combine(Path.GetTempPath(), "filer-tests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(d);
			return d;
		}

		/// <summary>
		/// Waits up to five seconds for a program that the window started to write a line to a file.
		/// </summary>
		public static bool WaitFor(string file)
		{
			for (int i = 0; i < 50 && !(File.Exists(file) && File.ReadAllText(file).EndsWith("\n")); i++)
				System.Threading.Thread.Sleep(100);
			return File.Exists(file);
		}

		public static string Write(string dir, string name, string text)
		{
			string p = Path.Combine(dir, name);
			File.WriteAllText(p, text);
			return p;
		}
	}
}
