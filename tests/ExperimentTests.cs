/*
 * Tests of the experiment config database over a fixed import: a default variation that sets
 * ignoreThisVariable to true, a red variation with no data and a blue one that sets it to false.
 * Variations are named var<index>_<name>, with red at 1 and blue at 2. Remote weights, given as
 * index-percent pairs, choose the variations; their data is laid over the default. Unknown indexes
 * fall back to the default.
 */
using System.Linq;
using SimpleJSON;
using Xunit;

public class ExperimentTests
{
    private const string Variations = """
        {"defaultVariation":{"data":{"ignoreThisVariable":"true"}},
         "variations":[{"variationName":"red","data":{}},{"variationName":"blue","data":{"ignoreThisVariable":"false"}}]}
        """;

    private static ExperimentConfigDB NewDB()
    {
        var db = new ExperimentConfigDB();
        db.SetDataFromImport(Variations);
        return db;
    }

    private static bool Ignore(ExperimentData data)
    {
        return (bool)ExperimentData.GetFieldValue(data, "ignoreThisVariable");
    }

    private static string Weights()
    {
        // Probabilities are joined as index-percent pairs separated by ";", the same form as the
        // remote ExperimentWeights value.
        return string.Join(";", NewDB().GetVariationsProbabilities().Select(p => $"{p.Object}-{p.Probability}"));
    }

    [Fact]
    public void RemoteWeightsPickVariationsWhoseDataOverlaysTheDefault()
    {
        using (new RemoteConfig("""{"ExperimentWeights":"0-20;2-80;"}"""))
        {
            // The game is started inside the scope, so it runs with this remote config.
            Play.Start();
            Assert.Equal("0-20;2-80", Weights());
            var db = NewDB();
            Assert.Equal("var2_blue", db.GetVariationName(2));
            Assert.False(Ignore(db.GetExperimentData(2)));
            // Red sets nothing, so it, like index 0, shows the default's true.
            Assert.True(Ignore(db.GetExperimentData(1)));
            Assert.True(Ignore(db.GetExperimentData(0)));
        }
    }

    [Theory]
    [InlineData("1-30;x-20;2-50", "1-30")]
    [InlineData("abc", "0-100")]
    [InlineData("0-0;1-0", "0-0;1-0;0-100")]
    [InlineData("5-50;1-50", "1-50")]
    [InlineData("5-50;9-10", "0-100")]
    public void BadZeroOrUnknownWeightsFallBackToVariationZero(string weights, string expected)
    {
        using (new RemoteConfig($$"""{"ExperimentWeights":"{{weights}}"}"""))
        {
            Play.Start();
            Assert.Equal(expected, Weights());
        }
    }

    [Fact]
    public void UnknownIndexTakesTheDefaultVariation()
    {
        var db = NewDB();
        Assert.True(db.IsVariationAvailable(2));
        Assert.False(db.IsVariationAvailable(3));
        // Index 7 is not available, so its name and data come from the default.
        Assert.Equal("var7_default", db.GetVariationName(7));
        Assert.True(Ignore(db.GetExperimentData(7)));
    }

    [Fact]
    public void ExportThenImportKeepsNamesAndMasks()
    {
        var db = new ExperimentConfigDB();
        // The export is imported again and exported again; the two exports must be equal.
        db.SetDataFromImport(NewDB().GetDataForExport());
        Assert.Equal(NewDB().GetDataForExport(), db.GetDataForExport());
        Assert.Equal("var1_red", db.GetVariationName(1));
        Assert.True(Ignore(db.GetExperimentData(1)));
        Assert.False(Ignore(db.GetExperimentData(2)));
    }

    [Theory]
    [InlineData("""{"ignoreThisVariable":"true"}""", false, "ignoreThisVariable", true)]
    [InlineData("""{"ignoreThisVariable":"true","extra":"1"}""", false, "ignoreThisVariable", true)]
    [InlineData("""{"extra":"1","more":"2"}""", false, "", false)]
    [InlineData("""{"extra":"1"}""", false, "", false)]
    [InlineData("{}", true, "ignoreThisVariable", false)]
    public void MaskActivatesTheFieldsNamedInTheJson(string json, bool isDefault, string active, bool value)
    {
        var data = new ExperimentData(JSON.Parse(json), isDefault);
        Assert.Equal(active, string.Join(",", ExperimentData.GetActiveVariableNames(data)));
        Assert.Equal(value, Ignore(data));
    }

    [Fact]
    public void MergedDataKeepsTheOverridingMaskForExport()
    {
        var defaultData = new ExperimentData(JSON.Parse("""{"ignoreThisVariable":"true"}"""), true);
        // The merged data takes the default's true but keeps the empty mask of the overriding
        // data, so it exports "{}".
        var merged = ExperimentData.Merge(defaultData, new ExperimentData(JSON.Parse("{}"), false));
        Assert.True(Ignore(merged));
        Assert.Equal("{}", merged.GetJsonData().ToString());
        // The bool is exported as "True", as bool.ToString writes it.
        Assert.Equal("""{"ignoreThisVariable":"True"}""", defaultData.GetJsonData().ToString());
    }
}
