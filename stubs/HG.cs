// Stand-in for the game's HG.ArrayUtils.

namespace HG;

public static class ArrayUtils
{
    public static void ArrayRemoveAtAndResize<T>(ref T[] array, int position, int count)
    {
        array = array.Take(position).Concat(array.Skip(position + count)).ToArray();
    }

    public static void ArrayInsert<T>(ref T[] array, int position, ref T value)
    {
        array = array.Take(position).Concat([value]).Concat(array.Skip(position)).ToArray();
    }
}
