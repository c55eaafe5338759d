using System;

namespace Dot.StreamObject
{
	/// <summary>
	/// Marks a property as a column: TableName.ColumnName; Key marks the table's key.
	/// Name is the column's name in a query's result.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class AttributeMapping : Attribute
	{
		private string _TableName = "";
		private string _ColumnName = "";
		private string _Name = "";
		private bool _Key = false;

		public string TableName
		{
			get { return _TableName; }
			set { _TableName = value; }
		}

		public string ColumnName
		{
			get { return _ColumnName; }
			set { _ColumnName = value; }
		}

		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		public bool Key
		{
			get { return _Key; }
			set { _Key = value; }
		}
	}
}
