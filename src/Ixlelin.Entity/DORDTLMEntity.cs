/*
 * Both columns start as empty strings, and a NULL read back from the database becomes an empty
 * string again through StreamContext.ToValue.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// The table DORDTLM; its key is DO_DT.
	/// </summary>
	public class DORDTLMEntity : EntityObject
	{
		private string _DO_DT = "";

		[AttributeMapping(TableName="DORDTLM", ColumnName="DO_DT", Key=true)]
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

		[AttributeMapping(TableName="DORDTLM", ColumnName="DO_NO")]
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
	}
}
