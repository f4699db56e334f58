/// <summary>
/// The game in which the player runs, jumps and attacks.
/// </summary>
public class RunningGameController : GameController
{
    public static RunningGameController Instance
    {
        get { return _pInstance as RunningGameController; }
    }
}
