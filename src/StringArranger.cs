using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class StringArranger
{
    /// <summary>
    /// Returns itemName x 1 and just for loops debugging it looks for the same strings in the list and
    /// then adds it 1 to the int to add at the end. If there's an item that has itemname x5 it will look
    /// for the item whose name is itemname, and then parse the number after the " x ", sum 1 and
    /// then add it back.
    /// </summary>
    /// <param name="stringsToOrganize">The list which we want to get the items numbered</param>
    /// <returns>A list of all the items, numbered</returns>
    public static List<string> GetNamesNumberedGeneric(List<string> stringsToOrganize)
    {
        List<string> numberedNames = new List<string>();

        // Counts repeated names. For example, ["Key", "Key", "Map"] gives ["Key x 2", "Map x 1"].
        for (int i = 0; i < stringsToOrganize.Count; i++)
        {
            var itemName = stringsToOrganize[i];
            if (numberedNames.Count == 0)
            {
                numberedNames.Add(itemName + " x 1");
            }
            else
            {
                bool hasBeenAdded = false;
                for (int j = 0; j < numberedNames.Count; j++)
                {
                    // The match is by the whole name before the last " x ".
                    if (numberedNames[j].Substring(0, numberedNames[j].LastIndexOf(" x ")) == itemName)
                    {
                        string namePlusNumber = numberedNames[j];
                        // Reads the number after the last " x ", e.g. "Key x 9" yields 9 and
                        // becomes "Key x 10". If the parse fails, the count starts from 0 and
                        // becomes 1.
                        int numberStart = namePlusNumber.LastIndexOf(" x ") + 3;
                        int.TryParse(namePlusNumber.Substring(numberStart), out int count);
                        count++;
                        namePlusNumber = namePlusNumber.Substring(0, numberStart);
                        namePlusNumber += count.ToString();
                        numberedNames[j] = namePlusNumber;
                        hasBeenAdded = true;

                    }
                }
                if (!hasBeenAdded)
                {
                    numberedNames.Add(itemName + " x 1");
                }
            }
        }

        return numberedNames;
    }
}
