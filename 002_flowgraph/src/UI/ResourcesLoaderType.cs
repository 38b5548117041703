public enum ResourcesLoaderType { ThumbCharacters }
