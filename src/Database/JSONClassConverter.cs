/*
 * A TypeConverter that lets DbBase treat T as a JSON object: it reads T from any JSONNode and
 * writes it as a JSONClass, in both directions through DbBase's member methods.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using SimpleJSON;

namespace Saga.Database
{
	// Converts an entity T from a JSON object and back through its [Db] members.
	public class JSONClassConverter<T> : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			// Any JSONNode subtype is accepted, not only JSONClass.
			return typeof(JSONNode).IsAssignableFrom(sourceType) || base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			JSONNode node = value as JSONNode;
			// Values that are not nodes are passed to the base TypeConverter.
			if (node is null)
				return base.ConvertFrom(context, culture, value);
			// Creates T even when T has only a non-public constructor, then fills it from the
			// node's keys.
			object entity = Activator.CreateInstance(typeof(T), true);
			DbBase.ReadMembers(node, entity);
			return entity;
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			// This is true for JSONClass, JSONNode and object, so DbBase.ToNode's check for a
			// JSONNode target passes.
			return destinationType.IsAssignableFrom(typeof(JSONClass)) || base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			// A null value goes to the base TypeConverter instead of being written.
			if (value != null && destinationType.IsAssignableFrom(typeof(JSONClass)))
				return DbBase.WriteMembers(value);
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
