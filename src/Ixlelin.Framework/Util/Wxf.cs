using System;
using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework.Util
{
	/// <summary>
	/// The rows of a query: its columns are declared first (XDeclareStart, XDeclare, XDeclareFinal),
	/// then each row is filled (AddNew, this[name], PK_DATA) and kept (Update).
	/// </summary>
	public class Wxf
	{
		private List<AttributeMapping> _Columns = new List<AttributeMapping>();
		private List<VContexts> _Rows = new List<VContexts>();
		private VContexts _Row;

		public List<AttributeMapping> Columns
		{
			get { return _Columns; }
		}

		/// Each row holds its columns by Name, and its key in PK_DATA.
		public List<VContexts> Rows
		{
			get { return _Rows; }
		}

		public void XDeclareStart()
		{
			_Columns.Clear();
			_Rows.Clear();
		}

		public void XDeclare(AttributeMapping objAttributeMapping)
		{
			_Columns.Add(objAttributeMapping);
		}

		public void XDeclareFinal()
		{
		}

		public void AddNew()
		{
			_Row = new VContexts();
		}

		public object this[string cName]
		{
			get { return _Row.getValue(cName); }
			set { _Row.setValue(cName, value); }
		}

		public string PK_DATA
		{
			get { return _Row.getValue("PK_DATA"); }
			set { _Row["PK_DATA"] = value; }
		}

		public void Update()
		{
			_Rows.Add(_Row);
		}
	}
}
