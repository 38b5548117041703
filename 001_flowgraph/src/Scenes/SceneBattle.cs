using UnityEngine;

public class SceneBattle : MonoBehaviour
{
	public static SceneBattle self { get; set; }
	public void Exit(SceneBattle.ExitMode mode) { }
	public enum ExitMode { HARD, WIN }
}
