using System;
using System.Collections.Generic;
using UnityEngine;

// A table under Resources: tab-separated, column names on the first line, ID in the first column.
public class IData
{
    string[] columns;
    Dictionary<string, string[]> rows = new Dictionary<string, string[]>();

    protected void InitData(string path)
    {
        string[] lines = Resources.Load<TextAsset>(path).text.Split('\n');
        columns = lines[0].Split('\t');
        for (int i = 1; i < lines.Length; i++)
        {
            string[] cells = lines[i].Split('\t');
            if (lines[i].Length > 0)
                rows[cells[0]] = cells;
        }
    }

    public string GetProperty(string column, int id)
    {
        return rows[id.ToString()][Array.IndexOf(columns, column)];
    }
}
