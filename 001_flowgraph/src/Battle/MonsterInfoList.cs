public class MonsterInfoList
{
}
