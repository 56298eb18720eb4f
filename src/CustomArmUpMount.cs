/*
 * An ArmsUpMount that writes a debug log line after each release.
 */
using UnityEngine;

public class CustomArmUpMount : ArmsUpMount
{
    public override void ActionUp(Vector3 mousePosition)
    {
        base.ActionUp(mousePosition);
        Debug.Log("fdddd");
    }
}
