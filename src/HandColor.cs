/// <summary>
/// Hand colour number in character sprite names ("character{n}_{colour}").
/// </summary>
public enum HandColor
{
    Blue = 0,
}
