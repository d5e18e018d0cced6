/// <summary>
/// One lazily made instance of T, read as Instance or instance.
/// </summary>
public class Singleton<T> where T : new()
{
    static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new T();
            }
            return _instance;
        }
    }

    public static T instance
    {
        get { return Instance; }
    }
}
