/*
 * Drives folder windows, notes, the launcher and the preview through their private handlers by
 * reflection via H. Each test checks both the on-screen effect and what is written to the
 * program's files. Each test first clears the saved files with H.Reset. Most tests then close the
 * main form to save the project and start p1 again to check what was kept. The tests share the
 * program's folder and files, so they run one at a time.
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
	public class WindowTests
	{
		[Fact]
		public void MiniHidesTheWindowToATabThatKeepsItsColourAndShowsItAgain()
		{
			H.Reset();
			string d = H.TempDir();
			H.Write(d, "a.txt", "");
			Filer1 w = H.Open(out FrmMain fm, d)[0];
			// Minimising hides the window behind its tab w.fb. The test expects the tab to take
			// its colour from the text of the clicked menu item, here "Red".
			H.Call(w, "btnMini_Click", null, EventArgs.Empty);
			Assert.False(w.Visible);
			H.Call(w.fb, "toolStripMenuItem1_Click", new ToolStripMenuItem("Red"), EventArgs.Empty);
			Assert.Equal(System.Drawing.Color.Red, w.fb.BackColor);
			fm.Close();

			// After a restart the window should come back still hidden with its colour kept. A
			// left MouseDown followed by a MouseClick on the tab should show it again.
			fm = H.Start("p1");
			w = H.Filers(fm)[0];
			Assert.False(w.Visible);
			Assert.Equal(System.Drawing.Color.Red, w.fb.BackColor);
			MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0);
			H.Call(w.fb, "FrmBack_MouseDown", null, click);
			H.Call(w.fb, "FrmBack_MouseClick", null, click);
			Assert.True(w.Visible);
			// Shown again, the window is filtered by a search.
			H.Get<ComboBox>(fm, "cmbWork").SelectedIndex = 1;
			// The folder holds only a.txt, which does not match "zzz", so the test expects the
			// list to be empty.
			H.Get<TextBox>(fm, "txt_new").Text = "zzz";
			Assert.Empty(H.Names(w));
			fm.Close();
		}

		[Fact]
		public void RemoveTakesTheWindowOutOfTheProjectAndCloseEndsTheProgram()
		{
			H.Reset();
			string d1 = H.TempDir(), d2 = H.TempDir();
			// Removing the first of two windows should leave the main form open. Closing the
			// remaining window should dispose the main form, and only d2's window should come back
			// on restart.
			H.Call(H.Open(out FrmMain fm, d1, d2)[0], "BtnDel_Click", null, EventArgs.Empty);
			Assert.False(fm.IsDisposed);
			H.Call(H.Filers(fm)[0], "BtnClose_Click", null, EventArgs.Empty);
			Assert.True(fm.IsDisposed);
			fm = H.Start("p1");
			Assert.Equal(new[] { d2 }, H.Filers(fm).Select(f => f.gettxtDir()));
			fm.Close();
		}

		[Fact]
		public void NotesAreAddedEditedRunAndKept()
		{
			H.Reset();
			string d = H.TempDir();
			string marker = Path.Combine(d, "ran");
			// The script writes the marker file, and H.WaitFor polls for it because the command
			// runs in a separate process.
			string script = H.Write(d, "note.sh", "echo ran > '" + marker + "'\n");
			FrmMain fm = H.Start("p1");
			H.Call(fm, "btnMemo_Click", null, EventArgs.Empty);
			Filer1 w = H.Filers(fm)[0];
			// Answer must be set up before BtnChg_Click, because the title dialog is shown modally
			// inside that call and H.OnDialog's timer fills it in from within ShowDialog.
			H.Answer<FrmText>("textBox1", "買い物", "btnOK");
			H.Call(w, "BtnChg_Click", null, EventArgs.Empty);
			Assert.Equal("買い物", w.Text);
			Assert.Equal("買い物", w.selectMemo);
			TextBox note = H.Get<TextBox>(w, "txt_comment");
			note.Text = "/bin/sh " + script;
			H.Call(w, "Btn_Exec_Click", null, EventArgs.Empty);
			Assert.True(H.WaitFor(marker));
			// F5 runs the line at the caret, also below a line that the box wraps.
			File.Delete(marker);
			// The caret is placed at the very end of the text, on the second logical line, which
			// is the script line.
			note.Text = new string('w', 300) + "\r\n/bin/sh " + script;
			note.SelectionStart = note.Text.Length;
			H.Call(w, "txt_comment_KeyDown", null, new KeyEventArgs(Keys.F5));
			Assert.True(H.WaitFor(marker));
			fm.Close();

			fm = H.Start("p1");
			w = H.Filers(fm)[0];
			// The note should be kept as a list item named by its title. Selecting the item should
			// load its text, and the Delete key should remove it.
			Assert.Contains("買い物", H.Names(w));
			H.Select(w, "買い物");
			Assert.Equal(new string('w', 300) + "\r\n/bin/sh " + script, H.Get<TextBox>(w, "txt_comment").Text);
			H.Key(w, Keys.Delete);
			Assert.DoesNotContain("買い物", H.Names(w));
			// A note made in another window since this one opened is chosen from the 全 list.
			H.Call(fm, "btnMemo_Click", null, EventArgs.Empty);
			// H.Filers sorts windows by id, so the test expects the new note window at index 1.
			Filer1 w2 = H.Filers(fm)[1];
			H.Answer<FrmText>("textBox1", "予定", "btnOK");
			H.Call(w2, "BtnChg_Click", null, EventArgs.Empty);
			H.Get<TextBox>(w2, "txt_comment").Text = "明日";
			H.Call(w, "BtnAll_Click", null, EventArgs.Empty);
			H.Get<CheckedListBox>(w, "checkedListBox1").SelectedItem = "予定";
			Assert.Equal("明日", H.Get<TextBox>(w, "txt_comment").Text);
			fm.Close();
		}

		[Fact]
		public void LauncherRunsAndKeepsEntriesBoundToAProjectAndHistoryAndReopens()
		{
			H.Reset();
			FrmMain fm = H.Start("p1");
			H.Call(fm, "BtnLanch_Click", null, EventArgs.Empty);
			FrmLaunch fl = (FrmLaunch)H.Admin(fm)["FrmLaunch"];
			TextBox box = H.Get<TextBox>(fl, "textBox1");
			box.Text = "/bin/true";
			H.Call(fl, "textBox1_KeyDown", null, new KeyEventArgs(Keys.Return));
			box.Text = "";
			Assert.Equal(new[] { "/bin/true" }, H.Names(fl));
			H.List(fl).Items[0].Selected = true;
			// The test switches to p2 and expects an empty list, because entries are bound to the
			// project they were added in. The 履歴 view should still list the command after setlist
			// refreshes it.
			H.Call(fl, "listView1_MouseDown", null, new MouseEventArgs(MouseButtons.Right, 1, 1, 1, 0));
			fm.project("p2");
			Assert.Empty(H.Names(fl));
			H.Get<ComboBox>(fl, "cmbLaunch").Text = "履歴";
			fl.setlist();
			Assert.Equal(new[] { "/bin/true" }, H.Names(fl));
			fm.project("p1");
			fm.Close();
			fl.Close();
			// The launcher entry is expected to be saved as the command and its project name,
			// separated by a tab.
			Assert.Equal("/bin/true\tp1", File.ReadAllText(Path.Combine(Util.GetAppPath(), "launch.txt")));

			fm = H.Start("p1");
			fl = (FrmLaunch)H.Admin(fm)["FrmLaunch"];
			Assert.True(fl.Visible);
			Assert.Equal(new[] { "/bin/true" }, H.Names(fl));
			// パスをコピー on several history rows copies their paths, a line each.
			box = H.Get<TextBox>(fl, "textBox1");
			box.Text = "/bin/false";
			H.Call(fl, "textBox1_KeyDown", null, new KeyEventArgs(Keys.Return));
			box.Text = "";
			foreach (ListViewItem i in H.List(fl).Items)
				i.Selected = true;
			// H.RightClick closes the menu after opening it, so PerformClick runs without a menu
			// on screen. /bin/false is the first row and /bin/true the second, matching the copied
			// text.
			H.RightClick(fl).Items.Cast<ToolStripItem>().First(i => i.Text == "パスをコピー").PerformClick();
			Assert.Equal("/bin/false\r\n/bin/true", Clipboard.GetText());
			// Delete takes the row out of the history and leaves the launcher entry.
			H.List(fl).Items[0].Selected = false;
			H.Call(fl, "listView1_KeyDown", null, new KeyEventArgs(Keys.Delete));
			Assert.Equal(new[] { "/bin/false" }, H.Names(fl));
			H.Get<ComboBox>(fl, "cmbLaunch").Text = "ランチャ";
			fl.setlist();
			Assert.Equal(new[] { "/bin/true" }, H.Names(fl));
			// A second launcher opened while the first is still open is stored in admin under
			// FrmLaunch2.
			H.Call(fm, "BtnLanch_Click", null, EventArgs.Empty);
			FrmLaunch fl2 = (FrmLaunch)H.Admin(fm)["FrmLaunch2"];
			fm.Close();
			fl.Close();
			fl2.Close();
		}

		[Fact]
		public void SelectingAFileShowsItInThePreviewThatAdminHolds()
		{
			H.Reset();
			string d = H.TempDir();
			string a = H.Write(d, "a.txt", "first lines of a");
			H.Write(d, "b.txt", "text of b");
			Filer1 w = H.Open(out FrmMain fm, d)[0];
			Hashtable admin = H.Admin(fm);
			H.Select(w, "a.txt");
			FrmPrev pv = (FrmPrev)admin["FrmPrev"];
			Assert.True(pv.Visible);
			Assert.Equal(a, pv.Text);
			Assert.Equal("first lines of a", H.Get<TextBox>(pv, "txtPrev").Text);

			// BtnPreview should put a new preview in admin in place of pv. Closing that preview
			// should remove the key, and the next selection should create a fresh preview.
			H.Call(fm, "BtnPreview_Click", null, EventArgs.Empty);
			FrmPrev opened = (FrmPrev)admin["FrmPrev"];
			Assert.NotSame(pv, opened);
			H.Select(w, "b.txt");
			Assert.Equal("text of b", H.Get<TextBox>(opened, "txtPrev").Text);
			opened.Close();
			Assert.False(admin.Contains("FrmPrev"));
			H.Select(w, "a.txt");
			Assert.Equal("first lines of a", H.Get<TextBox>((FrmPrev)admin["FrmPrev"], "txtPrev").Text);
			fm.Close();
			pv.Close();
		}
	}
}
