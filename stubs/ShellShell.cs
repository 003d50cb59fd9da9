// Stand-in for the Windows shell's SHFileOperation (shell32.dll), which these machines lack.
// It keeps the members that Filer1.copymove calls and does the copy, move and rename with
// System.IO: copy and move put each path of pFrom into the folder pTo, rename moves the one
// path of pFrom to the full path pTo, and FOF_RENAMEONCOLLISION gives a new item a free name
// instead of overwriting one that is there.
using System;
using System.IO;

namespace NijigenFiler
{
	public class ShellShell
	{
		public enum FOFunc : uint
		{
			FO_MOVE = 1,
			FO_COPY = 2,
			FO_RENAME = 4
		}

		[Flags]
		public enum FOFlags : ushort
		{
			FOF_RENAMEONCOLLISION = 0x0008
		}

		public struct SHFILEOPSTRUCT
		{
			public IntPtr hwnd;
			public FOFunc wFunc;
			public string pFrom;
			public string pTo;
			public FOFlags fFlags;
			public bool fAnyOperationsAborted;
			public IntPtr hNameMappings;
			public string lpszProgressTitle;
		}

		/// <summary>
		/// Returns 0 when every item was done, 1 when one failed.
		/// </summary>
		public static int SHFileOperation(ref SHFILEOPSTRUCT op)
		{
			try
			{
				foreach (string from in op.pFrom.Split('\0'))
				{
					if (from.Length == 0)
						continue;
					string to = op.pTo;
					if (op.wFunc != FOFunc.FO_RENAME)
						to = Path.Combine(op.pTo, Path.GetFileName(from.TrimEnd(Path.DirectorySeparatorChar)));
					if ((op.fFlags & FOFlags.FOF_RENAMEONCOLLISION) != 0)
						to = freeName(to);
					if (op.wFunc == FOFunc.FO_COPY)
						copy(from, to);
					else if (Directory.Exists(from))
						Directory.Move(from, to);
					else
						File.Move(from, to);
				}
				return 0;
			}
			catch (Exception)
			{
				op.fAnyOperationsAborted = true;
				return 1;
			}
		}

		/// <summary>
		/// The path itself when nothing is there, else "name (2).ext", "name (3).ext", ...
		/// </summary>
		private static string freeName(string path)
		{
			string dir = Path.GetDirectoryName(path);
			string name = Path.GetFileNameWithoutExtension(path);
			string ext = Path.GetExtension(path);
			string ret = path;
			for (int i = 2; File.Exists(ret) || Directory.Exists(ret); i++)
				ret = Path.Combine(dir, name + " (" + i + ")" + ext);
			return ret;
		}

		private static void copy(string from, string to)
		{
			if (!Directory.Exists(from))
			{
				File.Copy(from, to);
				return;
			}
			Directory.CreateDirectory(to);
			foreach (string entry in Directory.GetFileSystemEntries(from))
				copy(entry, Path.Combine(to, Path.GetFileName(entry)));
		}
	}
}
