public class GameData : SingletonBase<GameData>
{
    public bool IsPause;
    public int Score;
}
