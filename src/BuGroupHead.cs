/*
 * Turns this button's GameObject name, "0" to "3", into a group index and sends it to the parent's
 * StoreBuPressedDown; any other name sends 0.
 */
using UnityEngine;

public class BuGroupHead : MonoBehaviour
{
    public void BPressed()
    {
        int gr = 0;
        if (name.Equals("0"))
        {
            gr = 0;
        }
        else if (name.Equals("1"))
        {
            gr = 1;
        }
        else if (name.Equals("2"))
        {
            gr = 2;
        }
        else if (name.Equals("3"))
        {
            gr = 3;
        }
        transform.parent.SendMessage("StoreBuPressedDown", gr);
    }
}
