using System;

namespace Ixlelin.Framework.UI
{
	/// A text field.
	public class WebTextBox : AComponent
	{
	}
}
