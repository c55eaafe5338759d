using System;
using Dot.StreamObject;

namespace Ixlelin.Framework.Util
{
	/// <summary>
	/// The keys of a new detail line: LAST_NO, the next SERIAL_NO among the table's rows with the link value,
	/// and DT_NO, a new key: PREFIX_CODE and a number counted in ZZKEYNO, at most 16 characters.
	/// </summary>
	public class ZZHDKeyLib
	{
		private StreamContext _Trans;
		private string _LNK_COLUMN_NAME = "";
		private string _LNK_COLUMN_VALUE = "";
		private string _PREFIX_CODE = "";
		private int _LAST_NO = 0;
		private string _DT_NO = "";

		public StreamContext Trans
		{
			get { return _Trans; }
			set { _Trans = value; }
		}

		public void LNK_COLUMN(string cColumnName, string cValue)
		{
			_LNK_COLUMN_NAME = cColumnName;
			_LNK_COLUMN_VALUE = cValue;
		}

		public string LNK_COLUMN_VALUE
		{
			get { return _LNK_COLUMN_VALUE; }
			set { _LNK_COLUMN_VALUE = value; }
		}

		public string PREFIX_CODE
		{
			get { return _PREFIX_CODE; }
			set { _PREFIX_CODE = value; }
		}

		public int LAST_NO
		{
			get { return _LAST_NO; }
		}

		public string DT_NO
		{
			get { return _DT_NO; }
		}

		public void getSerial(string cTableName)
		{
			_LAST_NO = VContexts.Load(_Trans, "SELECT IFNULL(MAX(SERIAL_NO), 0) + 1 AS LAST_NO FROM " + cTableName
				+ " WHERE " + _LNK_COLUMN_NAME + " = @p0", _LNK_COLUMN_VALUE)[0].getInteger("LAST_NO");
			_Trans.Command("INSERT OR IGNORE INTO ZZKEYNO (PREFIX_CODE, LAST_NO) VALUES (@p0, 0)", new object[] { _PREFIX_CODE }).ExecuteNonQuery();
			_Trans.Command("UPDATE ZZKEYNO SET LAST_NO = LAST_NO + 1 WHERE PREFIX_CODE = @p0", new object[] { _PREFIX_CODE }).ExecuteNonQuery();
			int nNumber = VContexts.Load(_Trans, "SELECT LAST_NO FROM ZZKEYNO WHERE PREFIX_CODE = @p0", _PREFIX_CODE)[0].getInteger("LAST_NO");
			string cNumber = nNumber.ToString();
			_DT_NO = _PREFIX_CODE + cNumber.PadLeft(Math.Max(cNumber.Length, 16 - _PREFIX_CODE.Length), '0');
		}
	}
}
