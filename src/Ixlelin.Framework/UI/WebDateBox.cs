using System;

namespace Ixlelin.Framework.UI
{
	/// A date field (yyyy-MM-dd); Title is its hint.
	public class WebDateBox : AComponent
	{
		private string _Title = "";

		public string Title
		{
			get { return _Title; }
			set { _Title = value; }
		}

		protected override string Attributes()
		{
			return " size=\"10\" title=\"" + Html(Title) + "\" placeholder=\"" + Html(Title) + "\"";
		}
	}
}
