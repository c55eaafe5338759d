using System;
using System.IO;
using Mono.Data.Sqlite;

namespace Renleria.Tests
{
	/// A database file made from the shipped schema, with the rows that a test puts in.
	public static class XTestDatabase
	{
		public static string Create(string cDbName = null)
		{
			// A new temp file for each call, unless a path is given.
			cDbName = cDbName ?? Path.Combine(Path.GetTempPath(), "ivr-" + Guid.NewGuid().ToString("N") + ".db");
			// File.Delete does nothing when there is no file. Either way the schema runs on an
			// empty database.
			File.Delete(cDbName);
			// schema.sql from App_Data beside the test binaries, run as one command.
			Execute(cDbName, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "schema.sql")));
			return cDbName;
		}

		public static void Execute(string cDbName, string cSQL)
		{
			// Each call opens and closes its own connection, so nothing stays locked between
			// calls.
			using (SqliteConnection objConnection = new SqliteConnection("Data Source=" + cDbName))
			{
				objConnection.Open();
				using (SqliteCommand objCommand = objConnection.CreateCommand())
				{
					objCommand.CommandText = cSQL;
					objCommand.ExecuteNonQuery();
				}
			}
		}

		/// The user U1 with every right on UID02806B; a customer, items, sales and delivery orders;
		/// the invoice INV1 with three lines (A1, A2, A3) and the invoice INV2 with none.
		public static string CreateInvoice(string cDbName = null)
		{
			// A given path is recreated too, which drops the rows of any earlier test.
			cDbName = Create(cDbName);
			Execute(cDbName, @"
INSERT INTO ZZUSER (LOGON_ID, LOGON_NAME) VALUES ('U1', 'User One');
INSERT INTO ZZRIGHT VALUES ('U1','UID02806B','ACCESS'), ('U1','UID02806B','ADDNEW'), ('U1','UID02806B','UPDATE'), ('U1','UID02806B','DELETE');
INSERT INTO BPNRTBM (BPN_CODE, BPN_NAME01) VALUES ('C001', 'Acme Trading'), ('C002', 'Bolt Works');
INSERT INTO PARTBLM (ITEM_NO, ITEM_NAME01, ITEM_NAME02, UOM_CODE) VALUES ('I001', 'Hex Bolt', 'M8 x 40', 'PCS'), ('I002', 'Washer', 'M8', 'BOX');
INSERT INTO SORHDTM (SO_NO) VALUES ('SO1');
INSERT INTO SORDTLM (SO_DT, SO_NO, ITEM_NO) VALUES ('SOD1', 'SO1', 'I002');
INSERT INTO DORHDTM (DO_NO) VALUES ('DO1');
INSERT INTO DORDTLM (DO_DT, DO_NO) VALUES ('DOD1', 'DO1');
INSERT INTO IVRHDTM (IV_NO, BPN_CODE) VALUES ('INV1', 'C001'), ('INV2', 'C002');
INSERT INTO IVRDTLM (IV_DT, IV_NO, SERIAL_NO, CUS_CODE, SO_DT, SO_NO, ITEM_NO, IV_REQ_QTY, IV_DT_RMKS) VALUES
  ('A1', 'INV1', 1, 'C001', 'SOD1', 'SO1', 'I001', 5, 'first'),
  ('A2', 'INV1', 2, 'C001', 'SOD1', 'SO1', 'I002', 6, 'urgent'),
  ('A3', 'INV1', 3, 'C001', 'SOD1', 'SO1', 'I001', 7, 'last');
");
			return cDbName;
		}
	}
}
