using System;
using System.Collections;
using System.IO;
using System.Text;

namespace NijigenFiler
{
	/// <summary>
	/// The settings file &lt;name&gt;.ini in the program's folder: one key=value a line, split at the
	/// first "=". ht holds the entries; save writes every entry back with its value's ToString().
	/// </summary>
	public class Ini
	{
		public Hashtable ht = new Hashtable();
		private string path;

		public Ini(string name)
		{
			path = Path.Combine(Util.GetAppPath(), name + ".ini");
			foreach (string line in readfile(path).Split("\r\n".ToCharArray()))
			{
				int i = line.IndexOf('=');
				if (i > 0)
					ht[line.Substring(0, i)] = line.Substring(i + 1);
			}
		}

		public string get(string key)
		{
			return ht[key].ToString();
		}

		public void save()
		{
			StringBuilder sb = new StringBuilder();
			foreach (DictionaryEntry de in ht)
				sb.Append(de.Key + "=" + de.Value + "\r\n");
			writeFile(path, sb.ToString());
		}

		/// <summary>
		/// The whole text of a UTF-8 file, or "" when it does not exist.
		/// </summary>
		public static string readfile(string path)
		{
			if (!File.Exists(path))
				return "";
			return File.ReadAllText(path, Encoding.UTF8);
		}

		public static void writeFile(string path, string text)
		{
			File.WriteAllText(path, text, new UTF8Encoding(false));
		}
	}
}
