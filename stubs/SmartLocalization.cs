// Stand-in for the SmartLocalization library: LanguageManager serving translated texts by key from the English language file shipped in Resources/Localization/en.txt.
using System;
using System.Collections.Generic;
using System.IO;

namespace SmartLocalization
{
    /// <summary>
    /// Gives the text for a key of the loaded language. The language file holds one
    /// "key=value" per line; the key ends at the first "=", is trimmed, and the rest of the line
    /// is the value as written. Blank lines and lines starting with "#" are skipped, and a later
    /// line wins over an earlier one with the same key.
    /// </summary>
    public class LanguageManager
    {
        private static readonly Lazy<LanguageManager> instance =
            new Lazy<LanguageManager>(() => new LanguageManager(DefaultLanguageFile()));

        private readonly Dictionary<string, string> texts = new Dictionary<string, string>(StringComparer.Ordinal);

        /// <summary>The manager of the English texts, loaded on first use.</summary>
        public static LanguageManager Instance
        {
            get { return instance.Value; }
        }

        private LanguageManager(string path)
        {
            // A missing file leaves no texts: every key then shows as itself.
            if (!File.Exists(path))
                return;
            foreach (string line in File.ReadAllLines(path))
            {
                if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#", StringComparison.Ordinal))
                    continue;
                int eq = line.IndexOf('=');
                if (eq < 0)
                    continue;
                string key = line.Substring(0, eq).Trim();
                if (key.Length == 0)
                    continue;
                texts[key] = line.Substring(eq + 1);
            }
        }

        private static string DefaultLanguageFile()
        {
            return Path.Combine(AppContext.BaseDirectory, "Resources", "Localization", "en.txt");
        }

        /// <summary>
        /// The text for key; a key the language file lacks returns the key itself, so callers that
        /// build labels by concatenation still show something readable.
        /// </summary>
        public string GetTextValue(string key)
        {
            if (key == null)
                return null;
            string value;
            return texts.TryGetValue(key, out value) ? value : key;
        }
    }
}
