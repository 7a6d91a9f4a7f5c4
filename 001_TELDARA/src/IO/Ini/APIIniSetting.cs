/*
 * Binds the setting section to an APIIniManager over an INI file, by default config\setting.ini
 * under the application's base directory.
 */
using System;

namespace TELDARA.IO.Ini
{
	public class APIIniSetting : IniSetting
	{
		private static string DefaultFileName = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "setting.ini");

		public APIIniSetting()
			: this(DefaultFileName)
		{
		}

		public APIIniSetting(string fileName)
			: base(new APIIniManager(fileName))
		{
		}

		public APIIniSetting(string fileName, string section)
			: base(new APIIniManager(fileName), section)
		{
		}
	}
}
