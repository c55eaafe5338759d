using System;
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business
{
	/// <summary>
	/// A query defined in ZZUSQL (its FROM and ORDER BY) and ZZUSQL_COLUMN (its columns, by ORDINAL):
	/// Process(usqlCode) gives it as oZZQLite, at most Restrict rows (0: all). Given a live block, the query's own
	/// table (the first in its FROM) keeps to the rows of that user's security codes, as ZZDataPermission does.
	/// </summary>
	public class ZZSQLStatement
	{
		private StreamContext _Trans;
		private string _UID_CODE = "";
		private string _ZZLiveBlock = "";
		private int _Restrict = 0;
		private ZZQLite _oZZQLite;

		public StreamContext Trans
		{
			get { return _Trans; }
			set { _Trans = value; }
		}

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

		public int Restrict
		{
			get { return _Restrict; }
			set { _Restrict = value; }
		}

		public ZZQLite oZZQLite
		{
			get { return _oZZQLite; }
		}

		public void Process(string cUSQL_CODE)
		{
			List<VContexts> objQuery = VContexts.Load(_Trans, "SELECT FROM_TEXT, ORDER_TEXT FROM ZZUSQL WHERE USQL_CODE = @p0", cUSQL_CODE);
			if (objQuery.Count == 0)
			{
				throw new LogisticException(cUSQL_CODE, "DataNotFd", "ZZUSQL");
			}
			List<AttributeMapping> objAttributeMappings = new List<AttributeMapping>();
			foreach (VContexts objColumn in VContexts.Load(_Trans, "SELECT TABLE_NAME, COLUMN_NAME FROM ZZUSQL_COLUMN WHERE USQL_CODE = @p0 ORDER BY ORDINAL", cUSQL_CODE))
			{
				AttributeMapping objAttributeMapping = new AttributeMapping();
				objAttributeMapping.TableName = objColumn.getValue("TABLE_NAME");
				objAttributeMapping.ColumnName = objColumn.getValue("COLUMN_NAME");
				objAttributeMapping.Name = objColumn.getValue("COLUMN_NAME");
				objAttributeMappings.Add(objAttributeMapping);
			}
			_oZZQLite = new ZZQLite(objQuery[0].getValue("FROM_TEXT"), objQuery[0].getValue("ORDER_TEXT"), objAttributeMappings, _Restrict);
			if (_ZZLiveBlock != "")
			{
				ZZDataPermission objDataPermission = new ZZDataPermission();
				objDataPermission.Trans = _Trans;
				objDataPermission.ZZLiveBlock = _ZZLiveBlock;
				objDataPermission.ZZLOGON_ID = XLiveManagement.getLiveBlock(_Trans, _ZZLiveBlock).getValue("LOGON_ID");
				objDataPermission.TABLE_NAME = objQuery[0].getValue("FROM_TEXT").Trim().Split(' ')[0];
				objDataPermission.DataAccessRight();
				objDataPermission.AccessClause(_oZZQLite);
			}
		}
	}
}
