/// <summary>
/// A plain (non-MonoBehaviour) single instance, made on first use.
/// </summary>
public class Singletons<T> where T : class, new()
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new T();
            }
            return instance;
        }
    }
}
