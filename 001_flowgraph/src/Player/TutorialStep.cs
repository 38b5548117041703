public enum TutorialStep { SHOW_SKILL_EVENT }
