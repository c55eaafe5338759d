using System;
using System.Collections.Generic;
using System.Web.UI;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// A select: it posts the chosen value, the first when none was chosen. STATUS_CODE "HIDDEN" hides it
	/// (it still posts); VIEW_STATUS_CODE is the view status in which it shows.
	/// </summary>
	public class WebOption
	{
		private string _Name = "";
		private string _Text = "";
		private string _STATUS_CODE = "";
		private string _VIEW_STATUS_CODE = "";
		private string _VIEW_STAGEU_CODE = "";
		private List<string> _Values = new List<string>();
		private List<string> _Captions = new List<string>();

		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		public string Text
		{
			get { return _Text; }
			set { _Text = value ?? ""; }
		}

		public string STATUS_CODE
		{
			get { return _STATUS_CODE; }
			set { _STATUS_CODE = value; }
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

		public void Add(string cValue, string cCaption)
		{
			_Values.Add(cValue);
			_Captions.Add(cCaption);
		}

		/// The posted value, or the first when none was posted.
		public void OnInit(string cPosted)
		{
			Text = cPosted ?? (_Values.Count > 0 ? _Values[0] : "");
		}

		public void Render(HtmlTextWriter objTextWriter)
		{
			if (STATUS_CODE == "HIDDEN")
			{
				objTextWriter.Write(AComponent.Hidden(Name, Text));
				return;
			}
			objTextWriter.Write("<select id=\"" + AComponent.Html(Name) + "\" name=\"" + AComponent.Html(Name) + "\">");
			for (int I = 0; I < _Values.Count; I++)
			{
				objTextWriter.Write("<option value=\"" + AComponent.Html(_Values[I]) + "\"" + (_Values[I] == Text ? " selected" : "") + ">"
					+ AComponent.Html(_Captions[I]) + "</option>");
			}
			objTextWriter.Write("</select>");
		}
	}
}
