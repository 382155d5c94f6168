/*
 * Adds one to the "hwmny" preference on each Awake and resets "aokind" to 0. ClearForward picks a
 * message and a receiver from the passed transform's name.
 */
using UnityEngine;

public class HaHead : MonoBehaviour
{
    void Awake()
    {
        int hwmny = PlayerPrefs.GetInt("hwmny");
        hwmny++;
        PlayerPrefs.SetInt("hwmny", hwmny);
        PlayerPrefs.SetInt("aokind", 0);
    }

    public void ClearForward(Transform barr)
    {
        if (barr.name.Equals("grd"))
        {
            barr.parent.SendMessage("SendClearCode");
        }
        else if (barr.name.Equals("arm") || barr.name.Equals("col"))
        {
            // For "arm" and "col" the message goes two levels up, to the grandparent, not to the
            // parent.
            barr.parent.parent.SendMessage("BCFroClear");
        }
        else
        {
            barr.parent.SendMessage("BCFroClear");
        }
    }
}
