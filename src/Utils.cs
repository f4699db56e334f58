/*
 * Logs a signal's name, adding the sender's name when there is one.
 */
using UnityEngine;

public static class Utils
{
    public static void LogSignal(string signal, MonoBehaviour sender)
    {
        Debug.Log("Signal " + signal + (sender ? " from " + sender.name : ""));
    }
}
