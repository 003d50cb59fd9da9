/*
 * Starts the program, passing the command-line arguments to FrmMain's window.
 */
using System;
using System.Windows.Forms;

namespace NijigenFiler
{
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			Application.Run(new FrmMain(args));
		}
	}
}
