/*
 * A single instance is created on first use, and CurrentStep reads and writes the step as an int
 * under the "TutorialStep" key.
 */
using UnityEngine;

// The tutorial's progress, kept in PlayerPrefs.
public class TutorialManager
{
	static TutorialManager instance;

	public static TutorialManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new TutorialManager();
			}
			return instance;
		}
	}

	public TutorialStep CurrentStep
	{
		// With no saved key, GetInt returns 0, so a fresh install starts at the enum member whose
		// value is 0.
		get { return (TutorialStep)PlayerPrefs.GetInt("TutorialStep"); }
		set { PlayerPrefs.SetInt("TutorialStep", (int)value); }
	}
}
