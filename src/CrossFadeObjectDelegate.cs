/// <summary>
/// Callback that receives the current cross-fade factor as a float.
/// </summary>
public delegate void CrossFadeObjectDelegate(float currentFactor);
