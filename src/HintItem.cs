/// <summary>
/// A hint that missions name by id.
/// </summary>
public class HintItem : Item
{
}
