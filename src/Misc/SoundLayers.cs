// Groups of sounds, by the part of the game that plays them.
public enum SoundLayers { UI, BATTLE }
