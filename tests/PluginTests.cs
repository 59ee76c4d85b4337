/*
 * Checks the plugin against the stub game, with the plugin attached once by the static
 * constructor; each test instance captures console output and resets the catalogs to three items,
 * the last lunar, and four equipment (plain, lunar, boss, boss and lunar) that are pickups 3 to 6.
 */
using RoR2;
using RoR2.UI.LogBook;
using UnityEngine;
using Xunit;

namespace BossEquipmentFix.Tests;

public class PluginTests
{
    readonly StringWriter log = new();

    static PluginTests()
    {
        new GameObject().AddComponent<BossEquipmentFix>();
    }

    public PluginTests()
    {
        Console.SetOut(log);
        ItemCatalog.itemDefs.Clear();
        ItemCatalog.itemDefs.AddRange([new(), new(), new() { tier = ItemTier.Lunar }]);
        EquipmentCatalog.equipmentDefs.Clear();
        EquipmentCatalog.equipmentDefs.AddRange([new(), new() { isLunar = true }, new() { isBoss = true }, new() { isBoss = true, isLunar = true }]);
    }

    static string Of(IEnumerable<PickupIndex> pickups)
    {
        return string.Join(" ", pickups.Select(p => p.value));
    }

    [Fact]
    public void BuildDropTableMovesBossEquipmentIntoTheRunsOwnList()
    {
        Run run = new GameObject().AddComponent<Run>();
        run.BuildDropTable();
        // Unchanged, the equipment lists would hold 3 and 5 and the lunar lists 4 and 6; moving
        // the boss pickups out leaves one in each.
        Assert.Equal("3 3 4 4", Of(run.availableEquipmentDropList.Concat(run.availableNormalEquipmentDropList).Concat(run.availableLunarDropList).Concat(run.availableLunarEquipmentDropList)));
        Assert.Equal("5 6", Of(BossEquipmentFix.availableBossEquipmentDropList()));
        Assert.Contains("Separated boss equipment drops", log.ToString());

        EquipmentCatalog.equipmentDefs[2].isBoss = false;
        run.BuildDropTable();
        // With 5 no longer boss, a rebuild leaves only 6 in the boss list.
        Assert.Equal("6", Of(BossEquipmentFix.availableBossEquipmentDropList()));
    }

    [Fact]
    public void AvailableBossEquipmentDropListIsNullWithoutARunOrItsDropTable()
    {
        Run.instance = null;
        Assert.Null(BossEquipmentFix.availableBossEquipmentDropList());
        new GameObject().AddComponent<Run>();
        Assert.Null(BossEquipmentFix.availableBossEquipmentDropList());
    }

    [Fact]
    public void LogbookPlacesBossEquipmentAfterTheBossItemsOrAtTheEnd()
    {
        Func<string> entries = () => string.Join(" ", LogBookController.BuildPickupEntries().Select(e => ((PickupIndex)e.extraData).value + (e.bgTexture ? "boss" : "")));
        // No item has the boss tier, so boss equipment goes last; "boss" marks entries given a
        // background texture.
        Assert.Equal("0 1 2 3 4 5boss 6boss", entries());
        Assert.Contains("Did not find boss items", log.ToString());

        ItemCatalog.itemDefs[1].tier = ItemTier.Boss;
        // By tier, boss item 1 now sorts before lunar item 2, so the boss equipment follows it.
        Assert.Equal("0 1 5boss 6boss 2 3 4", entries());
    }
}
