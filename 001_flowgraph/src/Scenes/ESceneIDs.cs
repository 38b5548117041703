public enum ESceneIDs {  }
