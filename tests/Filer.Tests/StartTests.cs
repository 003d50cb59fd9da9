/*
 * Checks that starting with a project name titles the main form with that name and that closing it
 * writes init.ini and the project's data file.
 */
using System.IO;
using NijigenFiler;
using Xunit;

namespace Filer.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartOpensTheNamedProjectAndClosingSavesIt()
		{
			H.Reset();
			FrmMain fm = H.Start("p1");
			Assert.Equal("p1", fm.Text);
			fm.Close();
			Assert.True(File.Exists(Path.Combine(Util.GetAppPath(), "init.ini")));
			Assert.True(File.Exists(Util.GetDataPath("p1.txt")));
		}
	}
}
