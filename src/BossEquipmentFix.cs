/*
 * Separates boss equipment from a run's normal equipment and lunar drop pools, and reorders the
 * logbook so boss equipment sits with the boss-tier items. Awake registers two On hooks. After the
 * game builds its drop tables, every boss-flagged equipment pickup is moved out of four of the
 * run's lists into one list. That list lives on a component attached to the run's game object, and
 * a static accessor reads it from there. The logbook hook moves each boss equipment entry to just
 * after the first run of boss-tier items and gives it the boss background texture.
 */
using BepInEx;
using System;
using System.Collections.Generic;
using UnityEngine;
using RoR2;
using MonoMod.Cil;
using Mono.Cecil.Cil;
using BossEquipmentFix;
using HG;
using LogBookEntry = RoR2.UI.LogBook.Entry;

namespace BossEquipmentFix
{
    [BepInPlugin("com.elrizo.BossEquipmentFix", "BossEquipmentFix", "1.1.0")]
    public class BossEquipmentFix : BaseUnityPlugin
    {
        class BossEquipListHolder : MonoBehaviour
        {
            /// <summary>
            /// Kept for the life of the run object and cleared on each rebuild of the drop table,
            /// so the entries always reflect the latest build.
            /// </summary>
            public readonly List<PickupIndex> availableBossEquipmentDropList = new List<PickupIndex>(); 
        }

        /// <summary>
        /// Returns null when there is no current run, or when FixDrops has not yet attached the
        /// holder to it.
        /// </summary>
        public static List<PickupIndex> availableBossEquipmentDropList()
        {
            if (Run.instance)
            {
                BossEquipListHolder bossEquipListHolder = Run.instance.gameObject.GetComponent<BossEquipListHolder>();
                if (bossEquipListHolder)
                {
                    return bossEquipListHolder.availableBossEquipmentDropList;
                }
            }
            return null;
        }

        public void Awake()
        {
            On.RoR2.Run.BuildDropTable += FixDrops;
            On.RoR2.UI.LogBook.LogBookController.BuildPickupEntries += FixLogbook;
        }

        void FixDrops(On.RoR2.Run.orig_BuildDropTable orig, Run self)
        {
            BossEquipListHolder bossEquipListHolder = self.gameObject.GetComponent<BossEquipListHolder>();
            if (!bossEquipListHolder)
            {
                bossEquipListHolder = self.gameObject.AddComponent<BossEquipListHolder>();
            }
            // Cleared before the original builds the tables, so a rebuild starts from an empty
            // boss list.
            bossEquipListHolder.availableBossEquipmentDropList.Clear();
            // The original has to run first, because the four lists below are only filled in by
            // it.
            orig(self);
            MoveBossEquips(self.availableEquipmentDropList, bossEquipListHolder);
            MoveBossEquips(self.availableNormalEquipmentDropList, bossEquipListHolder);
            MoveBossEquips(self.availableLunarDropList, bossEquipListHolder);
            MoveBossEquips(self.availableLunarEquipmentDropList, bossEquipListHolder);
            Logger.LogInfo("Separated boss equipment drops");
        }

        void MoveBossEquips(List<PickupIndex> originalList, BossEquipListHolder bossEquipListHolder)
        {
            // The loop walks backwards so RemoveAt only shifts entries that were already checked.
            // For example, removing index 5 of 8 moves indices 6 and 7 down, and both have already
            // been visited.
            for (int i = originalList.Count - 1; i >= 0; i--)
            {
                PickupDef pickupDef = PickupCatalog.GetPickupDef(originalList[i]);
                EquipmentIndex equipmentIndex = pickupDef.equipmentIndex;
                if (equipmentIndex != EquipmentIndex.None)
                {
                    EquipmentDef equipmentDef = EquipmentCatalog.GetEquipmentDef(equipmentIndex);
                    if (equipmentDef.isBoss)
                    {
                        // The same pickup can appear in more than one of the four lists. It is
                        // added here once but removed from each list it is in.
                        if (!bossEquipListHolder.availableBossEquipmentDropList.Contains(originalList[i]))
                        {
                            bossEquipListHolder.availableBossEquipmentDropList.Add(originalList[i]);
                        }
                        originalList.RemoveAt(i);
                    }
                }
            }
        }

