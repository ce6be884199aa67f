/*
 * On Awake, calls a static Java method through Unity's Android bridge and sets a static flag on
 * success; any exception is swallowed, leaving the flag unchanged.
 */
using UnityEngine;
using System;

public class ImmersiveModeUnityPlugin : MonoBehaviour
{
    public static bool ImmersiveModeEnabled = false;

    private static string classname = "com.platoevolved.immersivemode.UnityAndroidInterface";

    void Awake()
    {
        HideSystemUI();
    }

    public static void HideSystemUI()
    {
        try
        {
            using (AndroidJavaClass jc = new AndroidJavaClass(classname))
            {
                jc.CallStatic("HideSystemUI");
            }

            // Reached only if the Java call returned without throwing.
            ImmersiveModeEnabled = true;
        }
        catch (Exception)
        {
        }
    }
}
