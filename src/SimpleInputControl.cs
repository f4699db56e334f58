/// <summary>
/// The touch controls that SimpleInput_Mobile keys its rectangles by.
/// </summary>
public enum SimpleInputControl
{
    Attack,
    Boost,
    Jump,
    Left,
    Right
}
