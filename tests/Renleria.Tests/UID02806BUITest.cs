/*
 * Drives the UID02806B screen through XPageHandler with XTestBrowser, on an invoice database
 * created under the name that ZZGeneral.DbName reads from appSettings, so the handler and the test
 * open the same file. The constructor adds live block LB1 for U1 and a line B1 of invoice INV2.
 * Open makes the first request as the parent tab UID02806A would, with a ZZPanels value that sets
 * XIV_NO to INV1. Each Post then sends back the rendered fields with an event and a view status,
 * and the assertions read the rendered inputs, the grid's PICKUP keys and the listed exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixlelin.Framework.Util;
using Mono.Data.Sqlite;
using Xunit;

namespace Renleria.Tests
{
	/// The jobs of the screen, through the web handler.
	public class UID02806BUITest
	{
		/// <summary>
		/// XTestBrowser.DbName is the appSetting that ZZGeneral.DbName reads, so this name and the
		/// handler's database are the same.
		/// </summary>
		private string _DbName = XTestDatabase.CreateInvoice(XTestBrowser.DbName);

		public UID02806BUITest()
		{
			// B1 belongs to INV2, so it must never appear in the grid of INV1's lines, which these
			// tests expect to be A1, A2 and A3.
			XTestDatabase.Execute(_DbName, "INSERT INTO ZZLIVEBLOCK VALUES ('LB1', 'U1', 'EN');"
				+ " INSERT INTO IVRDTLM (IV_DT, IV_NO, SERIAL_NO, CUS_CODE, SO_DT, SO_NO, ITEM_NO, IV_REQ_QTY) VALUES ('B1', 'INV2', 1, 'C002', 'SOD1', 'SO1', 'I002', 1);");
		}

		/// The page as UID02806A's tab opens it for the invoice INV1.
		private XTestBrowser Open(string cZZLiveBlock = "LB1")
		{
			// ZZPanels holds one pair as WebPanels encodes it: the Base64 of
			// "UID02806A.XIV_NO=INV1", that is, tab.key=value.
			return new XTestBrowser().Open("UID02806B.aspx", new Dictionary<string, string> {
				{ "ZZLiveBlock", cZZLiveBlock }, { "ZZPanels", ZZGeneral.Base64Encoder("UID02806A.XIV_NO=INV1") } });
		}

		/// The tab as it is activated with these panel values (ACTIVETAB).
		private static XTestBrowser ActiveTab(string cZZPanels)
		{
			// A new browser carries no fields from an earlier page, so the restored lookup and
			// grid can only come from cZZPanels.
			return new XTestBrowser().Open("UID02806B.aspx", new Dictionary<string, string> {
				{ "ZZLiveBlock", "LB1" }, { "ZZEventArgs", "ACTIVETAB" }, { "ZZEventStatus", "VIEW" }, { "ZZPanels", cZZPanels } });
		}

		private static Dictionary<string, string> Typed(params string[] objPairs)
		{
			Dictionary<string, string> objTyped = new Dictionary<string, string>();
			// Names and values alternate: Typed("A", "1", "B", "2") gives A=1 and B=2; an odd
			// count runs past the end of the array on the last name.
			for (int I = 0; I < objPairs.Length; I += 2)
			{
				objTyped[objPairs[I]] = objPairs[I + 1];
			}
			return objTyped;
		}

		[Fact]
		public void OpenShowsTheFirstLineCaptionsToolbarAndGrid()
		{
			// With no event, the page shows INV1's first line A1 in VIEW: a NEW button, no SAVE,
			// and a star after the compulsory quantity's label.
			XTestBrowser objPage = Open();
			Assert.Equal("A1", objPage["Txt_IVRDTLM_IV_DT"]);
			Assert.Equal("I001", objPage["Txt_IVRDTLM_ITEM_NO"]);
			Assert.Equal("Acme Trading", objPage["Txt_VARIABLE_BPN_NAME01"]);
			Assert.Contains(">Quantity</label><span class=\"compulsory\">*</span>", objPage.Html);
			Assert.Contains("name=\"BTN_NEW\"", objPage.Html);
			Assert.DoesNotContain("name=\"BTN_SAVE\"", objPage.Html);
			Assert.Equal(new[] { "A1", "A2", "A3" }, objPage.GridKeys());
		}

		[Fact]
		public void NavigationMovesBetweenLines()
		{
			XTestBrowser objPage = Open();
			// Each Post starts from the line that the previous page showed: LAST gives A3, PREV
			// A2, FIRST A1, then NEXT A2.
			Assert.Equal("A3", objPage.Post("LAST", "VIEW")["Txt_IVRDTLM_IV_DT"]);
			Assert.Equal("A2", objPage.Post("PREV", "VIEW")["Txt_IVRDTLM_IV_DT"]);
			Assert.Equal("A1", objPage.Post("FIRST", "VIEW")["Txt_IVRDTLM_IV_DT"]);
			Assert.Equal("A2", objPage.Post("NEXT", "VIEW")["Txt_IVRDTLM_IV_DT"]);
		}

		[Fact]
		public void LookupShowsTheFirstMatchAndFiltersTheGridAndActiveTabRestoresIt()
		{
			// Only A2 matches "urgent"; the page's ZZPanels then carries the lookup, so an
			// ACTIVETAB request made with that value alone restores the text and the filtered
			// grid.
			XTestBrowser objPage = Open().Post("LOOKUP", "VIEW", null, Typed("Txt_Quick_Lookup", "urgent"));
			Assert.Equal("A2", objPage["Txt_IVRDTLM_IV_DT"]);
			Assert.Equal(new[] { "A2" }, objPage.GridKeys());

			XTestBrowser objTab = ActiveTab(objPage["ZZPanels"]);
			Assert.Equal("urgent", objTab["Txt_Quick_Lookup"]);
			Assert.Equal(new[] { "A2" }, objTab.GridKeys());

			// Opened as UID02806A's tab, the lookup has no column: it searches the key, and back on the tab that column is restored.
			objPage = ActiveTab(ZZGeneral.Base64Encoder("UID02806A.XIV_NO=INV1"));
			Assert.Equal("A3", objPage.Post("LOOKUP", "VIEW", null, Typed("Txt_Quick_Lookup", "A3"))["Txt_IVRDTLM_IV_DT"]);
			objTab = ActiveTab(objPage["ZZPanels"]);
			Assert.Equal("IV_DT", objTab["Txt_Quick_Field"]);
			Assert.Equal(new[] { "A3" }, objTab.GridKeys());
		}

		[Fact]
		public void PickupShowsTheLineOfTheRowClicked()
		{
			XTestBrowser objPage = Open();
			// GridRow returns the Base64 PK_DATA that a click on A3's row posts, and Post sends it
			// as ZZEventOpts.
			Assert.Equal("A3", objPage.Post("PICKUP", "VIEW", objPage.GridRow("A3"))["Txt_IVRDTLM_IV_DT"]);
			Assert.Contains("<tr class=\"current\"", objPage.Html);
		}

		[Fact]
		public void NewStartsFromAnEmptyLineFillsFromTheParentsAndSaveAddsTheLine()
		{
			// The 1.5 default price appears on the new line beside INV1 and its customer C001; the
			// other fields are blank and the quantity is 0.
			XTestDatabase.Execute(_DbName, "INSERT INTO ZZDEFAULT VALUES ('UID02806B', 'IV_UNIT_PRICE', '1.5');");
			XTestBrowser objPage = Open().Post("DEFAULT", "ADDNEW");
			Assert.Equal("ADDNEW", objPage["ZZVIEW_STATUS_CODE"]);
			Assert.Contains("name=\"BTN_SAVE\"", objPage.Html);
			Assert.Equal(new[] { "", "INV1", "C001", "", "", "0", "1.5", "" }, new[] { "IV_DT", "IV_NO", "CUS_CODE", "SO_DT", "ITEM_NO", "IV_REQ_QTY",
				"IV_UNIT_PRICE", "IV_DT_RMKS" }.Select(c => objPage["Txt_IVRDTLM_" + c]));
			// A second DEFAULT with SO_DT typed fills customer, order and item from SOD1 while the
			// page stays in ADDNEW.
			objPage.Post("DEFAULT", "ADDNEW", null, Typed("Txt_IVRDTLM_SO_DT", "SOD1"));
			Assert.Equal("C001", objPage["Txt_IVRDTLM_CUS_CODE"]);
			Assert.Equal("SO1", objPage["Txt_IVRDTLM_SO_NO"]);
			Assert.Equal("I002", objPage["Txt_IVRDTLM_ITEM_NO"]);

			// SAVE with status VIEW adds the line: its serial is 4, after A1 to A3, and its key
			// comes last in the grid.
			objPage.Post("SAVE", "VIEW", null, Typed("Txt_IVRDTLM_IV_REQ_QTY", "12.5", "Txt_IVRDTLM_IV_DT_RMKS", "added"));
			Assert.Equal("VIEW", objPage["ZZVIEW_STATUS_CODE"]);
			Assert.Equal("4", objPage["Txt_IVRDTLM_SERIAL_NO"]);
			string cIV_DT = objPage["Txt_IVRDTLM_IV_DT"];
			Assert.Equal(new[] { "A1", "A2", "A3", cIV_DT }, objPage.GridKeys());
			// The last <tr> is the new line's row, and its cells follow the grid's column order.
			string cRow = objPage.Html.Substring(objPage.Html.LastIndexOf("<tr"));
			Assert.Contains("<td>" + cIV_DT + "</td><td>4</td><td>C001</td>", cRow);
			Assert.Contains("<td>I002</td><td>Washer</td><td>M8</td><td>12.5</td>", cRow);
		}

		[Fact]
		public void TheGridKeepsToTheUsersSecurityCodes()
		{
			// U1 holds S1, and A2 is the only line without S1, so the grid hides only A2.
			XTestDatabase.Execute(_DbName, "UPDATE ZZUSER SET SECURITY_CODE1 = 'S1' WHERE LOGON_ID = 'U1'; UPDATE IVRDTLM SET ZSECURITY_CODE1 = 'S1' WHERE IV_DT <> 'A2';");
			Assert.Equal(new[] { "A1", "A3" }, Open().GridKeys());
		}

		[Fact]
		public void EditThenSaveChangesTheLine()
		{
			XTestBrowser objPage = Open().Post("EDIT", "UPDATE");
			Assert.Equal("UPDATE", objPage["ZZVIEW_STATUS_CODE"]);
			objPage.Post("SAVE", "VIEW", null, Typed("Txt_IVRDTLM_IV_DT_RMKS", "changed", "Txt_IVRDTLM_IV_DELY_DATE", "2026-12-24"));
			Assert.Equal("VIEW", objPage["ZZVIEW_STATUS_CODE"]);
			objPage = Open();
			Assert.Equal("changed", objPage["Txt_IVRDTLM_IV_DT_RMKS"]);
			Assert.Equal("2026-12-24", objPage["Txt_IVRDTLM_IV_DELY_DATE"]);

			// While another connection holds the database for writing, Save fails: it says so and stays in UPDATE.
			objPage.Post("EDIT", "UPDATE");
			using (SqliteConnection objOther = new SqliteConnection("Data Source=" + _DbName))
			{
				objOther.Open();
				// BEGIN IMMEDIATE takes SQLite's write lock on a second connection; disposing it
				// ends the lock before the last Open reads the remark.
				new SqliteCommand("BEGIN IMMEDIATE", objOther).ExecuteNonQuery();
				objPage.Post("SAVE", "VIEW", null, Typed("Txt_IVRDTLM_IV_DT_RMKS", "locked"));
			}
			Assert.Contains("data-field=\"UID02806B\" data-code=\"SystemError\"", objPage.Html);
			Assert.Equal("UPDATE", objPage["ZZVIEW_STATUS_CODE"]);
			Assert.Equal("changed", Open()["Txt_IVRDTLM_IV_DT_RMKS"]);
		}

		[Fact]
		public void DeleteRemovesTheLineAndShowsTheNext()
		{
			// Deleting A1, the first line shown, leaves A2 on screen and A2 and A3 in the grid.
			XTestBrowser objPage = Open().Post("DELETE", "VIEW");
			Assert.Equal("A2", objPage["Txt_IVRDTLM_IV_DT"]);
			Assert.Equal(new[] { "A2", "A3" }, objPage.GridKeys());
		}

		[Fact]
		public void CancelReturnsToView()
		{
			// CANCEL after EDIT returns to VIEW, and the EDIT button is rendered again.
			XTestBrowser objPage = Open().Post("NEXT", "VIEW").Post("EDIT", "UPDATE").Post("CANCEL", "VIEW");
			Assert.Equal("VIEW", objPage["ZZVIEW_STATUS_CODE"]);
			Assert.Contains("name=\"BTN_EDIT\"", objPage.Html);
		}

		[Fact]
		public void AnUndefinedEventKeepsTheLine()
		{
			// PRINT is not an event the screen handles: the line stays on A2 and no exception <li>
			// is rendered.
			XTestBrowser objPage = Open().Post("NEXT", "VIEW").Post("PRINT", "VIEW", "opts");
			Assert.Equal("A2", objPage["Txt_IVRDTLM_IV_DT"]);
			Assert.Empty(System.Text.RegularExpressions.Regex.Matches(objPage.Html, "<li data-field"));
		}

		[Fact]
		public void SaveWithAnEmptyCompulsoryFieldShowsItsExceptionAndStaysInAddNew()
		{
			// Emptying the compulsory quantity on SAVE shows its DataMiss with the caption and
			// keeps the status at ADDNEW.
			XTestBrowser objPage = Open().Post("DEFAULT", "ADDNEW").Post("SAVE", "VIEW", null, Typed("Txt_IVRDTLM_IV_REQ_QTY", ""));
			Assert.Contains("<li data-field=\"IV_REQ_QTY\" data-code=\"DataMiss\">Quantity: is required </li>", objPage.Html);
			Assert.Equal("ADDNEW", objPage["ZZVIEW_STATUS_CODE"]);
		}

		[Fact]
		public void AnUnknownLiveBlockIsRefused()
		{
			// NOBODY has no ZZLIVEBLOCK row, so access is refused and no line is shown.
			XTestBrowser objPage = Open("NOBODY");
			Assert.Contains("data-code=\"NotAccessRight\"", objPage.Html);
			Assert.Equal("", objPage["Txt_IVRDTLM_IV_DT"]);
		}
	}
}
