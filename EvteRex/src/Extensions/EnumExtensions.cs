using System;
using System.Collections.Generic;

namespace EvteRex.Extensions
{
    /// <summary>
    /// Primary for listing of complex enumeration items in gui.
    /// https://stackoverflow.com/questions/16120266/using-extension-methods-with-enums
    /// </summary>
    public static class EnumExtensions
    {
        /// <summary>
        /// Contains the names of various enums keyed by the enum value.
        /// </summary>
        public static Dictionary<Enum, string> EnumDictionary = new Dictionary<Enum, string>();

        /// <summary>
        /// Used to display the proper name of an enumeration item.
        /// </summary>
        /// <param name="enumItem"></param>
        /// <param name="enumDictionary"></param>
        /// <returns></returns>
        public static string ToString(this Enum enumItem, Dictionary<Enum, string> enumDictionary)
        {
            // Throws KeyNotFoundException when the item has no entry. Keys of different enum types
            // stay distinct even with equal numeric values.
            return enumDictionary[enumItem];
        }

        /// <summary>
        /// Used to add additional dictionary to background dictionary of enums.
        /// </summary>
        /// <param name="additionalDictionary"></param>
        /// <returns></returns>
        public static void LoadIntoBackgroundDictionary(this Dictionary<Enum, string> additionalDictionary)
        {
            // Loaded names go into the static shared dictionary, which can be passed to ToString
            // above.
            foreach (KeyValuePair<Enum, string> keyAndValue in additionalDictionary)
            {
                // A key that is already present is overwritten, so the last loaded name wins.
                if (!EnumDictionary.ContainsKey(keyAndValue.Key))
                {
                    EnumDictionary.Add(keyAndValue.Key, keyAndValue.Value);
                }
                else
                {
                    EnumDictionary[keyAndValue.Key] = keyAndValue.Value;
                }
            }
        }
    }
}
