/// <summary>
/// A candidate for a weighted random pick: the object and its weight.
/// </summary>
public class ObjectWithProbability<T>
{
    public T Object { get; private set; }
    public float Probability { get; private set; }

    public ObjectWithProbability(T obj, float probability)
    {
        Object = obj;
        Probability = probability;
    }
}
