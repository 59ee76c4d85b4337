/*
 * Attaches the plugin to sample catalogs of three items and four equipment, then prints a built
 * run's drop lists and every logbook entry with its background texture name.
 */
#:project ../src/BossEquipmentFix.csproj
// Does the host's part: the game's catalogs and run, and BepInEx loading the plugin.
using RoR2;
using RoR2.UI.LogBook;
using UnityEngine;
using Plugin = BossEquipmentFix.BossEquipmentFix;

ItemCatalog.itemDefs.AddRange([new() { name = "Syringe" }, new() { name = "Knurl", tier = ItemTier.Boss }, new() { name = "Glass", tier = ItemTier.Lunar }]);
EquipmentCatalog.equipmentDefs.AddRange([new() { name = "Fruit" }, new() { name = "Gland", isBoss = true }, new() { name = "Meteor", isLunar = true }, new() { name = "Egg", isBoss = true }]);
// Added before the run exists, so its changes reach the drop table and logbook calls below.
new GameObject().AddComponent<Plugin>();
Run run = new GameObject().AddComponent<Run>();
run.BuildDropTable();
Console.WriteLine("Equipment drops: " + Names(run.availableEquipmentDropList));
Console.WriteLine("Lunar drops: " + Names(run.availableLunarDropList));
Console.WriteLine("Boss equipment drops: " + Names(Plugin.availableBossEquipmentDropList()));
foreach (Entry entry in LogBookController.BuildPickupEntries())
{
    Console.WriteLine("Logbook: " + Names([(PickupIndex)entry.extraData]) + ", " + (entry.bgTexture ? entry.bgTexture.name : "-"));
}

static string Names(IEnumerable<PickupIndex> pickups)
{
    // Pickups count items first, then equipment: pickup 4 has no item, so GetItemDef(None) gives
    // null and the lookup falls to equipment 4 - 3 = 1, Gland.
    return string.Join(" ", pickups.Select(p => ((ScriptableObject)ItemCatalog.GetItemDef(p.pickupDef.itemIndex) ?? EquipmentCatalog.GetEquipmentDef(p.pickupDef.equipmentIndex)).name));
}
