/*
 * Checks that a project keeps its windows across a restart and a switch, and that an idle limit
 * closes the program and saves. Also checks the text filter rules and the record file rules.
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
	public class ProjectTests
	{
		[Fact]
		public void ProjectReopensItsWindowsWithPlaceCommentSortAndListing()
		{
			H.Reset();
			string d1 = H.TempDir(), d2 = H.TempDir();
			H.Write(d1, "a.txt", "a");
			H.Write(d2, "日本語の名前.txt", "b");
			Filer1[] w = H.Open(out FrmMain fm, d1, d2);
			w[0].SetBounds(150, 160, 300, 200);
			// A line break and a tab, which must come back unchanged after the restart.
			H.Get<TextBox>(w[0], "txt_comment").Text = "コメント\r\n\t二行目";
			H.Call(w[1], "listView1_ColumnClick", null, new ColumnClickEventArgs(2));
			// Closing saves the project, so the next start can reopen it.
			fm.Close();

			fm = H.Start();
			Assert.Equal("p1", fm.Text);
			w = H.Filers(fm);
			Assert.Equal(new[] { d1, d2 }, w.Select(f => f.gettxtDir()));
			Assert.Equal(new System.Drawing.Point(150, 160), w[0].Location);
			Assert.Equal("コメント\r\n\t二行目", H.Get<TextBox>(w[0], "txt_comment").Text);
			// The sort column set by the click on column 2 must be restored.
			Assert.Equal(2, H.Get<int>(w[1], "sortColumn"));
			Assert.Contains("日本語の名前.txt", H.Names(w[1]));
			fm.Close();
		}

		[Fact]
		public void SwitchingProjectSavesAndClosesTheOpenWindows()
		{
			H.Reset();
			string d = H.TempDir();
			Filer1 w = H.Open(out FrmMain fm, d)[0];
			// Switching closes the windows of p1 and saves them, so switching back reopens d.
			fm.project("p2");
			Assert.True(w.IsDisposed);
			Assert.Equal("p2", fm.Text);
			Assert.Empty(H.Filers(fm));
			fm.project("p1");
			Assert.Equal(d, H.Filers(fm)[0].gettxtDir());
			fm.Close();
		}

		[Fact]
		public void IdleMinutesFromTheSettingsCloseTheProgramAndSaveEverything()
		{
			H.Reset();
			File.WriteAllText(Path.Combine(Util.GetAppPath(), "init.ini"), "endminute=1\r\n");
			H.Open(out FrmMain fm, H.TempDir());
			// Stopped so that only the manual ticks below count: with endminute=1, the first tick
			// keeps the program open and the second closes it.
			fm.timer1.Stop();
			H.Call(fm, "timer1_Tick", null, EventArgs.Empty);
			Assert.False(fm.IsDisposed);
			H.Call(fm, "timer1_Tick", null, EventArgs.Empty);
			Assert.True(fm.IsDisposed);
			foreach (string f in new[] { "init.ini", "filelist.txt", "memo.txt", "recent.txt", "data/p1.txt" })
				Assert.True(File.Exists(Path.Combine(Util.GetAppPath(), f)), f);
			Assert.Contains("endminute=1", File.ReadAllText(Path.Combine(Util.GetAppPath(), "init.ini")));
		}
	}

	public class StorageTests
	{
		[Fact]
		public void IsTextFilterRules()
		{
			Assert.True(Util.istextfilter("Report.TXT", ""));
			// The blank words between the spaces are skipped, so a filter of only spaces passes
			// everything.
			Assert.True(Util.istextfilter("Report.TXT", "   "));
			Assert.True(Util.istextfilter("Report.TXT", "report .txt"));
			Assert.False(Util.istextfilter("Report.TXT", "report .doc"));
			Assert.False(Util.istextfilter("Report.TXT", "^.txt"));
			Assert.True(Util.istextfilter("Report.TXT", "rep ^.doc"));
			// ^PORT matches Report when case is ignored, so the text fails.
			Assert.False(Util.istextfilter("Report.TXT", "rep ^PORT"));
		}

		[Fact]
		public void DataDetailRoundTripsNullsTabsAndLineBreaks()
		{
			string path = Path.Combine(H.TempDir(), "d.txt");
			datadetail d = new datadetail(path);
			// A tab, a null, a literal backslash-t and an empty field, plus a text with line
			// breaks.
			d.update(new[] { "1", "a\tb", null, "c\\t", "" }, "一行\r\n\t二行\n");
			d.update(new[] { "x" }, "");
			d.update(new[] { "2", "old" }, "old");
			// The same key 2 replaces the record in place, and x is deleted next, which leaves
			// keys 1 and 2.
			d.update(new[] { "2", null }, "t");
			d.delete("x");
			d.save();

			datadetail r = new datadetail(path);
			Assert.Equal(new object[] { "1", "2" }, r.ary0.ToArray());
			Assert.Equal(new[] { "1", "a\tb", null, "c\\t", "" }, (string[])r.ary1[0]);
			Assert.Equal("一行\r\n\t二行\n", r.get_2(0));
			Assert.Equal(new[] { "2", null }, (string[])r.ary1[1]);
			Assert.Equal("t", r.get_2(1));
			// x is gone, so get_0 gives -1 and get_2 gives an empty text.
			Assert.Equal("", r.get_2(r.get_0("x")));
		}
	}
}
