using System;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework
{
	/// <summary>
	/// What an event hands the business logic: its codes, its sender, Top (0: all rows) and its named Data.
	/// </summary>
	public class XEventArgs
	{
		/// <summary>
		/// The strings start empty, not null.
		/// </summary>
		private string _UDEF_CODE = "";
		private string _Events = "";
		private string _STATUS_CODE = "";
		private string _Sender = "";
		private int _Top = 0;
		/// <summary>
		/// Data is made here and has no setter, so callers fill it by name, as the tests do with T1
		/// and V1.
		/// </summary>
		private VContexts _Data = new VContexts();

		public string UDEF_CODE
		{
			get { return _UDEF_CODE; }
			set { _UDEF_CODE = value; }
		}

		public string Events
		{
			get { return _Events; }
			set { _Events = value; }
		}

		public string STATUS_CODE
		{
			get { return _STATUS_CODE; }
			set { _STATUS_CODE = value; }
		}

		public string Sender
		{
			get { return _Sender; }
			set { _Sender = value; }
		}

		public int Top
		{
			get { return _Top; }
			set { _Top = value; }
		}

		public VContexts Data
		{
			get { return _Data; }
		}
	}
}
