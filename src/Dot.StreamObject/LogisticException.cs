using System;

namespace Dot.StreamObject
{
	/// <summary>
	/// A rule that a field breaks: Name is the field, Logistic the code (DataMiss, DataNotFd...), Refx the value.
	/// </summary>
	public class LogisticException : Exception
	{
		private string _Name = "";
		private string _Logistic = "";
		private string _Refx = "";

		public LogisticException(string cName, string cLogistic, string cRefx) : base(cName + " " + cLogistic + " " + cRefx)
		{
			_Name = cName;
			_Logistic = cLogistic;
			_Refx = cRefx;
		}

		public string Name
		{
			get { return _Name; }
		}

		public string Logistic
		{
			get { return _Logistic; }
		}

		public string Refx
		{
			get { return _Refx; }
		}
	}
}
