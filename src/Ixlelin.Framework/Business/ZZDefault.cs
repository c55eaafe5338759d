using System;
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business
{
	/// <summary>
	/// The defaults of a screen's columns (ZZDEFAULT): a value that is set is kept, an empty one takes the
	/// default configured for UID_CODE and the column, if any.
	/// </summary>
	public class ZZDefault
	{
		private string _UID_CODE = "";
		private string _ZZLiveBlock = "";
		private string _ZZLOGON_ID = "";
		private StreamContext _Trans;
		private XConvert _Convert = new XConvert();

		public string UID_CODE
		{
			get { return _UID_CODE; }
			set { _UID_CODE = value; }
		}

		public string ZZLiveBlock
		{
			get { return _ZZLiveBlock; }
			set { _ZZLiveBlock = value; }
		}

		public string ZZLOGON_ID
		{
			get { return _ZZLOGON_ID; }
			set { _ZZLOGON_ID = value; }
		}

		public StreamContext Trans
		{
			get { return _Trans; }
			set { _Trans = value; }
		}

		public string getDefault(string cColumnName, string cValue)
		{
			if (!Dot.StreamObject.Util.IsNullOrEmpty(cValue))
			{
				return cValue;
			}
			string cDefault = DefaultValue(cColumnName);
			return cDefault == null ? cValue : cDefault;
		}

		public int getDefault(string cColumnName, int nValue)
		{
			string cDefault = nValue != 0 ? null : DefaultValue(cColumnName);
			return cDefault == null ? nValue : _Convert.ToInt(cDefault);
		}

		public decimal getDefault(string cColumnName, decimal nValue)
		{
			string cDefault = nValue != 0 ? null : DefaultValue(cColumnName);
			return cDefault == null ? nValue : _Convert.ToDecimal(cDefault);
		}

		public DateTime getDefault(string cColumnName, DateTime dValue)
		{
			string cDefault = dValue != DateTime.MinValue ? null : DefaultValue(cColumnName);
			return cDefault == null ? dValue : _Convert.ToDateTime(cDefault);
		}

		/// The default configured for the column, null when there is none.
		private string DefaultValue(string cColumnName)
		{
			List<VContexts> objRows = VContexts.Load(_Trans, "SELECT DEFAULT_VALUE FROM ZZDEFAULT WHERE UID_CODE = @p0 AND COLUMN_NAME = @p1",
				_UID_CODE, cColumnName);
			return objRows.Count > 0 ? objRows[0].getValue("DEFAULT_VALUE") : null;
		}
	}
}
