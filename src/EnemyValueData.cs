using System.Collections.Generic;

public class EnemyValueData : IData
{
    static EnemyValueData instance;

    EnemyValueData()
    {
        InitData("Data/EnemyValueData");
    }

    public static EnemyValueData Instance
    {
        get
        {
            if (instance == null)
                instance = new EnemyValueData();
            return instance;
        }
    }

    public struct AnimateStrut
    {
        public int id;
        public float lastTime;
    }

    // Reads "animId*seconds|animId*seconds".
    public List<AnimateStrut> GetAnimateList(int id)
    {
        List<AnimateStrut> list = new List<AnimateStrut>();
        foreach (string item in ConvertTool.StringToAnyTypeArray<string>(GetProperty("AnimateList", id), '|'))
        {
            float[] fields = ConvertTool.StringToAnyTypeArray<float>(item, '*');
            list.Add(new AnimateStrut { id = (int)fields[0], lastTime = fields[1] });
        }
        return list;
    }

    public List<float> GetBulletDelay(int id)
    {
        return new List<float>(ConvertTool.StringToAnyTypeArray<float>(GetProperty("BulletDelay", id), '|'));
    }
}
