/*
 * Uses the section "setting" when none is given and hands the manager and section on to
 * IniSection.
 */
using TELDARA.IO.Ini.Interface;

namespace TELDARA.IO.Ini
{
	public class IniSetting : IniSection
	{
		private const string DefaultSectionName = "setting";

		public IniSetting(IIniManager iniManager)
			: this(iniManager, DefaultSectionName)
		{
		}

		public IniSetting(IIniManager iniManager, string section)
			: base(iniManager, section)
		{
		}
	}
}
