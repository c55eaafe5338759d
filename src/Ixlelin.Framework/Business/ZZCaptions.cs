/*
 * Loads the whole ZZCAPTION table once into a dictionary keyed "UID_CODE.LABEL_ID" and then
 * answers lookups from memory, so LoadCaption must run before Caption.
 */
using System;
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business
{
	/// <summary>
	/// The captions of ZZCAPTION: a screen's own, else the one of every screen (UID_CODE ''), else the label itself.
	/// </summary>
	public class ZZCaptions
	{
		private string _DbName = "";
		private Dictionary<string, string> _Captions = new Dictionary<string, string>();

		public string DbName
		{
			get { return _DbName; }
			set { _DbName = value; }
		}

		public void LoadCaption()
		{
			StreamContext objTrans = new StreamContext(_DbName);
			try
			{
				foreach (VContexts objRow in VContexts.Load(objTrans, "SELECT UID_CODE, LABEL_ID, CAPTION FROM ZZCAPTION"))
				{
					// A later row with the same key overwrites an earlier one.
					_Captions[objRow.getValue("UID_CODE") + "." + objRow.getValue("LABEL_ID")] = objRow.getValue("CAPTION");
				}
			}
			finally
			{
				objTrans.Close();
			}
		}

		public string Caption(string cUID_CODE, string cLabel)
		{
			string cCaption;
			// For screen A and label L, this tries "A.L", then ".L" (a row with an empty
			// UID_CODE), and falls back to returning "L" itself.
			if (_Captions.TryGetValue(cUID_CODE + "." + cLabel, out cCaption) || _Captions.TryGetValue("." + cLabel, out cCaption))
			{
				return cCaption;
			}
			return cLabel;
		}

		public string Caption(string cLabel)
		{
			return Caption("", cLabel);
		}
	}
}
