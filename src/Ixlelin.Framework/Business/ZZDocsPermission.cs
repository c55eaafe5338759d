using System;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business
{
	/// <summary>
	/// The rights on the screens (ZZRIGHT): ACCESS, ADDNEW, UPDATE, DELETE, SECURITY_CODE.
	/// </summary>
	public class ZZDocsPermission
	{
		private string _ZZLiveBlock = "";
		private StreamContext _Trans;

		public string ZZLiveBlock
		{
			get { return _ZZLiveBlock; }
			set { _ZZLiveBlock = value; }
		}

		public StreamContext Trans
		{
			get { return _Trans; }
			set { _Trans = value; }
		}

		/// True when ZZRIGHT grants the user that right on that screen.
		public bool AccessRight(string cUID_CODE, string cLOGON_ID, string cRIGHT_CODE)
		{
			return VContexts.Load(_Trans, "SELECT 1 FROM ZZRIGHT WHERE UID_CODE = @p0 AND LOGON_ID = @p1 AND RIGHT_CODE = @p2",
				cUID_CODE, cLOGON_ID, cRIGHT_CODE).Count > 0;
		}
	}
}
