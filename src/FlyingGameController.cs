/// <summary>
/// The game in which the player flies a ship that can boost.
/// </summary>
public class FlyingGameController : GameController
{
    public bool _boostPressed;
    public float _boostValue;
    public float _boostMax = 1f;

    public static FlyingGameController _pInstanceFlyingGame
    {
        get { return _pInstance as FlyingGameController; }
    }

    public bool _pBoostPressed
    {
        get { return _boostPressed; }
    }

    public float _pBoostValueNormalised
    {
        get { return _boostValue / _boostMax; }
    }
}
