public class CloudMoveManager : BackgroundMove
{
    public static CloudMoveManager Instance;

    void Awake()
    {
        Instance = this;
    }
}
