/*
 * Declares ClaimLevelUpRewardsResponse as a DbBase subclass with no members of its own.
 */
using Saga.Database;

public class ClaimLevelUpRewardsResponse : DbBase
{
}
