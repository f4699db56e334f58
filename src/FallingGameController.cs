/// <summary>
/// The game in which the player falls, steered with the D-pad.
/// </summary>
public class FallingGameController : GameController
{
}
