using System;
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business
{
	/// <summary>
	/// The rows that a user may see and change: for each security code that the user has (ZZUSER's
	/// SECURITY_CODE1..6), only the rows with that ZSECURITY_CODEn.
	/// </summary>
	public class ZZDataPermission
	{
		private string _ZZLiveBlock = "";
		private string _ZZLOGON_ID = "";
		private string _TABLE_NAME = "";
		private StreamContext _Trans;
		private VContexts _ACCESS_AUTH = new VContexts();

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

		public string TABLE_NAME
		{
			get { return _TABLE_NAME; }
			set { _TABLE_NAME = value; }
		}

		public StreamContext Trans
		{
			get { return _Trans; }
			set { _Trans = value; }
		}

		/// The user's SECURITY_CODE1..6 and SECURITY_RIGHT.
		public VContexts ACCESS_AUTH
		{
			get { return _ACCESS_AUTH; }
		}

		public void DataAccessRight()
		{
			List<VContexts> objRows = VContexts.Load(_Trans, "SELECT SECURITY_CODE1, SECURITY_CODE2, SECURITY_CODE3, SECURITY_CODE4,"
				+ " SECURITY_CODE5, SECURITY_CODE6, SECURITY_RIGHT FROM ZZUSER WHERE LOGON_ID = @p0", _ZZLOGON_ID);
			_ACCESS_AUTH = objRows.Count > 0 ? objRows[0] : new VContexts();
		}

		public void AccessCondition(Condition objCondition)
		{
			SecurityCondition(objCondition);
		}

		public void UpdateCondition(Condition objCondition)
		{
			SecurityCondition(objCondition);
		}

		public void DeleteCondition(Condition objCondition)
		{
			SecurityCondition(objCondition);
		}

		/// The same rule on a query: only TABLE_NAME's rows of the user's security codes.
		public void AccessClause(ZZQLite oZZQLite)
		{
			foreach (KeyValuePair<string, string> objCode in SecurityCodes())
			{
				oZZQLite.AddSimpleWhereClause(_TABLE_NAME, objCode.Key, objCode.Value);
			}
		}

		private void SecurityCondition(Condition objCondition)
		{
			foreach (KeyValuePair<string, string> objCode in SecurityCodes())
			{
				objCondition.Equals(objCode.Key, objCode.Value);
			}
		}

		/// Each ZSECURITY_CODEn with the user's SECURITY_CODEn, for the codes that the user has.
		private Dictionary<string, string> SecurityCodes()
		{
			Dictionary<string, string> objCodes = new Dictionary<string, string>();
			for (int I = 1; I <= 6; I++)
			{
				string cCode = _ACCESS_AUTH.getValue("SECURITY_CODE" + I);
				if (cCode != "")
				{
					objCodes["ZSECURITY_CODE" + I] = cCode;
				}
			}
			return objCodes;
		}
	}
}
