using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SimpleJSON;
using UnityEngine;

[Serializable]
public class ExperimentData
{
    /// <summary>
    /// Serializable variables.
    /// Starting from lowest bit, mask is responsible whether to load specific variable from JSON data or from default variation.
    /// Example: 0b110 mask will make all variables loaded from default except 2nd and 3rd variables which are loaded from JSON
    /// </summary>
    [SerializeField] private int mask; // 32 bits is more than enough for all data needed
    
    [SerializeField] private bool ignoreThisVariable;
    
    public ExperimentData()
    {
        // case when default constructor called with empty variables
    }
    
    /// <summary>
    /// Copies every serialized field, mask included, via reflection.
    /// </summary>
    public ExperimentData(ExperimentData toCopy)
    {
        foreach (var fieldName in GetAllVariableNames(true))
        {
            var fieldValue = GetFieldValue(toCopy, fieldName); // getting field by names
            SetFieldValue(this, fieldName, fieldValue); // Setting values 
        }
    }
    
    public ExperimentData(JSONNode root, bool isDefault)
    {
        // Non-default data activates only the keys present in the JSON. Default data sets every
        // bit so that every field is read.
        if (!isDefault)
            mask = GetMaskFromActiveVariables(root.GetKeys());
        else // all variables from root are default
            mask = -1;
        
        foreach (var fieldName in GetActiveVariableNames(this))
        {
            try
            {
                var activeVariable = root[fieldName];
                var type = GetFieldType(fieldName);

                object variableData = null;
                // Only int, double, bool, float and string fields can be parsed. Any other type is
                // logged and set to null.
                if (type == typeof(int))
                    variableData = activeVariable.AsInt;
                else if (type == typeof(double))
                    variableData = activeVariable.AsDouble;
                else if (type == typeof(bool))
                    variableData = activeVariable.AsBool;
                else if (type == typeof(float))
                    variableData = activeVariable.AsFloat;
                else if (type == typeof(string))
                    variableData = activeVariable.Value;
                else
                    Debug.LogError("ExperimentData. Parsing from json - Unsupported type");

                SetFieldValue(this, fieldName, variableData);
            }
            catch (Exception e)
            {
                Debug.LogError($"ExperimentData. Parsing from JSON exception. Message: {e.Message}");
            }
        }
    }
    
    public JSONNode GetJsonData()
    {
        JSONNode root = new JSONClass();
        foreach (var fieldName in GetActiveVariableNames(this))
        {
            try
            {
                // Every value is written as a string. The parser's As* conversions read it back on
                // import.
                root[fieldName] = GetFieldValue(this, fieldName).ToString();
            }
            catch (Exception e)
            {
                Debug.LogError($"ExperimentData. Parsing to JSON exception. Message: {e.Message}");
            }
        }

        return root;
    }

    public void DebugLog()
    {
        Debug.Log("ExperimentData:");
    }

    /// <summary>
    /// Lists fields that carry [SerializeField] and are declared on this class. Their order defines
    /// the mask bit positions.
    /// </summary>
    public static List<string> GetAllVariableNames(bool includeMask = false)
    {
        var variableNames = new List<string>();
        var fieldsInfo = typeof(ExperimentData).GetFields(GetBindingFlags()).ToList();
        foreach (var fieldInfo in fieldsInfo)
        {
            if (fieldInfo.GetCustomAttributes(typeof(SerializeField), true).Length > 0)
            {
                if (!includeMask && fieldInfo.Name == nameof(mask))
                    continue;
                
                variableNames.Add(fieldInfo.Name);
            }
        }

        return variableNames;
    }
    
    public static bool IsBitSet(int mask, int pos)
    {
        return (mask & (1 << pos)) != 0;
    }
    
    private static int GetMaskFromActiveVariables(List<string> activeVariables)
    {
        var possibleVariables = GetAllVariableNames();
        
        var activeMask = 0;
        
        // All fields are active only when the JSON names every one of them.
        if (possibleVariables.All(activeVariables.Contains))
        {
            activeMask = -1; // all bits set to 1
        }
        else
        {
            for (var i = 0; i < possibleVariables.Count; i++)
            {
                if (activeVariables.Contains(possibleVariables[i]))
                    activeMask = activeMask | 1 << i;
            }
        }
        
        return activeMask;
    }
    
    public static ExperimentData Merge(ExperimentData defaultData, ExperimentData overridingData)
    {
        var mergedData = new ExperimentData(defaultData);
        
        var variablesToOverride = GetActiveVariableNames(overridingData);
        
        foreach (var variableName in variablesToOverride)
        {
            var fieldValue = GetFieldValue(overridingData, variableName);
            SetFieldValue(mergedData, variableName, fieldValue);
        }
        
        // The merged data keeps the overriding mask, so its export lists only the overridden
        // fields.
        mergedData.mask = overridingData.mask; // copy so it can be exported later in same state as was imported
        return mergedData;
    }
    
    public static List<string> GetActiveVariableNames(ExperimentData data)
    {
        var activeVariableNames = new List<string>();
        var variableNames = GetAllVariableNames();
        
        for (var i = 0; i < variableNames.Count; i++)
        {
            var variableName = variableNames[i];

            if (IsBitSet(data.mask, i)) // active variable
            {
                activeVariableNames.Add(variableName);
            }
        }
            
        return activeVariableNames;
    }

    /// <summary>
    /// Gets value from private field via reflection
    /// </summary>
    public static object GetFieldValue(object source, string fieldName)
    {
        return GetFieldInfo(fieldName).GetValue(source);
    }
    
    /// <summary>
    /// Sets value to private field via reflection
    /// </summary>
    private static void SetFieldValue(object target, string fieldName, object value)
    {
        GetFieldInfo(fieldName).SetValue(target, value);
    }
    
    private static FieldInfo GetFieldInfo(string name)
    {
        return typeof(ExperimentData).GetField(name, GetBindingFlags());
    }
    
    private static Type GetFieldType(string name)
    {
        return GetFieldInfo(name).FieldType;
    }
    
    private static BindingFlags GetBindingFlags()
    {
        return BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
    }
}
