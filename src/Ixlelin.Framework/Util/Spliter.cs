/*
 * Parses delimited key/value text into a dictionary when Split is called, which must come after
 * any change to Separator, Separatorb or DecodeBase64.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Ixlelin.Framework.Util
{
	/// <summary>
	/// Splits "key=value|key=value" (each pair Base64 when DecodeBase64) into its values by key.
	/// </summary>
	public class Spliter
	{
		private string _Text = "";
		private char _Separator = '|';
		private char _Separatorb = '=';
		private bool _DecodeBase64 = false;
		private Dictionary<string, string> _Values = new Dictionary<string, string>();

		public Spliter(string cText)
		{
			_Text = cText ?? "";
		}

		public char Separator
		{
			get { return _Separator; }
			set { _Separator = value; }
		}

		public char Separatorb
		{
			get { return _Separatorb; }
			set { _Separatorb = value; }
		}

		public bool DecodeBase64
		{
			get { return _DecodeBase64; }
			set { _DecodeBase64 = value; }
		}

		public ICollection<string> Keys
		{
			get { return _Values.Keys; }
		}

		public string this[string cKey]
		{
			get
			{
				string cValue;
				return _Values.TryGetValue(cKey, out cValue) ? cValue : "";
			}
		}

		public void Split()
		{
			// Clearing first lets Split run again without keeping keys from an earlier parse.
			_Values.Clear();
			foreach (string cPart in _Text.Split(_Separator))
			{
				string cPair = cPart;
				if (cPair == "")
				{
					continue;
				}
				if (_DecodeBase64)
				{
					// Each part is decoded on its own, before the key split. A part that is not
					// valid Base64 throws FormatException.
					cPair = Encoding.UTF8.GetString(Convert.FromBase64String(cPair));
				}
				int nAt = cPair.IndexOf(_Separatorb);
				// Only the first Separatorb splits a part. A part without one, or with an empty
				// key, is dropped. For example, "a=1|b=x=y|=z|c" gives a = 1 and b = x=y. A
				// repeated key keeps its last value.
				if (nAt > 0)
				{
					_Values[cPair.Substring(0, nAt)] = cPair.Substring(nAt + 1);
				}
			}
		}
	}
}
