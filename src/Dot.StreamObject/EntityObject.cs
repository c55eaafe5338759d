using System;

namespace Dot.StreamObject
{
	/// <summary>
	/// The base of an entity: its columns are the properties marked with AttributeMapping.
	/// Verified is true once the entity is loaded from (or saved to) the database.
	/// </summary>
	public class EntityObject
	{
		private bool _Verified = false;

		public bool Verified
		{
			get { return _Verified; }
			set { _Verified = value; }
		}
	}
}
