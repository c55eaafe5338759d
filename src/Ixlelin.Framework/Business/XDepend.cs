/*
 * Holds a screen's UID_CODE, a StreamContext and a list of VContexts. Process does nothing, and
 * Depends stays empty unless a caller adds to the list that the getter returns.
 */
using System;
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business
{
	/// <summary>
	/// The dependencies between a screen's fields: this screen has none.
	/// </summary>
	public class XDepend
	{
		private string _UID_CODE = "";
		private StreamContext _Trans;
		private List<VContexts> _Depends = new List<VContexts>();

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

		public List<VContexts> Depends
		{
			get { return _Depends; }
		}

		public void Process()
		{
		}
	}
}
