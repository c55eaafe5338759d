/*
 * Base for a screen's action: Process maps the posted event name to one of the virtual On hooks,
 * which are empty here and do something only when a screen overrides them. The properties are
 * plain values, and ZZEventArgs and ZZVIEW_STATUS_CODE must be set before Process runs, since it
 * reads both.
 */
using System;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework
{
	/// <summary>
	/// The action that the web host drives for a screen: OnInit, Process, Render.
	/// Process dispatches the posted ZZEventArgs to the screen's handlers.
	/// </summary>
	public class BaseAction
	{
		private StreamContext _Trans;
		private string _DbName = "";
		private string _ZZEventArgs = "";
		private string _ZZVIEW_STATUS_CODE = "";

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

		public string ZZEventArgs
		{
			get { return _ZZEventArgs; }
			set { _ZZEventArgs = value; }
		}

		public string ZZVIEW_STATUS_CODE
		{
			get { return _ZZVIEW_STATUS_CODE; }
			set { _ZZVIEW_STATUS_CODE = value; }
		}

		public virtual void OnInit(HttpContext objHttpContext)
		{
		}

		public virtual void Process()
		{
			switch (ZZEventArgs)
			{
				// The empty event and the navigation and lookup events all go to OnRetrieve, which
				// receives the event name to tell them apart.
				case "":
				case "FIRST":
				case "PREV":
				case "NEXT":
				case "LAST":
				case "CANCEL":
				case "LOOKUP":
				case "PICKUP":
				case "ACTIVETAB":
				case "EDIT":
					OnRetrieve(ZZEventArgs);
					break;
				case "DEFAULT":
					OnDefault();
					break;
				case "SAVE":
					// SAVE with a status code other than ADDNEW or UPDATE calls no hook.
					if (ZZVIEW_STATUS_CODE == "ADDNEW")
					{
						OnAddNew();
					}
					else if (ZZVIEW_STATUS_CODE == "UPDATE")
					{
						OnUpdate();
					}
					break;
				case "DELETE":
					OnDelete();
					break;
				default:
					// Any unlisted event name goes to OnUserDef, with the request's ZZEventOpts
					// value as the second argument.
					OnUserDef(ZZEventArgs, ZZGeneral.XRequest("ZZEventOpts"));
					break;
			}
		}

		public virtual void OnRetrieve(string cDefined_Code)
		{
		}

		public virtual void OnDefault()
		{
		}

		public virtual void OnUpdate()
		{
		}

		public virtual void OnAddNew()
		{
		}

		public virtual void OnDelete()
		{
		}

		public virtual void OnUserDef(string cAction_Code, string cDefined_Code)
		{
		}

		public virtual void Render(HtmlTextWriter objTextWriter)
		{
		}
	}
}
