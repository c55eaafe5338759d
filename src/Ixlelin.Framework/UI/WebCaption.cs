using System;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
	/// A value that is shown, never edited nor posted.
	public class WebCaption : AComponent
	{
		public override void Render(HtmlTextWriter objTextWriter, bool bEditable, StreamContext objTrans)
		{
			objTextWriter.Write("<span id=\"" + Html(Name) + "\" class=\"caption\">" + Html(Text) + "</span>");
		}
	}
}
