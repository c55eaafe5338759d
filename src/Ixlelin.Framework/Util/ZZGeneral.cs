using System;
using System.Configuration;
using System.Text;
using System.Web;

namespace Ixlelin.Framework.Util
{
	public class ZZGeneral
	{
		private static string _DbName;

		public static string Base64Encoder(string cText)
		{
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(cText));
		}

		/// The value of the current request's field; "" when absent.
		public static string XRequest(string cName)
		{
			HttpContext objContext = HttpContext.Current;
			if (objContext == null)
			{
				return "";
			}
			return XPosted(objContext, cName) ?? "";
		}

		/// The value of the request's field (query string, then form); null when absent.
		public static string XPosted(HttpContext objHttpContext, string cName)
		{
			return objHttpContext.Request.QueryString[cName] ?? objHttpContext.Request.Form[cName];
		}

		/// The database: the appSetting DbName of web.config, read once (a change of web.config restarts the application).
		public static string DbName()
		{
			if (_DbName == null)
			{
				_DbName = ConfigurationManager.AppSettings["DbName"] ?? "";
			}
			return _DbName;
		}
	}
}
