// Stand-in for MonoMod HookGen's On.RoR2.Run hook.

namespace On.RoR2;

public static class Run
{
    public delegate void orig_BuildDropTable(global::RoR2.Run self);

    public delegate void hook_BuildDropTable(orig_BuildDropTable orig, global::RoR2.Run self);

    internal static orig_BuildDropTable call = run => run.OriginalBuildDropTable();

    public static event hook_BuildDropTable BuildDropTable
    {
        add
        {
            orig_BuildDropTable inner = call;
            call = run => value(inner, run);
        }
        // Throws here; HookGen's remove accessor undoes the hook.
        remove => throw new NotSupportedException();
    }
}
