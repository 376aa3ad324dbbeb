/*
 * Keeps string key/value pairs in one static dictionary behind a singleton and saves them to a
 * properties file under the user's application-data folder. Lookups read the file only while the
 * dictionary is empty. SetDateProperty changes memory only, and Save writes every entry back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Maintenance3
{
	public sealed class AppConfig
	{
		public static AppConfig Instance { get { return instance; } }
		private static AppConfig instance = new AppConfig();
		AppConfig() { }
		
		static Dictionary<string, string> dict = new Dictionary<string, string>();

		/// <summary>
		/// The property file in the user's application data folder.
		/// </summary>
		static string FilePath
		{
			// DoNotVerify returns the path even when the folder does not exist yet; Save creates
			// the directory before writing.
			get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify), "Maintenance3", "Maintenance3.properties"); }
		}

		public void Save()
		{
			// 未読み込みならファイルを先に読み込み、保存済みの日時を消さない
			if(dict.Count() == 0)
				PropertiesHasKey(string.Empty);
			// Each pair becomes "(key=value)" and the pairs are joined with nothing between them,
			// so A=1 and B=2 are written as "(A=1)(B=2)".
			var enumData = dict.Select(x => "(" + x.Key + "=" + x.Value + ")");
			var catedData = string.Join("", enumData.ToArray());
			Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
			File.WriteAllText(FilePath, catedData);
		}
		public bool PropertiesHasKey(string key)
		{
			// A non-empty dictionary counts as loaded, so the file is read only while nothing is
			// in memory.
			if(dict.Count() > 0)
				return dict.ContainsKey(key);
			else
			{
				string data = File.Exists(FilePath) ? File.ReadAllText(FilePath) : null;
				if(String.IsNullOrEmpty(data))
					return false;
				else
				{
					// Parsing reverses Save's format: "(A=1)(B=2)" splits into "A=1" and "B=2",
					// then each piece splits at '='. Only the text before a second '=' is kept as
					// the value. A piece with no '=' makes the index throw, and a repeated key
					// makes Add throw.
					var dataCollection = data
						.Split(new[] { '(', ')' }, StringSplitOptions.RemoveEmptyEntries)
						.Select(s => s.Split(new[] { '=' }));
					foreach(var dataPiece in dataCollection)
						dict.Add(dataPiece[0], dataPiece[1]);
					return dict.ContainsKey(key);
				}
			}
		}

		public string GetDateProperty(string key)
		{
			if(!PropertiesHasKey(key))
				return null;
			else
				return dict[key];
		}

		public void SetDateProperty(string key, string val)
		{
			dict[key] = val;
		}
	}
}
