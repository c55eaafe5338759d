using System;
using System.Collections.Generic;
using System.Data;
using Dot.StreamObject;

namespace Ixlelin.Framework.Util
{
	/// <summary>
	/// A row of named values, kept as text: "" for a name that it does not hold.
	/// </summary>
	public class VContexts
	{
		private static XConvert _Convert = new XConvert();
		private Dictionary<string, string> _Values = new Dictionary<string, string>();

		public string this[string cName]
		{
			get { return getValue(cName); }
			set { _Values[cName] = value ?? ""; }
		}

		public int Count
		{
			get { return _Values.Count; }
		}

		public ICollection<string> Keys
		{
			get { return _Values.Keys; }
		}

		public string getValue(string cName)
		{
			string cValue;
			return _Values.TryGetValue(cName, out cValue) ? cValue : "";
		}

		public int getInteger(string cName)
		{
			return _Convert.ToInt(getValue(cName));
		}

		/// YES, Y, TRUE or 1 is true.
		public bool getBoolean(string cName)
		{
			string cValue = getValue(cName).Trim().ToUpper();
			return cValue == "YES" || cValue == "Y" || cValue == "TRUE" || cValue == "1";
		}

		public void setValue(string cName, object objValue)
		{
			_Values[cName] = _Convert.ToString(objValue);
		}

		/// The rows of a query, its values bound as @p0, @p1...
		public static List<VContexts> Load(StreamContext objTrans, string cSQL, params object[] objValues)
		{
			List<VContexts> objRows = new List<VContexts>();
			using (IDbCommand objCommand = objTrans.Command(cSQL, objValues))
			using (IDataReader objReader = objCommand.ExecuteReader())
			{
				while (objReader.Read())
				{
					VContexts objRow = new VContexts();
					for (int I = 0; I < objReader.FieldCount; I++)
					{
						objRow.setValue(objReader.GetName(I), objReader.GetValue(I));
					}
					objRows.Add(objRow);
				}
			}
			return objRows;
		}
	}
}
