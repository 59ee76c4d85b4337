// Stand-in for the game's catalogs, pickups and run.
using UnityEngine;

namespace RoR2;

public enum ItemIndex
{
    None = -1
}

public enum EquipmentIndex
{
    None = -1
}

public enum ItemTier
{
    Tier1,
    Boss, // before Lunar in the logbook
    Lunar
}

public class ItemDef : ScriptableObject
{
    public ItemTier tier;
}

public class EquipmentDef : ScriptableObject
{
    public bool isBoss;
    public bool isLunar;
}

public static class ItemCatalog
{
    public static readonly List<ItemDef> itemDefs = new();

    public static ItemDef GetItemDef(ItemIndex itemIndex)
    {
        return itemDefs.ElementAtOrDefault((int)itemIndex);
    }
}

public static class EquipmentCatalog
{
    public static readonly List<EquipmentDef> equipmentDefs = new();

    public static EquipmentDef GetEquipmentDef(EquipmentIndex equipmentIndex)
    {
        return equipmentDefs.ElementAtOrDefault((int)equipmentIndex);
    }
}

public struct PickupIndex
{
    public int value;

    public PickupDef pickupDef => PickupCatalog.GetPickupDef(this);
}

public class PickupDef
{
    public ItemIndex itemIndex = ItemIndex.None;
    public EquipmentIndex equipmentIndex = EquipmentIndex.None;
}

public static class PickupCatalog
{
    /// <summary>
    /// Makes a fresh PickupDef on each call, items first and then equipment; the game looks up
    /// stored definitions.
    /// </summary>
    public static PickupDef GetPickupDef(PickupIndex pickupIndex)
    {
        int items = ItemCatalog.itemDefs.Count;
        return pickupIndex.value < items ? new PickupDef { itemIndex = (ItemIndex)pickupIndex.value } : new PickupDef { equipmentIndex = (EquipmentIndex)(pickupIndex.value - items) };
    }
}

public class Run : MonoBehaviour
{
    public static Run instance;
    public List<PickupIndex> availableEquipmentDropList, availableNormalEquipmentDropList, availableLunarDropList, availableLunarEquipmentDropList;

    void Awake()
    {
        instance = this;
    }

    public void BuildDropTable()
    {
        On.RoR2.Run.call(this);
    }

    /// <summary>
    /// Fills only the equipment and lunar lists; the game's BuildDropTable also builds the item
    /// tier lists.
    /// </summary>
    internal void OriginalBuildDropTable()
    {
        availableEquipmentDropList = new();
        availableLunarDropList = new();
        for (int i = 0; i < EquipmentCatalog.equipmentDefs.Count; i++)
        {
            (EquipmentCatalog.equipmentDefs[i].isLunar ? availableLunarDropList : availableEquipmentDropList).Add(new PickupIndex { value = ItemCatalog.itemDefs.Count + i });
        }
        availableNormalEquipmentDropList = new(availableEquipmentDropList);
        availableLunarEquipmentDropList = new(availableLunarDropList);
    }
}
