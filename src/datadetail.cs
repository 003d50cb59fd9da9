using System;
using System.Collections;
using System.Text;

namespace NijigenFiler
{
	/// <summary>
	/// Keyed records kept in one file: ary0 holds the keys, ary1 the records (string[], the key in
	/// field 0) and ary2 each record's text, all in the same order. A line of the file is the text
	/// and then the fields, separated by tabs; tabs, line breaks and backslashes inside them are
	/// written as \t, \r, \n and \\, and a null field as \0, so every record reads back as it was.
	/// </summary>
	public class datadetail
	{
		public ArrayList ary0 = new ArrayList();
		public ArrayList ary1 = new ArrayList();
		public ArrayList ary2 = new ArrayList();
		private string path;

		public datadetail(string path)
		{
			this.path = path;
			foreach (string line in Ini.readfile(path).Split("\r\n".ToCharArray()))
			{
				if (line.Length == 0)
					continue;
				string[] fields = line.Split('\t');
				string[] data = new string[fields.Length - 1];
				for (int i = 0; i < data.Length; i++)
					data[i] = decode(fields[i + 1]);
				update(data, decode(fields[0]));
			}
		}

		/// <summary>
		/// The index of a key, -1 when it is absent.
		/// </summary>
		public int get_0(string key)
		{
			return ary0.IndexOf(key);
		}

		/// <summary>
		/// The text at an index, "" for -1.
		/// </summary>
		public string get_2(int index)
		{
			if (index < 0)
				return "";
			return ary2[index].ToString();
		}

		/// <summary>
		/// data[0] is the key. An existing record is replaced in place, a new one is appended.
		/// </summary>
		public void update(string[] data, string text)
		{
			int i = get_0(data[0]);
			if (i < 0)
			{
				ary0.Add(data[0]);
				ary1.Add(data);
				ary2.Add(text);
			}
			else
			{
				ary1[i] = data;
				ary2[i] = text;
			}
		}

		public void delete(string key)
		{
			int i = get_0(key);
			if (i < 0)
				return;
			ary0.RemoveAt(i);
			ary1.RemoveAt(i);
			ary2.RemoveAt(i);
		}

		public void save()
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < ary0.Count; i++)
			{
				sb.Append(encode((string)ary2[i]));
				foreach (string field in (string[])ary1[i])
					sb.Append("\t" + encode(field));
				sb.Append("\n");
			}
			Ini.writeFile(path, sb.ToString());
		}

		private static string encode(string str)
		{
			if (str == null)
				return "\\0";
			return str.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n");
		}

		private static string decode(string str)
		{
			if (str == "\\0")
				return null;
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < str.Length; i++)
			{
				char c = str[i];
				if (c == '\\' && i + 1 < str.Length)
				{
					c = str[++i];
					if (c == 't') c = '\t';
					else if (c == 'r') c = '\r';
					else if (c == 'n') c = '\n';
				}
				sb.Append(c);
			}
			return sb.ToString();
		}
	}
}
