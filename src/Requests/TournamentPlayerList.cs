/*
 * Declares TournamentPlayerList as a DbBase subclass with no members of its own.
 */
using Saga.Database;

public class TournamentPlayerList : DbBase
{
}
