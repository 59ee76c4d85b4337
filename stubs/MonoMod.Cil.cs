// Stand-in for MonoMod.Cil, named in a using directive only.
namespace MonoMod.Cil;

/// <summary>
/// Has no members, unlike MonoMod's ILContext.
/// </summary>
public class ILContext
{
}
