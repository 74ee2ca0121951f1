/*
 * Saves an int array under one PlayerPrefs key as a single delimited string and reads it back by
 * splitting and parsing each piece. A second reader builds a default array when the key is absent.
 */
using UnityEngine;

using System;

/// <summary>
/// PlayerPrefs helper that stores int arrays as '|' separated strings.
/// </summary>
[System.Serializable]
public class PlayerPrefsX : MonoBehaviour
{
    public static bool SetIntArray(string key, int[] intArray)
    {
        // An empty array writes nothing and returns false.
        if (intArray.Length==0) {
            return false;
        }
		
        var b_return = new System.Text.StringBuilder();
        for (var i=0; i<intArray.Length-1;i++) {
            b_return.Append(intArray[i]).Append("|");
        }
        // The last element is added after the loop, so there is no trailing separator: {3, 7, 1}
        // is stored as "3|7|1".
        b_return.Append(intArray[intArray.Length-1]);
 
        try {
            PlayerPrefs.SetString(key, b_return.ToString()); 
        } catch (Exception) {
            return false;
        }
        return true;
    }
 
    public static int[] GetIntArray(string key)
    {
        var b_return = new int[]{};
		
        // A missing key gives an empty array. int.Parse throws if any piece is not an integer.
        if (PlayerPrefs.HasKey(key)) {
            var tempArray = PlayerPrefs.GetString(key).Split('|');
            b_return = new int[tempArray.Length];
            for (var i=0; i<tempArray.Length; i++) {
                b_return[i] = int.Parse(tempArray[i]);
            }
        }
        
        return b_return;
    }
 
    public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
    {
        // Example: defaultValue 0 and defaultSize 3 give {0, 0, 0}.
        if (!PlayerPrefs.HasKey(key)) {
            var tempArray = new int[defaultSize];
            for (var i=0;i<defaultSize;i++) {
                tempArray[i] = defaultValue;
            } 
            return tempArray;
        }
        
        // A stored array comes back at its saved length, whatever defaultSize says.
        return GetIntArray(key);
    }
}
