/*
 * Drives file operations through a folder window's keys and menus on temporary folders, then
 * checks the disk and the listed names. Each test opens its windows from a reset state and closes
 * the main form at the end.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NijigenFiler;
using Xunit;

namespace Filer.Tests
{
	public class FileOperationTests
	{
		/// <summary>
		/// Two folder windows on two fresh temporary folders: the first shows d1 and the second d2.
		/// </summary>
		static Filer1[] TwoWindows(out FrmMain fm, out string d1, out string d2)
		{
			H.Reset();
			d1 = H.TempDir();
			d2 = H.TempDir();
			return H.Open(out fm, d1, d2);
		}

		static void SelectAll(Filer1 w)
		{
			foreach (ListViewItem i in H.List(w).Items)
				i.Selected = true;
		}

		[Fact]
		public void CopyPasteCopiesFilesAndFoldersAndGivesCopiesFreeNames()
		{
			FrmMain fm; string d1, d2;
			Filer1[] w = TwoWindows(out fm, out d1, out d2);
			H.Write(d1, "a.txt", "from d1");
			Directory.CreateDirectory(Path.Combine(d1, "dir"));
			H.Write(Path.Combine(d1, "dir"), "in.txt", "inside");
			H.Write(d2, "a.txt", "kept");
			w[0].setdir();
			SelectAll(w[0]);
			H.Key(w[0], Keys.Control | Keys.C);
			H.Key(w[1], Keys.Control | Keys.V);
			Assert.Equal("kept", File.ReadAllText(Path.Combine(d2, "a.txt")));
			// The copy meets the existing a.txt, so it gets the first free name, a (2).txt, while
			// the original keeps its text.
			Assert.Equal("from d1", File.ReadAllText(Path.Combine(d2, "a (2).txt")));
			Assert.Equal("inside", File.ReadAllText(Path.Combine(d2, "dir", "in.txt")));
			Assert.True(File.Exists(Path.Combine(d1, "a.txt")));
			// The expected order puts the folder first, then a (2).txt before a.txt, since a space
			// sorts before a dot.
			Assert.Equal(new[] { "dir", "a (2).txt", "a.txt" }, H.Names(w[1]));
			fm.Close();
		}

		[Fact]
		public void CutPasteMovesFilesOutOfTheFirstWindow()
		{
			FrmMain fm; string d1, d2;
			Filer1[] w = TwoWindows(out fm, out d1, out d2);
			H.Write(d1, "a.txt", "a");
			H.Write(d1, "b.txt", "b");
			w[0].setdir();
			SelectAll(w[0]);
			H.Key(w[0], Keys.Control | Keys.X);
			H.Key(w[1], Keys.Control | Keys.V);
			Assert.Equal(new[] { "a.txt", "b.txt" }, H.Names(w[1]));
			Assert.Empty(Directory.GetFiles(d1));
			// The test relies on the timer, not the paste, to empty the first window's list, and
			// ticks it twice.
			H.Call(w[0], "timer1_Tick", null, EventArgs.Empty);
			H.Call(w[0], "timer1_Tick", null, EventArgs.Empty);
			Assert.Empty(H.Names(w[0]));
			fm.Close();
		}

		[Fact]
		public void F2RenamesWithTheDialogsNameAndCancelKeepsIt()
		{
			FrmMain fm; string d1, d2;
			Filer1[] w = TwoWindows(out fm, out d1, out d2);
			H.Write(d1, "old.txt", "x");
			w[0].setdir();
			H.Select(w[0], "old.txt");
			// Cancel comes first: the file must still be called old.txt after this F2.
			H.Answer<FrmText>("textBox1", "other.txt", "btnCancel");
			H.Key(w[0], Keys.F2);
			Assert.True(File.Exists(Path.Combine(d1, "old.txt")));
			H.Answer<FrmText>("textBox1", "new.txt", "btnOK");
			H.Key(w[0], Keys.F2);
			Assert.Equal(new[] { "new.txt" }, Directory.GetFiles(d1).Select(Path.GetFileName));
			Assert.Equal(new[] { "new.txt" }, H.Names(w[0]));
			fm.Close();
		}

		[Fact]
		public void NewFolderAndCopyPathFromTheMenuOfAnEmptySpot()
		{
			FrmMain fm; string d1, d2;
			Filer1[] w = TwoWindows(out fm, out d1, out d2);
			// An empty name must make no folder.
			H.Answer<FrmText>("textBox1", "", "btnOK");
			w[0].execute("", "フォルダ作成");
			Assert.Empty(Directory.GetDirectories(d1));
			// A name that stands in the working folder, not in the window's folder, is still made there.
			string cwd = Environment.CurrentDirectory;
			Directory.CreateDirectory(Path.Combine(d2, "made"));
			Environment.CurrentDirectory = d2;
			H.Answer<FrmText>("textBox1", "made", "btnOK");
			w[0].execute("", "フォルダ作成");
			// Restored at once because the working folder is shared by the whole process.
			Environment.CurrentDirectory = cwd;
			Assert.True(Directory.Exists(Path.Combine(d1, "made")));
			Assert.Equal(new[] { "made" }, H.Names(w[0]));

			// After a file's menu, the empty spot's パスをコピー copies the window's folder.
			H.Write(d1, "a.txt", "");
			w[0].setdir();
			H.Select(w[0], "a.txt");
			H.RightClick(w[0]);
			// With nothing selected, the next right-click opens the empty spot's menu.
			H.List(w[0]).SelectedItems.Clear();
			// A known value, so the check shows that the menu item wrote the clipboard.
			Clipboard.SetText("before");
			H.RightClick(w[0]).Items.Cast<ToolStripItem>().First(i => i.Text == "パスをコピー").PerformClick();
			Assert.Equal(d1, Clipboard.GetText());
			fm.Close();
		}

		[Fact]
		public void DeleteAsksAndRemovesTheFile()
		{
			FrmMain fm; string d1, d2;
			Filer1[] w = TwoWindows(out fm, out d1, out d2);
			string f = H.Write(d1, "gone.txt", "x");
			w[0].setdir();
			H.Select(w[0], "gone.txt");
			// The first button of a Yes/No question is Yes.
			H.OnDialog<Form>(m => m.Controls.OfType<Button>().First().PerformClick(), "質問");
			H.Key(w[0], Keys.Delete);
			Assert.False(File.Exists(f));
			Assert.Empty(H.Names(w[0]));
			fm.Close();
		}

		[Fact]
		public void SendToMenuRunsTheProgramWithTheTemplateFilled()
		{
			H.Reset();
			string d = H.TempDir();
			string marker = Path.Combine(d, "sent");
			H.Write(d, "job.sh", "echo \"$1\" > '" + marker + "'\n");
			// send2 is the menu text, send1 the program and send3 its arguments, with %s taking
			// the file's path. That runs /bin/sh with job.sh's path and arg, so $1 is arg and the
			// marker holds "arg\n".
			File.WriteAllText(Path.Combine(Util.GetAppPath(), "init.ini"), "send1=/bin/sh\r\nsend2=送る\r\nsend3=%s arg\r\n");
			Filer1 w = H.Open(out FrmMain fm, d)[0];
			H.Select(w, "job.sh");
			H.RightClick(w).Items.Cast<ToolStripItem>().First(i => i.Text == "送る").PerformClick();
			// The program runs on its own, so the test waits for the marker file instead of
			// reading it at once.
			Assert.True(H.WaitFor(marker));
			Assert.Equal("arg\n", File.ReadAllText(marker));
			fm.Close();
		}
	}
}
