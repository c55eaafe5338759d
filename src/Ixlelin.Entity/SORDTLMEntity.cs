/*
 * Three string columns of SORDTLM. SO_DT carries Key=true, so StreamContext builds its WHERE on
 * SO_DT for loading, updating and deleting. Each property starts as an empty string, which is also
 * what a NULL column reads back as.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// The table SORDTLM; its key is SO_DT.
	/// </summary>
	public class SORDTLMEntity : EntityObject
	{
		private string _SO_DT = "";

		[AttributeMapping(TableName="SORDTLM", ColumnName="SO_DT", Key=true)]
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

		[AttributeMapping(TableName="SORDTLM", ColumnName="SO_NO")]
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

		private string _ITEM_NO = "";

		[AttributeMapping(TableName="SORDTLM", ColumnName="ITEM_NO")]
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
	}
}
