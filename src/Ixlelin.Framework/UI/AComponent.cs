using System;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// A field of the page. STATUS_CODE lists the view statuses in which it can be edited ("ADDNEW,UPDATE");
	/// "" is read-only (it still posts its value) and "HIDDEN" a hidden input. Compulsory marks its caption.
	/// </summary>
	public class AComponent
	{
		private string _Name = "";
		private string _Text = "";
		private string _Caption = "";
		private int _Length = 0;
		private int _Height = 0;
		private int _Decimal_Point = 0;
		private string _STATUS_CODE = "";
		private bool _Compulsory = false;
		private int _COLSPAN = 1;
		private int _ROWSPAN = 1;
		private int _Index = 0;
		private bool _NEW_LINE = false;
		private bool _NEW_CELL = false;
		private bool _LINE_REVEAL = false;
		private string _OnBlurEvents = "";
		private string _UGET_CODE = "";
		private WebBrowser _Browser;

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

		public string Caption
		{
			get { return _Caption; }
			set { _Caption = value; }
		}

		public int Length
		{
			get { return _Length; }
			set { _Length = value; }
		}

		public int Height
		{
			get { return _Height; }
			set { _Height = value; }
		}

		public int Decimal_Point
		{
			get { return _Decimal_Point; }
			set { _Decimal_Point = value; }
		}

		public string STATUS_CODE
		{
			get { return _STATUS_CODE; }
			set { _STATUS_CODE = value; }
		}

		public bool Compulsory
		{
			get { return _Compulsory; }
			set { _Compulsory = value; }
		}

		public int COLSPAN
		{
			get { return _COLSPAN; }
			set { _COLSPAN = value; }
		}

		public int ROWSPAN
		{
			get { return _ROWSPAN; }
			set { _ROWSPAN = value; }
		}

		public int Index
		{
			get { return _Index; }
			set { _Index = value; }
		}

		public bool NEW_LINE
		{
			get { return _NEW_LINE; }
			set { _NEW_LINE = value; }
		}

		public bool NEW_CELL
		{
			get { return _NEW_CELL; }
			set { _NEW_CELL = value; }
		}

		public bool LINE_REVEAL
		{
			get { return _LINE_REVEAL; }
			set { _LINE_REVEAL = value; }
		}

		/// The client script run when the field is left (RefreshData...).
		public string OnBlurEvents
		{
			get { return _OnBlurEvents; }
			set { _OnBlurEvents = value; }
		}

		public string UGET_CODE
		{
			get { return _UGET_CODE; }
			set { _UGET_CODE = value; }
		}

		/// The browse button beside the field, if any.
		public WebBrowser Browser
		{
			get { return _Browser; }
			set { _Browser = value; }
		}

		/// The field's input: editable or read-only, with its browse button when editable.
		public virtual void Render(HtmlTextWriter objTextWriter, bool bEditable, StreamContext objTrans)
		{
			objTextWriter.Write("<input type=\"text\" id=\"" + Html(Name) + "\" name=\"" + Html(Name) + "\" value=\"" + Html(Text) + "\"");
			if (Length > 0)
			{
				objTextWriter.Write(" maxlength=\"" + Length + "\" size=\"" + Math.Min(Length, 40) + "\"");
			}
			objTextWriter.Write(Attributes());
			if (!bEditable)
			{
				objTextWriter.Write(" readonly");
			}
			else if (OnBlurEvents != "")
			{
				objTextWriter.Write(" onblur=\"" + Html(OnBlurEvents) + "\"");
			}
			objTextWriter.Write(">");
			if (bEditable && Browser != null)
			{
				Browser.Render(objTextWriter, Name, objTrans);
			}
		}

		/// More attributes of the input, for the kinds that need them.
		protected virtual string Attributes()
		{
			return "";
		}

		/// A hidden input.
		public static string Hidden(string cName, string cValue)
		{
			return "<input type=\"hidden\" id=\"" + Html(cName) + "\" name=\"" + Html(cName) + "\" value=\"" + Html(cValue) + "\">";
		}

		public static string Html(string cText)
		{
			return HttpUtility.HtmlEncode(cText ?? "");
		}
	}
}
