/*
 * Loads the toolbar's buttons through ZZBTNS, passing on its button sets, screen code, transaction
 * and data status. No class code is passed, so buttons of every class are taken.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// The toolbar of a screen: the buttons of its button sets BTNS_CODE ("BASIC;").
	/// </summary>
	public class dbToolbar
	{
		private string _BTNS_CODE = "";
		private string _UID_CODE = "";
		private string _DATA_STATUS_CODE = "";
		private StreamContext _Trans;
		private WebBTNS _XWebBTNS = new WebBTNS();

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

		public WebBTNS XWebBTNS
		{
			get { return _XWebBTNS; }
		}

		public void Process()
		{
			ZZBTNS objBTNS = new ZZBTNS();
			objBTNS.BTNS_CODE = _BTNS_CODE;
			objBTNS.UID_CODE = _UID_CODE;
			objBTNS.Trans = _Trans;
			objBTNS.DATA_STATUS_CODE = _DATA_STATUS_CODE;
			objBTNS.Process();
			// An empty WebBTNS stands in when no button matched, so XWebBTNS is never null, before
			// or after Process.
			_XWebBTNS = objBTNS.BTNS ?? new WebBTNS();
		}
	}
}
