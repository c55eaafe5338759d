using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Ixlelin.Framework;

namespace Renleria.Tests
{
	/// Drives a page through the web handler as a browser does: each post sends back the fields of the
	/// page last rendered, with the event that a button's script sets.
	public class XTestBrowser
	{
		public string Html = "";
		public Dictionary<string, string> Fields = new Dictionary<string, string>();

		/// The database that web.config (here App.config) names.
		public static string DbName
		{
			get { return Ixlelin.Framework.Util.ZZGeneral.DbName(); }
		}

		public string this[string cName]
		{
			// Null for a field the page did not render, as distinct from an empty one.
			get { return Fields.ContainsKey(cName) ? Fields[cName] : null; }
		}

		/// The first request, from a link: only the given fields.
		public XTestBrowser Open(string cPage, Dictionary<string, string> objQuery)
		{
			StringWriter objWriter = new StringWriter();
			// Only the values are URL-encoded. The names are sent as they are.
			string cQuery = string.Join("&", objQuery.Select(p => p.Key + "=" + HttpUtility.UrlEncode(p.Value)));
			HttpContext objContext = new HttpContext(new HttpRequest(cPage, "http://localhost/" + cPage, cQuery), new HttpResponse(objWriter));
			// Set only while the handler runs, and reset in finally so that a failing request does
			// not leave it to the next test.
			HttpContext.Current = objContext;
			try
			{
				new XPageHandler().ProcessRequest(objContext);
			}
			finally
			{
				HttpContext.Current = null;
			}
			Html = objWriter.ToString();
			Fields = Read(Html);
			return this;
		}

		/// ZZPost(cArgs, cStatus, cOpts) after the user typed objTyped.
		public XTestBrowser Post(string cArgs, string cStatus, string cOpts = null, Dictionary<string, string> objTyped = null)
		{
			// A copy of every field of the last render, as a browser posts them. Event fields and
			// typed values then override it.
			Dictionary<string, string> objFields = new Dictionary<string, string>(Fields);
			objFields["ZZEventArgs"] = cArgs;
			objFields["ZZEventStatus"] = cStatus;
			if (cOpts != null)
			{
				objFields["ZZEventOpts"] = cOpts;
			}
			// Applied last, so a typed value overrides even the event fields.
			foreach (KeyValuePair<string, string> objField in objTyped ?? new Dictionary<string, string>())
			{
				objFields[objField.Key] = objField.Value;
			}
			return Open("UID02806B.aspx", objFields);
		}

		/// The key (IV_DT) of each row of the grid, in order.
		public List<string> GridKeys()
		{
			return GridRows().Select(r => r.Value).ToList();
		}

		/// The PK_DATA that a click on the row of that key posts.
		public string GridRow(string cIV_DT)
		{
			// First throws when no row has that key.
			return GridRows().First(r => r.Value == cIV_DT).Key;
		}

		/// Each row's PK_DATA, as its click posts it, with the IV_DT that it holds.
		private IEnumerable<KeyValuePair<string, string>> GridRows()
		{
			// The third argument of each PICKUP call, HTML-decoded, is PK_DATA. Its first six
			// decoded characters ("IV_DT=") are dropped to leave the key.
			return Regex.Matches(Html, "ZZPost\\('PICKUP','VIEW','([^']*)'\\)").Cast<Match>().Select(m => HttpUtility.HtmlDecode(m.Groups[1].Value))
				.Select(c => new KeyValuePair<string, string>(c, System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(c)).Substring("IV_DT=".Length)));
		}

		private static Dictionary<string, string> Read(string cHtml)
		{
			Dictionary<string, string> objFields = new Dictionary<string, string>();
			foreach (Match objInput in Regex.Matches(cHtml, "<input [^>]*>"))
			{
				string cName = Attribute(objInput.Value, "name");
				// An unchecked checkbox is not posted, as in a browser.
				if (cName != null && (!objInput.Value.Contains("type=\"checkbox\"") || objInput.Value.Contains(" checked")))
				{
					// An input without a value posts an empty string.
					objFields[cName] = Attribute(objInput.Value, "value") ?? "";
				}
			}
			foreach (Match objArea in Regex.Matches(cHtml, "<textarea [^>]*name=\"([^\"]*)\"[^>]*>([^<]*)</textarea>"))
			{
				objFields[objArea.Groups[1].Value] = HttpUtility.HtmlDecode(objArea.Groups[2].Value);
			}
			foreach (Match objSelect in Regex.Matches(cHtml, "<select [^>]*name=\"([^\"]*)\"[^>]*>(.*?)</select>"))
			{
				// A select posts its selected option, or else its first one, as a browser does.
				Match objSelected = Regex.Match(objSelect.Groups[2].Value, "<option value=\"([^\"]*)\" selected");
				Match objFirst = Regex.Match(objSelect.Groups[2].Value, "<option value=\"([^\"]*)\"");
				objFields[objSelect.Groups[1].Value] = HttpUtility.HtmlDecode((objSelected.Success ? objSelected : objFirst).Groups[1].Value);
			}
			return objFields;
		}

		private static string Attribute(string cTag, string cName)
		{
			// The leading space keeps "name" from matching inside "data-name".
			Match objMatch = Regex.Match(cTag, " " + cName + "=\"([^\"]*)\"");
			return objMatch.Success ? HttpUtility.HtmlDecode(objMatch.Groups[1].Value) : null;
		}
	}
}
