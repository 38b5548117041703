/*
 * Declares IntList as a DbTable whose rows are Int wrappers around ints.
 */
using Saga.Database;

public class IntList : DbTable<Int>
{
}
