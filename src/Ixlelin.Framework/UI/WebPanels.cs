using System;
using System.Collections.Generic;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// The tabs of a screen's group and the values that they hand each other, by [tab, key].
	/// The values travel in one hidden field (PANELS_DATA), encoded as PK_DATA is: Base64 pairs joined by '|'.
	/// </summary>
	public class WebPanels
	{
		private VContexts _Values = new VContexts();
		private List<VContexts> _Tabs = new List<VContexts>();

		public string this[string cTab, string cKey]
		{
			get { return _Values[cTab + "." + cKey]; }
			set { _Values[cTab + "." + cKey] = value; }
		}

		/// Each tab's UID_CODE and LABEL_ID.
		public List<VContexts> Tabs
		{
			get { return _Tabs; }
			set { _Tabs = value; }
		}

		public void setValue(string cTab, string cKey, VContexts objValue)
		{
			this[cTab, cKey] = Encode(objValue);
		}

		public VContexts getVContexts(string cTab, string cKey)
		{
			return Decode(this[cTab, cKey]);
		}

		public string PANELS_DATA
		{
			get { return Encode(_Values); }
			set { _Values = Decode(value); }
		}

		private static string Encode(VContexts objValues)
		{
			List<string> objPairs = new List<string>();
			foreach (string cKey in objValues.Keys)
			{
				objPairs.Add(ZZGeneral.Base64Encoder(cKey + "=" + objValues[cKey]));
			}
			return string.Join("|", objPairs);
		}

		private static VContexts Decode(string cText)
		{
			Spliter objSpliter = new Spliter(cText);
			objSpliter.Separator = '|';
			objSpliter.Separatorb = '=';
			objSpliter.DecodeBase64 = true;
			objSpliter.Split();
			VContexts objValues = new VContexts();
			foreach (string cKey in objSpliter.Keys)
			{
				objValues[cKey] = objSpliter[cKey];
			}
			return objValues;
		}
	}
}
