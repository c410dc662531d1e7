/// <summary>
/// Three alignments a text chunk can take: left, right, centre.
/// </summary>
[System.Serializable]public enum TextChunkAlign { LEFT, RIGHT, CENTER }
