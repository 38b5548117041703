public enum SoundLayers { BATTLE }