        LogBookEntry[] FixLogbook(On.RoR2.UI.LogBook.LogBookController.orig_BuildPickupEntries orig)
        {
            LogBookEntry[] array = orig();

            // The end is the first non-boss entry after the first boss-tier entry, and only the
            // first such end is recorded. The index stays -1 if there are no boss items or if they
            // run to the end of the array.
            bool bossItemSectionStartFound = false;
            int bossItemSectionEndIndex = -1;

            //Find where boss items end
            for (int i = 0; i < array.Length; i++)
            {
                bool isBossItem = false;

                PickupIndex extraData = (PickupIndex)array[i].extraData;
                PickupDef pickupDef = extraData.pickupDef;
                ItemIndex itemIndex = pickupDef.itemIndex;
                if (itemIndex != ItemIndex.None)
                {
                    ItemDef itemDef = ItemCatalog.GetItemDef(itemIndex);
                    if (itemDef)
                    {
                        if(itemDef.tier == ItemTier.Boss)
                        {
                            isBossItem = true;
                        }
                    }
                }

                //Found start of boss items section
                if (!bossItemSectionStartFound && isBossItem)
                {
                    Logger.LogInfo("Found boss item start");
                    bossItemSectionStartFound = true;
                }

                //Found end of boss items section
                if (bossItemSectionStartFound && !isBossItem && bossItemSectionEndIndex == -1)
                {
                    Logger.LogInfo("Found boss item end");
                    bossItemSectionEndIndex = i;
                }
            }

            bool placeAtEnd = false;
            if (bossItemSectionEndIndex == -1)
            {
                Logger.LogError("Did not find boss items: Placing equipment at logbook end");
                placeAtEnd = true;
            }

            List<LogBookEntry> movedEntries = new List<LogBookEntry>();
            //Place boss equipments
            for (int i = 0; i < array.Length; i++)
            {
                //Skip moved entries
                if (movedEntries.Contains(array[i]))
                {
                    continue;
                }
                PickupIndex extraData = (PickupIndex)array[i].extraData;
                PickupDef pickupDef = extraData.pickupDef;
                EquipmentIndex equipmentIndex = pickupDef.equipmentIndex;
                if (equipmentIndex != EquipmentIndex.None)
                {
                    EquipmentDef equipmentDef = EquipmentCatalog.GetEquipmentDef(equipmentIndex);
                    if (equipmentDef && equipmentDef.isBoss)
                    {
                        Logger.LogInfo("Found Boss Equipment : " + equipmentDef.name);

                        LogBookEntry entry = array[i];
                        movedEntries.Add(array[i]);

                        //Boss Icon
                        entry.bgTexture = Resources.Load<Texture>("Textures/ItemIcons/BG/texBossBGIcon");
        
                        // Removing the entry and then inserting it elsewhere keeps the array
                        // length the same.
                        ArrayUtils.ArrayRemoveAtAndResize(ref array, i, 1);

                        // At the end, removal shifts later entries left, so i is stepped back to
                        // visit the one now at i. For example, in a length 10 array, the entry at
                        // 3 is removed and then reinserted at 9, so the old entry 4 is checked
                        // next. When the insert point comes before i instead, the two shifts
                        // cancel out for the entries after i, so no step back is needed.
                        if (placeAtEnd)
                        {
                            bossItemSectionEndIndex = array.Length;
                            i--;
                        }
                        ArrayUtils.ArrayInsert<LogBookEntry>(ref array, bossItemSectionEndIndex, ref entry);
                        // Each following boss equipment goes after the previous one, which keeps
                        // them in their original order.
                        bossItemSectionEndIndex++;
                    }
                }
            }

            return array;
        }
    }
}
