using System;
using System.Globalization;
using UnityEngine;

public static class ConvertTool
{
    public static T[] StringToAnyTypeArray<T>(string str, char separator)
    {
        if (string.IsNullOrEmpty(str))
            return new T[0];
        string[] items = str.Split(separator);
        T[] result = new T[items.Length];
        for (int i = 0; i < items.Length; i++)
        {
            result[i] = (T)Convert.ChangeType(items[i], typeof(T), CultureInfo.InvariantCulture);
        }
        return result;
    }

    // Reads "x*y|x*y": one offset from the launcher per bullet.
    public static PlayerBulletPositionInfo[] StringToPlayerBulletPositionInfo(string str, char itemSeparator, char fieldSeparator)
    {
        string[] items = StringToAnyTypeArray<string>(str, itemSeparator);
        PlayerBulletPositionInfo[] result = new PlayerBulletPositionInfo[items.Length];
        for (int i = 0; i < items.Length; i++)
        {
            float[] xy = StringToAnyTypeArray<float>(items[i], fieldSeparator);
            result[i] = new PlayerBulletPositionInfo { pos = new Vector3(xy[0], xy[1], 0) };
        }
        return result;
    }
}
