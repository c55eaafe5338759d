using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// The table SORHDTM; its key is SO_NO.
	/// </summary>
	public class SORHDTMEntity : EntityObject
	{
		private string _SO_NO = "";

		[AttributeMapping(TableName="SORHDTM", ColumnName="SO_NO", Key=true)]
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
	}
}
