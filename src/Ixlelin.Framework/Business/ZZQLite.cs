using System;
using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
	/// <summary>
	/// A query being built: its columns (AttributeMappings, in select order), the WHERE clauses added to it,
	/// and Make(), which writes SQLStatement.
	/// </summary>
	public class ZZQLite
	{
		private string _FROM_TEXT = "";
		private string _ORDER_TEXT = "";
		private int _Restrict = 0;
		private List<AttributeMapping> _AttributeMappings;
		private List<string> _Clauses = new List<string>();
		private string _SQLStatement = "";

		public ZZQLite(string cFROM_TEXT, string cORDER_TEXT, List<AttributeMapping> objAttributeMappings, int nRestrict)
		{
			_FROM_TEXT = cFROM_TEXT;
			_ORDER_TEXT = cORDER_TEXT;
			_AttributeMappings = objAttributeMappings;
			_Restrict = nRestrict;
		}

		public List<AttributeMapping> AttributeMappings
		{
			get { return _AttributeMappings; }
		}

		public string SQLStatement
		{
			get { return _SQLStatement; }
		}

		/// Kind "": cColumns is one column; "ZZLOOKUP_ANY_COLUMN": any of the ;-separated columns.
		/// The column holds cText (LIKE %cText%); empty columns or text add nothing.
		public void AddXWhereClause(string cKind, string cColumns, string cText)
		{
			if (string.IsNullOrEmpty(cColumns) || string.IsNullOrEmpty(cText))
			{
				return;
			}
			List<string> objTerms = new List<string>();
			string[] objColumns = cKind == "ZZLOOKUP_ANY_COLUMN" ? cColumns.Split(';') : new string[] { cColumns };
			foreach (string cColumn in objColumns)
			{
				if (cColumn.Trim() != "")
				{
					objTerms.Add(cColumn.Trim() + " LIKE " + Literal("%" + cText + "%"));
				}
			}
			if (objTerms.Count > 0)
			{
				_Clauses.Add("(" + string.Join(" OR ", objTerms) + ")");
			}
		}

		/// TABLE.COLUMN = cValue; an empty value adds nothing.
		public void AddSimpleWhereClause(string cTableName, string cColumnName, string cValue)
		{
			if (!string.IsNullOrEmpty(cValue))
			{
				_Clauses.Add(cTableName + "." + cColumnName + " = " + Literal(cValue));
			}
		}

		public void Make()
		{
			List<string> objColumns = new List<string>();
			foreach (AttributeMapping objAttributeMapping in _AttributeMappings)
			{
				objColumns.Add(objAttributeMapping.TableName + "." + objAttributeMapping.ColumnName + " AS " + objAttributeMapping.Name);
			}
			_SQLStatement = "SELECT " + string.Join(", ", objColumns) + " FROM " + _FROM_TEXT;
			if (_Clauses.Count > 0)
			{
				_SQLStatement += " WHERE " + string.Join(" AND ", _Clauses);
			}
			if (_ORDER_TEXT != "")
			{
				_SQLStatement += " ORDER BY " + _ORDER_TEXT;
			}
			if (_Restrict > 0)
			{
				_SQLStatement += " LIMIT " + _Restrict;
			}
		}

		private static string Literal(string cValue)
		{
			return "'" + cValue.Replace("'", "''") + "'";
		}
	}
}
