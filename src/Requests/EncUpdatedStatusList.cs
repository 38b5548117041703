/*
 * Declares EncUpdatedStatusList as a DbTable of plain DbBase rows, adding no members.
 */
using Saga.Database;

public class EncUpdatedStatusList : DbTable<DbBase>
{
}
