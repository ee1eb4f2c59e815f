using System.Collections.Generic;
using UnityEngine;

public class EnemyWaveData : IData
{
    static EnemyWaveData instance;

    EnemyWaveData()
    {
        InitData("Data/EnemyWaveData");
    }

    public static EnemyWaveData Instance
    {
        get
        {
            if (instance == null)
                instance = new EnemyWaveData();
            return instance;
        }
    }

    public bool GetIsRewardSpace(int id)
    {
        return GetProperty("IsRewardSpace", id) == "1";
    }

    public bool GetIsBoss(int id)
    {
        return GetProperty("IsBoss", id) == "1";
    }

    public float GetDelay(int id)
    {
        return float.Parse(GetProperty("Delay", id));
    }

    public string GetDropProp(int id)
    {
        return GetProperty("DropProp", id);
    }

    // Reads "prefabName*x,y,z*rx,ry,rz*sx,sy,sz*otherInfo|...".
    public List<ItemContentStru> GetContentList(int id)
    {
        List<ItemContentStru> list = new List<ItemContentStru>();
        foreach (string item in ConvertTool.StringToAnyTypeArray<string>(GetProperty("Content", id), '|'))
        {
            string[] fields = item.Split('*');
            Vector3 rotate = ToVector3(fields[2]);
            list.Add(new ItemContentStru
            {
                prefabName = fields[0],
                pos = ToVector3(fields[1]),
                rotate = Quaternion.Euler(rotate.x, rotate.y, rotate.z),
                scale = ToVector3(fields[3]),
                otherInfo = fields[4],
            });
        }
        return list;
    }

    static Vector3 ToVector3(string str)
    {
        float[] xyz = ConvertTool.StringToAnyTypeArray<float>(str, ',');
        return new Vector3(xyz[0], xyz[1], xyz[2]);
    }
}
