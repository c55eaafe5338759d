/*
 * Renders the quick lookup: the column select, then the text box, then a button that posts LOOKUP
 * in VIEW status.
 */
using System;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// The quick lookup: its column (XWebOption), its text box and its button, which posts LOOKUP.
	/// </summary>
	public class WebLookup
	{
		/// <summary>
		/// This default name is the posted key that Window.OnInit reads back into Text.
		/// </summary>
		private string _Name = "Txt_Quick_Lookup";
		private string _UGET_CODE = "";
		private string _DbName = "";
		private string _Text = "";
		private StreamContext _Trans;
		private WebOption _XWebOption = new WebOption();

		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		public string UGET_CODE
		{
			get { return _UGET_CODE; }
			set { _UGET_CODE = value; }
		}

		public string DbName
		{
			get { return _DbName; }
			set { _DbName = value; }
		}

		public string Text
		{
			get { return _Text; }
			set { _Text = value ?? ""; }
		}

		public StreamContext Trans
		{
			get { return _Trans; }
			set { _Trans = value; }
		}

		public WebOption XWebOption
		{
			get { return _XWebOption; }
			set { _XWebOption = value; }
		}

		public void Render(HtmlTextWriter objTextWriter, string cButtonCaption)
		{
			objTextWriter.Write("<div class=\"lookup\">");
			// The select is written first. When its STATUS_CODE is HIDDEN, it is written as a
			// hidden input instead.
			XWebOption.Render(objTextWriter);
			objTextWriter.Write("<input type=\"text\" id=\"" + AComponent.Html(Name) + "\" name=\"" + AComponent.Html(Name) + "\" value=\"" + AComponent.Html(Text) + "\">");
			// The button only posts the form; the search itself is done by whatever handles
			// LOOKUP.
			objTextWriter.Write("<button type=\"button\" onclick=\"ZZPost('LOOKUP','VIEW')\">" + AComponent.Html(cButtonCaption) + "</button></div>");
		}
	}
}
