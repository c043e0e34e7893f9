/// <summary>
/// Contract for a running cross-fade that can be stopped.
/// </summary>
public interface ICrossFadeModifier
{
	void Stop();
}
