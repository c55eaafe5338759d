/*
 * Builds and renders one data-entry screen for the record held in a UID02806BE entity. OnInit
 * reads request status values, opens a StreamContext, lays out the field controls on an XForm,
 * adds custom-defined fields and permission-gated captions, and attaches a quick lookup and a
 * paged WebCellsPanel grid to a Window. setValue copies control text into the entity and getValue
 * copies the entity back into the controls, so the two methods are opposite directions of one
 * field mapping. Render relies on state that only OnInit creates (Trans, oXForm, the registered
 * panels and lookup), so OnInit must run first. Render then builds the toolbar, narrows the grid
 * by a shared panel value and any quick-lookup text, and writes the window as HTML.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Business;
using System.Web;

namespace Ixlelin.UserPanel
{
	/// <summary>
	/// All per-request state lives in instance fields, and only the two constants are static, so
	/// each request needs its own instance prepared by OnInit before Render.
	/// </summary>
	public class UID02806BV
	{
		/// <summary>
		/// Passed as the source tag to ZZTrace calls.
		/// </summary>
		private const string ZFILE_NAME = "UID02806BV";
		/// <summary>
		/// Handed to the grid as _WebCellsPanel.ZZMUKI_EDITION in OnInit.
		/// </summary>
		private const string IXLELIN_EDITION = "MIN";

		/// <summary>
		/// This starting object is only a placeholder: OnInit replaces it with the panels built by
		/// dbTab. Anything getValue writes here before OnInit is lost.
		/// </summary>
		private WebPanels objWebPanels = new WebPanels();
		private XEventArgs objXEventArgs = new XEventArgs();
		private XForm oXForm;
		/// <summary>
		/// Null until OnInit creates it from DbName. After that, the same instance is shared with
		/// _Convert, the permission check, dbTab, the window, settings, lookup, options,
		/// dependencies, CDF loading, the toolbar builders and the grid.
		/// </summary>
		private StreamContext Trans;
		private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
		/// <summary>
		/// Keyed string status for the request. OnInit loads it from the HttpContext and stamps
		/// screen and query codes into it. setValue reads IsPostBack from it, and Render writes the
		/// view codes back before handing it to the window.
		/// </summary>
		private XStatus _STATUS_DATA = new XStatus();
		private WebLookup _WebLookup = new WebLookup();
		private WebOption _WebOption = new WebOption();
		private Window oWindow = new Window();
		private WebBTNS objWebBTNS = new WebBTNS();
		private WebCellsPanel _WebCellsPanel = new WebCellsPanel();
		/// <summary>
		/// getValue fills these captions from the entity's security and audit columns, and Render
		/// fills the stage caption. OnInit registers them through AuthObject only when the logon
		/// has the SECURITY_CODE access right, except the XUID_CODE caption, which is registered in
		/// every case.
		/// </summary>
		private WebCaption objIVRDTLM_USECURITY_CODE1 = new WebCaption();
		private WebCaption objIVRDTLM_USECURITY_CODE2 = new WebCaption();
		private WebCaption objIVRDTLM_USECURITY_CODE3 = new WebCaption();
		private WebCaption objIVRDTLM_USECURITY_CODE4 = new WebCaption();
		private WebCaption objIVRDTLM_USECURITY_CODE5 = new WebCaption();
		private WebCaption objIVRDTLM_USECURITY_CODE6 = new WebCaption();
		private WebCaption objIVRDTLM_UZADD_DATE = new WebCaption();
		private WebCaption objIVRDTLM_UZADD_USER = new WebCaption();
		private WebCaption objIVRDTLM_UZCHG_DATE = new WebCaption();
		private WebCaption objIVRDTLM_UZCHG_USER = new WebCaption();
		private WebCaption objIVRDTLM_USECURITY_RIGHT = new WebCaption();
		private WebCaption objIVRDTLM_USTAGE_CODE = new WebCaption();
		/// <summary>
		/// A hidden box added with AddObject whether or not the access check passes. Its Index of
		/// 102002 places it between IV_NO (102000) and IV_DT (103000) in the Index sequence.
		/// </summary>
		private WebHideBox objDATA_VFS_UXDIR_CODE = new WebHideBox();
		private WebCaption objIVRDTLM_XUID_CODE = new WebCaption();
		/// <summary>
		/// Collects each custom-defined-field control that OnInit creates, in the same order they
		/// are added to the form.
		/// </summary>
		private List<AComponent> _ZZCDFElect = new List<AComponent>();
		/// <summary>
		/// Public so callers can add entries before Render, which hands this list to the window.
		/// </summary>
		public List<LogisticException> Exceptions = new List<LogisticException>();

		private string _ATVT_CODE = "";
		/// <summary>
		/// Key for captions, permissions, tab panels, options, dependencies and CDF loading. The
		/// literal "UID02806B" used as a panel key in getValue and Render is the same string.
		/// </summary>
		private string UID_CODE = "UID02806B";
		private string _DbName = "";
		/// <summary>
		/// Exposed only through the DATA_STATUS_CODE property. The toolbar in Render reads the
		/// entity's DATA_STATUS_CODE instead of this field.
		/// </summary>
		private string _DATA_STATUS_CODE = "NONE";
		private string _LOGON_LANG = "";
		private string _ZZLiveBlock = "";
		private string _ZZEventOpts = "";
		private string _ZZVIEW_STATUS_CODE = "";
		private string _ZZVIEW_STAGEU_CODE = "";
		private string _ZZEventStatus = "";
		private string _ZZEventStage = "";
		private string _ZZEventArgs = "";
		private string _ZZLOGON_ID = "";
		/// <summary>
		/// OnInit gives this converter the live block and Trans. setValue uses it to parse control
		/// text into typed values, and getValue uses it to format them back.
		/// </summary>
		private XConvert _Convert = new XConvert();
		private ZZCaptions _Captions = new ZZCaptions();

		/// <summary>
		/// The record being edited. The Entity property can swap it out, and setValue, getValue and
		/// Render then work on the new one.
		/// </summary>
		private UID02806BE _UID02806BEntity = new UID02806BE();
		/// <summary>
		/// Editable controls, each paired one-to-one with an entity field by setValue and getValue.
		/// The WebBrowser objects are attached in OnInit as the Browser picker of the box named
		/// before them.
		/// </summary>
		private Ixlelin.Framework.UI.WebTextBox objIVRDTLM_IV_NO = new Ixlelin.Framework.UI.WebTextBox();
		private Ixlelin.Framework.UI.WebBrowser objIVRDTLM_IV_NOBrw = new Ixlelin.Framework.UI.WebBrowser();
		private Ixlelin.Framework.UI.WebTextBox objIVRDTLM_IV_DT = new Ixlelin.Framework.UI.WebTextBox();
		private Ixlelin.Framework.UI.WebDigitBox objIVRDTLM_SERIAL_NO = new Ixlelin.Framework.UI.WebDigitBox();
		private Ixlelin.Framework.UI.WebTextBox objIVRDTLM_CUS_CODE = new Ixlelin.Framework.UI.WebTextBox();
		private Ixlelin.Framework.UI.WebTextBox objVARIABLE_BPN_NAME01 = new Ixlelin.Framework.UI.WebTextBox();
		private Ixlelin.Framework.UI.WebTextBox objIVRDTLM_SO_DT = new Ixlelin.Framework.UI.WebTextBox();
		private Ixlelin.Framework.UI.WebBrowser objIVRDTLM_SO_DTBrw = new Ixlelin.Framework.UI.WebBrowser();
		private Ixlelin.Framework.UI.WebTextBox objIVRDTLM_SO_NO = new Ixlelin.Framework.UI.WebTextBox();
		private Ixlelin.Framework.UI.WebBrowser objIVRDTLM_SO_NOBrw = new Ixlelin.Framework.UI.WebBrowser();
		private Ixlelin.Framework.UI.WebTextBox objIVRDTLM_DO_DT = new Ixlelin.Framework.UI.WebTextBox();
		private Ixlelin.Framework.UI.WebBrowser objIVRDTLM_DO_DTBrw = new Ixlelin.Framework.UI.WebBrowser();
		private Ixlelin.Framework.UI.WebTextBox objIVRDTLM_DO_NO = new Ixlelin.Framework.UI.WebTextBox();
		private Ixlelin.Framework.UI.WebBrowser objIVRDTLM_DO_NOBrw = new Ixlelin.Framework.UI.WebBrowser();
		private Ixlelin.Framework.UI.WebTextBox objIVRDTLM_ITEM_NO = new Ixlelin.Framework.UI.WebTextBox();
		private Ixlelin.Framework.UI.WebBrowser objIVRDTLM_ITEM_NOBrw = new Ixlelin.Framework.UI.WebBrowser();
		private Ixlelin.Framework.UI.WebTextBox objVARIABLE_ITEM_NAME01 = new Ixlelin.Framework.UI.WebTextBox();
		private Ixlelin.Framework.UI.WebTextBox objVARIABLE_UOM_CODE = new Ixlelin.Framework.UI.WebTextBox();
		private Ixlelin.Framework.UI.WebTextBox objVARIABLE_ITEM_NAME02 = new Ixlelin.Framework.UI.WebTextBox();
		private Ixlelin.Framework.UI.WebFloatBox objIVRDTLM_IV_REQ_QTY = new Ixlelin.Framework.UI.WebFloatBox();
		private Ixlelin.Framework.UI.WebFloatBox objIVRDTLM_IV_UNIT_PRICE = new Ixlelin.Framework.UI.WebFloatBox();
		private Ixlelin.Framework.UI.WebDateBox objIVRDTLM_IV_DELY_DATE = new Ixlelin.Framework.UI.WebDateBox();
		private Ixlelin.Framework.UI.WebMemoBox objIVRDTLM_IV_DT_RMKS = new Ixlelin.Framework.UI.WebMemoBox();

		/// <summary>
		/// Copies every editable control into the entity. It uses ToInt for SERIAL_NO, ToDecimal
		/// for quantity and price, ToDateTime for the delivery date, and ToString for the rest.
		/// Security and audit fields are not read back, so those entity values stay as they were.
		/// </summary>
		public void setValue()
		{
			_UID02806BEntity.IV_NO = _Convert.ToString(objIVRDTLM_IV_NO.Text);
			_UID02806BEntity.IV_DT = _Convert.ToString(objIVRDTLM_IV_DT.Text);
			// On a first request (IsPostBack status value empty), a non-empty lnk_IVRDTLM_IV_DT
			// request value replaces the IV_DT just read from the box. For example, no postback
			// with lnk_IVRDTLM_IV_DT = "X" gives IV_DT "X", whatever the box held. On a postback
			// the box text wins. This check depends on _STATUS_DATA having been loaded by OnInit.
			if (_STATUS_DATA["IsPostBack"] == "")
			{

						if (ZZGeneral.XRequest("lnk_IVRDTLM_IV_DT") != "")
						{
							_UID02806BEntity.IV_DT = ZZGeneral.XRequest("lnk_IVRDTLM_IV_DT");
                        }
			}
			_UID02806BEntity.SERIAL_NO = _Convert.ToInt(objIVRDTLM_SERIAL_NO.Text);
			_UID02806BEntity.CUS_CODE = _Convert.ToString(objIVRDTLM_CUS_CODE.Text);
			_UID02806BEntity.BPN_NAME01 = _Convert.ToString(objVARIABLE_BPN_NAME01.Text);
			_UID02806BEntity.SO_DT = _Convert.ToString(objIVRDTLM_SO_DT.Text);
			_UID02806BEntity.SO_NO = _Convert.ToString(objIVRDTLM_SO_NO.Text);
			_UID02806BEntity.DO_DT = _Convert.ToString(objIVRDTLM_DO_DT.Text);
			_UID02806BEntity.DO_NO = _Convert.ToString(objIVRDTLM_DO_NO.Text);
			_UID02806BEntity.ITEM_NO = _Convert.ToString(objIVRDTLM_ITEM_NO.Text);
			_UID02806BEntity.ITEM_NAME01 = _Convert.ToString(objVARIABLE_ITEM_NAME01.Text);
			_UID02806BEntity.UOM_CODE = _Convert.ToString(objVARIABLE_UOM_CODE.Text);
			_UID02806BEntity.ITEM_NAME02 = _Convert.ToString(objVARIABLE_ITEM_NAME02.Text);
			_UID02806BEntity.IV_REQ_QTY = _Convert.ToDecimal(objIVRDTLM_IV_REQ_QTY.Text);
			_UID02806BEntity.IV_UNIT_PRICE = _Convert.ToDecimal(objIVRDTLM_IV_UNIT_PRICE.Text);
			_UID02806BEntity.IV_DELY_DATE = _Convert.ToDateTime(objIVRDTLM_IV_DELY_DATE.Text);
			_UID02806BEntity.IV_DT_RMKS = _Convert.ToString(objIVRDTLM_IV_DT_RMKS.Text);

		}

		/// <summary>
		/// Fills the controls from the entity, the reverse of setValue, plus the security and audit
		/// captions that setValue never reads.
		/// </summary>
		public void getValue()
		{
			// Publishes IV_DT in the shared panel store under UID02806B/XIV_DT, so any other
			// holder of the same WebPanels can read it. This reaches the OnInit panels only if
			// getValue runs after OnInit.
			objWebPanels["UID02806B","XIV_DT"] = _Convert.ToString(_UID02806BEntity.IV_DT);
			objIVRDTLM_IV_NO.Text = _Convert.ToString(_UID02806BEntity.IV_NO);
			objIVRDTLM_IV_DT.Text = _Convert.ToString(_UID02806BEntity.IV_DT);
			objIVRDTLM_SERIAL_NO.Text = _Convert.ToString(_UID02806BEntity.SERIAL_NO);
			objIVRDTLM_CUS_CODE.Text = _Convert.ToString(_UID02806BEntity.CUS_CODE);
			objVARIABLE_BPN_NAME01.Text = _Convert.ToString(_UID02806BEntity.BPN_NAME01);
			objIVRDTLM_SO_DT.Text = _Convert.ToString(_UID02806BEntity.SO_DT);
			objIVRDTLM_SO_NO.Text = _Convert.ToString(_UID02806BEntity.SO_NO);
			objIVRDTLM_DO_DT.Text = _Convert.ToString(_UID02806BEntity.DO_DT);
			objIVRDTLM_DO_NO.Text = _Convert.ToString(_UID02806BEntity.DO_NO);
			objIVRDTLM_ITEM_NO.Text = _Convert.ToString(_UID02806BEntity.ITEM_NO);
			objVARIABLE_ITEM_NAME01.Text = _Convert.ToString(_UID02806BEntity.ITEM_NAME01);
			objVARIABLE_UOM_CODE.Text = _Convert.ToString(_UID02806BEntity.UOM_CODE);
			objVARIABLE_ITEM_NAME02.Text = _Convert.ToString(_UID02806BEntity.ITEM_NAME02);
			objIVRDTLM_IV_REQ_QTY.Text = _Convert.ToString(_UID02806BEntity.IV_REQ_QTY);
			objIVRDTLM_IV_UNIT_PRICE.Text = _Convert.ToString(_UID02806BEntity.IV_UNIT_PRICE);
			objIVRDTLM_IV_DELY_DATE.Text = _Convert.ToString(_UID02806BEntity.IV_DELY_DATE);
			objIVRDTLM_IV_DT_RMKS.Text = _Convert.ToString(_UID02806BEntity.IV_DT_RMKS);
			// These captions take entity values directly without _Convert; only USECURITY_RIGHT is
			// turned into text with ToString.
			objIVRDTLM_USECURITY_CODE1.Text = _UID02806BEntity.USECURITY_CODE1;
			objIVRDTLM_USECURITY_CODE2.Text = _UID02806BEntity.USECURITY_CODE2;
			objIVRDTLM_USECURITY_CODE3.Text = _UID02806BEntity.USECURITY_CODE3;
			objIVRDTLM_USECURITY_CODE4.Text = _UID02806BEntity.USECURITY_CODE4;
			objIVRDTLM_USECURITY_CODE5.Text = _UID02806BEntity.USECURITY_CODE5;
			objIVRDTLM_USECURITY_CODE6.Text = _UID02806BEntity.USECURITY_CODE6;
			objIVRDTLM_USECURITY_RIGHT.Text = _UID02806BEntity.USECURITY_RIGHT.ToString();
			objIVRDTLM_UZADD_DATE.Text = _UID02806BEntity.UZADD_DATE;
			objIVRDTLM_UZADD_USER.Text = _UID02806BEntity.UZADD_USER;
			objIVRDTLM_UZCHG_DATE.Text = _UID02806BEntity.UZCHG_DATE;
			objIVRDTLM_UZCHG_USER.Text = _UID02806BEntity.UZCHG_USER;

		}

		/// <summary>
		/// Order matters throughout. DbName and status come first, then Trans, then everything that
		/// takes Trans. Captions must be loaded before any Caption lookup. Controls are added
		/// before dependencies are processed, and the window's own OnInit runs last, after panels,
		/// lookup, form and grid are registered.
		/// </summary>
		public void OnInit(HttpContext objHttpContext)
		{
			UID_CODE = "UID02806B";
			// Any DbName set by a caller before OnInit is overwritten here.
			DbName = ZZGeneral.DbName();
			// Loads the status store from the request, then records this screen's UID and query
			// codes in it so later consumers of the store see them.
			_STATUS_DATA.OnInit(objHttpContext);
			_STATUS_DATA["ZZXUID_CODE"] = UID_CODE;
			_STATUS_DATA["ZZUSQL_CODE"] = "QID02806B";

			// Copies event and view values out of the status store. ZZVIEW_STATUS_CODE,
			// ZZVIEW_STAGEU_CODE and ZZEventArgs feed Render later.
			ZZEventOpts = _STATUS_DATA["ZZEventOpts"];


			ZZLiveBlock = _STATUS_DATA["ZZLiveBlock"];
			LOGON_LANG = _STATUS_DATA["LOGON_LANG"];

			ZZEventStatus = _STATUS_DATA["ZZEventStatus"];
			ZZEventStage = _STATUS_DATA["ZZEventStage"];
			ZZEventArgs = _STATUS_DATA["ZZEventArgs"];
			ZZVIEW_STATUS_CODE = _STATUS_DATA["ZZVIEW_STATUS_CODE"];
			ZZVIEW_STAGEU_CODE = _STATUS_DATA["ZZVIEW_STAGEU_CODE"];

			// Trans is created only here; every helper configured below receives this same
			// instance.
			Trans = new StreamContext(DbName);
			ZZTrace.Debug(ZFILE_NAME, "...123456...---" + _STATUS_DATA["ZZLiveBlock"]);
			XLiveManagement liveMgt = XLiveManagement.getInstance();
			liveMgt.DbName = DbName;

			// The live-block entry named by ZZLiveBlock supplies the logon id used later for the
			// SECURITY_CODE access check.
			ZZLOGON_ID = liveMgt[ZZLiveBlock].getValue("LOGON_ID");
			// A language from the status store takes precedence. The live block is consulted only
			// when that value is empty.
			if (LOGON_LANG == "")
			{
				LOGON_LANG = liveMgt[ZZLiveBlock].getValue("LOGON_LANG");
			}

			_Convert.ZZLiveBlock = _STATUS_DATA["ZZLiveBlock"];
			_Convert.Trans = Trans;

			_Captions = new ZZCaptions();
			_Captions.DbName = DbName;

			_DocsPermission.Trans = Trans;


			// dbTab builds the panel set for this UID. objWebPanels is replaced with it, and the
			// same object is registered with the window.
			dbTab myTab = new dbTab();
			myTab.UID_CODE = UID_CODE;
			myTab.Trans = Trans;
			myTab.Create();
			objWebPanels = myTab.Panels;

			oWindow.AddPanels(objWebPanels);
			oWindow.Trans = Trans;
			oWindow.ZZLiveBlock = ZZLiveBlock;
			oWindow.LOGON_LANG = LOGON_LANG;



			// The setting store is read once below for ZZLOOKUP_ANY_COLUMN, defaulting to "YES".
			ZZSetting mySetting = new ZZSetting();
			mySetting.Trans = Trans;



			// Captions must be loaded here because every Caption call below depends on them.
			_Captions.LoadCaption();
			_WebOption.Name = "Txt_Quick_Field";
			_WebOption.STATUS_CODE = "VIEW";
			_WebOption.VIEW_STATUS_CODE = "VIEW";
			// When the setting is true, an any-column entry is added first and the option status
			// codes are switched to HIDDEN. The searchable columns are added in both cases.
			bool ZZLOOKUP_ANY_COLUMN = mySetting.getBoolean("ZZLOOKUP_ANY_COLUMN", "YES");
			if (ZZLOOKUP_ANY_COLUMN == true)
			{
				_WebOption.Add("ZZLOOKUP_ANY_COLUMN",_Captions.Caption(UID_CODE,"lbl_ZZLOOKUP_ANY_COLUMN"));
				_WebOption.STATUS_CODE = "HIDDEN";
				_WebOption.VIEW_STAGEU_CODE = "HIDDEN";
			}
			// These nine column keys must stay in step with the list Render builds for the
			// any-column search.
			_WebOption.Add("IVRDTLM.IV_NO",  _Captions.Caption(UID_CODE, "lbl_IV_NO"));
			_WebOption.Add("IVRDTLM.IV_DT",  _Captions.Caption(UID_CODE, "lbl_IV_DT"));
			_WebOption.Add("IVRDTLM.CUS_CODE",  _Captions.Caption(UID_CODE, "lbl_BPN_CODE"));
			_WebOption.Add("IVRDTLM.SO_DT",  _Captions.Caption(UID_CODE, "lbl_SO_DT"));
			_WebOption.Add("IVRDTLM.SO_NO",  _Captions.Caption(UID_CODE, "lbl_SO_NO"));
			_WebOption.Add("IVRDTLM.DO_DT",  _Captions.Caption(UID_CODE, "lbl_DO_DT"));
			_WebOption.Add("IVRDTLM.DO_NO",  _Captions.Caption(UID_CODE, "lbl_DO_NO"));
			_WebOption.Add("IVRDTLM.ITEM_NO",  _Captions.Caption(UID_CODE, "lbl_ITEM_NO"));
			_WebOption.Add("IVRDTLM.IV_DT_RMKS",  _Captions.Caption(UID_CODE, "lbl_IV_DT_RMKS"));
			// The lookup is bound to the option list above and registered with the window, so its
			// Text and the option Text drive the grid filter in Render.
			_WebLookup.UGET_CODE ="QDD02806B";
			_WebLookup.Trans = Trans;
			_WebLookup.DbName = DbName;
			_WebLookup.XWebOption = _WebOption;
			oWindow.AddLookUp(_WebLookup);
			XOption ZZOption = new XOption();
			ZZOption.UID_CODE = UID_CODE;
			ZZOption.Trans = Trans;

			XDepend oXDepend = new XDepend();
			oXDepend.UID_CODE = UID_CODE;
			oXDepend.Trans = Trans;

			ZZCDF myCDF = new ZZCDF();
			myCDF.UID_CODE = UID_CODE;
			myCDF.Trans = Trans;



			// Each field below is set up the same way: name ("Txt_" plus the entity prefix and
			// column), length, decimals, status, required flag, caption, span, Index and row
			// flags, then added with AddObject. Index values rise by 1000 in add order. NEW_LINE
			// is true on the first field of each pair (IV_DT/SERIAL_NO, CUS_CODE/BPN_NAME01 and so
			// on) and false on the second.
			oXForm = new XForm();
			oXForm.UID_CODE = UID_CODE;
			oXForm.DbName = DbName;
			objIVRDTLM_IV_NO.Name = "Txt_IVRDTLM_IV_NO";
			objIVRDTLM_IV_NO.OnBlurEvents = "";
			objIVRDTLM_IV_NO.Length = 12;
			objIVRDTLM_IV_NO.Height = 0;
			objIVRDTLM_IV_NO.Decimal_Point = 0;
			objIVRDTLM_IV_NO.STATUS_CODE = "";
			objIVRDTLM_IV_NO.Compulsory = false;
			objIVRDTLM_IV_NO.Caption = _Captions.Caption(UID_CODE,"lbl_IV_NO");
			objIVRDTLM_IV_NO.COLSPAN = 1;
			objIVRDTLM_IV_NO.ROWSPAN = 1;
			objIVRDTLM_IV_NO.Index = 102000;
			objIVRDTLM_IV_NO.NEW_LINE = true;
			objIVRDTLM_IV_NO.NEW_CELL = true;
			objIVRDTLM_IV_NO.LINE_REVEAL = false;
			oXForm.AddObject(objIVRDTLM_IV_NO);
				// The picker's UGET_CODE and the box's own UGET_CODE are set to the same value
				// here and for every other picker below. The blur handler in effect is the last
				// one assigned, which refreshes BXD20174A in VIEW mode.
				objIVRDTLM_IV_NO.Browser = objIVRDTLM_IV_NOBrw;
				objIVRDTLM_IV_NOBrw.UGET_CODE = "BXD20174A";
				objIVRDTLM_IV_NOBrw.Data_Viewer = "";
				objIVRDTLM_IV_NOBrw.ACTIVE_FIELD = "IVRHDTM.IV_NO";
			objIVRDTLM_IV_NO.OnBlurEvents = "RefreshData('BXD20174A','XREF','Txt_IVRDTLM_IV_NO');";
			objIVRDTLM_IV_NO.OnBlurEvents = "RefreshData('BXD20174A','VIEW','Txt_IVRDTLM_IV_NO');";
			objIVRDTLM_IV_NO.UGET_CODE = "BXD20174A";
			objIVRDTLM_IV_DT.Name = "Txt_IVRDTLM_IV_DT";
			objIVRDTLM_IV_DT.OnBlurEvents = "";
			objIVRDTLM_IV_DT.Length = 16;
			objIVRDTLM_IV_DT.Height = 0;
			objIVRDTLM_IV_DT.Decimal_Point = 0;
			// Marked HIDDEN, yet setValue still reads it, and on a first request the
			// lnk_IVRDTLM_IV_DT request value can override it.
			objIVRDTLM_IV_DT.STATUS_CODE = "HIDDEN";
			objIVRDTLM_IV_DT.Compulsory = false;
			objIVRDTLM_IV_DT.Caption = _Captions.Caption(UID_CODE,"lbl_IV_DT");
			objIVRDTLM_IV_DT.COLSPAN = 1;
			objIVRDTLM_IV_DT.ROWSPAN = 1;
			objIVRDTLM_IV_DT.Index = 103000;
			objIVRDTLM_IV_DT.NEW_LINE = true;
			objIVRDTLM_IV_DT.NEW_CELL = true;
			objIVRDTLM_IV_DT.LINE_REVEAL = false;
			oXForm.AddObject(objIVRDTLM_IV_DT);
			// A digit box with no decimals, matching the ToInt conversion in setValue.
			objIVRDTLM_SERIAL_NO.Name = "Txt_IVRDTLM_SERIAL_NO";
			objIVRDTLM_SERIAL_NO.OnBlurEvents = "";
			objIVRDTLM_SERIAL_NO.Length = 5;
			objIVRDTLM_SERIAL_NO.Height = 0;
			objIVRDTLM_SERIAL_NO.Decimal_Point = 0;
			objIVRDTLM_SERIAL_NO.STATUS_CODE = "";
			objIVRDTLM_SERIAL_NO.Compulsory = false;
			objIVRDTLM_SERIAL_NO.Caption = _Captions.Caption(UID_CODE,"lbl_SERIAL_NO");
			objIVRDTLM_SERIAL_NO.COLSPAN = 1;
			objIVRDTLM_SERIAL_NO.ROWSPAN = 1;
			objIVRDTLM_SERIAL_NO.Index = 104000;
			objIVRDTLM_SERIAL_NO.NEW_LINE = false;
			objIVRDTLM_SERIAL_NO.NEW_CELL = true;
			objIVRDTLM_SERIAL_NO.LINE_REVEAL = false;
			oXForm.AddObject(objIVRDTLM_SERIAL_NO);
			objIVRDTLM_CUS_CODE.Name = "Txt_IVRDTLM_CUS_CODE";
			objIVRDTLM_CUS_CODE.OnBlurEvents = "";
			objIVRDTLM_CUS_CODE.Length = 8;
			objIVRDTLM_CUS_CODE.Height = 0;
			objIVRDTLM_CUS_CODE.Decimal_Point = 0;
			objIVRDTLM_CUS_CODE.STATUS_CODE = "";
			// Required, with no picker attached; leaving the box triggers a VIEW refresh of
			// BXD20175A.
			objIVRDTLM_CUS_CODE.Compulsory = true;
			objIVRDTLM_CUS_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_BPN_CODE");
			objIVRDTLM_CUS_CODE.COLSPAN = 1;
			objIVRDTLM_CUS_CODE.ROWSPAN = 1;
			objIVRDTLM_CUS_CODE.Index = 105000;
			objIVRDTLM_CUS_CODE.NEW_LINE = true;
			objIVRDTLM_CUS_CODE.NEW_CELL = true;
			objIVRDTLM_CUS_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objIVRDTLM_CUS_CODE);
			objIVRDTLM_CUS_CODE.OnBlurEvents = "RefreshData('BXD20175A','VIEW','Txt_IVRDTLM_CUS_CODE');";
			objVARIABLE_BPN_NAME01.Name = "Txt_VARIABLE_BPN_NAME01";
			objVARIABLE_BPN_NAME01.OnBlurEvents = "";
			objVARIABLE_BPN_NAME01.Length = 40;
			objVARIABLE_BPN_NAME01.Height = 0;
			objVARIABLE_BPN_NAME01.Decimal_Point = 0;
			objVARIABLE_BPN_NAME01.STATUS_CODE = "";
			objVARIABLE_BPN_NAME01.Compulsory = false;
			objVARIABLE_BPN_NAME01.Caption = _Captions.Caption(UID_CODE,"lbl_BPN_NAME01");
			objVARIABLE_BPN_NAME01.COLSPAN = 4;
			objVARIABLE_BPN_NAME01.ROWSPAN = 1;
			objVARIABLE_BPN_NAME01.Index = 106000;
			objVARIABLE_BPN_NAME01.NEW_LINE = false;
			objVARIABLE_BPN_NAME01.NEW_CELL = true;
			objVARIABLE_BPN_NAME01.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_BPN_NAME01);
			objIVRDTLM_SO_DT.Name = "Txt_IVRDTLM_SO_DT";
			objIVRDTLM_SO_DT.OnBlurEvents = "";
			objIVRDTLM_SO_DT.Length = 16;
			objIVRDTLM_SO_DT.Height = 0;
			objIVRDTLM_SO_DT.Decimal_Point = 0;
			objIVRDTLM_SO_DT.STATUS_CODE = "ADDNEW,UPDATE";
			objIVRDTLM_SO_DT.Compulsory = true;
			objIVRDTLM_SO_DT.Caption = _Captions.Caption(UID_CODE,"lbl_SO_DT");
			objIVRDTLM_SO_DT.COLSPAN = 1;
			objIVRDTLM_SO_DT.ROWSPAN = 1;
			objIVRDTLM_SO_DT.Index = 107000;
			objIVRDTLM_SO_DT.NEW_LINE = true;
			objIVRDTLM_SO_DT.NEW_CELL = true;
			objIVRDTLM_SO_DT.LINE_REVEAL = false;
			oXForm.AddObject(objIVRDTLM_SO_DT);
				// Picker whose active field comes from a different table prefix than the box; the
				// blur handler refreshes the same code in XREF mode.
				objIVRDTLM_SO_DT.Browser = objIVRDTLM_SO_DTBrw;
				objIVRDTLM_SO_DTBrw.UGET_CODE = "BXD20173A";
				objIVRDTLM_SO_DTBrw.Data_Viewer = "";
				objIVRDTLM_SO_DTBrw.ACTIVE_FIELD = "SORDTLM.SO_DT";
			objIVRDTLM_SO_DT.OnBlurEvents = "RefreshData('BXD20173A','XREF','Txt_IVRDTLM_SO_DT');";
			objIVRDTLM_SO_DT.UGET_CODE = "BXD20173A";
			objIVRDTLM_SO_NO.Name = "Txt_IVRDTLM_SO_NO";
			objIVRDTLM_SO_NO.OnBlurEvents = "";
			objIVRDTLM_SO_NO.Length = 12;
			objIVRDTLM_SO_NO.Height = 0;
			objIVRDTLM_SO_NO.Decimal_Point = 0;
			objIVRDTLM_SO_NO.STATUS_CODE = "";
			objIVRDTLM_SO_NO.Compulsory = true;
			objIVRDTLM_SO_NO.Caption = _Captions.Caption(UID_CODE,"lbl_SO_NO");
			objIVRDTLM_SO_NO.COLSPAN = 1;
			objIVRDTLM_SO_NO.ROWSPAN = 1;
			objIVRDTLM_SO_NO.Index = 108000;
			objIVRDTLM_SO_NO.NEW_LINE = false;
			objIVRDTLM_SO_NO.NEW_CELL = true;
			objIVRDTLM_SO_NO.LINE_REVEAL = false;
			oXForm.AddObject(objIVRDTLM_SO_NO);
				objIVRDTLM_SO_NO.Browser = objIVRDTLM_SO_NOBrw;
				// Here the lookup code is the column name itself, and the same holds for DO_NO and
				// ITEM_NO below.
				objIVRDTLM_SO_NOBrw.UGET_CODE = "SO_NO";
				objIVRDTLM_SO_NOBrw.Data_Viewer = "";
				objIVRDTLM_SO_NOBrw.ACTIVE_FIELD = "SORHDTM.SO_NO";
			objIVRDTLM_SO_NO.OnBlurEvents = "RefreshData('SO_NO','XREF','Txt_IVRDTLM_SO_NO');";
			objIVRDTLM_SO_NO.UGET_CODE = "SO_NO";
			objIVRDTLM_DO_DT.Name = "Txt_IVRDTLM_DO_DT";
			objIVRDTLM_DO_DT.OnBlurEvents = "";
			objIVRDTLM_DO_DT.Length = 16;
			objIVRDTLM_DO_DT.Height = 0;
			objIVRDTLM_DO_DT.Decimal_Point = 0;
			objIVRDTLM_DO_DT.STATUS_CODE = "ADDNEW,UPDATE";
			objIVRDTLM_DO_DT.Compulsory = false;
			objIVRDTLM_DO_DT.Caption = _Captions.Caption(UID_CODE,"lbl_DO_DT");
			objIVRDTLM_DO_DT.COLSPAN = 1;
			objIVRDTLM_DO_DT.ROWSPAN = 1;
			objIVRDTLM_DO_DT.Index = 109000;
			objIVRDTLM_DO_DT.NEW_LINE = true;
			objIVRDTLM_DO_DT.NEW_CELL = true;
			objIVRDTLM_DO_DT.LINE_REVEAL = false;
			oXForm.AddObject(objIVRDTLM_DO_DT);
				objIVRDTLM_DO_DT.Browser = objIVRDTLM_DO_DTBrw;
				objIVRDTLM_DO_DTBrw.UGET_CODE = "UGET0015A";
				objIVRDTLM_DO_DTBrw.Data_Viewer = "";
				objIVRDTLM_DO_DTBrw.ACTIVE_FIELD = "DORDTLM.DO_DT";
			objIVRDTLM_DO_DT.OnBlurEvents = "RefreshData('UGET0015A','XREF','Txt_IVRDTLM_DO_DT');";
			objIVRDTLM_DO_DT.UGET_CODE = "UGET0015A";
			objIVRDTLM_DO_NO.Name = "Txt_IVRDTLM_DO_NO";
			objIVRDTLM_DO_NO.OnBlurEvents = "";
			objIVRDTLM_DO_NO.Length = 12;
			objIVRDTLM_DO_NO.Height = 0;
			objIVRDTLM_DO_NO.Decimal_Point = 0;
			objIVRDTLM_DO_NO.STATUS_CODE = "";
			objIVRDTLM_DO_NO.Compulsory = false;
			objIVRDTLM_DO_NO.Caption = _Captions.Caption(UID_CODE,"lbl_DO_NO");
			objIVRDTLM_DO_NO.COLSPAN = 1;
			objIVRDTLM_DO_NO.ROWSPAN = 1;
			objIVRDTLM_DO_NO.Index = 110000;
			objIVRDTLM_DO_NO.NEW_LINE = false;
			objIVRDTLM_DO_NO.NEW_CELL = true;
			objIVRDTLM_DO_NO.LINE_REVEAL = false;
			oXForm.AddObject(objIVRDTLM_DO_NO);
				objIVRDTLM_DO_NO.Browser = objIVRDTLM_DO_NOBrw;
				objIVRDTLM_DO_NOBrw.UGET_CODE = "DO_NO";
				objIVRDTLM_DO_NOBrw.Data_Viewer = "";
				objIVRDTLM_DO_NOBrw.ACTIVE_FIELD = "DORHDTM.DO_NO";
			objIVRDTLM_DO_NO.OnBlurEvents = "RefreshData('DO_NO','XREF','Txt_IVRDTLM_DO_NO');";
			objIVRDTLM_DO_NO.UGET_CODE = "DO_NO";
			objIVRDTLM_ITEM_NO.Name = "Txt_IVRDTLM_ITEM_NO";
			objIVRDTLM_ITEM_NO.OnBlurEvents = "";
			objIVRDTLM_ITEM_NO.Length = 18;
			objIVRDTLM_ITEM_NO.Height = 0;
			objIVRDTLM_ITEM_NO.Decimal_Point = 0;
			objIVRDTLM_ITEM_NO.STATUS_CODE = "ADDNEW,UPDATE";
			objIVRDTLM_ITEM_NO.Compulsory = true;
			objIVRDTLM_ITEM_NO.Caption = _Captions.Caption(UID_CODE,"lbl_ITEM_NO");
			objIVRDTLM_ITEM_NO.COLSPAN = 1;
			objIVRDTLM_ITEM_NO.ROWSPAN = 1;
			objIVRDTLM_ITEM_NO.Index = 111000;
			objIVRDTLM_ITEM_NO.NEW_LINE = true;
			objIVRDTLM_ITEM_NO.NEW_CELL = true;
			objIVRDTLM_ITEM_NO.LINE_REVEAL = false;
			oXForm.AddObject(objIVRDTLM_ITEM_NO);
				objIVRDTLM_ITEM_NO.Browser = objIVRDTLM_ITEM_NOBrw;
				objIVRDTLM_ITEM_NOBrw.UGET_CODE = "ITEM_NO";
				objIVRDTLM_ITEM_NOBrw.Data_Viewer = "";
				objIVRDTLM_ITEM_NOBrw.ACTIVE_FIELD = "PARTBLM.ITEM_NO";
				// The blur handler in effect is the last one assigned, which refreshes BXD20138A
				// in VIEW mode, while the picker and UGET_CODE use ITEM_NO.
				objIVRDTLM_ITEM_NO.OnBlurEvents = "RefreshData('ITEM_NO','XREF','Txt_IVRDTLM_ITEM_NO');";
				objIVRDTLM_ITEM_NO.OnBlurEvents = "RefreshData('BXD20138A','VIEW','Txt_IVRDTLM_ITEM_NO');";
				objIVRDTLM_ITEM_NO.UGET_CODE = "ITEM_NO";
			objVARIABLE_ITEM_NAME01.Name = "Txt_VARIABLE_ITEM_NAME01";
			objVARIABLE_ITEM_NAME01.OnBlurEvents = "";
			objVARIABLE_ITEM_NAME01.Length = 40;
			objVARIABLE_ITEM_NAME01.Height = 0;
			objVARIABLE_ITEM_NAME01.Decimal_Point = 0;
			objVARIABLE_ITEM_NAME01.STATUS_CODE = "";
			objVARIABLE_ITEM_NAME01.Compulsory = false;
			objVARIABLE_ITEM_NAME01.Caption = _Captions.Caption(UID_CODE,"lbl_ITEM_NAME01");
			objVARIABLE_ITEM_NAME01.COLSPAN = 4;
			objVARIABLE_ITEM_NAME01.ROWSPAN = 1;
			objVARIABLE_ITEM_NAME01.Index = 112000;
			objVARIABLE_ITEM_NAME01.NEW_LINE = false;
			objVARIABLE_ITEM_NAME01.NEW_CELL = true;
			objVARIABLE_ITEM_NAME01.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_ITEM_NAME01);
			objVARIABLE_UOM_CODE.Name = "Txt_VARIABLE_UOM_CODE";
			objVARIABLE_UOM_CODE.OnBlurEvents = "";
			objVARIABLE_UOM_CODE.Length = 6;
			objVARIABLE_UOM_CODE.Height = 0;
			objVARIABLE_UOM_CODE.Decimal_Point = 0;
			objVARIABLE_UOM_CODE.STATUS_CODE = "";
			objVARIABLE_UOM_CODE.Compulsory = false;
			objVARIABLE_UOM_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_UOM_CODE");
			objVARIABLE_UOM_CODE.COLSPAN = 1;
			objVARIABLE_UOM_CODE.ROWSPAN = 1;
			objVARIABLE_UOM_CODE.Index = 113000;
			objVARIABLE_UOM_CODE.NEW_LINE = true;
			objVARIABLE_UOM_CODE.NEW_CELL = true;
			objVARIABLE_UOM_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_UOM_CODE);
			objVARIABLE_ITEM_NAME02.Name = "Txt_VARIABLE_ITEM_NAME02";
			objVARIABLE_ITEM_NAME02.OnBlurEvents = "";
			objVARIABLE_ITEM_NAME02.Length = 40;
			objVARIABLE_ITEM_NAME02.Height = 0;
			objVARIABLE_ITEM_NAME02.Decimal_Point = 0;
			objVARIABLE_ITEM_NAME02.STATUS_CODE = "";
			objVARIABLE_ITEM_NAME02.Compulsory = false;
			objVARIABLE_ITEM_NAME02.Caption = _Captions.Caption(UID_CODE,"lbl_ITEM_NAME02");
			objVARIABLE_ITEM_NAME02.COLSPAN = 4;
			objVARIABLE_ITEM_NAME02.ROWSPAN = 1;
			objVARIABLE_ITEM_NAME02.Index = 114000;
			objVARIABLE_ITEM_NAME02.NEW_LINE = false;
			objVARIABLE_ITEM_NAME02.NEW_CELL = true;
			objVARIABLE_ITEM_NAME02.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_ITEM_NAME02);
			objIVRDTLM_IV_REQ_QTY.Name = "Txt_IVRDTLM_IV_REQ_QTY";
			objIVRDTLM_IV_REQ_QTY.OnBlurEvents = "";
			// Quantity and price boxes use two decimals and length 18; setValue parses both with
			// ToDecimal.
			objIVRDTLM_IV_REQ_QTY.Length = 18;
			objIVRDTLM_IV_REQ_QTY.Height = 0;
			objIVRDTLM_IV_REQ_QTY.Decimal_Point = 2;
			objIVRDTLM_IV_REQ_QTY.STATUS_CODE = "ADDNEW,UPDATE";
			objIVRDTLM_IV_REQ_QTY.Compulsory = true;
			objIVRDTLM_IV_REQ_QTY.Caption = _Captions.Caption(UID_CODE,"lbl_IV_REQ_QTY");
			objIVRDTLM_IV_REQ_QTY.COLSPAN = 1;
			objIVRDTLM_IV_REQ_QTY.ROWSPAN = 1;
			objIVRDTLM_IV_REQ_QTY.Index = 115000;
			objIVRDTLM_IV_REQ_QTY.NEW_LINE = true;
			objIVRDTLM_IV_REQ_QTY.NEW_CELL = true;
			objIVRDTLM_IV_REQ_QTY.LINE_REVEAL = false;
			oXForm.AddObject(objIVRDTLM_IV_REQ_QTY);
			objIVRDTLM_IV_UNIT_PRICE.Name = "Txt_IVRDTLM_IV_UNIT_PRICE";
			objIVRDTLM_IV_UNIT_PRICE.OnBlurEvents = "";
			objIVRDTLM_IV_UNIT_PRICE.Length = 18;
			objIVRDTLM_IV_UNIT_PRICE.Height = 0;
			objIVRDTLM_IV_UNIT_PRICE.Decimal_Point = 2;
			objIVRDTLM_IV_UNIT_PRICE.STATUS_CODE = "ADDNEW,UPDATE";
			objIVRDTLM_IV_UNIT_PRICE.Compulsory = false;
			objIVRDTLM_IV_UNIT_PRICE.Caption = _Captions.Caption(UID_CODE,"lbl_IV_UNIT_PRICE");
			objIVRDTLM_IV_UNIT_PRICE.COLSPAN = 1;
			objIVRDTLM_IV_UNIT_PRICE.ROWSPAN = 1;
			objIVRDTLM_IV_UNIT_PRICE.Index = 116000;
			objIVRDTLM_IV_UNIT_PRICE.NEW_LINE = false;
			objIVRDTLM_IV_UNIT_PRICE.NEW_CELL = true;
			objIVRDTLM_IV_UNIT_PRICE.LINE_REVEAL = false;
			oXForm.AddObject(objIVRDTLM_IV_UNIT_PRICE);
			// Index jumps from 116000 to 118000. The title caption is looked up by its key alone,
			// without UID_CODE.
			objIVRDTLM_IV_DELY_DATE.Name = "Txt_IVRDTLM_IV_DELY_DATE";
			objIVRDTLM_IV_DELY_DATE.OnBlurEvents = "";
			objIVRDTLM_IV_DELY_DATE.Length = 0;
			objIVRDTLM_IV_DELY_DATE.Height = 0;
			objIVRDTLM_IV_DELY_DATE.Decimal_Point = 0;
			objIVRDTLM_IV_DELY_DATE.STATUS_CODE = "";
			objIVRDTLM_IV_DELY_DATE.Compulsory = false;
			objIVRDTLM_IV_DELY_DATE.Caption = _Captions.Caption(UID_CODE,"lbl_IV_DELY_DATE");
			objIVRDTLM_IV_DELY_DATE.COLSPAN = 1;
			objIVRDTLM_IV_DELY_DATE.ROWSPAN = 1;
			objIVRDTLM_IV_DELY_DATE.Index = 118000;
			objIVRDTLM_IV_DELY_DATE.NEW_LINE = false;
			objIVRDTLM_IV_DELY_DATE.NEW_CELL = true;
			objIVRDTLM_IV_DELY_DATE.LINE_REVEAL = false;
			objIVRDTLM_IV_DELY_DATE.Title = _Captions.Caption("lbl_Date_Column_Title");
			oXForm.AddObject(objIVRDTLM_IV_DELY_DATE);
			objIVRDTLM_IV_DT_RMKS.Name = "Txt_IVRDTLM_IV_DT_RMKS";
			objIVRDTLM_IV_DT_RMKS.OnBlurEvents = "";
			objIVRDTLM_IV_DT_RMKS.Length = 80;
			objIVRDTLM_IV_DT_RMKS.Height = 0;
			objIVRDTLM_IV_DT_RMKS.Decimal_Point = 0;
			objIVRDTLM_IV_DT_RMKS.STATUS_CODE = "ADDNEW,UPDATE";
			objIVRDTLM_IV_DT_RMKS.Compulsory = false;
			objIVRDTLM_IV_DT_RMKS.Caption = _Captions.Caption(UID_CODE,"lbl_IV_DT_RMKS");
			objIVRDTLM_IV_DT_RMKS.COLSPAN = 4;
			objIVRDTLM_IV_DT_RMKS.ROWSPAN = 1;
			// This Index is larger than any other fixed Index in this file.
			objIVRDTLM_IV_DT_RMKS.Index = 9999999;
			objIVRDTLM_IV_DT_RMKS.NEW_LINE = true;
			objIVRDTLM_IV_DT_RMKS.NEW_CELL = true;
			objIVRDTLM_IV_DT_RMKS.LINE_REVEAL = false;
			oXForm.AddObject(objIVRDTLM_IV_DT_RMKS);
			// The CDF records must be processed before the loop below reads ZZCDFS.
			myCDF.Process();





			foreach(VContexts rsCDF in myCDF.ZZCDFS)
			{
				AComponent objCDF;

				// Type mapping: "D" gives a date box, "L" a check box, "N" a float box, and any
				// other code, including an empty one, a text box.
				if (rsCDF.getValue("CDF_TP_CODE") == "D") {
					objCDF = new WebDateBox();
				} else if (rsCDF.getValue("CDF_TP_CODE") == "L") {
					objCDF = new WebCheckBox();
				} else if (rsCDF.getValue("CDF_TP_CODE") == "N") {
					objCDF = new WebFloatBox();
				} else {
					objCDF = new WebTextBox();
				}
				// The control name is built from the record's code; for example, CDF_CODE "X1"
				// gives "Txt_CDF_X1".
				objCDF.Name = "Txt_CDF_" + rsCDF.getValue("CDF_CODE");
				objCDF.Length = rsCDF.getInteger("CDF_LENGTH");
				objCDF.Height = 1;
				objCDF.Decimal_Point = rsCDF.getInteger("DECIMAL_POINT");
				objCDF.STATUS_CODE = rsCDF.getValue("STATUS_CODE");
				// A non-nullable column becomes a required control, and a nullable one becomes
				// optional.
				objCDF.Compulsory = !rsCDF.getBoolean("COLUMN_NULLABLE");
				// A label id is resolved through the caption table; without one, the record's
				// CDF_NAME01 is used as-is.
				if (rsCDF.getValue("LABEL_ID") != "") {
					objCDF.Caption = _Captions.Caption(UID_CODE,rsCDF.getValue("LABEL_ID"));
				} else {
					objCDF.Caption = rsCDF.getValue("CDF_NAME01");
				}
				objCDF.COLSPAN = 1;
				objCDF.ROWSPAN = 1;
				// Position comes from the record's ORDINAL, so where a custom field lands relative
				// to the fixed Index values above depends on that value.
				objCDF.Index = rsCDF.getInteger("ORDINAL");
				objCDF.NEW_LINE = true;
				objCDF.NEW_CELL = true;
				objCDF.LINE_REVEAL = false;
				_ZZCDFElect.Add(objCDF);
				oXForm.AddObject(objCDF);
			}
			// The security and audit captions are registered only when the logon has the
			// SECURITY_CODE right for this UID. NEW_LINE is set true on CODE1, CODE3, CODE5,
			// RIGHT, UZADD_DATE and UZCHG_DATE, so the others share a row with the one before.
			if (_DocsPermission.AccessRight(UID_CODE,ZZLOGON_ID, "SECURITY_CODE")) {
				objIVRDTLM_USECURITY_CODE1.NEW_LINE = true;
				objIVRDTLM_USECURITY_CODE1.Name = "Txt_IVRDTLM_USECURITY_CODE1";
				objIVRDTLM_USECURITY_CODE1.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE1");
				oXForm.AuthObject(objIVRDTLM_USECURITY_CODE1);
				objIVRDTLM_USECURITY_CODE2.Name = "Txt_IVRDTLM_USECURITY_CODE2";
				objIVRDTLM_USECURITY_CODE2.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE2");
				oXForm.AuthObject(objIVRDTLM_USECURITY_CODE2);
				objIVRDTLM_USECURITY_CODE3.NEW_LINE = true;
				objIVRDTLM_USECURITY_CODE3.Name = "Txt_IVRDTLM_USECURITY_CODE3";
				objIVRDTLM_USECURITY_CODE3.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE3");
				oXForm.AuthObject(objIVRDTLM_USECURITY_CODE3);
				objIVRDTLM_USECURITY_CODE4.Name = "Txt_IVRDTLM_USECURITY_CODE4";
				objIVRDTLM_USECURITY_CODE4.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE4");
				oXForm.AuthObject(objIVRDTLM_USECURITY_CODE4);
				objIVRDTLM_USECURITY_CODE5.NEW_LINE = true;
				objIVRDTLM_USECURITY_CODE5.Name = "Txt_IVRDTLM_USECURITY_CODE5";
				objIVRDTLM_USECURITY_CODE5.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE5");
				oXForm.AuthObject(objIVRDTLM_USECURITY_CODE5);
				objIVRDTLM_USECURITY_CODE6.Name = "Txt_IVRDTLM_USECURITY_CODE6";
				objIVRDTLM_USECURITY_CODE6.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE6");
				oXForm.AuthObject(objIVRDTLM_USECURITY_CODE6);
				objIVRDTLM_USECURITY_RIGHT.NEW_LINE = true;
				objIVRDTLM_USECURITY_RIGHT.Name = "Txt_IVRDTLM_USECURITY_RIGHT";
				objIVRDTLM_USECURITY_RIGHT.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_RIGHT");
				oXForm.AuthObject(objIVRDTLM_USECURITY_RIGHT);
				objIVRDTLM_USTAGE_CODE.NEW_LINE = false;
				objIVRDTLM_USTAGE_CODE.Name = "Txt_IVRDTLM_USTAGE_CODE";
				objIVRDTLM_USTAGE_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_USTAGE_CODE");
				oXForm.AuthObject(objIVRDTLM_USTAGE_CODE);
				objIVRDTLM_UZADD_DATE.NEW_LINE = true;
				objIVRDTLM_UZADD_DATE.Name = "Txt_IVRDTLM_UZADD_DATE";
				objIVRDTLM_UZADD_DATE.Caption = _Captions.Caption(UID_CODE,"lbl_UZADD_DATE");
				oXForm.AuthObject(objIVRDTLM_UZADD_DATE);
				objIVRDTLM_UZADD_USER.Name = "Txt_IVRDTLM_UZADD_USER";
				objIVRDTLM_UZADD_USER.Caption = _Captions.Caption(UID_CODE,"lbl_UZADD_USER");
				oXForm.AuthObject(objIVRDTLM_UZADD_USER);
				objIVRDTLM_UZCHG_DATE.NEW_LINE = true;
				objIVRDTLM_UZCHG_DATE.Name = "Txt_IVRDTLM_UZCHG_DATE";
				objIVRDTLM_UZCHG_DATE.Caption = _Captions.Caption(UID_CODE,"lbl_UZCHG_DATE");
				oXForm.AuthObject(objIVRDTLM_UZCHG_DATE);
				objIVRDTLM_UZCHG_USER.Name = "Txt_IVRDTLM_UZCHG_USER";
				objIVRDTLM_UZCHG_USER.Caption = _Captions.Caption(UID_CODE,"lbl_UZCHG_USER");
				oXForm.AuthObject(objIVRDTLM_UZCHG_USER);

			}
			objDATA_VFS_UXDIR_CODE.Name = "Txt_DATA_VFS_UXDIR_CODE";
			objDATA_VFS_UXDIR_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_UXDIR_CODE");
			objDATA_VFS_UXDIR_CODE.NEW_CELL = true;
			objDATA_VFS_UXDIR_CODE.NEW_LINE = true;
			objDATA_VFS_UXDIR_CODE.Index = 102002;
			objDATA_VFS_UXDIR_CODE.STATUS_CODE = "HIDDEN";
			oXForm.AddObject(objDATA_VFS_UXDIR_CODE);
			// Registered outside the permission branch, with its text fixed to the screen code.
			objIVRDTLM_XUID_CODE.NEW_LINE = true;
			objIVRDTLM_XUID_CODE.Name = "Txt_IVRDTLM_XUID_CODE";
			objIVRDTLM_XUID_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_XUID_CODE");
			objIVRDTLM_XUID_CODE.Text = "UID02806B";
			oXForm.AuthObject(objIVRDTLM_XUID_CODE);
			_Captions.Caption(UID_CODE,"lbl_XUID_CODE");

			// Dependencies are processed only after every control, custom fields included, is on
			// the form, and are then attached to it.
			oXDepend.Process();
			oXForm.AddXDepend(oXDepend.Depends);


			// The form is added to the window before the grid.
			oWindow.AddWebForm(oXForm);
			_WebCellsPanel.ZZMUKI_EDITION = IXLELIN_EDITION;
			_WebCellsPanel.Name = "Wxf";

			_WebCellsPanel.UID_CODE = UID_CODE;
			_WebCellsPanel.USQL_CODE = "QID02806B";
			_WebCellsPanel.STATUS_CODE = "VIEW";
			_WebCellsPanel.IsRender = true;
			_WebCellsPanel.DbName = DbName;
			// The grid shows 15 rows per page.
			_WebCellsPanel.PageSize = 15;
			_WebCellsPanel.OnInit(objHttpContext);
			_WebCellsPanel.WxfLook_Up = true;

			// The check reads USQL_CODE after the grid's own OnInit has run, so the grid is
			// registered only if that code is still non-empty.
			if (_WebCellsPanel.USQL_CODE != "")
			{
				oWindow.AddWxfPanel(_WebCellsPanel);
			}


			// The window is initialized last, after panels, lookup, form and grid have been added.
			oWindow.DbName = DbName;
			oWindow.OnInit(objHttpContext);



		}



		/// <summary>
		/// Must follow OnInit. The toolbar and grid state depend on the entity and view codes at
		/// the time of the call, so assign Entity or change the view properties before calling
		/// Render.
		/// </summary>
		public void Render(System.Web.UI.HtmlTextWriter objTextWriter)
		{
			// Publishes the grid's view status and the current stage in the shared panel store
			// under UID02806B.
			objWebPanels.setValue("UID02806B","view_status", _WebCellsPanel.VIEW_STATUS);
			objWebPanels["UID02806B","stage"] = ZZVIEW_STAGEU_CODE;
			// The window's toolbar comes from this dbToolbar. Its buttons depend on the entity's
			// data status, not on this class's DATA_STATUS_CODE property.
			dbToolbar myToolBar = new dbToolbar();
			myToolBar.BTNS_CODE = "BASIC;";
			myToolBar.UID_CODE = UID_CODE;
			myToolBar.Trans = Trans;
			myToolBar.DATA_STATUS_CODE = _UID02806BEntity.DATA_STATUS_CODE;
			myToolBar.Process();
			objWebBTNS = myToolBar.XWebBTNS;

			ZZBTNS VFS_BTNS = new ZZBTNS();
			VFS_BTNS.BTNS_CODE = "UID02806B_FUNS;Basic_VFS";
			VFS_BTNS.UID_CODE = UID_CODE;
			VFS_BTNS.BTN_CLASS_CODE = "FUNS";
			VFS_BTNS.Trans = Trans;
			VFS_BTNS.DATA_STATUS_CODE = _UID02806BEntity.DATA_STATUS_CODE;
			VFS_BTNS.Process();
			if (VFS_BTNS.BTNS != null)
			{
			}


			// Unlike the function-button set, this print-class set also receives the current view
			// stage.
			ZZBTNS ADVN_BTNS = new ZZBTNS();
			ADVN_BTNS.BTNS_CODE = "ADVANCE;UID02806B";
			ADVN_BTNS.UID_CODE = UID_CODE;
			ADVN_BTNS.BTN_CLASS_CODE = "PRINT";
			ADVN_BTNS.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			ADVN_BTNS.Trans = Trans;
			ADVN_BTNS.DATA_STATUS_CODE = _UID02806BEntity.DATA_STATUS_CODE;
			ADVN_BTNS.Process();
			if (ADVN_BTNS.BTNS != null)
			{
			}




			// Of the three button sets built above, only the dbToolbar buttons are added to the
			// window here.
			oWindow.AddToolBar(objWebBTNS);
			objIVRDTLM_USTAGE_CODE.Text = ZZVIEW_STAGEU_CODE;

			// View codes are written back into the status store, which the window receives at the
			// end, so the next request reads the current values.
			_STATUS_DATA["ZZVIEW_STATUS_CODE"] =  ZZVIEW_STATUS_CODE;
			_STATUS_DATA["ZZVIEW_STAGEU_CODE"] = ZZVIEW_STAGEU_CODE;
			oWindow.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
			oWindow.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			_WebCellsPanel.Trans = Trans;
			_WebCellsPanel.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
			_WebCellsPanel.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			_WebCellsPanel.ZZEventArgs = ZZEventArgs;
			// The grid's pointer is the entity's primary-key data.
			_WebCellsPanel.Pointer_Value = _UID02806BEntity.PK_DATA;

			if (_WebCellsPanel.USQL_CODE != "")
			{

				// Rows are limited to the IV_NO stored in the shared panels under
				// UID02806A/XIV_NO. That is a different key from the UID02806B key this class
				// writes to.
				_WebCellsPanel.AddSimpleWhereClause("IVRDTLM", "IV_NO", objWebPanels["UID02806A", "XIV_NO"]);

				// A quick-lookup filter is added only when both the option text and the lookup
				// text are non-empty.
				if (_WebOption.Text != "" && _WebLookup.Text != "")
				{
					// Builds ";IVRDTLM.IV_NO;IVRDTLM.IV_DT;…;IVRDTLM.IV_DT_RMKS", a
					// leading-semicolon list of the same nine columns offered in OnInit.
					string ZZLOOKUP_ANY_COLUMN = "";
					ZZLOOKUP_ANY_COLUMN += ";" + "IVRDTLM.IV_NO";
					ZZLOOKUP_ANY_COLUMN += ";" + "IVRDTLM.IV_DT";
					ZZLOOKUP_ANY_COLUMN += ";" + "IVRDTLM.CUS_CODE";
					ZZLOOKUP_ANY_COLUMN += ";" + "IVRDTLM.SO_DT";
					ZZLOOKUP_ANY_COLUMN += ";" + "IVRDTLM.SO_NO";
					ZZLOOKUP_ANY_COLUMN += ";" + "IVRDTLM.DO_DT";
					ZZLOOKUP_ANY_COLUMN += ";" + "IVRDTLM.DO_NO";
					ZZLOOKUP_ANY_COLUMN += ";" + "IVRDTLM.ITEM_NO";
					ZZLOOKUP_ANY_COLUMN += ";" + "IVRDTLM.IV_DT_RMKS";
					ZZTrace.Error(ZFILE_NAME, "lookup_xxxxxx" + _WebOption.Text);
					// Three cases. Option text that contains ";" is passed through as a column
					// list. The exact value ZZLOOKUP_ANY_COLUMN is replaced by the built list.
					// Anything else is treated as one column; for example, option "IVRDTLM.SO_NO"
					// with lookup "A1" gives AddXWhereClause("", "IVRDTLM.SO_NO", "A1").
					if (_WebOption.Text.IndexOf(";") >= 0)
					{
						_WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN",_WebOption.Text, _WebLookup.Text);
					}
					else if (_WebOption.Text == "ZZLOOKUP_ANY_COLUMN")
					{
						_WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN",ZZLOOKUP_ANY_COLUMN, _WebLookup.Text);
					}
					else
					{

						_WebCellsPanel.AddXWhereClause("",_WebOption.Text, _WebLookup.Text);
					}
				}
			}

			// Processed only after the IV_NO filter and any lookup filter have been added.
			_WebCellsPanel.Process();

			// The window gets the status store, UID, Trans and exception list before writing HTML
			// to the given writer.
			oWindow.WindowsStatus = _STATUS_DATA;
			oWindow.UID_CODE = UID_CODE;
			oWindow.Template = "";
			oWindow.Trans = Trans;
			oWindow.Exceptions = Exceptions;
			oWindow.Render(objTextWriter);

		}

		/// <summary>
		/// Replacing the entity changes what setValue fills, what getValue shows, and the data
		/// status and key Render uses.
		/// </summary>
		public UID02806BE Entity

		{
			get
			{
				return _UID02806BEntity;
			}
			set
			{
				_UID02806BEntity = value;
			}
		}

		/// <summary>
		/// Backs the lookup text that Render requires to be non-empty before filtering.
		/// </summary>
		public string ZZLookup
		{
			get
			{
				return _WebLookup.Text;
			}
			set
			{
				_WebLookup.Text = value;
			}
		}

		/// <summary>
		/// Backs the option text that selects a single column, a column list or the any-column
		/// search in Render.
		/// </summary>
		public string ZZWebOption
		{
			get
			{
				return _WebOption.Text;
			}
			set
			{
				_WebOption.Text = value;
			}
		}

		/// <summary>
		/// getValue and Render write into whatever panel object this holds at the time.
		/// </summary>
		public WebPanels ZZPanels
		{
			get
			{
				return objWebPanels;
			}
			set
			{
				objWebPanels = value;
			}
		}

		/// <summary>
		/// OnInit overwrites this from ZZGeneral.DbName(), so a value set earlier does not survive.
		/// </summary>
		public string DbName
		{
			get
			{
				return _DbName;
			}
			set
			{
				_DbName = value;
			}
		}

		public string ZZLiveBlock
		{
			get
			{
				return _ZZLiveBlock;
			}
			set
			{
				_ZZLiveBlock = value;
			}
		}

		/// <summary>
		/// OnInit sets this from the live block and uses it once for the SECURITY_CODE check;
		/// changing it afterwards does not redo that check.
		/// </summary>
		public string ZZLOGON_ID
		{
			get
			{
				return _ZZLOGON_ID;
			}
			set
			{
				_ZZLOGON_ID = value;
			}
		}

		public string ZZEventOpts
		{
			get
			{
				return _ZZEventOpts;
			}
			set
			{
				_ZZEventOpts = value;
			}
		}

		/// <summary>
		/// Render writes this back into the status store and passes it to the window and the grid.
		/// </summary>
		public string ZZVIEW_STATUS_CODE
		{
			get
			{
				return _ZZVIEW_STATUS_CODE;
			}
			set
			{
				_ZZVIEW_STATUS_CODE = value;
			}
		}

		/// <summary>
		/// Render passes this to the panel store, the print buttons, the stage caption, the status
		/// store, the window and the grid.
		/// </summary>
		public string ZZVIEW_STAGEU_CODE
		{
			get
			{
				return _ZZVIEW_STAGEU_CODE;
			}
			set
			{
				_ZZVIEW_STAGEU_CODE = value;
			}
		}

		public string ZZEventStatus
		{
			get
			{
				return _ZZEventStatus;
			}
			set
			{
				_ZZEventStatus = value;
			}
		}

		public string ZZEventStage
		{
			get
			{
				return _ZZEventStage;
			}
			set
			{
				_ZZEventStage = value;
			}
		}

		/// <summary>
		/// Render passes this value to the grid.
		/// </summary>
		public string ZZEventArgs
		{
			get
			{
				return _ZZEventArgs;
			}
			set
			{
				_ZZEventArgs = value;
			}
		}

		/// <summary>
		/// A value from the status store takes precedence; OnInit falls back to the live block only
		/// when it is empty.
		/// </summary>
		public string LOGON_LANG
		{
			get
			{
				return _LOGON_LANG;
			}
			set
			{
				_LOGON_LANG = value;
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

		/// <summary>
		/// Stored independently of the entity; the toolbars in Render read the entity's
		/// DATA_STATUS_CODE, not this property.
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
	}
}
