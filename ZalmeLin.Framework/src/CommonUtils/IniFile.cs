using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace ZalmeLin.Framework.CommonUtils
{
	/// <summary>
	/// Reads and writes the values of an INI file ([section] lines, then key=value lines), in the
	/// manner of the Windows private profile functions.
	/// </summary>
	public class IniFile
	{
		/// <summary>
		/// The application's INI file: beside the executable, with the extension .ini.
		/// </summary>
		public static string GetAppIniFileName()
		{
			return Path.ChangeExtension(Application.ExecutablePath, ".ini");
		}

		/// <summary>
		/// Reads an integer; <paramref name="defaultValue"/> when the key is missing or not a number.
		/// </summary>
		public static int GetPrivateProfileInt(string section, string key, int defaultValue, string fileName)
		{
			lock (typeof(IniFile))
			{
				ArrayList lines = ReadLines(fileName);
				int sectionIndex = FindSection(lines, section);
				if (sectionIndex < 0)
					return defaultValue;
				int keyIndex = FindKey(lines, sectionIndex, key);
				if (keyIndex < 0)
					return defaultValue;
				string line = (string)lines[keyIndex];
				try
				{
					return int.Parse(line.Substring(line.IndexOf('=') + 1).Trim());
				}
				catch (FormatException)
				{
					return defaultValue;
				}
			}
		}

		/// <summary>
		/// Writes an integer, adding the section and the key when they are missing.
		/// </summary>
		public static void WritePrivateProfileInt(string section, string key, int value, string fileName)
		{
			lock (typeof(IniFile))
			{
				ArrayList lines = ReadLines(fileName);
				int sectionIndex = FindSection(lines, section);
				if (sectionIndex < 0)
				{
					lines.Add("[" + section + "]");
					sectionIndex = lines.Count - 1;
				}
				string line = key + "=" + value;
				int keyIndex = FindKey(lines, sectionIndex, key);
				if (keyIndex < 0)
					lines.Insert(GetSectionEnd(lines, sectionIndex), line);
				else
					lines[keyIndex] = line;
				WriteLines(fileName, lines);
			}
		}

		/// <summary>
		/// Removes the section with all its keys.
		/// </summary>
		public static void DeletePrivateProfileSection(string section, string fileName)
		{
			lock (typeof(IniFile))
			{
				ArrayList lines = ReadLines(fileName);
				int sectionIndex = FindSection(lines, section);
				if (sectionIndex < 0)
					return;
				lines.RemoveRange(sectionIndex, GetSectionEnd(lines, sectionIndex) - sectionIndex);
				WriteLines(fileName, lines);
			}
		}

		#region Lines

		private static ArrayList ReadLines(string fileName)
		{
			if (!File.Exists(fileName))
				return new ArrayList();
			return new ArrayList(File.ReadAllLines(fileName, Encoding.Default));
		}

		private static void WriteLines(string fileName, ArrayList lines)
		{
			File.WriteAllLines(fileName, (string[])lines.ToArray(typeof(string)), Encoding.Default);
		}

		private static bool IsSectionLine(string line)
		{
			line = line.Trim();
			return line.StartsWith("[") && line.EndsWith("]");
		}

		private static int FindSection(ArrayList lines, string section)
		{
			for (int i = 0; i < lines.Count; i++)
			{
				string line = ((string)lines[i]).Trim();
				if (IsSectionLine(line) && String.Compare(line.Substring(1, line.Length - 2).Trim(), section, true) == 0)
					return i;
			}
			return -1;
		}

		private static int GetSectionEnd(ArrayList lines, int sectionIndex)
		{
			int i = sectionIndex + 1;
			while (i < lines.Count && !IsSectionLine((string)lines[i]))
				i++;
			return i;
		}

		private static int FindKey(ArrayList lines, int sectionIndex, string key)
		{
			int end = GetSectionEnd(lines, sectionIndex);
			for (int i = sectionIndex + 1; i < end; i++)
			{
				string line = (string)lines[i];
				int equals = line.IndexOf('=');
				if (equals > 0 && String.Compare(line.Substring(0, equals).Trim(), key, true) == 0)
					return i;
			}
			return -1;
		}

		#endregion
	}
}
