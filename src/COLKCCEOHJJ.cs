/// <summary>
/// Callback that receives a single int status value.
/// </summary>
public delegate void StatusCallback(int status);
