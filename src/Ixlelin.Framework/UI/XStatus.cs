using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// The status fields that travel between requests as hidden inputs: read from the request, "" when absent.
	/// </summary>
	public class XStatus
	{
		private static string[] _Names = { "ZZEventArgs", "ZZEventStatus", "ZZEventStage", "ZZEventOpts", "ZZVIEW_STATUS_CODE",
			"ZZVIEW_STAGEU_CODE", "ZZLiveBlock", "LOGON_LANG", "ZZXUID_CODE", "ZZUSQL_CODE", "IsPostBack" };
		private Dictionary<string, string> _Values = new Dictionary<string, string>();

		public string this[string cName]
		{
			get
			{
				string cValue;
				return _Values.TryGetValue(cName, out cValue) ? cValue : "";
			}
			set { _Values[cName] = value ?? ""; }
		}

		public void OnInit(HttpContext objHttpContext)
		{
			foreach (string cName in _Names)
			{
				this[cName] = ZZGeneral.XPosted(objHttpContext, cName);
			}
		}

		/// The hidden inputs that post the status back: ZZEventArgs emptied, IsPostBack set.
		public void Render(HtmlTextWriter objTextWriter)
		{
			foreach (string cName in _Names)
			{
				string cValue = cName == "ZZEventArgs" ? "" : cName == "IsPostBack" ? "1" : this[cName];
				objTextWriter.Write(AComponent.Hidden(cName, cValue));
			}
		}

		/// Whether cStatusCodes (comma-separated) holds the view status; an empty view status is VIEW.
		public static bool Allows(string cStatusCodes, string cVIEW_STATUS_CODE)
		{
			string cStatus = cVIEW_STATUS_CODE == "" ? "VIEW" : cVIEW_STATUS_CODE;
			return Array.IndexOf((cStatusCodes ?? "").Split(','), cStatus) >= 0;
		}
	}
}
