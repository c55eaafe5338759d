/*
 * Opens one SQLite connection per context and turns entity classes into SQL by reflection over
 * their AttributeMapping properties. Columns gives one property list that serves as the SELECT
 * list, as the reader positions in Load and as the INSERT and UPDATE column lists. Every value is
 * bound through Command as @pN, numbered by its position in a value list. A transaction, once
 * opened, is shared by every command made while it exists, so Writeable must be set before those
 * commands. Verified chooses INSERT or UPDATE in SaveChanges, and Load, SaveChanges and
 * DeleteEntity set it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Reflection;
using Mono.Data.Sqlite;

namespace Dot.StreamObject
{
	/// <summary>
	/// A connection to the database (SQLite, standing in for SQL Server): dbName is its file.
	/// Writeable begins a transaction; after Commit or RollBack the context stays usable.
	/// SQL is built from the entity's AttributeMapping properties, with parameters.
	/// </summary>
	public class StreamContext
	{
		private SqliteConnection _Connection;
		/// <summary>
		/// Null while no transaction is open; Command attaches this to each command, so commands
		/// made after Writeable is set join the transaction.
		/// </summary>
		private SqliteTransaction _Transaction;

		public StreamContext(string cDbName)
		{
			_Connection = new SqliteConnection("Data Source=" + cDbName);
			_Connection.Open();
		}

		public bool Writeable
		{
			get { return _Transaction != null; }
			// Only true has an effect, and setting true again keeps the transaction already open;
			// setting false leaves it running.
			set
			{
				if (value && _Transaction == null)
				{
					_Transaction = _Connection.BeginTransaction();
				}
			}
		}

		public void Commit()
		{
			if (_Transaction != null)
			{
				_Transaction.Commit();
				// Clearing the field lets Writeable open a new transaction later and makes a
				// repeated Commit or RollBack do nothing.
				_Transaction = null;
			}
		}

		public void RollBack()
		{
			if (_Transaction != null)
			{
				_Transaction.Rollback();
				_Transaction = null;
			}
		}

		public void Close()
		{
			// Writes that were not committed are discarded before the connection closes.
			RollBack();
			_Connection.Close();
		}

		/// A command on this context, its values bound as @p0, @p1...
		public IDbCommand Command(string cSQL, IList<object> objValues)
		{
			SqliteCommand objCommand = _Connection.CreateCommand();
			objCommand.Transaction = _Transaction;
			objCommand.CommandText = cSQL;
			for (int I = 0; I < objValues.Count; I++)
			{
				// Names follow list index, the same numbering that Condition.Make and SaveChanges
				// produce: the value at index 2 binds to @p2. A null value is sent as DBNull.
				objCommand.Parameters.AddWithValue("@p" + I, objValues[I] ?? DBNull.Value);
			}
			return objCommand;
		}

		public List<EntityObject> RetrieveEntitys(CriteriaRetrieve objCriteria)
		{
			List<EntityObject> objEntitys = new List<EntityObject>();
			List<object> objValues = new List<object>();
			List<PropertyInfo> objColumns = Columns(objCriteria.EntityType);
			// Make appends WHERE, ORDER BY and LIMIT and fills objValues in the order of its @pN
			// names, so the list handed to Command lines up with them.
			string cSQL = "SELECT " + ColumnList(objColumns) + " FROM " + TableName(objColumns) + objCriteria.Make(objValues);
			using (IDbCommand objCommand = Command(cSQL, objValues))
			using (IDataReader objReader = objCommand.ExecuteReader())
			{
				while (objReader.Read())
				{
					// The entity type needs a public parameterless constructor, and each row gets
					// a new instance.
					EntityObject objEntity = (EntityObject) Activator.CreateInstance(objCriteria.EntityType);
					Load(objEntity, objColumns, objReader);
					objEntitys.Add(objEntity);
				}
			}
			return objEntitys;
		}

		public List<T> RetrieveEntitys<T>(CriteriaRetrieve objCriteria) where T : EntityObject
		{
			return RetrieveEntitys(objCriteria).ConvertAll(objEntity => (T) objEntity);
		}

		/// The first entity that the criteria find, or null.
		public EntityObject RetrieveEntity(CriteriaRetrieve objCriteria)
		{
			List<EntityObject> objEntitys = RetrieveEntitys(objCriteria);
			// Every matching row is loaded before the first is taken; Top on the criteria limits
			// how many rows are read.
			return objEntitys.Count > 0 ? objEntitys[0] : null;
		}

		/// Loads the entity by its key; Verified tells whether it was found.
		public void RetrieveEntity(EntityObject objEntity)
		{
			List<PropertyInfo> objColumns = Columns(objEntity.GetType());
			PropertyInfo objKey = Key(objColumns);
			string cSQL = "SELECT " + ColumnList(objColumns) + " FROM " + TableName(objColumns) + " WHERE " + ColumnName(objKey) + " = @p0";
			// Cleared first so that a missing row leaves Verified false, while the properties keep
			// the values they had.
			objEntity.Verified = false;
			using (IDbCommand objCommand = Command(cSQL, new object[] { objKey.GetValue(objEntity, null) }))
			using (IDataReader objReader = objCommand.ExecuteReader())
			{
				if (objReader.Read())
				{
					Load(objEntity, objColumns, objReader);
				}
			}
		}

		/// Inserts an entity that is not Verified, else updates it by its key.
		public void SaveChanges(EntityObject objEntity)
		{
			List<PropertyInfo> objColumns = Columns(objEntity.GetType());
			PropertyInfo objKey = Key(objColumns);
			List<object> objValues = new List<object>();
			List<string> objNames = new List<string>();
			foreach (PropertyInfo objColumn in objColumns)
			{
				objNames.Add(ColumnName(objColumn));
				objValues.Add(objColumn.GetValue(objEntity, null));
			}
			string cSQL;
			if (objEntity.Verified)
			{
				List<string> objSets = new List<string>();
				for (int I = 0; I < objNames.Count; I++)
				{
					objSets.Add(objNames[I] + " = @p" + I);
				}
				// The key's parameter comes after all the columns: with columns A, B and K, this
				// builds SET A = @p0, B = @p1, K = @p2 WHERE K = @p3, and the key value is
				// appended as the fourth value.
				cSQL = "UPDATE " + TableName(objColumns) + " SET " + string.Join(", ", objSets) + " WHERE " + ColumnName(objKey) + " = @p" + objValues.Count;
				objValues.Add(objKey.GetValue(objEntity, null));
			}
			else
			{
				List<string> objParameters = new List<string>();
				for (int I = 0; I < objNames.Count; I++)
				{
					objParameters.Add("@p" + I);
				}
				cSQL = "INSERT INTO " + TableName(objColumns) + " (" + string.Join(", ", objNames) + ") VALUES (" + string.Join(", ", objParameters) + ")";
			}
			using (IDbCommand objCommand = Command(cSQL, objValues))
			{
				objCommand.ExecuteNonQuery();
			}
			// Only reached when the command succeeded, so the next SaveChanges on this object
			// updates instead of inserting.
			objEntity.Verified = true;
		}

		public void DeleteEntity(EntityObject objEntity)
		{
			List<PropertyInfo> objColumns = Columns(objEntity.GetType());
			PropertyInfo objKey = Key(objColumns);
			string cSQL = "DELETE FROM " + TableName(objColumns) + " WHERE " + ColumnName(objKey) + " = @p0";
			using (IDbCommand objCommand = Command(cSQL, new object[] { objKey.GetValue(objEntity, null) }))
			{
				objCommand.ExecuteNonQuery();
			}
			// A later SaveChanges on the same object inserts it again.
			objEntity.Verified = false;
		}

		/// A value read from the database as the property's type; NULL gives the type's empty value.
		public static object ToValue(object objValue, Type objType)
		{
			if (objValue == null || objValue is DBNull)
			{
				// Strings get "", and value types get their default through Activator, such as 0
				// for int and decimal or DateTime.MinValue.
				return objType == typeof(string) ? "" : Activator.CreateInstance(objType);
			}
			if (objType == typeof(DateTime) && objValue is string)
			{
				// When a date comes back as text, it is parsed with the invariant culture rather
				// than the machine's.
				return DateTime.Parse((string) objValue, CultureInfo.InvariantCulture);
			}
			return Convert.ChangeType(objValue, objType, CultureInfo.InvariantCulture);
		}

		private static void Load(EntityObject objEntity, List<PropertyInfo> objColumns, IDataReader objReader)
		{
			for (int I = 0; I < objColumns.Count; I++)
			{
				objColumns[I].SetValue(objEntity, ToValue(objReader.GetValue(I), objColumns[I].PropertyType), null);
			}
			objEntity.Verified = true;
		}

		private static List<PropertyInfo> Columns(Type objType)
		{
			List<PropertyInfo> objColumns = new List<PropertyInfo>();
			foreach (PropertyInfo objProperty in objType.GetProperties())
			{
				if (Mapping(objProperty) != null)
				{
					objColumns.Add(objProperty);
				}
			}
			return objColumns;
		}

		private static AttributeMapping Mapping(PropertyInfo objProperty)
		{
			return (AttributeMapping) Attribute.GetCustomAttribute(objProperty, typeof(AttributeMapping));
		}

		private static PropertyInfo Key(List<PropertyInfo> objColumns)
		{
			// The first property marked Key, or null when none is.
			return objColumns.Find(objColumn => Mapping(objColumn).Key);
		}

		private static string TableName(List<PropertyInfo> objColumns)
		{
			// The table name comes from the first mapped property, so an entity with no mapped
			// property fails here.
			return Mapping(objColumns[0]).TableName;
		}

		private static string ColumnName(PropertyInfo objColumn)
		{
			return Mapping(objColumn).ColumnName;
		}

		private static string ColumnList(List<PropertyInfo> objColumns)
		{
			return string.Join(", ", objColumns.ConvertAll(objColumn => ColumnName(objColumn)));
		}
	}
}
