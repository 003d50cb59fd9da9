/*
 * Checks what a folder window lists and how it reacts: opening a file's path, the shared search
 * box, filters from the settings, the date period, column sorting, running a file, browse mode,
 * several parent folders and refresh on change. Each test starts from a reset state and temporary
 * folders, then closes the main form, which saves the settings that some tests check afterwards.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NijigenFiler;
using Xunit;

namespace Filer.Tests
{
	public class FolderWindowTests
	{
		[Fact]
		public void AFilePathOpensItsFolderListedWithSizeDateAndIcon()
		{
			H.Reset();
			string d = H.TempDir();
			string f = H.Write(d, "a.txt", new string('x', 5000));
			Directory.CreateDirectory(Path.Combine(d, "sub"));
			Filer1 w = H.Open(out FrmMain fm, f)[0];
			Assert.Equal(d, w.gettxtDir());
			ListViewItem[] items = H.List(w).Items.Cast<ListViewItem>().ToArray();
			// Folders come before files, and sub shows the first image.
			Assert.Equal(new[] { "sub", "a.txt" }, items.Select(i => i.Text));
			Assert.Equal(0, items[0].ImageIndex);
			// 5000 bytes is 4.88 KB but is expected as 4 KB, so the size is cut down, not rounded.
			Assert.Equal("4 KB", items[1].SubItems[1].Text);
			Assert.Equal(File.GetLastWriteTime(f).ToString("yyyy/MM/dd HH:mm"), items[1].SubItems[2].Text);
			fm.Close();
		}

		[Fact]
		public void SearchWordsFilterEveryVisibleWindow()
		{
			H.Reset();
			string d1 = H.TempDir(), d2 = H.TempDir();
			H.Write(d1, "alpha.txt", ""); H.Write(d1, "beta.txt", "");
			H.Write(d2, "ALPHA2.log", ""); H.Write(d2, "gamma.log", "");
			Filer1[] w = H.Open(out FrmMain fm, d1, d2);
			// Index 1 applies the txt_new words to every window and index 0 lifts them. ALPHA2.log
			// passes because matching ignores case.
			H.Get<ComboBox>(fm, "cmbWork").SelectedIndex = 1;
			H.Get<TextBox>(fm, "txt_new").Text = "alpha";
			Assert.Equal(new[] { "alpha.txt" }, H.Names(w[0]));
			Assert.Equal(new[] { "ALPHA2.log" }, H.Names(w[1]));
			H.Get<ComboBox>(fm, "cmbWork").SelectedIndex = 0;
			Assert.Equal(new[] { "alpha.txt", "beta.txt" }, H.Names(w[0]));
			Assert.Equal(new[] { "ALPHA2.log", "gamma.log" }, H.Names(w[1]));
			fm.Close();
		}

		[Fact]
		public void DefaultFiltersFromTheSettingsAndTheWindowsOwnFilter()
		{
			H.Reset();
			// The test expects .txt to filter all the time and b only while checkBox1 is checked,
			// which leaves just b.txt.
			File.WriteAllText(Path.Combine(Util.GetAppPath(), "init.ini"), "filter.txt=常時\r\nfilterb=チェック時\r\n");
			string d = H.TempDir();
			H.Write(d, "a.txt", ""); H.Write(d, "b.txt", ""); H.Write(d, "b.log", "");
			Filer1 w = H.Open(out FrmMain fm, d)[0];
			Assert.Equal(new[] { "b.txt" }, H.Names(w));
			H.Get<CheckBox>(fm, "checkBox1").Checked = false;
			Assert.Equal(new[] { "a.txt", "b.txt" }, H.Names(w));
			// The window's own filter adds to the settings one: a together with .txt leaves a.txt.
			H.Get<TextBox>(w, "cmbfilter1").Text = "a";
			Assert.Equal(new[] { "a.txt" }, H.Names(w));
			fm.Close();
			// Closing writes the settings file, and the filter line must survive.
			Assert.Contains("filter.txt=常時", File.ReadAllText(Path.Combine(Util.GetAppPath(), "init.ini")));
		}

		[Fact]
		public void PeriodListHidesOlderFilesWhileTheWindowsPeriodBoxIsChecked()
		{
			H.Reset();
			string d = H.TempDir();
			H.Write(d, "new.txt", "");
			File.SetLastWriteTime(H.Write(d, "old.txt", ""), DateTime.Now.AddDays(-10));
			Directory.SetLastWriteTime(Directory.CreateDirectory(Path.Combine(d, "olddir")).FullName, DateTime.Now.AddDays(-10));
			Filer1 w = H.Open(out FrmMain fm, d)[0];
			H.Get<ComboBox>(fm, "cmbDt").SelectedIndex = 2;
			// Index 2 hides the 10-day-old file but not the 10-day-old folder.
			Assert.Equal(new[] { "olddir", "new.txt" }, H.Names(w));
			H.Get<CheckBox>(w, "chkF").Checked = false;
			Assert.Equal(new[] { "olddir", "new.txt", "old.txt" }, H.Names(w));
			fm.Close();
		}

		[Fact]
		public void ColumnClickSortsByThatColumnAndAgainReverses()
		{
			H.Reset();
			string d = H.TempDir();
			H.Write(d, "b.txt", ""); H.Write(d, "c.txt", ""); H.Write(d, "a.txt", "");
			Directory.CreateDirectory(Path.Combine(d, "z"));
			Filer1 w = H.Open(out FrmMain fm, d)[0];
			Assert.Equal(new[] { "z", "a.txt", "b.txt", "c.txt" }, H.Names(w));
			H.Call(w, "listView1_ColumnClick", null, new ColumnClickEventArgs(0));
			// Sorting by a column drops the folders-first order, so z now sorts as a plain name.
			Assert.Equal(new[] { "a.txt", "b.txt", "c.txt", "z" }, H.Names(w));
			H.Call(w, "listView1_ColumnClick", null, new ColumnClickEventArgs(0));
			Assert.Equal(new[] { "z", "c.txt", "b.txt", "a.txt" }, H.Names(w));
			// A reload keeps the reversed order.
			w.setdir();
			Assert.Equal(new[] { "z", "c.txt", "b.txt", "a.txt" }, H.Names(w));
			fm.Close();
		}

		[Fact]
		public void ASettingMadeInTheSettingsDialogRunsTheFileAndCountsTheUse()
		{
			H.Reset();
			string d = H.TempDir();
			string marker = Path.Combine(d, "ran");
			string script = H.Write(d, "run.txt", "echo ran > '" + marker + "'\n");
			Filer1 w = H.Open(out FrmMain fm, d)[0];
			H.OnDialog<FrmConfig>(c =>
			{
				// Adds a .txt line through the dialog's own text, which OK writes into the
				// settings, so Return runs run.txt with /bin/sh.
				H.Get<TextBox>(c, "txtConfig").Text += "\r\nkakucho1.txt=/bin/sh";
				H.Get<Button>(c, "btnOK").PerformClick();
			});
			H.Call(fm, "BtnConfig_Click", null, EventArgs.Empty);
			H.Select(w, "run.txt");
			H.Key(w, Keys.Return);
			Assert.True(H.WaitFor(marker));
			// Running a file counts the use and stamps today's date in the window.
			Assert.Equal("1", H.Get<Label>(w, "lblCnt").Text);
			Assert.Equal(DateTime.Now.ToString("yyyy/MM/dd"), H.Get<Label>(w, "lbl_LastExecute").Text);
			// _recent is kept out of the settings dialog by its leading underscore, yet it is
			// saved to recent.txt on close.
			Assert.Contains(script, ((ArrayList)H.Admin(fm)["_recent"]).Cast<string>());
			fm.Close();
			Assert.Contains("kakucho1.txt=/bin/sh", File.ReadAllText(Path.Combine(Util.GetAppPath(), "init.ini")));
			Assert.Contains(script, File.ReadAllText(Path.Combine(Util.GetAppPath(), "recent.txt")));
		}

		[Fact]
		public void BrowseModeGoesUpAndOpensFoldersInPlace()
		{
			H.Reset();
			string d = H.TempDir();
			Directory.CreateDirectory(Path.Combine(d, "sub"));
			H.Write(Path.Combine(d, "sub"), "in.txt", "");
			Filer1 w = H.Open(out FrmMain fm, d)[0];
			H.Call(w, "Btn_mode_Click", null, EventArgs.Empty);
			// Browse mode adds a .. row above the entries.
			Assert.Equal(new[] { "..", "sub" }, H.Names(w));
			H.Select(w, "sub");
			// The event arguments are null, so the handler is expected to work from the selection
			// alone.
			H.Call(w, "listView1_MouseDoubleClick", null, null);
			Assert.Equal(new[] { "..", "in.txt" }, H.Names(w));
			H.Select(w, "..");
			H.Call(w, "listView1_MouseDoubleClick", null, null);
			Assert.Equal(d, w.gettxtDir());
			Assert.Equal(new[] { "..", "sub" }, H.Names(w));
			fm.Close();
		}

		[Fact]
		public void ParentDialogTakesOneFolderALineAndMultiRotatesThem()
		{
			H.Reset();
			string d1 = H.TempDir(), d2 = H.TempDir();
			H.Write(d1, "one.txt", ""); H.Write(d2, "two.txt", "");
			Filer1 w = H.Open(out FrmMain fm, d1)[0];
			// One folder a line; the window keeps them joined by tabs and lists both.
			H.Answer<FrmText>("textBox1", d1 + "\n" + d2, "btnOK");
			H.Call(w, "BtnChg_Click", null, EventArgs.Empty);
			Assert.Equal(d1 + "\t" + d2, w.gettxtDir());
			Assert.Equal(new[] { "one.txt", "two.txt" }, H.Names(w));
			// Moves the first folder to the end, and the title shows the new first one.
			H.Call(w, "BtnMulti_Click", null, EventArgs.Empty);
			Assert.Equal(d2 + "\t" + d1, w.gettxtDir());
			Assert.Equal(d2, w.Text);
			fm.Close();
		}

		[Fact]
		public void RefreshesWhenTheFolderChangesOnDisk()
		{
			H.Reset();
			string d = H.TempDir();
			Filer1 w = H.Open(out FrmMain fm, d)[0];
			// The first tick comes before the change, so the second tick sees the folder differ.
			H.Call(w, "timer1_Tick", null, EventArgs.Empty);
			H.Write(d, "later.txt", "");
			H.Call(w, "timer1_Tick", null, EventArgs.Empty);
			Assert.Equal(new[] { "later.txt" }, H.Names(w));
			fm.Close();
		}
	}
}
