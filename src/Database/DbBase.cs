/*
 * Maps entities to and from SimpleJSON nodes by reflection over the members marked with [Db].
 * ToNode picks a form by runtime type: plain values become JSONData, a type whose converter writes
 * JSONNode uses that converter, other enumerables become arrays, and anything else becomes a
 * JSONClass built by WriteMembers. FromNode reverses this for a target type and uses ReadMembers
 * to fill an object's members from a node's keys. JSONClassConverter calls these same two member
 * methods, so nested entities and tables recurse through here.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using SimpleJSON;
using Saga.Security;

namespace Saga.Database
{
	// An entity read from and written to JSON through its [Db("key")] properties and fields.
	public class DbBase
	{
		public DbBase()
		{
		}

		/// <summary>
		/// Builds a new JSONClass on each read.
		/// </summary>
		public JSONClass ToJSON
		{
			get { return WriteMembers(this); }
		}

		// The JSON of a value: a plain value, the items of a table, or the [Db] members of an entity.
		internal static JSONNode ToNode(object value)
		{
			if (value == null)
				return null;
			// The string check comes before the IEnumerable check, so a string is never written as
			// an array of its characters.
			if (value is string || value is SafeString)
				return new JSONData(value.ToString());
			if (value is bool)
				return new JSONData((bool)value);
			// An enum is written as its number, for example BattleMode.PVP becomes 2.
			if (value is Enum)
				return new JSONData(System.Convert.ToInt64(value));
			// The round-trip "o" form, which FromNode reads back.
			if (value is DateTime)
				return new JSONData(((DateTime)value).ToString("o", CultureInfo.InvariantCulture));
			if (value is Int)
				return new JSONData(((Int)value).val);
			if (value is float)
				return new JSONData((float)value);
			if (value is double || value is decimal)
				return new JSONData(System.Convert.ToDouble(value));
			// The remaining primitives, such as int or long, are written as whole numbers.
			if (value.GetType().IsPrimitive)
				return new JSONData(System.Convert.ToInt64(value));
			// The converter is tried before IEnumerable, so tables and entities that declare a
			// converter are written by it.
			TypeConverter converter = TypeDescriptor.GetConverter(value.GetType());
			if (converter.CanConvertTo(typeof(JSONNode)))
				return (JSONNode)converter.ConvertTo(value, typeof(JSONNode));
			if (value is IEnumerable)
			{
				JSONArray array = new JSONArray();
				foreach (object item in (IEnumerable)value)
					array.Add(ToNode(item));
				return array;
			}
			// An object with no [Db] members comes out as {}.
			return WriteMembers(value);
		}

		// The value of a type read from a JSON node that is there.
		internal static object FromNode(JSONNode node, Type type)
		{
			// The node must not be null; both ReadMembers and the list loop skip null items before
			// calling here.
			if (type == typeof(string))
				return node.Value;
			if (type == typeof(SafeString))
				return (SafeString)node.Value;
			if (type == typeof(bool))
				return node.AsBool;
			if (type.IsEnum)
			{
				long number;
				// A number is tried first and is not checked against the defined members;
				// otherwise the member name is matched ignoring case, so "pvp" gives
				// BattleMode.PVP, and an unknown name makes Enum.Parse throw.
				if (long.TryParse(node.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
					return Enum.ToObject(type, number);
				return Enum.Parse(type, node.Value, true);
			}
			if (type == typeof(DateTime))
			{
				long ms;
				// Digits count Unix milliseconds as UTC, so 1000 is one second after the epoch.
				if (long.TryParse(node.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out ms))
					return DateTimeOffset.FromUnixTimeMilliseconds(ms).UtcDateTime;
				// RoundtripKind keeps the kind that the "o" text records.
				return DateTime.Parse(node.Value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
			}
			if (type == typeof(Int))
				return new Int(node.AsInt);
			if (type == typeof(float) || type == typeof(double) || type == typeof(decimal))
				return System.Convert.ChangeType(node.AsDouble, type, CultureInfo.InvariantCulture);
			// ChangeType throws OverflowException when the number does not fit the type, for
			// example 300 into a byte.
			if (type.IsPrimitive)
				return System.Convert.ChangeType(node.AsLong, type, CultureInfo.InvariantCulture);
			// a converter declared on the type itself (one inherited from a base class would make the base type)
			if (type.IsDefined(typeof(TypeConverterAttribute), false))
			{
				TypeConverter converter = TypeDescriptor.GetConverter(type);
				// JSONClassConverter accepts any JSONNode; a converter that refuses the node falls
				// through to building the object here.
				if (converter.CanConvertFrom(node.GetType()))
					return converter.ConvertFrom(node);
			}
			// Non-public parameterless constructors are allowed, as with ItemIDCount; a type that
			// has no parameterless constructor makes this throw.
			object value = Activator.CreateInstance(type, true);
			IList list = value as IList;
			if (list != null)
			{
				// For MonsterInfoList the item type is UnitInfo; with no List<T> base each item is
				// read as a bare object.
				Type itemType = ItemType(type);
				foreach (JSONNode item in node.Children)
					list.Add(item == null ? null : FromNode(item, itemType));
			}
			else
				ReadMembers(node, value);
			return value;
		}

		internal static JSONClass WriteMembers(object entity)
		{
			JSONClass json = new JSONClass();
			foreach (MemberInfo member in Members(entity.GetType()))
			{
				PropertyInfo property = member as PropertyInfo;
				object value = property != null ? property.GetValue(entity) : ((FieldInfo)member).GetValue(entity);
				// Null members are left out, and a reader then keeps its default for that key.
				if (value != null)
					json.Add(member.GetCustomAttribute<DbAttribute>().Key, ToNode(value));
			}
			return json;
		}

		// Keys missing from the node (or null) leave their members as they are.
		internal static void ReadMembers(JSONNode node, object entity)
		{
			foreach (MemberInfo member in Members(entity.GetType()))
			{
				JSONNode item = node[member.GetCustomAttribute<DbAttribute>().Key];
				if (item == null)
					continue;
				PropertyInfo property = member as PropertyInfo;
				if (property == null)
					((FieldInfo)member).SetValue(entity, FromNode(item, ((FieldInfo)member).FieldType));
				else if (property.CanWrite)
					property.SetValue(entity, FromNode(item, property.PropertyType));
			}
		}

		static IEnumerable<MemberInfo> Members(Type type)
		{
			// Private members declared in base classes are not returned, so a [Db] mark on one of
			// them has no effect.
			foreach (MemberInfo member in type.GetMembers(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if ((member is PropertyInfo || member is FieldInfo) && member.IsDefined(typeof(DbAttribute)))
					yield return member;
			}
		}

		static Type ItemType(Type listType)
		{
			// Walks up the base types, so that ItemRefList finds List<ItemIDCount> through
			// DbTable.
			for (Type t = listType; t != null; t = t.BaseType)
			{
				if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
					return t.GetGenericArguments()[0];
			}
			return typeof(object);
		}
	}
}
