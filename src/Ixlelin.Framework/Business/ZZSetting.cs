using System;
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business
{
	/// <summary>
	/// The settings of ZZSETTING: the user's own row, else the row of every user (LOGON_ID ''), else the default.
	/// </summary>
	public class ZZSetting
	{
		private string _ZZLOGON_ID = "";
		private StreamContext _Trans;

		public string ZZLOGON_ID
		{
			get { return _ZZLOGON_ID; }
			set { _ZZLOGON_ID = value; }
		}

		public StreamContext Trans
		{
			get { return _Trans; }
			set { _Trans = value; }
		}

		/// "YES" is true.
		public bool getBoolean(string cSettingCode, string cDefault)
		{
			List<VContexts> objRows = VContexts.Load(_Trans, "SELECT SETTING_VALUE FROM ZZSETTING WHERE SETTING_CODE = @p0"
				+ " AND LOGON_ID IN (@p1, '') ORDER BY LOGON_ID DESC LIMIT 1", cSettingCode, _ZZLOGON_ID);
			string cValue = objRows.Count > 0 ? objRows[0].getValue("SETTING_VALUE") : cDefault;
			return cValue.Trim().ToUpper() == "YES";
		}
	}
}
