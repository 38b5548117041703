using System;

namespace Saga.Database
{
	public class DbAttribute : System.Attribute
	{
		public DbAttribute(string key) { }
	}
}
