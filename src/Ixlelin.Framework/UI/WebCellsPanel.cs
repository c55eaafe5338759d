/*
 * Builds and shows a paged grid from a query stored in ZZUSQL. Callers register WHERE clauses,
 * which are queued as actions. Process then loads the query, applies the queued clauses in the
 * order they were added, runs it, and fills Wxf with one row per record, each row carrying a
 * PK_DATA key. Render draws only the current page and writes the page number back into VIEW_STATUS
 * and a hidden input, so the next post keeps it. OnInit reads that posted page.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// The grid: the rows of the query USQL_CODE (ZZSQLStatement) with the clauses added to it, PageSize rows
	/// a page. VIEW_STATUS holds its PAGE; Pointer_Value marks the current row. In the view statuses of
	/// STATUS_CODE a click on a row posts PICKUP with the row's PK_DATA in ZZEventOpts.
	/// </summary>
	public class WebCellsPanel
	{
		private string _ZZMUKI_EDITION = "";
		private string _Name = "";
		private string _UID_CODE = "";
		private string _USQL_CODE = "";
		private string _STATUS_CODE = "";
		private bool _IsRender = true;
		private string _DbName = "";
		private string _ZZLiveBlock = "";
		private int _PageSize = 15;
		private bool _WxfLook_Up = false;
		private VContexts _VIEW_STATUS = new VContexts();
		private StreamContext _Trans;
		private string _VIEW_STATUS_CODE = "";
		private string _VIEW_STAGEU_CODE = "";
		private string _ZZEventArgs = "";
		private string _Pointer_Value = "";
		/// <summary>
		/// Clauses are queued as actions because the ZZQLite they apply to is only created inside
		/// Process.
		/// </summary>
		private List<Action<ZZQLite>> _Clauses = new List<Action<ZZQLite>>();
		private Wxf _Wxf = new Wxf();

		public string ZZMUKI_EDITION
		{
			get { return _ZZMUKI_EDITION; }
			set { _ZZMUKI_EDITION = value; }
		}

		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		public string UID_CODE
		{
			get { return _UID_CODE; }
			set { _UID_CODE = value; }
		}

		public string USQL_CODE
		{
			get { return _USQL_CODE; }
			set { _USQL_CODE = value; }
		}

		public string STATUS_CODE
		{
			get { return _STATUS_CODE; }
			set { _STATUS_CODE = value; }
		}

		public bool IsRender
		{
			get { return _IsRender; }
			set { _IsRender = value; }
		}

		public string DbName
		{
			get { return _DbName; }
			set { _DbName = value; }
		}

		/// The live block of the request: the grid keeps to that user's rows (ZZSQLStatement).
		public string ZZLiveBlock
		{
			get { return _ZZLiveBlock; }
			set { _ZZLiveBlock = value; }
		}

		public int PageSize
		{
			get { return _PageSize; }
			set { _PageSize = value; }
		}

		public bool WxfLook_Up
		{
			get { return _WxfLook_Up; }
			set { _WxfLook_Up = value; }
		}

		public VContexts VIEW_STATUS
		{
			get { return _VIEW_STATUS; }
			set { _VIEW_STATUS = value; }
		}

		public StreamContext Trans
		{
			get { return _Trans; }
			set { _Trans = value; }
		}

		public string VIEW_STATUS_CODE
		{
			get { return _VIEW_STATUS_CODE; }
			set { _VIEW_STATUS_CODE = value; }
		}

		public string VIEW_STAGEU_CODE
		{
			get { return _VIEW_STAGEU_CODE; }
			set { _VIEW_STAGEU_CODE = value; }
		}

		public string ZZEventArgs
		{
			get { return _ZZEventArgs; }
			set { _ZZEventArgs = value; }
		}

		public string Pointer_Value
		{
			get { return _Pointer_Value; }
			set { _Pointer_Value = value; }
		}

		public Wxf Wxf
		{
			get { return _Wxf; }
		}

		/// The page posted in Name_PAGE, if any.
		public void OnInit(HttpContext objHttpContext)
		{
			string cPage = ZZGeneral.XPosted(objHttpContext, Name + "_PAGE");
			// When no page was posted, the previous PAGE in VIEW_STATUS stays as it is.
			if (cPage != null)
			{
				_VIEW_STATUS["PAGE"] = cPage;
			}
		}

		public void AddSimpleWhereClause(string cTableName, string cColumnName, string cValue)
		{
			_Clauses.Add(oZZQLite => oZZQLite.AddSimpleWhereClause(cTableName, cColumnName, cValue));
		}

		public void AddXWhereClause(string cKind, string cColumns, string cText)
		{
			_Clauses.Add(oZZQLite => oZZQLite.AddXWhereClause(cKind, cColumns, cText));
		}

		public void Process()
		{
			ZZSQLStatement objSQLStatement = new ZZSQLStatement();
			objSQLStatement.Trans = _Trans;
			objSQLStatement.UID_CODE = _UID_CODE;
			objSQLStatement.ZZLiveBlock = _ZZLiveBlock;
			// This throws a LogisticException when USQL_CODE has no ZZUSQL row. With a live block
			// set, it also limits the rows to that user.
			objSQLStatement.Process(_USQL_CODE);
			ZZQLite oZZQLite = objSQLStatement.oZZQLite;
			foreach (Action<ZZQLite> objClause in _Clauses)
			{
				objClause(oZZQLite);
			}
			// Make runs after the queued clauses, so all of them end up joined by AND in the
			// WHERE.
			oZZQLite.Make();
			List<bool> objKeys = new List<bool>();
			ZZCOLUMN objZZCOLUMN = new ZZCOLUMN();
			objZZCOLUMN.Trans = _Trans;
			// A fresh Wxf is created so that calling Process again replaces the rows instead of
			// adding to them.
			_Wxf = new Wxf();
			_Wxf.XDeclareStart();
			foreach (AttributeMapping objAttributeMapping in oZZQLite.AttributeMappings)
			{
				_Wxf.XDeclare(objAttributeMapping);
				objZZCOLUMN.getDefault(objAttributeMapping.TableName, objAttributeMapping.ColumnName);
				objKeys.Add(objZZCOLUMN.PK_COLUMN_BIT);
			}
			_Wxf.XDeclareFinal();
			QueryRows objQueryRows = new QueryRows(_Trans);
			objQueryRows.CommandText = oZZQLite.SQLStatement;
			objQueryRows.Open();
			while (!objQueryRows.EOF)
			{
				List<string> objPK_DATA = new List<string>();
				_Wxf.AddNew();
				for (int I = 0; I < oZZQLite.AttributeMappings.Count; I++)
				{
					AttributeMapping objAttributeMapping = oZZQLite.AttributeMappings[I];
					// The value is read by position I, which works because Make writes the columns
					// in AttributeMappings order.
					_Wxf[objAttributeMapping.Name] = objQueryRows[I];
					if (objKeys[I])
					{
						// Each key column becomes Base64 of "COLUMN=value". For example, with keys
						// IV_NO=7 and LINE=2, PK_DATA is Base64("IV_NO=7")|Base64("LINE=2").
						objPK_DATA.Add(ZZGeneral.Base64Encoder(objAttributeMapping.ColumnName + "=" + objQueryRows[I]));
					}
				}
				_Wxf.PK_DATA = string.Join("|", objPK_DATA);
				_Wxf.Update();
				objQueryRows.MoveNext();
			}
			objQueryRows.Close();
		}

		public void Render(HtmlTextWriter objTextWriter, ZZCaptions objCaptions)
		{
			// This is a ceiling division, and PageSize must be above zero. With 31 rows and 15 per
			// page, (31+14)/15 gives 3 pages; with no rows it still gives 1 page.
			int nPages = Math.Max(1, (_Wxf.Rows.Count + _PageSize - 1) / _PageSize);
			// The page is clamped between 1 and nPages. For example, a posted PAGE 5 with 3 pages
			// shows page 3.
			int nPage = Math.Min(Math.Max(1, _VIEW_STATUS.getInteger("PAGE")), nPages);
			// The clamped page is stored back in VIEW_STATUS.
			_VIEW_STATUS["PAGE"] = nPage.ToString();
			bool bActive = XStatus.Allows(_STATUS_CODE, _VIEW_STATUS_CODE);
			objTextWriter.Write("<div class=\"grid\">" + AComponent.Hidden(Name + "_PAGE", nPage.ToString()) + "<table class=\"grid\" id=\"" + AComponent.Html(Name) + "\"><tr>");
			foreach (AttributeMapping objAttributeMapping in _Wxf.Columns)
			{
				objTextWriter.Write("<th>" + AComponent.Html(objCaptions.Caption(_UID_CODE, "lbl_" + objAttributeMapping.Name)) + "</th>");
			}
			objTextWriter.Write("</tr>");
			// Page 2 with 15 per page shows rows 15 through 29, or up to the last row if there are
			// fewer.
			for (int I = (nPage - 1) * _PageSize; I < Math.Min(nPage * _PageSize, _Wxf.Rows.Count); I++)
			{
				VContexts objRow = _Wxf.Rows[I];
				// The row whose PK_DATA equals Pointer_Value is marked current. A click posts
				// PICKUP in VIEW status with the row's PK_DATA as the options.
				objTextWriter.Write("<tr" + (objRow.getValue("PK_DATA") == _Pointer_Value ? " class=\"current\"" : "")
					+ (bActive ? " onclick=\"ZZPost('PICKUP','VIEW','" + AComponent.Html(HttpUtility.JavaScriptStringEncode(objRow.getValue("PK_DATA"))) + "')\"" : "") + ">");
				foreach (AttributeMapping objAttributeMapping in _Wxf.Columns)
				{
					objTextWriter.Write("<td>" + AComponent.Html(objRow.getValue(objAttributeMapping.Name)) + "</td>");
				}
				objTextWriter.Write("</tr>");
			}
			objTextWriter.Write("</table>");
			// Page buttons appear only when rows can be picked and there is more than one page.
			// Each button sets Name_PAGE through ZZPage and reposts.
			if (bActive && nPages > 1)
			{
				objTextWriter.Write("<div class=\"pager\">");
				for (int P = 1; P <= nPages; P++)
				{
					objTextWriter.Write(P == nPage ? "<b>" + P + "</b>" : "<button type=\"button\" onclick=\"ZZPage('" + AComponent.Html(Name) + "'," + P + ")\">" + P + "</button>");
				}
				objTextWriter.Write("</div>");
			}
			objTextWriter.Write("</div>");
		}
	}
}
