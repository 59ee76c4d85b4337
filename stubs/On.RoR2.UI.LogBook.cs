// Stand-in for MonoMod HookGen's logbook hook.
using RoR2.UI.LogBook;

namespace On.RoR2.UI.LogBook;

public static class LogBookController
{
    public delegate Entry[] orig_BuildPickupEntries();

    public delegate Entry[] hook_BuildPickupEntries(orig_BuildPickupEntries orig);

    internal static orig_BuildPickupEntries call = global::RoR2.UI.LogBook.LogBookController.OriginalBuildPickupEntries;

    public static event hook_BuildPickupEntries BuildPickupEntries
    {
        add
        {
            orig_BuildPickupEntries inner = call;
            call = () => value(inner);
        }
        // Throws here, whereas HookGen's event removes the hook.
        remove => throw new NotSupportedException();
    }
}
