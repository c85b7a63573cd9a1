/*
 * Counts the player's eggs whose stored time is earlier than the current UTC time; an empty
 * collection gives zero.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class EggManager : MonoSingleton<EggManager>
{
    public static int GetNumOfCrackedEggs()
    {
        int numOfCrackedEggs = 0;

        Dictionary<int, DateTime>.Enumerator ie = App.Player.Properties.Eggs.GetEnumerator();
        while (ie.MoveNext())
        {
            DateTime currentKey = ie.Current.Value;

            if (DateTime.Compare(DateTime.UtcNow, currentKey) > 0)
            {
                numOfCrackedEggs++;
            }
        }

        return numOfCrackedEggs;
    }
}
