using System;
using Dot.StreamObject;

namespace Ixlelin.Framework.Util
{
	/// <summary>
	/// What the database itself says of a column: PK_COLUMN_BIT, whether it is its table's key.
	/// </summary>
	public class ZZCOLUMN
	{
		private StreamContext _Trans;
		private bool _PK_COLUMN_BIT = false;

		public StreamContext Trans
		{
			get { return _Trans; }
			set { _Trans = value; }
		}

		public bool PK_COLUMN_BIT
		{
			get { return _PK_COLUMN_BIT; }
		}

		public void getDefault(string cTableName, string cColumnName)
		{
			_PK_COLUMN_BIT = false;
			foreach (VContexts objColumn in VContexts.Load(_Trans, "PRAGMA table_info(\"" + cTableName.Replace("\"", "") + "\")"))
			{
				if (objColumn.getValue("name") == cColumnName)
				{
					_PK_COLUMN_BIT = objColumn.getInteger("pk") > 0;
				}
			}
		}
	}
}
