using UnityEngine;

public static class JewelLogger
{
    /// <summary>
    /// Logs the formatted message under the name of the calling class T. A message without
    /// arguments is logged as it is, so braces in it need no escaping.
    /// </summary>
    public static void LOG<T>(string format, params object[] args)
    {
        string message = args.Length == 0 ? format : string.Format(format, args);
        Debug.Log("[" + typeof(T).Name + "] " + message);
    }
}
