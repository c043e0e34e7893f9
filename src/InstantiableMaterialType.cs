/// <summary>
/// Kinds of instantiable material: an object with three colours, or a shining one.
/// </summary>
public enum InstantiableMaterialType
{
	ObjectWith3Colors,
	Shining
}
