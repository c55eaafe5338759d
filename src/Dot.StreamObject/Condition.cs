using System;
using System.Collections.Generic;

namespace Dot.StreamObject
{
	/// <summary>
	/// The terms of a WHERE clause. Its own terms are AND-ed; its sub-conditions are OR-ed together
	/// and AND-ed with its terms.
	/// </summary>
	public class Condition
	{
		private List<string> _Columns = new List<string>();
		private List<string> _Operators = new List<string>();
		private List<object> _Values = new List<object>();
		private List<Condition> _Conditions = new List<Condition>();

		public void Equals(string cColumn, object objValue)
		{
			AddTerm(cColumn, "=", objValue);
		}

		public void GreaterThan(string cColumn, object objValue)
		{
			AddTerm(cColumn, ">", objValue);
		}

		public void LessThan(string cColumn, object objValue)
		{
			AddTerm(cColumn, "<", objValue);
		}

		/// cColumn LIKE %cText%; cColumn may be TABLE.COLUMN, and an empty one adds nothing.
		public void Expression(string cColumn, string cText)
		{
			if (cColumn == null || cColumn.Trim() == "")
			{
				return;
			}
			AddTerm(cColumn.Trim(), "LIKE", cText);
		}

		public Condition NewCondition()
		{
			Condition objCondition = new Condition();
			_Conditions.Add(objCondition);
			return objCondition;
		}

		private void AddTerm(string cColumn, string cOperator, object objValue)
		{
			_Columns.Add(cColumn);
			_Operators.Add(cOperator);
			_Values.Add(objValue);
		}

		/// The clause, its values added to objValues as @p0, @p1...; "" when it holds nothing.
		internal string Make(List<object> objValues)
		{
			List<string> objTerms = new List<string>();
			for (int I = 0; I < _Columns.Count; I++)
			{
				string cParameter = "@p" + objValues.Count;
				objValues.Add(_Values[I]);
				if (_Operators[I] == "LIKE")
				{
					objTerms.Add(_Columns[I] + " LIKE '%' || " + cParameter + " || '%'");
				}
				else
				{
					objTerms.Add(_Columns[I] + " " + _Operators[I] + " " + cParameter);
				}
			}
			List<string> objAlternatives = new List<string>();
			foreach (Condition objCondition in _Conditions)
			{
				string cClause = objCondition.Make(objValues);
				if (cClause != "")
				{
					objAlternatives.Add("(" + cClause + ")");
				}
			}
			if (objAlternatives.Count > 0)
			{
				objTerms.Add("(" + string.Join(" OR ", objAlternatives) + ")");
			}
			return string.Join(" AND ", objTerms);
		}
	}
}
