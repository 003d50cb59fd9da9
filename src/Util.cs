using System;
using System.Collections;
using System.IO;

namespace NijigenFiler
{
	/// <summary>
	/// Shared helpers of the windows: the text filter, the program's folders and list conversions.
	/// </summary>
	public static class Util
	{
		/// <summary>
		/// The filter is words separated by spaces. The text passes when it contains every plain
		/// word and none of the words written with a leading "^", ignoring case. An empty filter
		/// passes everything.
		/// </summary>
		public static bool istextfilter(string text, string filter)
		{
			foreach (string word in filter.Split(' '))
			{
				if (word.StartsWith("^"))
				{
					if (word.Length > 1 && text.IndexOf(word.Substring(1), StringComparison.OrdinalIgnoreCase) >= 0)
						return false;
				}
				else if (word.Length > 0 && text.IndexOf(word, StringComparison.OrdinalIgnoreCase) < 0)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// The folder of the program's own assembly, where the settings and data files live.
		/// </summary>
		public static string GetAppPath()
		{
			return Path.GetDirectoryName(typeof(Util).Assembly.Location);
		}

		/// <summary>
		/// A subfolder of the program's folder, created when missing.
		/// </summary>
		public static string GetAppPath(string name)
		{
			string path = Path.Combine(GetAppPath(), name);
			Directory.CreateDirectory(path);
			return path;
		}

		/// <summary>
		/// A file in the data folder, for example data/default.txt for the project "default".
		/// </summary>
		public static string GetDataPath(string file)
		{
			return Path.Combine(GetAppPath("data"), file);
		}

		/// <summary>
		/// The names, with extension and without folder, of the files in a folder.
		/// </summary>
		public static ArrayList GetFileList(string folder)
		{
			ArrayList ret = new ArrayList();
			foreach (string file in Directory.GetFiles(folder))
				ret.Add(Path.GetFileName(file));
			return ret;
		}

		public static ArrayList StrsToAry(string[] strs)
		{
			return new ArrayList(strs);
		}

		public static string AryToStr(ArrayList ary, string separator)
		{
			return string.Join(separator, ary.ToArray());
		}
	}
}
