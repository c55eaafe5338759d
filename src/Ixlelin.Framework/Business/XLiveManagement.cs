using System;
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business
{
	/// <summary>
	/// The live blocks of the signed-in users (ZZLIVEBLOCK): this[ZZLiveBlock] is its row
	/// (LOGON_ID, LOGON_LANG), empty when the block is unknown.
	/// </summary>
	public class XLiveManagement
	{
		private static XLiveManagement _Instance = new XLiveManagement();
		private string _DbName = "";

		public static XLiveManagement getInstance()
		{
			return _Instance;
		}

		public string DbName
		{
			get { return _DbName; }
			set { _DbName = value; }
		}

		public VContexts this[string cZZLiveBlock]
		{
			get
			{
				StreamContext objTrans = new StreamContext(_DbName);
				try
				{
					return getLiveBlock(objTrans, cZZLiveBlock);
				}
				finally
				{
					objTrans.Close();
				}
			}
		}

		/// The row of the live block, read in objTrans.
		public static VContexts getLiveBlock(StreamContext objTrans, string cZZLiveBlock)
		{
			List<VContexts> objRows = VContexts.Load(objTrans, "SELECT LOGON_ID, LOGON_LANG FROM ZZLIVEBLOCK WHERE LIVE_BLOCK = @p0", cZZLiveBlock);
			return objRows.Count > 0 ? objRows[0] : new VContexts();
		}
	}
}
