/*
 * Writes the field as a textarea, read-only when not editable, with a maxlength when Length is
 * set.
 */
using System;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
	/// A field of several lines.
	public class WebMemoBox : AComponent
	{
		public override void Render(HtmlTextWriter objTextWriter, bool bEditable, StreamContext objTrans)
		{
			// Height sets the number of rows, with at least 2 shown.
			objTextWriter.Write("<textarea id=\"" + Html(Name) + "\" name=\"" + Html(Name) + "\" rows=\"" + Math.Max(Height, 2) + "\" cols=\"60\"");
			if (Length > 0)
			{
				objTextWriter.Write(" maxlength=\"" + Length + "\"");
			}
			objTextWriter.Write((bEditable ? "" : " readonly") + ">" + Html(Text) + "</textarea>");
		}
	}
}
