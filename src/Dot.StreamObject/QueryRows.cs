using System;
using System.Data;

namespace Dot.StreamObject
{
	/// <summary>
	/// Reads the rows of CommandText one at a time: at most Top rows (0: all).
	/// </summary>
	public class QueryRows
	{
		private StreamContext _Trans;
		private string _CommandText = "";
		private int _Top = 0;
		private int _Count = 0;
		private bool _EOF = true;
		private IDbCommand _Command;
		private IDataReader _Reader;

		public QueryRows(StreamContext objTrans)
		{
			_Trans = objTrans;
		}

		public string CommandText
		{
			get { return _CommandText; }
			set { _CommandText = value; }
		}

		public int Top
		{
			get { return _Top; }
			set { _Top = value; }
		}

		public bool EOF
		{
			get { return _EOF; }
		}

		/// The value of the current row's column, null for NULL.
		public object this[int nColumn]
		{
			get
			{
				object objValue = _Reader.GetValue(nColumn);
				// DBNull becomes null here.
				return objValue is DBNull ? null : objValue;
			}
		}

		public void Open()
		{
			_Command = _Trans.Command(_CommandText, new object[0]);
			_Reader = _Command.ExecuteReader();
			_Count = 0;
			// Moves onto the first row, so EOF is already true when the result is empty.
			MoveNext();
		}

		public void MoveNext()
		{
			// Top is checked before Read, so no row past Top is ever read. With Top 2: Open reads
			// row 1, MoveNext reads row 2, and the next MoveNext sets EOF without reading.
			_EOF = (_Top > 0 && _Count >= _Top) || !_Reader.Read();
			_Count += 1;
		}

		public void Close()
		{
			if (_Reader != null)
			{
				_Reader.Close();
				_Reader = null;
			}
			if (_Command != null)
			{
				_Command.Dispose();
				_Command = null;
			}
		}
	}
}
