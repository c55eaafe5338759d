using System;
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
	/// <summary>
	/// The base of a screen's business logic: the transaction that it works in and who works.
	/// </summary>
	public class BLogic
	{
		/// <summary>
		/// Only held here. The caller sets the transaction and closes it.
		/// </summary>
		private StreamContext _Trans;
		private string _ZZLiveBlock = "";
		/// <summary>
		/// Starts empty until the caller sets who works.
		/// </summary>
		private string _ZZLOGON_ID = "";

		public StreamContext Trans
		{
			get { return _Trans; }
			set { _Trans = value; }
		}

		public string ZZLiveBlock
		{
			get { return _ZZLiveBlock; }
			set { _ZZLiveBlock = value; }
		}

		public string ZZLOGON_ID
		{
			get { return _ZZLOGON_ID; }
			set { _ZZLOGON_ID = value; }
		}
	}
}
