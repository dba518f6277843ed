namespace com.miralio.sdkminigame
{
/// <summary>
/// A FacebookManager result that carries nothing: done, cancelled, liked or not liked.
/// </summary>
public delegate void OnFBListener();
}
