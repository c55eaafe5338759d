/*
 * Maps an IVRDTLM row to typed properties that StreamContext fills and writes by reflection,
 * converting each value it reads to the property's type through ToValue. IV_DT is the only column
 * marked as key, so loading by entity, updating and deleting all match on it. The six
 * ZSECURITY_CODEn columns are the ones that ZZDataPermission filters on, comparing each with the
 * user's SECURITY_CODEn.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// The table IVRDTLM; its key is IV_DT.
	/// </summary>
	public class IVRDTLMEntity : EntityObject
	{
		private string _IV_DT = "";

		[AttributeMapping(TableName="IVRDTLM", ColumnName="IV_DT", Key=true)]
		public string IV_DT
		{
			get
			{
				return _IV_DT;
			}
			set
			{
				_IV_DT = value;
			}
		}

		private string _IV_NO = "";

		[AttributeMapping(TableName="IVRDTLM", ColumnName="IV_NO")]
		public string IV_NO
		{
			get
			{
				return _IV_NO;
			}
			set
			{
				_IV_NO = value;
			}
		}

		/// <summary>
		/// An integer read from SQLite is converted to int by ToValue, and NULL gives 0.
		/// </summary>
		private int _SERIAL_NO = 0;

		[AttributeMapping(TableName="IVRDTLM", ColumnName="SERIAL_NO")]
		public int SERIAL_NO
		{
			get
			{
				return _SERIAL_NO;
			}
			set
			{
				_SERIAL_NO = value;
			}
		}

		private string _CUS_CODE = "";

		[AttributeMapping(TableName="IVRDTLM", ColumnName="CUS_CODE")]
		public string CUS_CODE
		{
			get
			{
				return _CUS_CODE;
			}
			set
			{
				_CUS_CODE = value;
			}
		}

		private string _SO_DT = "";

		[AttributeMapping(TableName="IVRDTLM", ColumnName="SO_DT")]
		public string SO_DT
		{
			get
			{
				return _SO_DT;
			}
			set
			{
				_SO_DT = value;
			}
		}

		private string _SO_NO = "";

		[AttributeMapping(TableName="IVRDTLM", ColumnName="SO_NO")]
		public string SO_NO
		{
			get
			{
				return _SO_NO;
			}
			set
			{
				_SO_NO = value;
			}
		}

		private string _DO_DT = "";

		[AttributeMapping(TableName="IVRDTLM", ColumnName="DO_DT")]
		public string DO_DT
		{
			get
			{
				return _DO_DT;
			}
			set
			{
				_DO_DT = value;
			}
		}

		private string _DO_NO = "";

		[AttributeMapping(TableName="IVRDTLM", ColumnName="DO_NO")]
		public string DO_NO
		{
			get
			{
				return _DO_NO;
			}
			set
			{
				_DO_NO = value;
			}
		}

		private string _ITEM_NO = "";

		[AttributeMapping(TableName="IVRDTLM", ColumnName="ITEM_NO")]
		public string ITEM_NO
		{
			get
			{
				return _ITEM_NO;
			}
			set
			{
				_ITEM_NO = value;
			}
		}

		/// <summary>
		/// A quantity of 0 counts as empty for Util.IsNullOrEmpty and for ZZDefault, which then
		/// looks up a configured default for the column.
		/// </summary>
		private decimal _IV_REQ_QTY = 0;

		[AttributeMapping(TableName="IVRDTLM", ColumnName="IV_REQ_QTY")]
		public decimal IV_REQ_QTY
		{
			get
			{
				return _IV_REQ_QTY;
			}
			set
			{
				_IV_REQ_QTY = value;
			}
		}

		/// <summary>
		/// Like IV_REQ_QTY: a NULL from the database reads back as 0, the same value as an unset
		/// price.
		/// </summary>
		private decimal _IV_UNIT_PRICE = 0;

		[AttributeMapping(TableName="IVRDTLM", ColumnName="IV_UNIT_PRICE")]
		public decimal IV_UNIT_PRICE
		{
			get
			{
				return _IV_UNIT_PRICE;
			}
			set
			{
				_IV_UNIT_PRICE = value;
			}
		}

		/// <summary>
		/// Without an initializer this starts at DateTime.MinValue. ZZDefault's DateTime overload
		/// treats exactly that value as unset, and a NULL read back from the database produces the
		/// same value.
		/// </summary>
		private DateTime _IV_DELY_DATE;

		[AttributeMapping(TableName="IVRDTLM", ColumnName="IV_DELY_DATE")]
		public DateTime IV_DELY_DATE
		{
			get
			{
				return _IV_DELY_DATE;
			}
			set
			{
				_IV_DELY_DATE = value;
			}
		}

		private string _IV_DT_RMKS = "";

		[AttributeMapping(TableName="IVRDTLM", ColumnName="IV_DT_RMKS")]
		public string IV_DT_RMKS
		{
			get
			{
				return _IV_DT_RMKS;
			}
			set
			{
				_IV_DT_RMKS = value;
			}
		}

		/// <summary>
		/// Starts at DateTime.MinValue, as IV_DELY_DATE does, and an empty column reads back as
		/// that value too.
		/// </summary>
		private DateTime _ZADD_DATE;

		[AttributeMapping(TableName="IVRDTLM", ColumnName="ZADD_DATE")]
		public DateTime ZADD_DATE
		{
			get
			{
				return _ZADD_DATE;
			}
			set
			{
				_ZADD_DATE = value;
			}
		}

		private string _ZADD_USER = "";

		[AttributeMapping(TableName="IVRDTLM", ColumnName="ZADD_USER")]
		public string ZADD_USER
		{
			get
			{
				return _ZADD_USER;
			}
			set
			{
				_ZADD_USER = value;
			}
		}

		private DateTime _ZCHG_DATE;

		[AttributeMapping(TableName="IVRDTLM", ColumnName="ZCHG_DATE")]
		public DateTime ZCHG_DATE
		{
			get
			{
				return _ZCHG_DATE;
			}
			set
			{
				_ZCHG_DATE = value;
			}
		}

		private string _ZCHG_USER = "";

		[AttributeMapping(TableName="IVRDTLM", ColumnName="ZCHG_USER")]
		public string ZCHG_USER
		{
			get
			{
				return _ZCHG_USER;
			}
			set
			{
				_ZCHG_USER = value;
			}
		}

		/// <summary>
		/// When the user has SECURITY_CODE1, ZZDataPermission adds ZSECURITY_CODE1 = that code to
		/// the condition. The codes are AND-ed, so a user with codes 1 and 3 set sees only rows
		/// that match on both of those columns, and the other four columns are not checked.
		/// </summary>
		private string _ZSECURITY_CODE1 = "";

		[AttributeMapping(TableName="IVRDTLM", ColumnName="ZSECURITY_CODE1")]
		public string ZSECURITY_CODE1
		{
			get
			{
				return _ZSECURITY_CODE1;
			}
			set
			{
				_ZSECURITY_CODE1 = value;
			}
		}

		private string _ZSECURITY_CODE2 = "";

		[AttributeMapping(TableName="IVRDTLM", ColumnName="ZSECURITY_CODE2")]
		public string ZSECURITY_CODE2
		{
			get
			{
				return _ZSECURITY_CODE2;
			}
			set
			{
				_ZSECURITY_CODE2 = value;
			}
		}

		private string _ZSECURITY_CODE3 = "";

		[AttributeMapping(TableName="IVRDTLM", ColumnName="ZSECURITY_CODE3")]
		public string ZSECURITY_CODE3
		{
			get
			{
				return _ZSECURITY_CODE3;
			}
			set
			{
				_ZSECURITY_CODE3 = value;
			}
		}

		private string _ZSECURITY_CODE4 = "";

		[AttributeMapping(TableName="IVRDTLM", ColumnName="ZSECURITY_CODE4")]
		public string ZSECURITY_CODE4
		{
			get
			{
				return _ZSECURITY_CODE4;
			}
			set
			{
				_ZSECURITY_CODE4 = value;
			}
		}

		private string _ZSECURITY_CODE5 = "";

		[AttributeMapping(TableName="IVRDTLM", ColumnName="ZSECURITY_CODE5")]
		public string ZSECURITY_CODE5
		{
			get
			{
				return _ZSECURITY_CODE5;
			}
			set
			{
				_ZSECURITY_CODE5 = value;
			}
		}

		private string _ZSECURITY_CODE6 = "";

		[AttributeMapping(TableName="IVRDTLM", ColumnName="ZSECURITY_CODE6")]
		public string ZSECURITY_CODE6
		{
			get
			{
				return _ZSECURITY_CODE6;
			}
			set
			{
				_ZSECURITY_CODE6 = value;
			}
		}

		/// <summary>
		/// An int column, so a NULL reads back as 0 through ToValue.
		/// </summary>
		private int _ZSECURITY_RIGHT = 0;

		[AttributeMapping(TableName="IVRDTLM", ColumnName="ZSECURITY_RIGHT")]
		public int ZSECURITY_RIGHT
		{
			get
			{
				return _ZSECURITY_RIGHT;
			}
			set
			{
				_ZSECURITY_RIGHT = value;
			}
		}
	}
}
