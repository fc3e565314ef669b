/*
 * Collects custom dimensions as "idx,value" entries in order of addition and joins them with "/"
 * for the native dispatchers.
 */
using System.Collections.Generic;
using UnityEngine;

public class GACustomDimensionDataSet
{
    private List<string> dimensions = new List<string>();

    public void AddDimension(int idx, string value)
    {
        dimensions.Add(idx + "," + value);
    }

    /// <summary>
    /// With AddDimension(1,"a") and then (3,"b"), the result is "1,a/3,b"; with no entries it is
    /// empty.
    /// </summary>
    public string GetData()
    {
        string result = string.Empty;
        for (int i = 0; i < dimensions.Count; i++)
        {
            if (i == 0)
            {
                result = dimensions[i];
            }
            else
            {
                result += "/" + dimensions[i];
            }
        }
        return result;
    }
}
