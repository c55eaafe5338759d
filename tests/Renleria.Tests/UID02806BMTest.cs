/*
 * Checks the rules of UID02806BM on an invoice database that XTestDatabase.CreateInvoice makes for
 * each test. Logic opens a writeable StreamContext, keeps it in _Trans for Dispose, and
 * initializes the logic for a logon. Line and CompleteLine build entities, and Verify, AddNew,
 * Update, Delete, Default, Retrieves and Search are run on them. Results are compared as
 * Name:Logistic codes taken from Exceptions, or as IV_DT keys from the Wxf rows that Search fills.
 * Tests that change the data with XTestDatabase.Execute do so before Logic opens its connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.Util;
using Ixlelin.UserPanel;
using Xunit;

namespace Renleria.Tests
{
	/// The rules of UID02806BM on a database made from the schema.
	public class UID02806BMTest : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for each Fact, so this runs once per test and each test
		/// starts from a newly created database.
		/// </summary>
		private string _DbName = XTestDatabase.CreateInvoice();
		/// <summary>
		/// Holds only the connection of the latest Logic call, so Dispose closes just that one; a
		/// test that calls Logic twice closes the first connection itself.
		/// </summary>
		private StreamContext _Trans;

		public void Dispose()
		{
			if (_Trans != null)
			{
				_Trans.Close();
			}
		}

		private UID02806BM Logic(string cLOGON_ID)
		{
			// Trans and ZZLOGON_ID are set before Initialize, and every right, security code and
			// default in these tests is read through this logon.
			_Trans = new StreamContext(_DbName);
			_Trans.Writeable = true;
			UID02806BM objLogic = new UID02806BM();
			objLogic.Trans = _Trans;
			objLogic.ZZLOGON_ID = cLOGON_ID;
			objLogic.Initialize();
			return objLogic;
		}

		private static List<string> Codes(UID02806BE objEntity)
		{
			// Each exception becomes Name:Logistic, for example CUS_CODE:DataMiss, so a whole
			// list, order included, compares in one Assert.Equal.
			return objEntity.Exceptions.Select(e => e.Name + ":" + e.Logistic).ToList();
		}

		private static UID02806BE Line(string cIV_NO, string cSO_DT, decimal nQty)
		{
			UID02806BE objEntity = new UID02806BE();
			objEntity.IV_NO = cIV_NO;
			objEntity.SO_DT = cSO_DT;
			objEntity.IV_REQ_QTY = nQty;
			return objEntity;
		}

		/// A line of INV1 that passes Verify.
		private static UID02806BE CompleteLine()
		{
			// Invoice INV1, order date SOD1, customer C001, order SO1 and item I002 exist in the
			// test data; AddNew expects no exceptions for this line.
			UID02806BE objEntity = Line("INV1", "SOD1", 4);
			objEntity.CUS_CODE = "C001";
			objEntity.SO_NO = "SO1";
			objEntity.ITEM_NO = "I002";
			return objEntity;
		}

		private UID02806BE Retrieve(UID02806BM objLogic, string cEvent, string cIV_NO, string cIV_DT)
		{
			// cEvent (FIRST, LAST, NEXT, PREV or "") goes in UDEF_CODE, and IV_NO with IV_DT gives
			// the position that the move starts from.
			XEventArgs objArgs = new XEventArgs();
			objArgs.UDEF_CODE = cEvent;
			UID02806BE objEntity = new UID02806BE();
			objEntity.IV_NO = cIV_NO;
			objEntity.IV_DT = cIV_DT;
			return objLogic.Retrieves(objArgs, objEntity);
		}

		/// The keys (IV_DT) of the rows that Search finds with cValue in cColumn.
		private static string[] Search(UID02806BM objLogic, string cColumn, string cValue)
		{
			XEventArgs objArgs = new XEventArgs();
			// Top caps the result at 10 rows, more than any of these searches expects; T1 names a
			// qualified column and V1 the value that it must match.
			objArgs.Top = 10;
			objArgs.Data["T1"] = cColumn;
			objArgs.Data["V1"] = cValue;
			return objLogic.Search(objArgs, new UID02806BE()).Wxf.Rows.Select(r => r.getValue("IV_DT")).ToArray();
		}

		[Fact]
		public void VerifyReportsMissingFieldsAndUnknownParents()
		{
			UID02806BM objLogic = Logic("U1");
			// An empty entity gives one DataMiss for each compulsory field, in this order; a line
			// with unknown codes gives a DataNotFd for each parent it names, checked with Contains
			// because other codes may appear too.
			Assert.Equal(new[] { "CUS_CODE:DataMiss", "SO_DT:DataMiss", "SO_NO:DataMiss", "ITEM_NO:DataMiss", "IV_REQ_QTY:DataMiss" },
				Codes(objLogic.Verify(new UID02806BE())));

			UID02806BE objEntity = Line("INV9", "SOD9", 1);
			objEntity.CUS_CODE = "C009";
			objEntity.SO_NO = "SO9";
			objEntity.DO_DT = "DOD9";
			objEntity.ITEM_NO = "I009";
			List<string> objCodes = Codes(objLogic.Verify(objEntity));
			foreach (string cField in new[] { "IV_NO", "CUS_CODE", "SO_DT", "SO_NO", "DO_DT", "ITEM_NO" })
			{
				Assert.Contains(cField + ":DataNotFd", objCodes);
			}
		}

		[Fact]
		public void AddNewGivesTheLineItsKeyAndSerialAndFillsItsParents()
		{
			UID02806BM objLogic = Logic("U1");
			UID02806BE objEntity = CompleteLine();
			UID02806BE objResult = objLogic.AddNew(objEntity);
			Assert.Empty(objResult.Exceptions);
			// SERIAL_NO 4, then 5 on the second AddNew in the same transaction: the first, still
			// uncommitted line is already counted.
			Assert.Equal(4, objResult.SERIAL_NO);
			// 16 is the width that ZZHDKeyLib.getSerial pads PREFIX_CODE and its counter to.
			Assert.Equal(16, objResult.IV_DT.Length);
			Assert.Equal("Acme Trading", objResult.BPN_NAME01);
			Assert.Equal("Washer", objResult.ITEM_NAME01);
			Assert.Equal("BOX", objResult.UOM_CODE);

			string cFirst = objResult.IV_DT;
			objResult = objLogic.AddNew(objEntity);
			Assert.Equal(5, objResult.SERIAL_NO);
			Assert.NotEqual(cFirst, objResult.IV_DT);
			// The commit comes before the lookup, and an empty event with an empty IV_NO still
			// returns INV1 for the key alone.
			_Trans.Commit();
			Assert.Equal("INV1", Retrieve(objLogic, "", "", cFirst).IV_NO);
		}

		[Fact]
		public void AddNewAndUpdateStoreTheCustomer()
		{
			// A1's customer is blanked first, so A1 can only appear in the C001 search below if
			// Update stored the customer again.
			XTestDatabase.Execute(_DbName, "UPDATE IVRDTLM SET CUS_CODE = '' WHERE IV_DT = 'A1';");
			UID02806BM objLogic = Logic("U1");
			UID02806BE objEntity = CompleteLine();
			string cNew = objLogic.AddNew(objEntity).IV_DT;
			objEntity.IV_DT = "A1";
			Assert.Empty(objLogic.Update(objEntity).Exceptions);
			_Trans.Commit();
			Assert.Equal(new[] { "A1", "A2", "A3", cNew }, Search(objLogic, "IVRDTLM.CUS_CODE", "C001"));
		}

		[Fact]
		public void UpdateAndDeleteOfAMissingLineAreNotFound()
		{
			UID02806BM objLogic = Logic("U1");
			UID02806BE objEntity = CompleteLine();
			objEntity.IV_DT = "NONE";
			Assert.Equal(new[] { "IV_DT:DataNotFd" }, Codes(objLogic.Update(objEntity)));
			// The same entity still carries Update's exception, so the list is cleared before
			// Delete is checked.
			objEntity.Exceptions.Clear();
			Assert.Equal(new[] { "IV_DT:DataNotFd" }, Codes(objLogic.Delete(objEntity)));
		}

		[Fact]
		public void RetrievesStopsAtTheEnds()
		{
			UID02806BM objLogic = Logic("U1");
			// A3 is INV1's last line and A1 its first; INV2 has no line, so FIRST returns
			// DataBlank and LAST with no key returns A3.
			Assert.Equal(new[] { "IV_DT:DataEOF" }, Codes(Retrieve(objLogic, "NEXT", "INV1", "A3")));
			Assert.Equal(new[] { "IV_DT:DataBOF" }, Codes(Retrieve(objLogic, "PREV", "INV1", "A1")));
			Assert.Equal(new[] { "IV_DT:DataBlank" }, Codes(Retrieve(objLogic, "FIRST", "INV2", "")));
			Assert.Equal("A3", Retrieve(objLogic, "LAST", "INV1", "").IV_DT);
		}

		[Fact]
		public void LookupWithoutAMatchLeavesTheLineUnverified()
		{
			XEventArgs objArgs = new XEventArgs();
			objArgs.UDEF_CODE = "LOOKUP";
			objArgs.Data["LOOKUP_DATA"] = "nowhere";
			// A list of columns that starts with ';' and has no match: no exception is raised and
			// the line is not marked Verified.
			objArgs.Data["LOOKUP_COLUMN_NAME"] = ";IVRDTLM.IV_NO;IVRDTLM.ITEM_NO;IVRDTLM.IV_DT_RMKS";
			UID02806BE objResult = Logic("U1").Retrieves(objArgs, new UID02806BE());
			Assert.Empty(objResult.Exceptions);
			Assert.NotEqual("Verified", objResult.DATA_STATUS_CODE);
		}

		[Fact]
		public void UsersWithoutARightAreRefused()
		{
			// U2 gets only the UPDATE right, so access, add and delete are refused; objOther is
			// kept apart so that Delete's exception does not reach Update.
			XTestDatabase.Execute(_DbName, "INSERT INTO ZZUSER (LOGON_ID) VALUES ('U2'); INSERT INTO ZZRIGHT VALUES ('U2','UID02806B','UPDATE');");
			UID02806BM objLogic = Logic("U2");
			UID02806BE objEntity = Line("INV1", "SOD1", 1);
			objEntity.IV_DT = "A1";
			UID02806BE objOther = Line("INV1", "SOD1", 1);
			objOther.IV_DT = "A1";
			Assert.Equal(new[] { "UID02806B:NotAccessRight" }, Codes(objLogic.Retrieves(new XEventArgs(), new UID02806BE())));
			Assert.Equal(new[] { "UID02806B:NotAccessRight" }, Codes(objLogic.Search(new XEventArgs(), new UID02806BE())));
			Assert.Equal(new[] { "UID02806B:NotAddnewRight" }, Codes(objLogic.AddNew(Line("INV1", "SOD1", 1))));
			Assert.Equal(new[] { "UID02806B:NotDeleteRight" }, Codes(objLogic.Delete(objEntity)));
			// The connection is closed before ZZRIGHT changes, and the next Logic opens a new one
			// that reads U2 without the UPDATE right.
			_Trans.Close();
			XTestDatabase.Execute(_DbName, "DELETE FROM ZZRIGHT WHERE LOGON_ID = 'U2';");
			Assert.Equal(new[] { "UID02806B:NotUpdateRight" }, Codes(Logic("U2").Update(objOther)));
		}

		[Fact]
		public void ASecurityCodeHidesTheRowsOfAnotherCode()
		{
			// U1 holds NORTH and only A1 is SOUTH, so FIRST lands on A2 and deleting A1 reports
			// DataNotFd; the ZZLIVEBLOCK row LB1 for U1 is set on the logic before Search.
			XTestDatabase.Execute(_DbName, "UPDATE ZZUSER SET SECURITY_CODE1 = 'NORTH' WHERE LOGON_ID = 'U1';"
				+ " UPDATE IVRDTLM SET ZSECURITY_CODE1 = 'SOUTH' WHERE IV_DT = 'A1';"
				+ " UPDATE IVRDTLM SET ZSECURITY_CODE1 = 'NORTH' WHERE IV_DT <> 'A1'; INSERT INTO ZZLIVEBLOCK VALUES ('LB1', 'U1', 'EN');");
			UID02806BM objLogic = Logic("U1");
			Assert.Equal("A2", Retrieve(objLogic, "FIRST", "INV1", "").IV_DT);
			UID02806BE objEntity = Line("INV1", "", 0);
			objEntity.IV_DT = "A1";
			Assert.Equal(new[] { "IV_DT:DataNotFd" }, Codes(objLogic.Delete(objEntity)));
			objLogic.ZZLiveBlock = "LB1";
			Assert.Equal(new[] { "A2", "A3" }, Search(objLogic, "IVRDTLM.IV_NO", "INV1"));
		}

		[Fact]
		public void DefaultKeepsWhatIsTypedAndFillsFromTheParents()
		{
			// Remarks and quantity have defaults: the typed quantity 9 is kept, the remark is
			// filled, and customer, order, item and DO_NO come from SOD1 and DOD1.
			XTestDatabase.Execute(_DbName, "INSERT INTO ZZDEFAULT VALUES ('UID02806B', 'IV_DT_RMKS', 'by default'), ('UID02806B', 'IV_REQ_QTY', '1');");
			UID02806BE objEntity = Line("INV1", "SOD1", 9);
			objEntity.DO_DT = "DOD1";
			UID02806BE objResult = Logic("U1").Default(objEntity);
			Assert.Equal(9, objResult.IV_REQ_QTY);
			Assert.Equal("by default", objResult.IV_DT_RMKS);
			Assert.Equal("C001", objResult.CUS_CODE);
			Assert.Equal("SO1", objResult.SO_NO);
			Assert.Equal("I002", objResult.ITEM_NO);
			Assert.Equal("DO1", objResult.DO_NO);
		}

		[Fact]
		public void SearchReturnsTheRowsThatMatchItsFilter()
		{
			XEventArgs objArgs = new XEventArgs();
			objArgs.Top = 10;
			objArgs.Data["T1"] = "IVRDTLM.ITEM_NO";
			objArgs.Data["V1"] = "I001";
			Wxf objWxf = Logic("U1").Search(objArgs, new UID02806BE()).Wxf;
			Assert.Equal(new[] { "A1", "A3" }, objWxf.Rows.Select(r => r.getValue("IV_DT")).ToArray());
			Assert.Equal("Hex Bolt", objWxf.Rows[0].getValue("ITEM_NAME01"));
			// PK_DATA holds Base64 name=value pairs, and Spliter decodes them; the second row's
			// pair reads IV_DT=A3.
			Spliter objSpliter = new Spliter(objWxf.Rows[1].getValue("PK_DATA"));
			objSpliter.DecodeBase64 = true;
			objSpliter.Split();
			Assert.Equal("A3", objSpliter["IV_DT"]);
		}
	}
}
