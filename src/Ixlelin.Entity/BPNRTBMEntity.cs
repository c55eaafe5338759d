/*
 * Maps two string columns of BPNRTBM to properties. BPN_CODE carries Key=true, so StreamContext
 * loads, updates and deletes a row by matching that column alone.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// The table BPNRTBM; its key is BPN_CODE.
	/// </summary>
	public class BPNRTBMEntity : EntityObject
	{
		private string _BPN_CODE = "";

		[AttributeMapping(TableName="BPNRTBM", ColumnName="BPN_CODE", Key=true)]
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

		private string _BPN_NAME01 = "";

		[AttributeMapping(TableName="BPNRTBM", ColumnName="BPN_NAME01")]
		public string BPN_NAME01
		{
			get
			{
				return _BPN_NAME01;
			}
			set
			{
				_BPN_NAME01 = value;
			}
		}
	}
}
