/*
 * A TypeConverter that builds a table collection from a JSON node's children and writes a table
 * back as a JSONArray. Each element goes through DbBase.FromNode or DbBase.ToNode. Any other
 * source or destination type goes to the base TypeConverter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using SimpleJSON;

namespace Saga.Database
{
	// Converts a table TList of TItem entities from a JSON array and back.
	public class JSONTableConverter<TList, TItem> : TypeConverter where TList : ICollection<TItem>, new()
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return typeof(JSONNode).IsAssignableFrom(sourceType) || base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			JSONNode node = value as JSONNode;
			if (node is null)
				return base.ConvertFrom(context, culture, value);
			TList list = new TList();
			// Each child node becomes one item, in the same order; the cast throws if FromNode
			// returns an object that is not a TItem.
			foreach (JSONNode item in node.Children)
				list.Add((TItem)DbBase.FromNode(item, typeof(TItem)));
			return list;
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			return destinationType.IsAssignableFrom(typeof(JSONArray)) || base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			// A null table is not written as an empty array; it goes to the base converter.
			if (value == null || !destinationType.IsAssignableFrom(typeof(JSONArray)))
				return base.ConvertTo(context, culture, value, destinationType);
			JSONArray array = new JSONArray();
			foreach (TItem item in (TList)value)
				array.Add(DbBase.ToNode(item));
			return array;
		}
	}
}
