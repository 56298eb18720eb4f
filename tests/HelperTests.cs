/*
 * Checks the small helpers: the two-key dictionary, the linear remap, the Instance singleton of
 * LocalDataController and the test script's log. Engine.Reset clears the scene before the tests
 * that build objects.
 */
using UnityEngine;
using Xunit;

// J62: the helpers.
public class HelperTests
{
    [Fact]
    public void MultiKeyDictionary_IndexerAddsInnerDictionary_ContainsKeyDoesNot()
    {
        var d = new MultiKeyDictionary<string, int, string>();
        Assert.False(d.ContainsKey("a", 1));
        Assert.False(d.ContainsKey("a"));
        // Reading d["a"] makes the inner dictionary that the write then fills.
        d["a"][1] = "one";
        Assert.True(d.ContainsKey("a", 1));
        Assert.False(d.ContainsKey("a", 2));
        // Only reading d["b"] adds an empty inner dictionary, which ContainsKey("b") then reports.
        Assert.Empty(d["b"]);
        Assert.True(d.ContainsKey("b"));
    }

    [Fact]
    public void Remap_MapsLinearly_AndExtrapolates()
    {
        // 10 is halfway along 0..20, so it maps halfway along 0..4, to 2; 27.5 is (27.5 - 10) / 35
        // = 0.5 of the way along 10..45.
        Assert.Equal(2f, HelperMethods.Remap(10, 0, 20, 0, 4), 4);
        Assert.Equal(0.5f, HelperMethods.Remap(27.5f, 10, 45, 0, 1), 4);
        // Inputs outside the source range are not clamped: -10 is -0.5 of the way, giving -2.
        Assert.Equal(-2f, HelperMethods.Remap(-10, 0, 20, 0, 4), 4);
    }

    [Fact]
    public void Singleton_IsTheLastEnabled_AndNullWhenOneIsDisabled()
    {
        Engine.Reset();
        LocalDataController first = new GameObject("a").AddComponent<LocalDataController>();
        LocalDataController second = new GameObject("b").AddComponent<LocalDataController>();
        Assert.Same(second, LocalDataController.Instance);
        first.enabled = false;
        Assert.Null(LocalDataController.Instance);
        first.enabled = true;
        Assert.Same(first, LocalDataController.Instance);
    }

    [Fact]
    public void TestScript_LogsTheBaseMethodOnly()
    {
        Engine.Reset();
        Play.Logs.Clear();
        new GameObject("t").AddComponent<test>();
        Play.Frames(1);
        Assert.Equal(new[] { "a" }, Play.Logs);
    }
}
