/*
 * Holds one PARTBLM row as four string properties, each tied to its column by AttributeMapping, so
 * code that reads those attributes can move values between the row and the entity; EntityObject
 * supplies Verified.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// The table PARTBLM; its key is ITEM_NO.
	/// </summary>
	public class PARTBLMEntity : EntityObject
	{
		/// <summary>
		/// Starts as "" so an entity not yet loaded reads an empty string rather than null.
		/// </summary>
		private string _ITEM_NO = "";

		/// <summary>
		/// Key=true marks ITEM_NO as the column that identifies the row; it is the only property
		/// here that carries it.
		/// </summary>
		[AttributeMapping(TableName="PARTBLM", ColumnName="ITEM_NO", Key=true)]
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

		private string _ITEM_NAME01 = "";

		[AttributeMapping(TableName="PARTBLM", ColumnName="ITEM_NAME01")]
		public string ITEM_NAME01
		{
			get
			{
				return _ITEM_NAME01;
			}
			set
			{
				_ITEM_NAME01 = value;
			}
		}

		private string _ITEM_NAME02 = "";

		[AttributeMapping(TableName="PARTBLM", ColumnName="ITEM_NAME02")]
		public string ITEM_NAME02
		{
			get
			{
				return _ITEM_NAME02;
			}
			set
			{
				_ITEM_NAME02 = value;
			}
		}

		private string _UOM_CODE = "";

		[AttributeMapping(TableName="PARTBLM", ColumnName="UOM_CODE")]
		public string UOM_CODE
		{
			get
			{
				return _UOM_CODE;
			}
			set
			{
				_UOM_CODE = value;
			}
		}
	}
}
