/*
 * An entity with no [Db] members, so it is written as {}.
 */
using Saga.Database;

public class AdventureDiscoveryInfo : DbBase
{
}
