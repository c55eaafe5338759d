/*
 * Writes the field as a hidden input, so its value posts but never shows.
 */
using System;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
	/// A hidden input.
	public class WebHideBox : AComponent
	{
		public override void Render(HtmlTextWriter objTextWriter, bool bEditable, StreamContext objTrans)
		{
			objTextWriter.Write(Hidden(Name, Text));
		}
	}
}
