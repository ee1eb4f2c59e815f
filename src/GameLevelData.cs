using System.Collections.Generic;

public class GameLevelData : IData
{
    static GameLevelData instance;

    GameLevelData()
    {
        InitData("Data/GameLevelData");
    }

    public static GameLevelData Instance
    {
        get
        {
            if (instance == null)
                instance = new GameLevelData();
            return instance;
        }
    }

    public List<string> GetWaveIDList(int level)
    {
        return new List<string>(ConvertTool.StringToAnyTypeArray<string>(GetProperty("WaveIDList", level), '|'));
    }
}
