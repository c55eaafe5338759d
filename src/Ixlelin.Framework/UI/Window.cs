/*
 * Assembles the whole screen from its parts: status, tabs, toolbar, lookup, exceptions, form and
 * grid. OnInit copies the posted values into the form fields and the lookup, and passes the live
 * block to the grid. When a new line is started from a view status, it fills the fields from keys
 * handed over by other tabs instead. Render then writes one self-posting form. The inline script
 * drives every post through hidden fields that carry the event, its status and its options.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// The page of a screen: one form that posts to itself, with the status fields as hidden inputs,
	/// the tabs, the toolbar, the lookup, the exceptions, the fields and the grid.
	/// </summary>
	public class Window
	{
		/// <summary>
		/// ZZPost fills the form's ZZEventArgs, ZZEventStatus and (when given) ZZEventOpts inputs,
		/// then submits; these inputs and ZZVIEW_STATUS_CODE must exist in the form. RefreshData
		/// posts DEFAULT only while in ADDNEW or UPDATE. ZZTab points the form at the other tab's
		/// page before posting ACTIVETAB.
		/// </summary>
		private const string ZZSCRIPT =
			"function ZZForm(){return document.getElementById('ZZForm');}\n"
			+ "function ZZPost(cArgs,cStatus,cOpts){var f=ZZForm();f.ZZEventArgs.value=cArgs;f.ZZEventStatus.value=cStatus;if(cOpts!==undefined){f.ZZEventOpts.value=cOpts;}f.submit();}\n"
			+ "function RefreshData(cUget,cMode,cField){var s=ZZForm().ZZVIEW_STATUS_CODE.value;if(s=='ADDNEW'||s=='UPDATE'){ZZPost('DEFAULT',s);}}\n"
			+ "function ZZTab(cUid){ZZForm().action=cUid+'.aspx';ZZPost('ACTIVETAB','VIEW');}\n"
			+ "function ZZBrowse(cList){var e=document.getElementById(cList);e.style.display=e.style.display=='none'?'block':'none';}\n"
			+ "function ZZPick(cField,cValue){var e=document.getElementById(cField);e.value=cValue;document.getElementById(cField+'_Brw').style.display='none';if(e.onblur){e.onblur();}}\n"
			+ "function ZZPage(cName,nPage){ZZForm().elements[cName+'_PAGE'].value=nPage;ZZPost('',ZZForm().ZZVIEW_STATUS_CODE.value);}\n";
		private const string ZZSTYLE =
			"body{font-family:sans-serif;font-size:14px}.tabs,.toolbar,.lookup{margin:6px 0}.tab.active{font-weight:bold;padding:0 8px}"
			+ "table.form th{text-align:right;font-weight:normal;padding-right:4px}.compulsory{color:#c00}.exceptions{color:#c00}"
			+ "table.grid{border-collapse:collapse;margin-top:10px}table.grid td,table.grid th{border:1px solid #bbb;padding:2px 6px}"
			+ "table.grid tr.current{background:#ffd}table.grid tr[onclick]{cursor:pointer}.browse-list{position:absolute;background:#fff;border:1px solid #888;max-height:200px;overflow:auto}"
			+ ".browse-list a{display:block;padding:1px 6px}input[readonly],textarea[readonly]{background:#f2f2f2;border:1px solid #ccc}";

		private StreamContext _Trans;
		private string _DbName = "";
		private string _ZZLiveBlock = "";
		private string _LOGON_LANG = "";
		private string _UID_CODE = "";
		private string _Template = "";
		private string _VIEW_STATUS_CODE = "";
		private string _VIEW_STAGEU_CODE = "";
		private XStatus _WindowsStatus = new XStatus();
		private List<LogisticException> _Exceptions = new List<LogisticException>();
		private WebPanels _Panels = new WebPanels();
		private WebLookup _LookUp;
		private XForm _WebForm;
		private WebCellsPanel _WxfPanel;
		private WebBTNS _ToolBar = new WebBTNS();

		public StreamContext Trans
		{
			get { return _Trans; }
			set { _Trans = value; }
		}

		public string DbName
		{
			get { return _DbName; }
			set { _DbName = value; }
		}

		public string ZZLiveBlock
		{
			get { return _ZZLiveBlock; }
			set { _ZZLiveBlock = value; }
		}

		public string LOGON_LANG
		{
			get { return _LOGON_LANG; }
			set { _LOGON_LANG = value; }
		}

		public string UID_CODE
		{
			get { return _UID_CODE; }
			set { _UID_CODE = value; }
		}

		public string Template
		{
			get { return _Template; }
			set { _Template = value; }
		}

		public string VIEW_STATUS_CODE
		{
			get { return _VIEW_STATUS_CODE; }
			set { _VIEW_STATUS_CODE = value; }
		}

		public string VIEW_STAGEU_CODE
		{
			get { return _VIEW_STAGEU_CODE; }
			set { _VIEW_STAGEU_CODE = value; }
		}

		public XStatus WindowsStatus
		{
			get { return _WindowsStatus; }
			set { _WindowsStatus = value; }
		}

		public List<LogisticException> Exceptions
		{
			get { return _Exceptions; }
			set { _Exceptions = value; }
		}

		public void AddPanels(WebPanels objPanels)
		{
			_Panels = objPanels;
		}

		public void AddLookUp(WebLookup objLookUp)
		{
			_LookUp = objLookUp;
		}

		public void AddWebForm(XForm objWebForm)
		{
			_WebForm = objWebForm;
		}

		public void AddWxfPanel(WebCellsPanel objWxfPanel)
		{
			_WxfPanel = objWxfPanel;
		}

		public void AddToolBar(WebBTNS objToolBar)
		{
			_ToolBar = objToolBar;
		}

		/// Loads the posted value of every field that the window holds, by Name, and hands the grid the live block.
		/// New (DEFAULT posted from a view status) loads none: it starts from an empty line with the keys that the
		/// other tabs hand over (OtherTabKey).
		public void OnInit(HttpContext objHttpContext)
		{
			// DEFAULT posted from a status other than ADDNEW or UPDATE (a missing status counts as
			// "") starts a new line. In ADDNEW or UPDATE, DEFAULT comes from RefreshData, and the
			// posted values load as usual.
			bool bNew = ZZGeneral.XPosted(objHttpContext, "ZZEventArgs") == "DEFAULT"
				&& !XStatus.Allows("ADDNEW,UPDATE", ZZGeneral.XPosted(objHttpContext, "ZZVIEW_STATUS_CODE") ?? "");
			if (_WebForm != null)
			{
				foreach (AComponent objComponent in _WebForm.Components)
				{
					// In new mode, OtherTabKey never returns null, so every field that is not a
					// caption is set, to "" when no tab hands over a value. Otherwise, a field
					// that was not posted keeps its Text.
					string cPosted = bNew ? OtherTabKey(objComponent.Name) : ZZGeneral.XPosted(objHttpContext, objComponent.Name);
					if (cPosted != null && !(objComponent is WebCaption))
					{
						objComponent.Text = cPosted;
					}
				}
			}
			if (_LookUp != null)
			{
				_LookUp.Text = ZZGeneral.XPosted(objHttpContext, _LookUp.Name);
				// When no column was posted, the select falls back to its first value.
				_LookUp.XWebOption.OnInit(ZZGeneral.XPosted(objHttpContext, _LookUp.XWebOption.Name));
			}
			if (_WxfPanel != null)
			{
				// The grid reads this live block in Process to limit the rows to the user.
				_WxfPanel.ZZLiveBlock = _ZZLiveBlock;
			}
		}

		/// The value that another tab of the group hands over for the field's column: the panel key X + the column
		/// of a field named Txt_TABLE_COLUMN (["UID02806A","XIV_NO"] for Txt_IVRDTLM_IV_NO); "" when none.
		private string OtherTabKey(string cName)
		{
			// The column is whatever follows the second underscore. For example, in
			// Txt_IVRDTLM_IV_NO the underscores sit at 3 and 11, which gives "IV_NO". A name with
			// fewer than two underscores yields the whole name.
			string cColumn = cName.Substring(cName.IndexOf('_', cName.IndexOf('_') + 1) + 1);
			foreach (VContexts objTab in _Panels.Tabs)
			{
				string cTab = objTab.getValue("UID_CODE");
				// The form's own tab is skipped, and the first other tab in Tabs order with a
				// non-empty value wins.
				if (cTab != _WebForm.UID_CODE && _Panels[cTab, "X" + cColumn] != "")
				{
					return _Panels[cTab, "X" + cColumn];
				}
			}
			return "";
		}

		public void Render(HtmlTextWriter objTextWriter)
		{
			// Captions are loaded on every render, from DbName.
			ZZCaptions objCaptions = new ZZCaptions();
			objCaptions.DbName = _DbName;
			objCaptions.LoadCaption();
			objTextWriter.Write("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>" + AComponent.Html(objCaptions.Caption(_UID_CODE, "lbl_" + _UID_CODE))
				+ "</title><style>" + ZZSTYLE + "</style><script>" + ZZSCRIPT + "</script></head><body>");
			// The form posts back to the screen's own page unless ZZTab changes its action.
			objTextWriter.Write("<form id=\"ZZForm\" method=\"post\" action=\"" + AComponent.Html(_UID_CODE) + ".aspx\">");
			_WindowsStatus.Render(objTextWriter);
			// The panel values travel in ZZPanels, so every post carries them to the next tab.
			objTextWriter.Write(AComponent.Hidden("ZZPanels", _Panels.PANELS_DATA));

			objTextWriter.Write("<div class=\"tabs\">");
			foreach (VContexts objTab in _Panels.Tabs)
			{
				string cTab = objTab.getValue("UID_CODE");
				string cCaption = AComponent.Html(objCaptions.Caption(_UID_CODE, objTab.getValue("LABEL_ID")));
				// The current tab is plain text; each other tab is a button that switches pages
				// through ZZTab.
				objTextWriter.Write(cTab == _UID_CODE ? "<span class=\"tab active\">" + cCaption + "</span>"
					: "<button type=\"button\" class=\"tab\" onclick=\"ZZTab('" + AComponent.Html(cTab) + "')\">" + cCaption + "</button>");
			}
			objTextWriter.Write("</div><div class=\"toolbar\">");
			foreach (VContexts objButton in _ToolBar.Buttons)
			{
				// A button shows only when its VIEW_STATUS_CODES allow the current view status.
				if (XStatus.Allows(objButton.getValue("VIEW_STATUS_CODES"), _VIEW_STATUS_CODE))
				{
					objTextWriter.Write("<button type=\"button\" name=\"BTN_" + AComponent.Html(objButton.getValue("BTN_CODE")) + "\" onclick=\"ZZPost('"
						+ AComponent.Html(objButton.getValue("EVENT_ARGS")) + "','" + AComponent.Html(objButton.getValue("EVENT_STATUS")) + "')\">"
						+ AComponent.Html(objCaptions.Caption(_UID_CODE, objButton.getValue("LABEL_ID"))) + "</button>");
				}
			}
			// An empty view status is shown as VIEW.
			objTextWriter.Write("<span class=\"status\" id=\"ZZStatus\">" + AComponent.Html(_VIEW_STATUS_CODE == "" ? "VIEW" : _VIEW_STATUS_CODE) + "</span></div>");
			if (_LookUp != null)
			{
				if (XStatus.Allows(_LookUp.XWebOption.VIEW_STATUS_CODE, _VIEW_STATUS_CODE))
				{
					_LookUp.Render(objTextWriter, objCaptions.Caption(_UID_CODE, "lbl_Lookup"));
				}
				else
				{
					// When the lookup is not shown, its text and column still post as hidden
					// inputs, so they survive the round trip.
					objTextWriter.Write(AComponent.Hidden(_LookUp.Name, _LookUp.Text) + AComponent.Hidden(_LookUp.XWebOption.Name, _LookUp.XWebOption.Text));
				}
			}
			objTextWriter.Write("<ul class=\"exceptions\">");
			foreach (LogisticException objException in _Exceptions)
			{
				// When the caption comes back as its own key, the raw field name is shown instead.
				string cField = objCaptions.Caption(_UID_CODE, "lbl_" + objException.Name);
				objTextWriter.Write("<li data-field=\"" + AComponent.Html(objException.Name) + "\" data-code=\"" + AComponent.Html(objException.Logistic) + "\">"
					+ AComponent.Html((cField == "lbl_" + objException.Name ? objException.Name : cField) + ": "
					+ objCaptions.Caption(_UID_CODE, objException.Logistic) + " " + objException.Refx) + "</li>");
			}
			objTextWriter.Write("</ul>");
			if (_WebForm != null)
			{
				// The form uses the view status to decide which fields are editable.
				_WebForm.Render(objTextWriter, _VIEW_STATUS_CODE, _Trans);
			}
			// The grid is drawn only when IsRender is set. Its rows come from the Process call
			// made before rendering.
			if (_WxfPanel != null && _WxfPanel.IsRender)
			{
				_WxfPanel.Render(objTextWriter, objCaptions);
			}
			objTextWriter.Write("</form></body></html>");
		}
	}
}
