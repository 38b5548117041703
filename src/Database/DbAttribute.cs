using System;

namespace Saga.Database
{
	// The JSON key of an entity's property or field.
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public class DbAttribute : Attribute
	{
		public DbAttribute(string key)
		{
			Key = key;
		}

		/// <summary>
		/// Also the key looked up on reading, so renaming it leaves stored JSON unread.
		/// </summary>
		public string Key { get; private set; }
	}
}
