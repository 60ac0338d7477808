/*
 * Quits the application when NGUI sends this object an OnClick message.
 */
using UnityEngine;

public class QuitApplicationOnClick : MonoBehaviour
{
    void OnClick()
    {
        Application.Quit();
    }
}
