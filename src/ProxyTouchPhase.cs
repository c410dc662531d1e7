/// <summary>
/// Names the engine's five touch phases plus an extra Null value.
/// </summary>
[System.Serializable]public enum ProxyTouchPhase { Began, Moved, Stationary, Ended, Canceled, Null }
