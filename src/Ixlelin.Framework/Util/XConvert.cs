/*
 * Formats and parses with the invariant culture, so results do not depend on the server's culture.
 * Failed parses fall back to 0 or DateTime.MinValue instead of throwing.
 */
using System;
using System.Globalization;
using Dot.StreamObject;

namespace Ixlelin.Framework.Util
{
	/// <summary>
	/// Moves values between the page's text and the entity's types. Empty text gives 0 or DateTime.MinValue,
	/// and DateTime.MinValue gives "".
	/// </summary>
	public class XConvert
	{
		private string _ZZLiveBlock = "";
		private StreamContext _Trans;

		public string ZZLiveBlock
		{
			get { return _ZZLiveBlock; }
			set { _ZZLiveBlock = value; }
		}

		public StreamContext Trans
		{
			get { return _Trans; }
			set { _Trans = value; }
		}

		public string ToString(object objValue)
		{
			if (objValue == null || objValue is DBNull)
			{
				return "";
			}
			if (objValue is DateTime)
			{
				DateTime dValue = (DateTime) objValue;
				// The time of day is dropped here; ToDateTimeString keeps it.
				return dValue == DateTime.MinValue ? "" : dValue.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
			}
			if (objValue is IFormattable)
			{
				// Numbers are written with a point and no group separators; decimal 1234.5 gives
				// "1234.5".
				return ((IFormattable) objValue).ToString(null, CultureInfo.InvariantCulture);
			}
			return objValue.ToString();
		}

		public int ToInt(string cValue)
		{
			int nValue;
			// Integer style allows no point or group separator, so "12.0", "1,000", "" and values
			// beyond int range all give 0.
			return int.TryParse(cValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out nValue) ? nValue : 0;
		}

		public decimal ToDecimal(string cValue)
		{
			decimal nValue;
			// Number style accepts a point and group separators, so "1,234.50" gives 1234.50.
			return decimal.TryParse(cValue, NumberStyles.Number, CultureInfo.InvariantCulture, out nValue) ? nValue : 0;
		}

		public DateTime ToDateTime(string cValue)
		{
			DateTime dValue;
			// A failed parse gives DateTime.MinValue, which ToString and ToDateTimeString turn
			// back into "".
			return DateTime.TryParse(cValue, CultureInfo.InvariantCulture, DateTimeStyles.None, out dValue) ? dValue : DateTime.MinValue;
		}

		public string ToDateTimeString(DateTime dValue)
		{
			return dValue == DateTime.MinValue ? "" : dValue.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
		}
	}
}
