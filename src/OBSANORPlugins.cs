using UnityEngine;
public class OBSANORPlugins
{
    public static string RootFolder = "_OBSANOR_Plugins/";
    /// <summary>
    /// Static fields initialize in declaration order, so RootFolder must stay above; this yields
    /// "_OBSANOR_Plugins/IgaworksUnityIOS/".
    /// </summary>
    public static string IgaworksIOSFolder = RootFolder + "IgaworksUnityIOS" + "/";
}
