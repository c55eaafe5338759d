/*
 * Loads a screen's custom-field rows: set Trans and UID_CODE, then call Process; until then ZZCDFS
 * holds no rows.
 */
using System;
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business
{
	/// <summary>
	/// The custom fields of a screen (ZZCDF), by ORDINAL.
	/// </summary>
	public class ZZCDF
	{
		private string _UID_CODE = "";
		private StreamContext _Trans;
		private List<VContexts> _ZZCDFS = new List<VContexts>();

		public string UID_CODE
		{
			get { return _UID_CODE; }
			set { _UID_CODE = value; }
		}

		public StreamContext Trans
		{
			get { return _Trans; }
			set { _Trans = value; }
		}

		public List<VContexts> ZZCDFS
		{
			get { return _ZZCDFS; }
		}

		public void Process()
		{
			// Replaces the list instead of filling it, so a list taken from ZZCDFS earlier keeps
			// its old rows.
			_ZZCDFS = VContexts.Load(_Trans, "SELECT * FROM ZZCDF WHERE UID_CODE = @p0 ORDER BY ORDINAL", _UID_CODE);
		}
	}
}
