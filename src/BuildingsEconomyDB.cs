/*
 * Turns a two-dimensional grid of text cells into per-building, per-level economy records stored
 * in a Unity asset. AddElemToList reads the grid three rows at a time as cost, income and time,
 * and each column of such a group becomes one BuildingLevelInfo appended to a new BuildingInfo.
 * The asset's list is rebuilt from scratch on every call, and the caller's array is left holding
 * the cell text with commas stripped.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using UnityEngine;

[Serializable]
public class BuildingInfo
{
    [SerializeField] int buildingID;
    [SerializeField] List<BuildingLevelInfo> economyInfo;

    public int BuildingID
    {
        get { return buildingID; }
        set { buildingID = value; }
    }

    public List<BuildingLevelInfo> EconomyInfo
    {
        get { return economyInfo; }
        set { economyInfo = value; }
    }

    /// <summary>
    /// Needs EconomyInfo to be set first; BuildingsEconomyDB assigns a fresh list just before it
    /// adds levels.
    /// </summary>
    public void AddElemToList(double cost, double income, double time)
    {
        economyInfo.Add(new BuildingLevelInfo(cost, income, time));
    }
}

[Serializable]
public class BuildingLevelInfo
{
    [SerializeField] double cost;
    [SerializeField] double income;
    [SerializeField] double time;

    public BuildingLevelInfo(double cost, double income, double time)
    {
        this.cost = cost;
        this.income = income;
        this.time = time;
    }

    public double Cost
    {
        get { return cost; }
    }

    public double Income
    {
        get { return income; }
    }

    public double Time
    {
        get { return time; }
    }
}

public class BuildingsEconomyDB : ScriptableObject
{
    [SerializeField] List<BuildingInfo> buildings;

    public List<BuildingInfo> Buildings
    {
        get { return buildings; }
    }

    public void AddElemToList(string[,] data, int worldID)
    {
        buildings = new List<BuildingInfo>();

        double poolIncome = 0;
        double poolCost = 0;
        double poolTime = 0;

        int i = 0;
        int buildingNumber = 0;

        // The bound keeps i + 2 inside the grid, so only whole triples are read: with 7 rows,
        // groups start at rows 0 and 3 and row 6 is skipped.
        while (i < data.GetLength(0) - 2)
        {
            BuildingInfo newBuildingInfo = new BuildingInfo();
            newBuildingInfo.EconomyInfo = new List<BuildingLevelInfo>();
            // IDs are worldID * 10 plus the group's order, so the third group of world 2 gets 22.
            newBuildingInfo.BuildingID = worldID * 10 + buildingNumber;

            // Column 0 and the last three columns are never read; with 10 columns, columns 1 to 6
            // give six levels.
            for (int j = 1; j < data.GetLength(1) - 3; j++)
            {
                data[i, j] = RemoveCommas(data[i, j]);
                data[i + 1, j] = RemoveCommas(data[i + 1, j]);
                data[i + 2, j] = RemoveCommas(data[i + 2, j]);

                // Cells are read with a dot as the decimal separator; cells that fail to parse become 0.
                double.TryParse(data[i, j], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out poolCost);
                double.TryParse(data[i + 1, j], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out poolIncome);
                double.TryParse(data[i + 2, j], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out poolTime);

                newBuildingInfo.AddElemToList(poolCost, poolIncome, poolTime);
            }

            buildings.Add(newBuildingInfo);

            i = i + 3;
            buildingNumber++;
        }
    }

    /// <summary>
    /// Null passes through unchanged, and TryParse then yields 0 for that cell.
    /// </summary>
    string RemoveCommas(string data)
    {
        if (data != null)
        {
            data = data.Replace(",", string.Empty);
        }

        return data;
    }
}
