/*
 * Passes a message unchanged to Debug.Log.
 */
using UnityEngine;

public static class PersonalLogs
{
    public static void MelnelioLog(string message)
    {
        Debug.Log(message);
    }
}
