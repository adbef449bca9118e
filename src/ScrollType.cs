/// <summary>
/// The direction a level list scrolls in.
/// </summary>
public enum ScrollType
{
    Horizontal,
    Vertical
}
