/*
 * Pairs a variation name with its ExperimentData and converts both to and from a JSON object with
 * "variationName" and "data" keys.
 */
using System;
using SimpleJSON;
using UnityEngine;

[Serializable]
public class ExperimentVariationInfo
{
    [SerializeField] private ExperimentData data;
    
    [SerializeField] private string variationName = "default";
    public string VariationName => variationName;
    
    public ExperimentData Data => data;

    public ExperimentVariationInfo() // empty constructor to divide methods
    {
    }
    
    public ExperimentVariationInfo(JSONNode node, bool isDefault)
    {
        // A default variation ignores any name in the JSON and keeps "default".
        variationName = isDefault ? "default" : node["variationName"].Value;
        data = new ExperimentData(node["data"], isDefault);
    }
    
    public JSONNode GetJsonData()
    {
        JSONNode root = new JSONClass();
        
        root["variationName"] = variationName;
        root["data"] = data.GetJsonData();
        
        return root;
    }
}
