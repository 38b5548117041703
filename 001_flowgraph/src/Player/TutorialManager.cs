public class TutorialManager
{
	public TutorialStep CurrentStep { get; set; }
	public static TutorialManager Instance { get; set; }
}
