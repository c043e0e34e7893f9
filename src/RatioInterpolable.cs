/// <summary>
/// Generic contract for blending two values of T by a float factor.
/// </summary>
public interface RatioInterpolable<T>
{
	T GetInterpolated(T d1, T d2, float factor);
}
