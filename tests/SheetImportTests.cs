/*
 * Feeds string grids to BuildingsEconomyDB.AddElemToList and checks the buildings and levels it
 * builds. The second argument is 2 in the first test, which yields the IDs 20 and 21. Cells are
 * parsed under German culture to show that the result does not follow the device's decimal
 * separator.
 */
using System.Linq;
using Xunit;

public class SheetImportTests
{
    /// <summary>
    /// Rows come in threes (cost, income, time) per building, levels in columns 1..width-4; a row
    /// left over after the last three is not a building.
    /// </summary>
    [Fact]
    public void SheetRowsBecomeTheLevelsOfEachBuildingOfTheWorld()
    {
        // Seven columns give 7 − 4 = 3 level columns, 1 to 3, so the "x" cells are never read. The
        // "Notes" row is left over after two full groups of three and becomes no building.
        string[,] sheet =
        {
            { "Mine cost", "50", "100", "200", "x", "x", "x" },
            { "Mine income", "0", "10", "20", "x", "x", "x" },
            { "Mine time", "0", "2", "4", "x", "x", "x" },
            { "Farm cost", "350", "1,400", "2,800", "x", "x", "x" },
            { "Farm income", "0", "84", "168", "x", "x", "x" },
            { "Farm time", "0", "3", "6", "x", "x", "x" },
            { "Notes", "1", "1", "1", "x", "x", "x" },
        };
        BuildingsEconomyDB db = new BuildingsEconomyDB();

        db.AddElemToList(sheet, 2);

        Assert.Equal(new[] { 20, 21 }, db.Buildings.Select(b => b.BuildingID));
        Assert.All(db.Buildings, b => Assert.Equal(3, b.EconomyInfo.Count));
        BuildingLevelInfo level = db.Buildings[1].EconomyInfo[1];
        // "1,400" loses its comma and reads 1400.
        Assert.Equal((1400d, 84d, 3d), (level.Cost, level.Income, level.Time));
        Assert.Equal(4d, db.Buildings[0].EconomyInfo[2].Time);
    }

    [Theory]
    [InlineData("12,500", 12500d)]
    [InlineData("n/a", 0d)]
    [InlineData(null, 0d)]
    [InlineData("2.5", 2.5d)]
    public void SheetCellLosesItsCommasReadsADotAsTheDecimalPointAndABadCellReadsZero(string cell, double expected)
    {
        using (new DeviceCulture("de-DE"))
        {
            // Five columns give 5 − 4 = 1 level, read from column 1.
            string[,] sheet =
            {
                { "cost", cell, "", "", "" },
                { "income", cell, "", "", "" },
                { "time", cell, "", "", "" },
            };
            BuildingsEconomyDB db = new BuildingsEconomyDB();

            db.AddElemToList(sheet, 0);

            BuildingLevelInfo level = db.Buildings.Single().EconomyInfo.Single();
            Assert.Equal((expected, expected, expected), (level.Cost, level.Income, level.Time));
        }
    }
}
