/*
 * Holds a static SharingEnabled flag, initially false, and a Share method whose body is empty.
 */
using System;

public class SharingManager
{
    public static bool SharingEnabled = false;

    public static void Share(string imgName, string message, Action onComplete)
    {
    }
}
