/*
 * Holds a static table from two-letter language codes to English language names; for example, "de"
 * maps to "German".
 */
using System.Collections.Generic;

namespace ZalsaTia.LanguageFiles
{
    public static class Language
    {
        public static Dictionary<string, string> Languages = new Dictionary<string, string>() 
        {
            {"en", "English" },
            { "fr", "French" },
            { "de", "German" },
            { "id", "Indonesian" }
        };
    }
}
