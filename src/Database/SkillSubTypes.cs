/*
 * The two kinds of action: physical or elemental.
 */
namespace Saga.Common
{
	public enum SkillSubTypes { PHYSICAL, ELEMENTAL }
}
