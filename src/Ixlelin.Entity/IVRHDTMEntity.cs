/*
 * IV_NO is the key of IVRHDTM, so StreamContext matches on it alone to load, update or delete a
 * row; BPN_CODE is an ordinary column here.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// The table IVRHDTM; its key is IV_NO.
	/// </summary>
	public class IVRHDTMEntity : EntityObject
	{
		private string _IV_NO = "";

		[AttributeMapping(TableName="IVRHDTM", ColumnName="IV_NO", Key=true)]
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

		private string _BPN_CODE = "";

		[AttributeMapping(TableName="IVRHDTM", ColumnName="BPN_CODE")]
		public string BPN_CODE
		{
			get
			{
				return _BPN_CODE;
			}
			set
			{
				_BPN_CODE = value;
			}
		}
	}
}
