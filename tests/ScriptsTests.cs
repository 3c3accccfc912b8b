/*
 * Tests small runtime helpers: message forwarding by ButtonWithParameter, the pause event, the
 * typed dictionary getters, round trips of WWWCachedItem through a storage dictionary, and the
 * validity check on CIGImportObject records. Getter tests switch to a culture that writes decimals
 * with a comma, to show conversion ignores the current culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using LanvoRix;
using UnityEngine;
using Xunit;

public class ScriptsTests
{
    [Fact]
    public void ButtonWithParameter_OnClick_SendsItsObjectToTheTargetMethod()
    {
        Recorder target = Scene.Make<Recorder>("Target");
        ButtonWithParameter button = Scene.Make<ButtonWithParameter>("Button");
        button.Target = target.gameObject;
        button.Method = "OnPressed";
        button.gameObject.SendMessage("OnClick", null, SendMessageOptions.RequireReceiver);
        Assert.Same(button.gameObject, target.Received);

        target.Received = null;
        button.Method = "NoSuchMethod";
        // An unknown target method does not make the click throw, and nothing reaches the target.
        button.gameObject.SendMessage("OnClick", null, SendMessageOptions.RequireReceiver);
        Assert.Null(target.Received);
    }

    [Fact]
    public void ApplicationPauseListener_RaisesEachPauseToSubscribers()
    {
        ApplicationPauseListener listener = Scene.Make<ApplicationPauseListener>("Listener");
        // A pause with no subscriber raises nothing and does not throw. It is also missing from
        // the list, which starts recording only after subscribing.
        listener.gameObject.SendMessage("OnApplicationPause", true, SendMessageOptions.RequireReceiver);
        List<bool> raised = new List<bool>();
        listener.applicationPauseEvent += raised.Add;
        listener.gameObject.SendMessage("OnApplicationPause", true, SendMessageOptions.RequireReceiver);
        listener.gameObject.SendMessage("OnApplicationPause", false, SendMessageOptions.RequireReceiver);
        Assert.Equal(new[] { true, false }, raised);
    }

    [Fact]
    public void DictionaryGetters_ReadPresentKeysAndDefaultTheRest()
    {
        IDictionary<string, object> dict = new Dictionary<string, object> { { "name", "Town" }, { "level", "3" }, { "coins", 12345678901L }, { "vip", "true" } };
        Assert.Equal("Town", dict.Get("name", (object)"none"));
        Assert.Equal("none", dict.Get("missing", (object)"none"));
        Assert.Equal("12345678901", dict.GetString("coins", "?"));
        Assert.Equal(3, dict.GetInt("level", -1));
        Assert.Equal(12345678901L, dict.GetLong("coins", -1));
        Assert.True(dict.GetBoolean("vip", false));
        Assert.Equal(-1, dict.GetInt("missing", -1));
        // A present value that cannot become an int falls back to the default.
        Assert.Equal(-1, dict.GetInt("name", -1));
    }

    [Fact]
    public void DictionaryGetters_ConvertInvariantlyAndDefaultOnFailure()
    {
        CultureInfo culture = CultureInfo.CurrentCulture;
        // German formatting writes 1.5 as "1,5", so the "1.5" result shows the getters convert
        // with the invariant culture.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            IDictionary<string, object> dict = new Dictionary<string, object> { { "ratio", 1.5 }, { "half", 2.5 }, { "huge", 12345678901L }, { "one", "1" }, { "number", 1 }, { "none", null } };
            Assert.Equal("1.5", dict.GetString("ratio", "?"));
            // 2.5 gives 2, which is rounding half to even, not truncation or rounding away from
            // zero.
            Assert.Equal(2, dict.GetInt("half", -1));
            // A long beyond the int range yields the default instead of overflowing.
            Assert.Equal(-1, dict.GetInt("huge", -1));
            // The string "1" is not read as true, while the number 1 is.
            Assert.False(dict.GetBoolean("one", false));
            Assert.True(dict.GetBoolean("number", false));
            // A key stored with null returns null, not the default.
            Assert.Null(dict.Get("none", (object)"default"));
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }

    [Fact]
    public void WWWCachedItem_RoundTripsThroughStorageExpiresAndLoadsItsFile()
    {
        string file = Path.GetTempFileName();
        File.WriteAllText(file, "cached text");
        WWWCachedItem item = new WWWCachedItem("http://example.invalid/a.txt", file);
        item.ExpireDate = DateTime.UtcNow.AddHours(1);
        WWWCachedItem stored = new WWWCachedItem();
        // A blank item filled from another item's storage dictionary must match it field by field.
        stored.FromStorage(item.ToStorage());

        Assert.Equal(item.Url, stored.Url);
        Assert.Equal(file, stored.FilePath);
        Assert.Equal(item.ExpireDate, stored.ExpireDate);
        Assert.False(stored.IsExpired);
        // An expiry one second in the past already counts as expired.
        stored.ExpireDate = DateTime.UtcNow.AddSeconds(-1);
        Assert.True(stored.IsExpired);
        Assert.Equal("cached text", stored.Load().text);
    }

    [Fact]
    public void WWWCachedItem_FromStorageLeavesAbsentKeysAlone()
    {
        WWWCachedItem item = new WWWCachedItem("http://example.invalid/a.txt", "/tmp/a.txt");
        DateTime expires = item.ExpireDate;
        // Only the file path is given. Url and ExpireDate keep their earlier values instead of
        // being cleared.
        item.FromStorage(new Dictionary<string, object> { { WWWCachedItem.FilePathKey, "/tmp/b.txt" } });
        Assert.Equal("http://example.invalid/a.txt", item.Url);
        Assert.Equal("/tmp/b.txt", item.FilePath);
        Assert.Equal(expires, item.ExpireDate);
    }

    /// <summary>
    /// Values come in name, value pairs; each name must be a settable string property of the
    /// record.
    /// </summary>
    private static CIGImportObject Import(params string[] values)
    {
        CIGImportObject record = new CIGImportObject();
        for (int i = 0; i < values.Length; i += 2)
        {
            typeof(CIGImportObject).GetProperty(values[i]).SetValue(record, values[i + 1]);
        }
        return record;
    }

    [Fact]
    public void CIGImportObject_SensibleRecordPassesAndDraggedOneFails()
    {
        // The same key and grid pass with State 2 and a full construction stamp, but fail with
        // State 1.
        Assert.True(Import("Key", "house", "State", "2", "GridX", "1", "GridY", "2", "ConstructionTimeStamp", "20261214093000").IsSensibleObject);
        Assert.False(Import("Key", "house", "State", "1", "GridX", "1", "GridY", "2").IsSensibleObject);
    }

    [Theory]
    [InlineData(null, "1", "2", null, false)]
    [InlineData("3", "1", "", null, false)]
    [InlineData("3", "1", "2", null, true)]
    [InlineData("2", "1", "2", "ConstructionTimeStamp", false)]
    [InlineData("4", "1", "2", "UpgradeTimeStamp", false)]
    [InlineData("4", "1", "2", "ConstructionTimeStamp", true)]
    [InlineData("5", "1", "2", "DemolishTimeStamp", false)]
    public void CIGImportObject_IsSensibleObjectChecksEachStatesTimestamp(string state, string gridX, string gridY, string shortStamp, bool sensible)
    {
        // Every stamp starts at full length and the case may cut one to 10 characters. A null
        // state or an empty GridY fails. State 2 needs the construction stamp, state 4 the upgrade
        // stamp but not the construction one, and state 5 the demolish stamp.
        CIGImportObject record = Import("State", state, "GridX", gridX, "GridY", gridY, "ConstructionTimeStamp", "20261214093000", "UpgradeTimeStamp", "20261214093000", "DemolishTimeStamp", "20261214093000");
        if (shortStamp != null)
        {
            typeof(CIGImportObject).GetProperty(shortStamp).SetValue(record, "2026121409");
        }
        Assert.Equal(sensible, record.IsSensibleObject);
    }
}
