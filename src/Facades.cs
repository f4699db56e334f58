/// <summary>
/// One instance per facade type, made on first use.
/// </summary>
public static class Facades<T> where T : class, new()
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
                _instance = new T();
            return _instance;
        }
    }
}
