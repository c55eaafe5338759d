using System;

namespace Ixlelin.Framework.UI
{
	/// A field of decimal numbers.
	public class WebFloatBox : AComponent
	{
		protected override string Attributes()
		{
			return " inputmode=\"decimal\"";
		}
	}
}
