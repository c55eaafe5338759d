using System;

namespace Dot.StreamObject
{
	public class Util
	{
		public static bool IsNullOrEmpty(string cValue)
		{
			return string.IsNullOrEmpty(cValue);
		}

		/// A number is empty when it is 0.
		public static bool IsNullOrEmpty(decimal nValue)
		{
			return nValue == 0;
		}
	}
}
