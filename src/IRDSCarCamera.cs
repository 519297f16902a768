using UnityEngine;

public class IRDSCarCamera : MonoBehaviour
{
    /// <summary>
    /// Whether the camera starts a race with the initial preview.
    /// </summary>
    public static bool initialView = false;

    public static void SetInitialView(bool view)
    {
        initialView = view;
    }
}
