public class SkillInfo
{
}
