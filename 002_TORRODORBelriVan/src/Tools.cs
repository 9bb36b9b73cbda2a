using System;

namespace TORRODOR.BelriVan
{
    public static class Tools
    {
        /// <summary>
        /// Appends item to array; a null array becomes a one-item array.
        /// </summary>
        public static void AddToCollection<T>(ref T[] array, T item)
        {
            int count = (array == null ? 0 : array.Length);
            Array.Resize(ref array, count + 1);
            array[count] = item;
        }
    }

    public static class Utilities
    {
        /// <summary>
        /// A new unique id on every call.
        /// </summary>
        public static string CreateUniqueID()
        {
            return Guid.NewGuid().ToString().ToUpperInvariant();
        }
    }

    /// <summary>
    /// Obsolete parameter type of RenderPicture; callers pass null.
    /// </summary>
    public class BelriVanGlobals
    {
    }

    /// <summary>
    /// Obsolete parameter type of RenderPicture; callers pass null.
    /// </summary>
    public class BelriVan
    {
    }

    public class gGlobalTexturesC
    {
        /// <summary>
        /// Texture direction of a drawn layer: vertical for walls and roofs, horizontal otherwise.
        /// </summary>
        public enum gGlobalTextureRotENUM
        {
            gGlobalTextureRotV,
            gGlobalTextureRotH
        }
    }
}
