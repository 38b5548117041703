/*
 * Declares TrainingOutDataList as a DbTable of plain DbBase rows, adding no members.
 */
using Saga.Database;

public class TrainingOutDataList : DbTable<DbBase>
{
}
