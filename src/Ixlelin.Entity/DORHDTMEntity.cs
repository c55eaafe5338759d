using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// The table DORHDTM; its key is DO_NO.
	/// </summary>
	public class DORHDTMEntity : EntityObject
	{
		private string _DO_NO = "";

		[AttributeMapping(TableName="DORHDTM", ColumnName="DO_NO", Key=true)]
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
