using System.Collections.Generic;

/// <summary>
/// Endless mode's settings, in the row with ID 1.
/// </summary>
public class WuJingConfigData : IData
{
    static WuJingConfigData instance;

    WuJingConfigData()
    {
        InitData("Data/WuJingConfigData");
    }

    public static WuJingConfigData Instance
    {
        get
        {
            if (instance == null)
                instance = new WuJingConfigData();
            return instance;
        }
    }

    public List<string> GetIDList()
    {
        return new List<string>(ConvertTool.StringToAnyTypeArray<string>(GetProperty("IDList", 1), '|'));
    }

    public int GetBackCount()
    {
        return int.Parse(GetProperty("BackCount", 1));
    }
}
