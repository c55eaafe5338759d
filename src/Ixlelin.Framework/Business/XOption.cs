using System;
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
	/// <summary>
	/// A screen's options: this screen uses none of them.
	/// </summary>
	public class XOption
	{
		private string _UID_CODE = "";
		/// <summary>
		/// Only held here. The caller owns the transaction and closes it.
		/// </summary>
		private StreamContext _Trans;

		public string UID_CODE
		{
			get { return _UID_CODE; }
			set { _UID_CODE = value; }
		}

		public StreamContext Trans
		{
			get { return _Trans; }
			set { _Trans = value; }
		}
	}
}
