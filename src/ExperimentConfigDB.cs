/*
 * Holds a default experiment variation and a list of further variations in one index space: 0 is
 * the default and 1..n map to the list. Callers get merged settings for an index, a prefixed name,
 * or a weighted index list built from the remote ExperimentWeights string. The whole set can be
 * written to a JSON string and rebuilt from one, and index lookups fall back to the default when
 * out of range.
 */
using System;
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;

/// <summary>
/// Database to contain all experiment variations to run.
/// </summary>
public class ExperimentConfigDB : ScriptableObject
{
    [SerializeField] private ExperimentVariationInfo defaultVariation;
    [SerializeField] private List<ExperimentVariationInfo> variations;

    #region DEBUG
    [Header("DEBUG")]
    [SerializeField] private int testingVariationIndex;
    #endregion

    public ExperimentData GetExperimentData(int index)
    {
        // The default's data is the base, and the fields that the chosen variation's mask marks
        // active replace it.
        return ExperimentData.Merge(defaultVariation.Data, GetVariationInfo(index).Data);
    }
    
    public string GetVariationName(int index)
    {
        // Index 2 named "blue" gives "var2_blue". An out-of-range index uses the default's name
        // but keeps its own number.
        return $"var{index}_{GetVariationInfo(index).VariationName}";
    }
    
    public int GetDefaultVariationIndex()
    {
        return 0;
    }
    
    public int GetTestingVariationIndex()
    {
        return testingVariationIndex;
    }
    
    public List<ObjectWithProbability<int>> GetVariationsProbabilities()
    {
        var list = new List<ObjectWithProbability<int>>();
        
        try
        {
            // The trailing ';' is removed first, so "0-50;1-50;" yields two entries rather than an
            // empty third one that int.Parse would reject.
            var weights = RV.RV.ExperimentWeights.TrimEnd(';').Split(';'); // index-weight pairs separated by ';'. Use int to avoid errors on different formats for float
            var isAnyWeightGreaterThanZero = false;
            
            foreach (var entry in weights)
            {
                var pair = entry.Split('-');
                var index = int.Parse(pair[0]);
                var weight = int.Parse(pair[1]);
                
                // With two listed variations the count is 3, so "0-70;3-30" keeps only index 0 and
                // drops the entry for 3 without error.
                if (index >= GetAllVariationsCount())
                    continue;
                
                list.Add(new ObjectWithProbability<int>(index, weight));
                // Zero-weight entries still join the list; only a positive weight sets the flag.
                isAnyWeightGreaterThanZero |= weight > 0;
            }
            
            if (list.Count == 0)
            {
                Debug.Log("ExperimentConfigDB. GetVariationsProbabilities - All variations are unavailable in this app version");
                
                AddDefaultVariation(list);
            }
            else if (!isAnyWeightGreaterThanZero)
            {
                Debug.LogError("ExperimentConfigDB. GetVariationsProbabilities - All weights are zeros");
                
                AddDefaultVariation(list);
            }
            
            return list;
        }
        catch (Exception e)
        {
            Debug.LogError("ExperimentConfigDB. GetVariationsProbabilities - Cannot parse remote string. Message: " + e.Message);

            // Entries parsed before the bad one are kept, and the default is added only when none
            // were; a missing '-' or a non-number lands here.
            if (list.Count == 0)
                AddDefaultVariation(list);
            
            return list;
        }
    }

    public bool IsVariationAvailable(int index)
    {
        return index < GetAllVariationsCount();
    }

    public string GetDataForExport()
    {
        var root = new JSONClass();
        
        root["defaultVariation"] = defaultVariation.GetJsonData();
        
        root["variations"] = new JSONArray();
        foreach (var variationInfo in variations)
        {
            root["variations"].Add(variationInfo.GetJsonData());
        }

        return root.ToString();
    }
    
    public void SetDataFromImport(string content)
    {
        var root = JSON.Parse(content);
        
        // Import replaces both fields outright, and the default is built with isDefault true, so
        // its name is forced to "default" and every field is read from JSON.
        defaultVariation = new ExperimentVariationInfo(root["defaultVariation"], true);
        
        variations = new List<ExperimentVariationInfo>();
        foreach (JSONNode variationNode in root["variations"].AsArray)
        {
            variations.Add(new ExperimentVariationInfo(variationNode, false));
        }
    }
    
    private ExperimentVariationInfo GetVariationInfo(int index)
    {
        if (index == 0)
            return defaultVariation;
        
        // Index 0 is handled above, so with 3 listed variations, indexes 1 to 3 map to list slots
        // 0 to 2 and index 4 falls through.
        if (index < variations.Count + 1)
            return variations[index - 1];
        
        Debug.LogError("ExperimentConfigDB. GetVariationInfo - No such data to be loaded, using default as fallback");
        return defaultVariation;
    }

    private int GetAllVariationsCount()
    {
        return 1 + variations.Count;
    }
    
    private static void AddDefaultVariation(List<ObjectWithProbability<int>> list)
    {
        list.Add(new ObjectWithProbability<int>(0, 100f));
    }
}
