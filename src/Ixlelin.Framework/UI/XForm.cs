/*
 * Renders a screen's fields as an HTML form table. Render reads Components once: fields added with
 * AddObject, sorted by Index, then those from AuthObject in the order they were added. It writes
 * each HIDDEN field as a hidden input before the table. Each other field gets a caption header, a
 * compulsory marker when needed, and a value cell spanning COLSPAN columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// The fields of a screen, laid out by Index, NEW_LINE and COLSPAN; AuthObject adds a field that is
	/// shown read-only, after the others.
	/// </summary>
	public class XForm
	{
		private string _UID_CODE = "";
		private string _DbName = "";
		private List<AComponent> _Objects = new List<AComponent>();
		private List<AComponent> _AuthObjects = new List<AComponent>();
		private List<VContexts> _Depends = new List<VContexts>();

		public string UID_CODE
		{
			get { return _UID_CODE; }
			set { _UID_CODE = value; }
		}

		public string DbName
		{
			get { return _DbName; }
			set { _DbName = value; }
		}

		/// Every field, in the order of the page.
		public List<AComponent> Components
		{
			// OrderBy is stable, so fields with the same Index keep the order they were added in.
			// A new list is built on each read.
			get { return _Objects.OrderBy(objComponent => objComponent.Index).Concat(_AuthObjects).ToList(); }
		}

		public void AddObject(AComponent objComponent)
		{
			_Objects.Add(objComponent);
		}

		public void AuthObject(AComponent objComponent)
		{
			_AuthObjects.Add(objComponent);
		}

		public void AddXDepend(List<VContexts> objDepends)
		{
			_Depends.AddRange(objDepends);
		}

		public void Render(HtmlTextWriter objTextWriter, string cVIEW_STATUS_CODE, StreamContext objTrans)
		{
			List<AComponent> objComponents = Components;
			foreach (AComponent objComponent in objComponents)
			{
				if (objComponent.STATUS_CODE == "HIDDEN")
				{
					objTextWriter.Write(AComponent.Hidden(objComponent.Name, objComponent.Text));
				}
			}
			objTextWriter.Write("<table class=\"form\"><tr>");
			int nCells = 0;
			foreach (AComponent objComponent in objComponents)
			{
				if (objComponent.STATUS_CODE == "HIDDEN")
				{
					continue;
				}
				// The nCells test stops a NEW_LINE on the first visible field from closing the row
				// opened before the loop, which would leave an empty row.
				if (objComponent.NEW_LINE && nCells > 0)
				{
					objTextWriter.Write("</tr><tr>");
				}
				objTextWriter.Write("<th><label for=\"" + AComponent.Html(objComponent.Name) + "\">" + AComponent.Html(objComponent.Caption) + "</label>"
					+ (objComponent.Compulsory ? "<span class=\"compulsory\">*</span>" : "") + "</th><td colspan=\"" + objComponent.COLSPAN + "\">");
				// A field is editable only if it did not come from AuthObject and its
				// comma-separated STATUS_CODE names the view status. For example, with STATUS_CODE
				// "NEW,EDIT" and an empty view status, the status counts as VIEW, so the field
				// renders read-only.
				bool bEditable = !_AuthObjects.Contains(objComponent) && XStatus.Allows(objComponent.STATUS_CODE, cVIEW_STATUS_CODE);
				objComponent.Render(objTextWriter, bEditable, objTrans);
				objTextWriter.Write("</td>");
				nCells += 1;
			}
			objTextWriter.Write("</tr></table>");
		}
	}
}
