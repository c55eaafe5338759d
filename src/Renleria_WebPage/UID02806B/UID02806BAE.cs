/*
 * Holds one IVRDTLM detail row for the UID02806B page, with a mapped property for each column
 * followed by unmapped record status, activity, security and audit properties. The UI action hands
 * the view's copy of this entity to UID02806BM and gets a new entity back. DATA_STATUS_CODE on
 * that result decides whether a retrieve is shown, and the Exceptions list decides whether a
 * change is committed. Every field starts non-null (empty strings, zeros, a new Wxf and an empty
 * list), so a fresh instance never returns null from its getters.
 */
using System;
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.UserPanel
{ 
	/// <summary>
	/// Plain property bag over EntityObject; apart from PK_DATA every property reads and writes its
	/// backing field directly, with no validation or change tracking here.
	/// </summary>
	public class UID02806BE : EntityObject 
	{
	
		// set the default value
		private string _IV_NO = "";	
			
		/// <summary>
		/// The UI action overwrites IV_NO before every retrieve with the XIV_NO held under the
		/// UID02806A panel key, so a value set here by a caller does not reach the retrieve.
		/// </summary>
		[AttributeMapping(TableName="IVRDTLM", ColumnName="IV_NO")]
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
		
		// set the default value
		private string _IV_DT = "";	
			
		/// <summary>
		/// IV_DT is kept as text, not DateTime; it is the only field folded into PK_DATA, the
		/// default lookup column, and the one value a PICKUP event copies back in.
		/// </summary>
		[AttributeMapping(TableName="IVRDTLM", ColumnName="IV_DT")]
		public string IV_DT
		{ 
			get
			{
				return _IV_DT;
			}
			set
			{
				_IV_DT = value;
			}
		}
		
		// set the default value
		private int _SERIAL_NO = 0;	
			
		[AttributeMapping(TableName="IVRDTLM", ColumnName="SERIAL_NO")]
		public int SERIAL_NO
		{ 
			get
			{
				return _SERIAL_NO;
			}
			set
			{
				_SERIAL_NO = value;
			}
		}
		
		// set the default value
		private string _CUS_CODE = "";	
			
		[AttributeMapping(TableName="IVRDTLM", ColumnName="CUS_CODE")]
		public string CUS_CODE
		{ 
			get
			{
				return _CUS_CODE;
			}
			set
			{
				_CUS_CODE = value;
			}
		}

		// set the default value
		private string _BPN_NAME01 = "";	
			
		/// <summary>
		/// Mapped to table name VARIABLE rather than IVRDTLM, as are ITEM_NAME01, UOM_CODE and
		/// ITEM_NAME02; every other column property here names IVRDTLM.
		/// </summary>
		[AttributeMapping(TableName="VARIABLE", ColumnName="BPN_NAME01")]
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
			
		// set the default value
		private string _SO_DT = "";	
			
		/// <summary>
		/// The sales and delivery order dates are plain strings, so no parsing or format check
		/// happens in this class.
		/// </summary>
		[AttributeMapping(TableName="IVRDTLM", ColumnName="SO_DT")]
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
		
		// set the default value
		private string _SO_NO = "";	
			
		[AttributeMapping(TableName="IVRDTLM", ColumnName="SO_NO")]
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
		
		// set the default value
		private string _DO_DT = "";	
			
		[AttributeMapping(TableName="IVRDTLM", ColumnName="DO_DT")]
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
		
		// set the default value
		private string _DO_NO = "";	
			
		[AttributeMapping(TableName="IVRDTLM", ColumnName="DO_NO")]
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
		
		// set the default value
		private string _ITEM_NO = "";	
			
		[AttributeMapping(TableName="IVRDTLM", ColumnName="ITEM_NO")]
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

		// set the default value
		private string _ITEM_NAME01 = "";	
			
		[AttributeMapping(TableName="VARIABLE", ColumnName="ITEM_NAME01")]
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

		// set the default value
		private string _UOM_CODE = "";	
			
		[AttributeMapping(TableName="VARIABLE", ColumnName="UOM_CODE")]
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

		// set the default value
		private string _ITEM_NAME02 = "";	
			
		[AttributeMapping(TableName="VARIABLE", ColumnName="ITEM_NAME02")]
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
		
		// set the default value
		private decimal _IV_REQ_QTY = 0;	
			
		/// <summary>
		/// Quantity and unit price are decimals starting at 0; this class keeps no line total, so
		/// any amount must be computed from the two elsewhere.
		/// </summary>
		[AttributeMapping(TableName="IVRDTLM", ColumnName="IV_REQ_QTY")]
		public decimal IV_REQ_QTY
		{ 
			get
			{
				return _IV_REQ_QTY;
			}
			set
			{
				_IV_REQ_QTY = value;
			}
		}
		
		// set the default value
		private decimal _IV_UNIT_PRICE = 0;	
			
		[AttributeMapping(TableName="IVRDTLM", ColumnName="IV_UNIT_PRICE")]
		public decimal IV_UNIT_PRICE
		{ 
			get
			{
				return _IV_UNIT_PRICE;
			}
			set
			{
				_IV_UNIT_PRICE = value;
			}
		}
        // date 
		private DateTime _IV_DELY_DATE;	
			
		/// <summary>
		/// The one DateTime property has no initializer, so a new entity holds default(DateTime), 1
		/// January of year 1, rather than an empty value like the string fields.
		/// </summary>
		[AttributeMapping(TableName="IVRDTLM", ColumnName="IV_DELY_DATE")]
		public DateTime IV_DELY_DATE
		{ 
			get
			{
				return _IV_DELY_DATE;
			}
			set
			{
				_IV_DELY_DATE = value;
			}
		}
		
		// set the default value
		private string _IV_DT_RMKS = "";	
			
		[AttributeMapping(TableName="IVRDTLM", ColumnName="IV_DT_RMKS")]
		public string IV_DT_RMKS
		{ 
			get
			{
				return _IV_DT_RMKS;
			}
			set
			{
				_IV_DT_RMKS = value;
			}
		}

		#region Exceptios
		/// <summary>
		/// Starts empty; the UI action treats Count == 0 as success before committing and copies
		/// this list to the view after each call, so any entry here blocks the commit.
		/// </summary>
		public List<LogisticException> Exceptions = new List<LogisticException>();		
		#endregion
		#region New Action Implement
		//set the default value
		private string _DATA_ATVT_CODE = "";	
			
		//set the default validation
		private string _DATA_STATUS_CODE = "Unproven";	
		
		//set the default value
		private string _ATVT_CODE = "";	
			
		//set the default value
		private string _P_DATA = "";	
		
		//set the default value
		private Wxf _Wxf = new Wxf();	
		
		//set the default value
		private string _USECURITY_CODE1 = "";	
			
		//set the default value
		private string _USECURITY_CODE2 = "";	
			
		//set the default value
		private string _USECURITY_CODE3 = "";	
			
		//set the default value
		private string _USECURITY_CODE4 = "";	
			
		//set the default value
		private string _USECURITY_CODE5 = "";	
			
		//set the default value
		private string _USECURITY_CODE6 = "";	
			
		//set the default value
		private int _USECURITY_RIGHT = 50;	
			
		//set the default value
		private string _UZADD_DATE = "";	
		
		//set the default value
		private string _UZADD_USER = "";	
		
		//set the default value
		private string _UZCHG_DATE = "";	
			
		//set the default value
		private string _UZCHG_USER = "";	
			
		/// <summary>
		/// Starts as "Unproven"; OnRetrieve only adopts a returned entity whose status equals
		/// "Verified", so an entity left at this default is never shown after a retrieve.
		/// </summary>
		public string DATA_STATUS_CODE
		{ 
			get
			{
				return _DATA_STATUS_CODE;
			}
			set
			{
				_DATA_STATUS_CODE = value;
			}
		}
		
		public string DATA_ATVT_CODE
		{ 
			get
			{
				return _DATA_ATVT_CODE;
			}
			set
			{
				_DATA_ATVT_CODE = value;
			}
		}
		
		public string ATVT_CODE
		{ 
			get
			{
				return _ATVT_CODE;
			}
			set
			{
				_ATVT_CODE = value;
			}
		}
		
		public string P_DATA
		{
			get
			{
				return _P_DATA;
			}
			set
			{
				_P_DATA = value;
			}
		}
		
		/// <summary>
		/// Starts as a new Wxf so readers get an object, but the setter takes any value, null
		/// included.
		/// </summary>
		public Wxf Wxf 
		{	
			set
			{	
				_Wxf = value;
			}
			get
			{	
				return _Wxf;
			}
		}
		
		/// <summary>
		/// Read-only key built from IV_DT alone: "IV_DT=" plus the date text is passed to
		/// ZZGeneral.Base64Encoder. For IV_DT "A" the input is "IV_DT=A", the key=value form that
		/// the PICKUP branch of the UI reads back by the "IV_DT" key with base64 decoding on.
		/// </summary>
		public string PK_DATA
		{
			get
			{	
				return ZZGeneral.Base64Encoder("IV_DT="  + IV_DT);
			}
		}
		
		public string USECURITY_CODE1
		{ 
			get
			{
				return _USECURITY_CODE1;
			}
			set
			{
				_USECURITY_CODE1 = value;
			}
		}
		
		public string USECURITY_CODE2
		{ 
			get
			{
				return _USECURITY_CODE2;
			}
			set
			{
				_USECURITY_CODE2 = value;
			}
		}
		
		public string USECURITY_CODE3
		{ 
			get
			{
				return _USECURITY_CODE3;
			}
			set
			{
				_USECURITY_CODE3 = value;
			}
		}
		
		public string USECURITY_CODE4
		{ 
			get
			{
				return _USECURITY_CODE4;
			}
			set
			{
				_USECURITY_CODE4 = value;
			}
		}
		
		public string USECURITY_CODE5
		{ 
			get
			{
				return _USECURITY_CODE5;
			}
			set
			{
				_USECURITY_CODE5 = value;
			}
		}
		
		public string USECURITY_CODE6
		{ 
			get
			{
				return _USECURITY_CODE6;
			}
			set
			{
				_USECURITY_CODE6 = value;
			}
		}
		
		/// <summary>
		/// Defaults to 50 while the six security codes default to empty strings; nothing in this
		/// class compares or checks it.
		/// </summary>
		public int USECURITY_RIGHT
		{ 
			get
			{
				return _USECURITY_RIGHT;
			}
			set
			{
				_USECURITY_RIGHT = value;
			}
		}
		
		/// <summary>
		/// Add and change stamps are plain strings with empty defaults, and nothing in this class
		/// fills them.
		/// </summary>
		public string UZADD_DATE
		{ 
			get
			{
				return _UZADD_DATE;
			}
			set
			{
				_UZADD_DATE = value;
			}
		}
		
		public string UZADD_USER
		{ 
			get
			{
				return _UZADD_USER;
			}
			set
			{
				_UZADD_USER = value;
			}
		}
		
		public string UZCHG_DATE
		{ 
			get
			{
				return _UZCHG_DATE;
			}
			set
			{
				_UZCHG_DATE = value;
			}
		}
		
		public string UZCHG_USER
		{ 
			get
			{
				return _UZCHG_USER;
			}
			set
			{
				_UZCHG_USER = value;
			}
		}
		#endregion
	}	
}
