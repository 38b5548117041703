public class FlowgraphScene : IScene
{
}
