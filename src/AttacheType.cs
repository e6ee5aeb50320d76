/// <summary>
/// Side of the body the rope is thrown from.
/// </summary>
public enum AttacheType
{
    LEFT,
    RIGHT
}
