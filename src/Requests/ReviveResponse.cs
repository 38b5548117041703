/*
 * Declares ReviveResponse as a DbBase subclass with no members of its own.
 */
using Saga.Database;

public class ReviveResponse : DbBase
{
}
