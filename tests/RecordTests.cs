/*
 * Checks the GDE record classes against the shipped data file. A record loads its defaults from
 * the dict, a value saved under key_field overrides one, and the Reset_ and ResetAll methods,
 * found by reflection, drop overrides. The saved values live in GDEDataManager's static store, so
 * both tests undo what they save before they end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GameDataEditor;
using Xunit;

public class RecordTests
{
    public RecordTests()
    {
        Scene.Start();
    }

    /// <summary>
    /// Returns null for a key that the data file lacks.
    /// </summary>
    static Dictionary<string, object> Defaults(string key)
    {
        GDEDataManager.Get(key, out Dictionary<string, object> dict);
        return dict;
    }

    static IGDEData Load(Type type, string key)
    {
        IGDEData record = (IGDEData)Activator.CreateInstance(type);
        record.LoadFromDict(key, Defaults(key));
        return record;
    }

    static void AssertFields(IGDEData record, Func<string, object> expected)
    {
        foreach (PropertyInfo field in record.GetType().GetProperties())
            Assert.Equal(expected(field.Name), field.GetValue(record));
    }

    [Theory]
    [InlineData(typeof(GDEBundleIDData), "BundleID")]
    [InlineData(typeof(GDEPushNotificationData), "Push")]
    public void OverridesWinAndEachResetBringsBackItsOwnDefaultOnly(Type type, string key)
    {
        Dictionary<string, object> defaults = Defaults(key);
        string[] fields = type.GetProperties().Select(p => p.Name).ToArray();
        foreach (string field in fields)
            GDEDataManager.SetString(key + "_" + field, "saved " + field);
        IGDEData record = Load(type, key);
        AssertFields(record, field => "saved " + field);

        List<string> reset = new List<string>();
        foreach (string field in fields) {
            type.GetMethod("Reset_" + field).Invoke(record, null);
            reset.Add(field);
            // After each reset only the fields reset so far show defaults: with fields A and B,
            // resetting A gives A default and B still saved.
            AssertFields(record, f => reset.Contains(f) ? defaults[f] : "saved " + f);
        }
        // A fresh load shows only defaults, so the resets removed the saved values and did not
        // just change the properties.
        AssertFields(Load(type, key), f => defaults[f]);
    }

    [Theory]
    [InlineData(typeof(GDEBundleIDData), "BundleID")]
    [InlineData(typeof(GDEPushNotificationData), "Push")]
    public void NullDictKeepsTheFieldsAndResetAllDropsEveryOverride(Type type, string key)
    {
        Dictionary<string, object> defaults = Defaults(key);
        IGDEData record = Load(type, key);
        // Any single property serves, so the order GetProperties returns does not matter.
        string overridden = type.GetProperties()[0].Name;
        GDEDataManager.SetString(key + "_" + overridden, "saved");
        // A null dict keeps the loaded defaults yet still applies the saved override.
        record.LoadFromDict(key, null);
        AssertFields(record, f => f == overridden ? "saved" : defaults[f]);

        type.GetMethod("ResetAll").Invoke(record, null);
        AssertFields(record, f => defaults[f]);
        AssertFields(Load(type, key), f => defaults[f]);
    }
}
