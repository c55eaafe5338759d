using System;
using System.Collections.Generic;

namespace Dot.StreamObject
{
	/// <summary>
	/// What to retrieve of an entity's table: its conditions (AND-ed), its order and Top (0: all rows).
	/// </summary>
	public class CriteriaRetrieve
	{
		private Type _EntityType;
		private int _Top = 0;
		private List<Condition> _Conditions = new List<Condition>();
		private List<string> _OrderBy = new List<string>();

		public CriteriaRetrieve(Type objEntityType)
		{
			_EntityType = objEntityType;
		}

		public Type EntityType
		{
			get { return _EntityType; }
		}

		public int Top
		{
			get { return _Top; }
			set { _Top = value; }
		}

		public Condition NewCondition()
		{
			Condition objCondition = new Condition();
			_Conditions.Add(objCondition);
			return objCondition;
		}

		public void OrderBy(string cColumn, bool bAscending)
		{
			_OrderBy.Add(cColumn + (bAscending ? " ASC" : " DESC"));
		}

		/// WHERE, ORDER BY and LIMIT, its values added to objValues.
		internal string Make(List<object> objValues)
		{
			string cSQL = "";
			List<string> objClauses = new List<string>();
			foreach (Condition objCondition in _Conditions)
			{
				string cClause = objCondition.Make(objValues);
				if (cClause != "")
				{
					objClauses.Add(cClause);
				}
			}
			if (objClauses.Count > 0)
			{
				cSQL += " WHERE " + string.Join(" AND ", objClauses);
			}
			if (_OrderBy.Count > 0)
			{
				cSQL += " ORDER BY " + string.Join(", ", _OrderBy);
			}
			if (_Top > 0)
			{
				cSQL += " LIMIT " + _Top;
			}
			return cSQL;
		}
	}
}
