/*
 * Holds the in-app purchase catalogs as static lists of dictionaries and hands them out wrapped in
 * JsonDictionary. Every public lookup goes through GetListToUseForGame, which first picks the
 * VideoPoker or blue catalog set from VPokerApp.getGame() and then picks a list by package-type
 * string. Several game and type pairs map to null, so callers must only ask for types the running
 * game has. Amounts come from GetTotalAmountByPackage, which scales a count by an optional "bonus"
 * percentage. Ids are mapped back to a type by substring tests in InferPackageKind.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using pririto.storage;
using UnityEngine;

public class PackagesManager
{
    /// <summary>
    /// CREDITS, KEYS, POWERUPS and EGGS serve both as amount keys inside entries and as type
    /// selectors for list lookup; BUNDLES and SPECIAL only select lists.
    /// </summary>
    public const string CREDITS = "credits";
    public const string KEYS = "keys";
    public const string POWERUPS = "powerups";
    public const string EGGS = "eggs";
    public const string BUNDLES = "bundles";
    public const string SPECIAL = "special";
    /// <summary>
    /// Key of the price actually charged, kept apart from the "regular_price" shown for comparison.
    /// </summary>
    public const string PRICE = "sale_price";
    /// <summary>
    /// Credit amounts for the seven VideoPoker credit tiers; the blue list reuses only CP1 and CP3
    /// and spells out its other amounts.
    /// </summary>
    public const int CP1 = 2000;
    public const int CP2 = 5500;
    public const int CP3 = 12000;
    public const int CP4 = 26000;
    public const int CP5 = 70000;
    public const int CP6 = 150000;
    public const int CP7 = 500000;

    /// <summary>
    /// Prices here are strings, while the credit lists store PRICE as a double;
    /// GetPriceForSpecialPurchase parses the value's ToString, so either form works there.
    /// </summary>
    private static List<Dictionary<string, object>> SpecialPackages = new List<Dictionary<string, object>>
    {
        new Dictionary<string, object>
        {
            {"id", "removeads"},
            {CREDITS, 0},
            {"regular_price", "2.99"},
            {"on_sale", false},
            {PRICE, "2.99"}
        },
        new Dictionary<string, object>
        {
            {"id", "moreballs"},
            {CREDITS, 0},
            {"regular_price", "0.99"},
            {"on_sale", false},
            {PRICE, "0.99"}
        },
    };
    /// <summary>
    /// Ordered from cheapest to dearest; GetAmountPerUnitSpent reads index 0, so the first entry
    /// sets the credits-per-price rate.
    /// </summary>
    private static List<Dictionary<string, object>> CreditPackages = new List<Dictionary<string, object>>
    {
        new Dictionary<string, object>
        {
            {"id", "vpoker_credits1"},
            {CREDITS, CP1},
            {"regular_price", "1.99"},
            {"on_sale", false},
            {PRICE, 1.99},
        },
        new Dictionary<string, object>
        {
            {"id", "vpoker_credits2"},
            {CREDITS, CP2},
            {"regular_price", "4.99"},
            {"on_sale", false},
            {PRICE, 4.99},
        },
        new Dictionary<string, object>
        {
            {"id", "vpoker_credits3"},
            {CREDITS, CP3},
            {"regular_price", "12.00"},
            {"on_sale", true},
            {PRICE, 9.99},
        },
        new Dictionary<string, object>
        {
            {"id", "vpoker_credits4"},
            {CREDITS, CP4},
            {"regular_price", "35.00"},
            {"on_sale", true},
            {PRICE, 19.99},
        },
        new Dictionary<string, object>
        {
            {"id", "vpoker_credits5"},
            {CREDITS, CP5},
            {"regular_price", "120.00"},
            {"on_sale", true},
            {PRICE, 49.99},
        },
        new Dictionary<string, object>
        {
            {"id", "vpoker_credits6"},
            {CREDITS, CP6},
            {"regular_price", "300.00"},
            {"on_sale", true},
            {PRICE, 99.99},
        },
        new Dictionary<string, object>
        {
            {"id", "vpoker_credits7"},
            {CREDITS, CP7},
            {"regular_price", "2000.00"},
            {"on_sale", true},
            {PRICE, 199.99},
        }
    };
    /// <summary>
    /// Used for every game other than VideoPoker; its first tier matches the VideoPoker one (2000
    /// credits for 1.99), so GetAmountPerUnitSpent gives the same rate in both.
    /// </summary>
    private static List<Dictionary<string, object>> CreditPackagesBlue = new List<Dictionary<string, object>>
    {
        new Dictionary<string, object>
        {
            {"id", "vpoker_blue_credits1"},
            {CREDITS, CP1},
            {"regular_price", "1.99"},
            {"on_sale", false},
            {PRICE, 1.99},
        },
        new Dictionary<string, object>
        {
            {"id", "vpoker_blue_credits2"},
            {CREDITS, 5000},
            {"regular_price", "6.99"},
            {"on_sale", true},
            {PRICE, 4.99},
        },
        new Dictionary<string, object>
        {
            {"id", "vpoker_blue_credits3"},
            {CREDITS, CP3},
            {"regular_price", "12.99"},
            {"on_sale", true},
            {PRICE, 9.99},
        },
        new Dictionary<string, object>
        {
            {"id", "vpoker_blue_credits4"},
            {CREDITS, 35000},
            {"regular_price", "35.00"},
            {"on_sale", true},
            {PRICE, 19.99},
        },
        new Dictionary<string, object>
        {
            {"id", "vpoker_blue_credits5"},
            {CREDITS, 120000},
            {"regular_price", "120.00"},
            {"on_sale", true},
            {PRICE, 49.99},
        },
        new Dictionary<string, object>
        {
            {"id", "vpoker_blue_credits6"},
            {CREDITS, 300000},
            {"regular_price", "300.00"},
            {"on_sale", true},
            {PRICE, 99.99},
        },
        new Dictionary<string, object>
        {
            {"id", "vpoker_blue_credits7"},
            {CREDITS, 1000000},
            {"regular_price", "1000.00"},
            {"on_sale", true},
            {PRICE, 199.99},
        }
    };
    /// <summary>
    /// Each bundle grants several currencies at once, so its amounts are read per key with the
    /// currencyType overload of GetTotalAmountByPackage; regular_price is an int here, not a
    /// string.
    /// </summary>
    private static List<Dictionary<string, object>> Bundles = new List<Dictionary<string, object>>
    {
        new Dictionary<string, object>
        {
            {"id", "vpoker_bundle6"},
            {CREDITS, 10000},
            {KEYS, 8},
            {POWERUPS, 0},
            {EGGS, 1},
            {"regular_price", 25},
            {"on_sale", true},
            {"highest_purchase", 8.99},
            {PRICE, 6.99},
        },
        new Dictionary<string, object>
        {
            {"id", "vpoker_bundle7"},
            {CREDITS, 20000},
            {KEYS, 20},
            {POWERUPS, 0},
            {EGGS, 2},
            {"regular_price", 50},
            {"on_sale", true},
            {"highest_purchase", 14.99},
            {PRICE, 14.99},
        },
        new Dictionary<string, object>
        {
            {"id", "vpoker_bundle8"},
            {CREDITS, 60000},
            {KEYS, 35},
            {POWERUPS, 0},
            {EGGS, 3},
            {"regular_price", 140},
            {"on_sale", true},
            {"highest_purchase", 39.99},
            {PRICE, 39.99},
        },
        new Dictionary<string, object>
        {
            {"id", "vpoker_bundle9"},
            {CREDITS, 151000},
            {KEYS, 200},
            {POWERUPS, 0},
            {EGGS, 10},
            {"regular_price", 300},
            {"on_sale", true},
            {"highest_purchase", 89.99},
            {PRICE, 89.99},
        },
        new Dictionary<string, object>
        {
            {"id", "vpoker_bundle10"},
            {CREDITS, 260000},
            {KEYS, 350},
            {POWERUPS, 0},
            {EGGS, 25},
            {"regular_price", 700},
            {"on_sale", true},
            {"highest_purchase", 99999},
            {PRICE, 199.99},
        },
    };
    /// <summary>
    /// Key packs; only the VideoPoker branch returns this list.
    /// </summary>
    private static List<Dictionary<string, object>> KeyPackages = new List<Dictionary<string, object>>
    {
        new Dictionary<string, object>
        {
            {"id", "vpoker_keys1"},
            {KEYS, 11},
            {"regular_price", "4.99"},
            {"on_sale", false},
            {PRICE, 4.99},
        },
        new Dictionary<string, object>
        {
            {"id", "vpoker_keys2"},
            {KEYS, 33},
            {"regular_price", "15.00"},
            {"on_sale", true},
            {PRICE, 9.99},
        },
        new Dictionary<string, object>
        {
            {"id", "vpoker_keys3"},
            {KEYS, 66},
            {"regular_price", "30.00"},
            {"on_sale", true},
            {PRICE, 19.99},
        },
        new Dictionary<string, object>
        {
            {"id", "vpoker_keys4"},
            {KEYS, 220},
            {"regular_price", "100.00"},
            {"on_sale", true},
            {PRICE, 49.99},
        },
        new Dictionary<string, object>
        {
            {"id", "vpoker_keys5"},
            {KEYS, 500},
            {"regular_price", "200.00"},
            {"on_sale", true},
            {PRICE, 99.99},
        }
    };
    /// <summary>
    /// Egg packs; only the VideoPoker branch returns this list.
    /// </summary>
    private static List<Dictionary<string, object>> EggPackages = new List<Dictionary<string, object>>
    {
        new Dictionary<string, object>
        {
            {"id", "vpoker_eggs2"},
            {EGGS, 3},
            {"regular_price", "4.99"},
            {"on_sale", false},
            {PRICE, 4.99},
        },
        new Dictionary<string, object>
        {
            {"id", "vpoker_eggs3"},
            {EGGS, 6},
            {"regular_price", "9.99"},
            {"on_sale", false},
            {PRICE, 9.99},
        },
        new Dictionary<string, object>
        {
            {"id", "vpoker_eggs4"},
            {EGGS, 15},
            {"regular_price", "25.00"},
            {"on_sale", true},
            {PRICE, 19.99},
        },
        new Dictionary<string, object>
        {
            {"id", "vpoker_eggs5"},
            {EGGS, 50},
            {"regular_price", "83.00"},
            {"on_sale", true},
            {PRICE, 49.99},
        },
        new Dictionary<string, object>
        {
            {"id", "vpoker_eggs6"},
            {EGGS, 120},
            {"regular_price", "180.00"},
            {"on_sale", true},
            {PRICE, 99.99},
        },
    };
    private static List<Dictionary<string, object>> PowerupPackages = new List<Dictionary<string, object>>
    {
        new Dictionary<string, object>
        {
            {"id", "vpoker_powerups1"},
            {POWERUPS, 10},
            {"regular_price", "1.99"},
            {"on_sale", false},
            {PRICE, 1.99},
        },
        new Dictionary<string, object>
        {
            {"id", "vpoker_powerups2"},
            {POWERUPS, 55},
            {"regular_price", "9.99"},
            {"on_sale", false},
            {PRICE, 9.99},
        },
        new Dictionary<string, object>
        {
            {"id", "vpoker_powerups3"},
            {POWERUPS, 115},
            {"regular_price", "19.99"},
            {"on_sale", false},
            {PRICE, 19.99},
        },
        new Dictionary<string, object>
        {
            {"id", "vpoker_powerups4"},
            {POWERUPS, 300},
            {"regular_price", "49.99"},
            {"on_sale", false},
            {PRICE, 49.99},
        },
        new Dictionary<string, object>
        {
            {"id", "vpoker_powerups5"},
            {POWERUPS, 600},
            {"regular_price", "99.99"},
            {"on_sale", false},
            {PRICE, 99.99},
        }
    };

    /// <summary>
    /// Credits granted per unit of price for the first credit package, e.g. 2000 / 1.99 ≈ 1005.03.
    /// </summary>
    public static float GetAmountPerUnitSpent()
    {
        List<Dictionary<string, object>> creditPackages = GetListToUseForGame(CREDITS);
        JsonDictionary cheapestCreditPackage = new JsonDictionary(creditPackages[0]);
        float price = cheapestCreditPackage.getFloat(PRICE, 0f);
        int creditAmount = cheapestCreditPackage.getInt(CREDITS, 0);
        // Int divided by float is float division, so a missing price (default 0) gives Infinity,
        // or NaN if credits are also missing, rather than throwing.
        return creditAmount / price;
    }

    /// <summary>
    /// The index is into the current game's bundle list, which is null for non-VideoPoker games.
    /// </summary>
    public static JsonDictionary GetBundleByIndex(int index)
    {
        return new JsonDictionary(GetListToUseForGame(BUNDLES)[index]);
    }

    /// <summary>
    /// Returns null when no bundle has the exact id; requires a game whose bundle list is not null.
    /// </summary>
    public static JsonDictionary GetBundleById(string bundleId)
    {
        List<Dictionary<string, object>> packages = GetListToUseForGame(BUNDLES);

        foreach (Dictionary<string, object> package in packages)
        {
            if (package["id"].ToString() == bundleId)
                return new JsonDictionary(package);
        }

        return null;
    }

    /// <summary>
    /// Reports 0 when the current game has no bundle list, so callers can loop up to the count
    /// without a null test.
    /// </summary>
    public static int GetBundlesCount()
    {
        var packages = GetListToUseForGame(BUNDLES);
        if (packages != null)
        {
            return packages.Count;
        }

        return 0;
    }

    /// <summary>
    /// Only VideoPoker gets the standard lists. Every other game value falls through to the blue
    /// lists.
    /// </summary>
    private static List<Dictionary<string, object>> GetListToUseForGame(string packageType)
    {
        // Read on every call, so the chosen catalog follows the game reported at that moment.
        VPokerApp.GameNames app = VPokerApp.getGame();

        switch (app)
        {
            case VPokerApp.GameNames.VideoPoker:
                return GetListToUseForVPoker(packageType);
            case VPokerApp.GameNames.VideoPokerBlue:
            default:
                return GetListToUseForVPokerBlue(packageType);
        }
    }

    private static List<Dictionary<string, object>> GetListToUseForVPoker(string packageType)
    {
        // SPECIAL has no case here and falls to default, so on VideoPoker a special type yields
        // the credit list, as does any unknown string.
        switch (packageType)
        {
            case KEYS:
                return KeyPackages;
            case POWERUPS:
                return null;
            case EGGS:
                return EggPackages;
            case BUNDLES:
                return Bundles;
            case CREDITS:
            default:
                return CreditPackages;
        }
    }

    private static List<Dictionary<string, object>> GetListToUseForVPokerBlue(string packageType)
    {
        // Only SPECIAL and CREDITS (or any unknown string) give a list for the blue game; every
        // other type returns null.
        switch (packageType)
        {
            case KEYS:
                return null;
            case POWERUPS:
                return null;
            case EGGS:
                return null;
            case BUNDLES:
                return null;
            case SPECIAL:
                return SpecialPackages;
            case CREDITS:
            default:
                return CreditPackagesBlue;
        }
    }

    /// <summary>
    /// Despite the name, the index is into whatever list packageType selects; the amount comes from
    /// the CREDITS key with any bonus applied, e.g. VideoPoker CREDITS index 2 gives 12000 when no
    /// bonus key is present.
    /// </summary>
    public static int GetCreditsAmountByIndex(string packageType, int packageIndex)
    {
        List<Dictionary<string, object>> packages = GetListToUseForGame(packageType);

        return GetTotalAmountByPackage(packages[packageIndex]);
    }

    /// <summary>
    /// Reads the PRICE key, falling back to 1.0 when the entry lacks it.
    /// </summary>
    public static float GetSalePriceByIndex(string packageType, int index)
    {
        List<Dictionary<string, object>> packages = GetListToUseForGame(packageType);
        JsonDictionary package = new JsonDictionary(packages[index]);

        return package.getFloat(PRICE, 1.0f);
    }

    /// <summary>
    /// Reads the same PRICE key and default as GetSalePriceByIndex, so both return the sale price,
    /// not "regular_price".
    /// </summary>
    public static float GetPriceByIndex(string packageType, int index)
    {
        List<Dictionary<string, object>> packages = GetListToUseForGame(packageType);
        JsonDictionary package = new JsonDictionary(packages[index]);

        return package.getFloat(PRICE, 1.0f);
    }

    public static JsonDictionary GetPackageByIndex(string packageType, int index)
    {
        List<Dictionary<string, object>> packages = GetListToUseForGame(packageType);

        return new JsonDictionary(packages[index]);
    }

    public static int GetTotalAmountByPackage(IDictionary thePack)
    {
        // Wraps the raw dictionary so both input forms share the bonus calculation below.
        return GetTotalAmountByPackage(new JsonDictionary(thePack));
    }

    /// <summary>
    /// Multiplies the credits (default 100) by a bonus percentage read from "bonus" (default "0").
    /// </summary>
    public static int GetTotalAmountByPackage(JsonDictionary thePack)
    {
        string bonusPercentage = thePack.getString("bonus", "0");

        // Pads a one-digit bonus so it reads as hundredths: "5" becomes "05", giving 1.05; the
        // default "0" becomes "00", giving 1.00.
        if (bonusPercentage.Length == 1)
            bonusPercentage = "0" + bonusPercentage;

        // Builds the multiplier by text, so a two-digit bonus "25" gives 1.25; the scheme covers
        // percentages of one or two digits, and "100" would parse as 1.1.
        float bonusMultiplier = float.Parse("1." + bonusPercentage);

        // Example: 2000 credits with bonus "5" gives round(2000 × 1.05) = 2100; with no credits
        // key and no bonus the result is 100.
        return (int)Math.Round((thePack.getInt(CREDITS, 100) * bonusMultiplier));
    }

    /// <summary>
    /// Same bonus scaling as above but over the count stored under currencyType, e.g. KEYS on
    /// vpoker_bundle6 gives 8; a missing key still defaults to 100.
    /// </summary>
    public static int GetTotalAmountByPackage(JsonDictionary thePack, string currencyType)
    {
        string bonusPercentage = thePack.getString("bonus", "0");

        if (bonusPercentage.Length == 1)
            bonusPercentage = "0" + bonusPercentage;

        float bonusMultiplier = float.Parse("1." + bonusPercentage);

        return (int)Math.Round((thePack.getInt(currencyType, 100) * bonusMultiplier));
    }

    /// <summary>
    /// Throws if the index is past the end of the selected list or the list is null.
    /// </summary>
    public static string GetIdByIndex(string packageType, int packageIndex)
    {
        List<Dictionary<string, object>> packages = GetListToUseForGame(packageType);

        return packages[packageIndex]["id"].ToString();
    }

    /// <summary>
    /// Same result as GetPackagesByType, typed as a non-generic IList.
    /// </summary>
    public static IList GetPackages(string packageType)
    {
        return GetPackagesByType(packageType);
    }

    public static List<JsonDictionary> GetPackagesByType(string packageType)
    {
        List<Dictionary<string, object>> packages = GetListToUseForGame (packageType);
        List<JsonDictionary> retPackages = new List<JsonDictionary>();
        
        // A type with no list for the current game gives null here rather than an empty list, so
        // callers must test for null.
        if (packages != null)
        {
            for (int i = 0; i < packages.Count; i++)
            {
                retPackages.Add(new JsonDictionary(packages[i]));
            }

            return retPackages;
        }

        return null;
    }

    /// <summary>
    /// Matches when the given id contains a special entry's id, so a longer store id ending in
    /// "removeads" still finds that entry; this searches SpecialPackages directly whatever the
    /// current game is.
    /// </summary>
    public static float GetPriceForSpecialPurchase(string packageId)
    {
        foreach (Dictionary<string, object> package in SpecialPackages)
        {
            if (packageId.Contains(package["id"].ToString()))
            {
                // NumberStyles.Any accepts the string prices stored here, parsed in the current
                // culture.
                return float.Parse(package[PRICE].ToString(), System.Globalization.NumberStyles.Any);
            }
        }

        // An unmatched id is logged as an error and priced at the .99 fallback instead of failing.
        Debug.LogError("PackagesManager :: Purchase " + packageId +
                       " needs to be added to special packages.");
        return .99f;
    }

    public static JsonDictionary GetPackageById(string packageId)
    {
        // The type is guessed from the id text, so the id must carry a type word that
        // InferPackageKind recognises.
        string packageType = InferPackageKind(packageId);
        List<Dictionary<string, object>> packages = GetListToUseForGame(packageType);

        // On VideoPoker a special id such as "removeads" maps to SPECIAL, which that branch serves
        // as the credit list, so the search misses and ends in the warning below; a type whose
        // list is null stops the loop with an exception.
        foreach (Dictionary<string, object> package in packages)
        {
            if (package["id"].ToString() == packageId)
                return new JsonDictionary(package);
        }

        Debug.LogWarning("No package found for id " + packageId);
        return null;
    }

    private static String InferPackageKind(String packageId)
    {
        // The order of tests decides ties: an id holding both "credits" and "keys" is CREDITS.
        // LastIndexOf > -1 acts as a contains test, e.g. "vpoker_blue_credits3" gives CREDITS.
        if (packageId.LastIndexOf(CREDITS) > -1)
        {
            return CREDITS;
        }
        if (packageId.LastIndexOf(KEYS) > -1)
        {
            return KEYS;
        }
        if (packageId.LastIndexOf(POWERUPS) > -1)
        {
            return POWERUPS;
        }
        if (packageId.LastIndexOf(EGGS) > -1)
        {
            return EGGS;
        }
        // Tests the singular "bundle" because bundle ids like "vpoker_bundle6" do not contain the
        // plural BUNDLES string.
        if (packageId.LastIndexOf("bundle") > -1)
        {
            return BUNDLES;
        }
        // Anything unmatched, e.g. "moreballs", is treated as a special package.
        return SPECIAL;
    }
}
