/*
 * Declares LotteryOpenChestResponse as a DbBase subclass with no members of its own.
 */
using Saga.Database;

public class LotteryOpenChestResponse : DbBase
{
}
