/*
 * Loads from ZZBTN the buttons whose button-set code matches one of the ;-separated BTNS_CODE
 * entries, ordered by ORDINAL, and wraps them in a WebBTNS. Trans must be set before Process,
 * since Process runs the query through it.
 */
using System;
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// The buttons of the ;-separated button sets BTNS_CODE (ZZBTN), of class BTN_CLASS_CODE when it is set;
	/// BTNS is null when there are none.
	/// </summary>
	public class ZZBTNS
	{
		private string _BTNS_CODE = "";
		private string _UID_CODE = "";
		private string _BTN_CLASS_CODE = "";
		private string _VIEW_STAGEU_CODE = "";
		private string _DATA_STATUS_CODE = "";
		private StreamContext _Trans;
		private WebBTNS _BTNS;

		public string BTNS_CODE
		{
			get { return _BTNS_CODE; }
			set { _BTNS_CODE = value; }
		}

		public string UID_CODE
		{
			get { return _UID_CODE; }
			set { _UID_CODE = value; }
		}

		public string BTN_CLASS_CODE
		{
			get { return _BTN_CLASS_CODE; }
			set { _BTN_CLASS_CODE = value; }
		}

		public string VIEW_STAGEU_CODE
		{
			get { return _VIEW_STAGEU_CODE; }
			set { _VIEW_STAGEU_CODE = value; }
		}

		public string DATA_STATUS_CODE
		{
			get { return _DATA_STATUS_CODE; }
			set { _DATA_STATUS_CODE = value; }
		}

		public StreamContext Trans
		{
			get { return _Trans; }
			set { _Trans = value; }
		}

		public WebBTNS BTNS
		{
			get { return _BTNS; }
		}

		public void Process()
		{
			List<object> objValues = new List<object>();
			objValues.Add(_BTN_CLASS_CODE);
			List<string> objParameters = new List<string>();
			foreach (string cCode in _BTNS_CODE.Split(';'))
			{
				if (cCode != "")
				{
					// @p0 is always the class code, so set codes are numbered from @p1. For
					// example, "BASIC;EDIT;" gives @p1 = BASIC and @p2 = EDIT, and the trailing
					// empty entry is skipped.
					objParameters.Add("@p" + objValues.Count);
					objValues.Add(cCode);
				}
			}
			// An empty BTN_CLASS_CODE makes the first condition true, so buttons of every class
			// match.
			List<VContexts> objButtons = VContexts.Load(_Trans, "SELECT * FROM ZZBTN WHERE (@p0 = '' OR BTN_CLASS_CODE = @p0) AND BTNS_CODE IN ("
				+ string.Join(", ", objParameters) + ") ORDER BY ORDINAL", objValues.ToArray());
			// Cleared first, so a later Process that finds no rows leaves BTNS null instead of the
			// previous buttons.
			_BTNS = null;
			if (objButtons.Count > 0)
			{
				_BTNS = new WebBTNS();
				_BTNS.Buttons = objButtons;
			}
		}
	}
}
