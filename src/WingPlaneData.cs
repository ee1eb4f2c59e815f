public class WingPlaneData : IData
{
    static WingPlaneData instance;

    WingPlaneData()
    {
        InitData("Data/WingPlaneData");
    }

    public static WingPlaneData Instance
    {
        get
        {
            if (instance == null)
                instance = new WingPlaneData();
            return instance;
        }
    }

    public string GetPrefableName(int petID)
    {
        return GetProperty("PrefabName", petID);
    }

    public int GetBulletID(int petID)
    {
        return int.Parse(GetProperty("BulletID", petID));
    }
}
