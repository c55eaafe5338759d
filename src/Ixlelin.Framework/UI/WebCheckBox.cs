using System;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
	/// A yes/no field: it posts YES when checked, nothing when not.
	public class WebCheckBox : AComponent
	{
		public override void Render(HtmlTextWriter objTextWriter, bool bEditable, StreamContext objTrans)
		{
			objTextWriter.Write("<input type=\"checkbox\" id=\"" + Html(Name) + "\" name=\"" + Html(Name) + "\" value=\"YES\""
				+ (Text == "YES" ? " checked" : "") + (bEditable ? "" : " onclick=\"return false;\"") + ">");
		}
	}
}
