/*
 * Renders a button that toggles a hidden list of up to 200 distinct values read from the table and
 * column named in ACTIVE_FIELD. Each entry calls the page script ZZPick, which fills the field,
 * hides the list and runs the field's onblur handler.
 */
using System;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// The browse button beside a field: it lists the values of ACTIVE_FIELD (TABLE.COLUMN);
	/// picking one fills the field and runs its blur events.
	/// </summary>
	public class WebBrowser
	{
		private string _UGET_CODE = "";
		private string _Data_Viewer = "";
		private string _ACTIVE_FIELD = "";

		public string UGET_CODE
		{
			get { return _UGET_CODE; }
			set { _UGET_CODE = value; }
		}

		public string Data_Viewer
		{
			get { return _Data_Viewer; }
			set { _Data_Viewer = value; }
		}

		public string ACTIVE_FIELD
		{
			get { return _ACTIVE_FIELD; }
			set { _ACTIVE_FIELD = value; }
		}

		public void Render(HtmlTextWriter objTextWriter, string cFieldName, StreamContext objTrans)
		{
			// ACTIVE_FIELD must hold a dot, since objField[1] is read as the column. For example,
			// "IVRDTLM.IV_NO" gives the table IVRDTLM and the column IV_NO.
			string[] objField = ACTIVE_FIELD.Split('.');
			// The list's id is the field name plus "_Brw", which is the id that ZZPick hides after
			// a pick.
			string cList = AComponent.Html(cFieldName + "_Brw");
			// Cancelling mousedown keeps focus in the field, so pressing the button does not fire
			// the field's blur.
			objTextWriter.Write("<button type=\"button\" class=\"browse\" onmousedown=\"event.preventDefault()\" onclick=\"ZZBrowse('" + cList + "')\">&hellip;</button>");
			objTextWriter.Write("<div id=\"" + cList + "\" class=\"browse-list\" style=\"display:none\">");
			foreach (VContexts objRow in VContexts.Load(objTrans, "SELECT DISTINCT " + objField[1] + " AS VALUE FROM " + objField[0] + " ORDER BY 1 LIMIT 200"))
			{
				string cValue = objRow.getValue("VALUE");
				// The values are JavaScript-escaped for the string literals, then the whole
				// handler is HTML-encoded for the attribute.
				objTextWriter.Write("<a href=\"#\" onclick=\"" + AComponent.Html("ZZPick('" + HttpUtility.JavaScriptStringEncode(cFieldName) + "','"
					+ HttpUtility.JavaScriptStringEncode(cValue) + "');return false;") + "\">" + AComponent.Html(cValue) + "</a>");
			}
			objTextWriter.Write("</div>");
		}
	}
}
