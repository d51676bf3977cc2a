using System;

namespace ResourceLocator
{
    // Accessor of the project's hidden strings. Their text is not part of these sources, so every call throws.
    internal static class StringTable
    {
        public static string GetString(int id)
        {
            throw new InvalidOperationException("Hidden string " + id + " is not available.");
        }

        public static string GWICHCfgOF(int id)
        {
            return GetString(id);
        }
    }
}
