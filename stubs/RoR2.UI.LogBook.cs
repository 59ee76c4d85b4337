// Stand-in for the game's logbook.
using UnityEngine;

namespace RoR2.UI.LogBook;

public class Entry
{
    public object extraData;
    public Texture bgTexture;
}

public class LogBookController
{
    public static Entry[] BuildPickupEntries()
    {
        return On.RoR2.UI.LogBook.LogBookController.call();
    }

    internal static Entry[] OriginalBuildPickupEntries()
    {
        int items = ItemCatalog.itemDefs.Count;
        IEnumerable<int> order = Enumerable.Range(0, items).OrderBy(i => ItemCatalog.itemDefs[i].tier).Concat(Enumerable.Range(items, EquipmentCatalog.equipmentDefs.Count));
        return order.Select(i => new Entry { extraData = new PickupIndex { value = i } }).ToArray();
    }
}
