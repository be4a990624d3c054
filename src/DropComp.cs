/// <summary>
/// The palette's drop-direction tool; while it is selected every editor cell shows its drop
/// directions (EditorManager.SelectComp).
/// </summary>
public class DropComp : Comp
{
}
