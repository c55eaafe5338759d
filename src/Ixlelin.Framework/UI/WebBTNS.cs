using System;
using System.Collections.Generic;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// The buttons of a toolbar, each a row of ZZBTN: LABEL_ID, EVENT_ARGS, EVENT_STATUS, VIEW_STATUS_CODES.
	/// </summary>
	public class WebBTNS
	{
		private List<VContexts> _Buttons = new List<VContexts>();

		public List<VContexts> Buttons
		{
			get { return _Buttons; }
			set { _Buttons = value; }
		}
	}
}
