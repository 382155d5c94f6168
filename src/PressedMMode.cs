using UnityEngine;

/// <summary>
/// A press plays "entermm"; a release sends PressedMissionMode to home and disables this Animator.
/// </summary>
public class PressedMMode : MonoBehaviour
{
    public Transform home;

    public void PressedDown()
    {
        GetComponent<Animator>().Play("entermm");
    }

    public void PressedUp()
    {
        home.SendMessage("PressedMissionMode");
        GetComponent<Animator>().enabled = false;
    }
}
