// The fields of SceneIDs, for the editor.
public enum ESceneIDs { Intro, Login, Map, Battle, Cutscene }
