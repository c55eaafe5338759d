using System;

namespace Ixlelin.Framework.UI
{
	/// A field of whole numbers.
	public class WebDigitBox : AComponent
	{
		protected override string Attributes()
		{
			return " inputmode=\"numeric\"";
		}
	}
}
