using System;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// Makes the panels of a screen: the tabs of its group (ZZTAB) and the panel values posted in ZZPanels.
	/// </summary>
	public class dbTab
	{
		private string _UID_CODE = "";
		private StreamContext _Trans;
		private WebPanels _Panels = new WebPanels();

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

		public WebPanels Panels
		{
			get { return _Panels; }
		}

		public void Create()
		{
			_Panels = new WebPanels();
			_Panels.PANELS_DATA = ZZGeneral.XRequest("ZZPanels");
			_Panels.Tabs = VContexts.Load(_Trans, "SELECT UID_CODE, LABEL_ID FROM ZZTAB WHERE TAB_GROUP_CODE IN"
				+ " (SELECT TAB_GROUP_CODE FROM ZZTAB WHERE UID_CODE = @p0) ORDER BY ORDINAL", _UID_CODE);
		}
	}
}
