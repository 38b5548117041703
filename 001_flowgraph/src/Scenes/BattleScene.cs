public class BattleScene : IScene
{
}
