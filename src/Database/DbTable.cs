/*
 * A List<T> that FromNode fills item by item, taking T from this base.
 */
using System.Collections.Generic;

namespace Saga.Database
{
	public class DbTable<T> : List<T>
	{
	}
}
