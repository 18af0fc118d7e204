// Stand-in of the billing service (in-app purchases): there is no store here, so nothing is ever
// paid or bought; only a test's own call may mark an item as purchased. Calls are written to the log.
using System.Collections.Generic;
using UnityEngine;

public class IStore
{
    static HashSet<string> purchased = new HashSet<string>();

    /// <summary>
    /// Adds amount to the saved balance of the item.
    /// </summary>
    public static void Give(string item, int amount)
    {
        PlayerPrefs.SetInt(item, PlayerPrefs.GetInt(item, 0) + amount);
        Debug.Log("IStore: gave " + amount + " " + item);
    }

    public static void Buy(string sku)
    {
        Debug.Log("IStore: no store here, " + sku + " not paid, nothing bought");
    }

    public static void Restore()
    {
        Debug.Log("IStore: nothing to restore");
    }

    public static bool IsPurchased(string sku)
    {
        return purchased.Contains(sku);
    }

    /// <summary>
    /// For tests only: marks or unmarks an item as purchased.
    /// </summary>
    public static void MarkPurchasedForTest(string sku, bool value)
    {
        if (value)
            purchased.Add(sku);
        else
            purchased.Remove(sku);
    }
}
