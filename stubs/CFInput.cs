// Stand-in for the on-screen control input. There is no touch screen here, so it answers from the
// keyboard.
using UnityEngine;

/// <summary>
/// Input from the on-screen controls.
/// </summary>
public static class CFInput
{
    /// <summary>
    /// True during the frame after the key, or its on-screen button, was pressed.
    /// </summary>
    public static bool GetKeyDown(KeyCode key)
    {
        return Input.GetKeyDown(key);
    }
}
