/// <summary>
/// Navigation button kinds: undefined, step back, or step forward.
/// </summary>
public enum ButtonTypes
{
    NotDefined,
    Previous,
    Next
}
