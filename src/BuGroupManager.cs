/*
 * Runs a store's four tab buttons. Each press swaps the highlight sprite, picks which of two
 * scroll contents the ScrollRect shows, resets the scrollbar and replays "procome" on the
 * grandparent of producs. Tabs 0 to 2 share scrlers[0] and tell producs which product set to show,
 * while tab 3 switches to scrlers[1] instead. OnEnable sets all four buttons to bucolo[0] and then
 * lands on the first page.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuGroupManager : MonoBehaviour
{
    public Transform producs;
    public ScrollRect srect;
    public Scrollbar scbar;
    public Sprite[] bucolo;
    public RectTransform[] scrlers;
    /// <summary>
    /// Index of the highlighted tab; it is compared against each press and used to find the button
    /// child whose sprite goes back to bucolo[0].
    /// </summary>
    private int bid;
    void OnEnable()
    {
        transform.Find("0").GetComponent<Image>().sprite = bucolo[0];
        transform.Find("1").GetComponent<Image>().sprite = bucolo[0];
        transform.Find("2").GetComponent<Image>().sprite = bucolo[0];
        transform.Find("3").GetComponent<Image>().sprite = bucolo[0];
        FirstPage();
    }

    public void StoreBuPressedDown(int id)
    {
        // Pressing the tab that is already active does nothing, so the scroll position is kept and
        // the animation is not replayed.
        if (id == bid)
            return;
        scbar.value = 0f;
        if (id == 3)
        {
            srect.content = scrlers[1];
            scrlers[0].gameObject.SetActive(false);
            scrlers[1].gameObject.SetActive(true);
            transform.Find("" + id).GetComponent<Image>().sprite = bucolo[1];
            transform.Find("" + bid).GetComponent<Image>().sprite = bucolo[0];
            bid = id;
            producs.parent.parent.GetComponent<Animator>().Play("procome");
        }
        else
        {
            srect.content = scrlers[0];
            // A negative id is clamped to 0 before it names a button child, so it behaves like a
            // press on tab 0.
            if (id < 0)
            {
                id = 0;
            }
            if (bid == 3)
            {
                scrlers[1].gameObject.SetActive(false);
                scrlers[0].gameObject.SetActive(true);
            }

            transform.Find("" + id).GetComponent<Image>().sprite = bucolo[1];
            transform.Find("" + bid).GetComponent<Image>().sprite = bucolo[0];
            bid = id;
            producs.SendMessage("SetProducts", id);
            producs.parent.parent.GetComponent<Animator>().Play("procome");
        }
    }

    public void FirstPage()
    {
        srect.content = scrlers[0];
        scbar.value = 0f;
        scrlers[0].gameObject.SetActive(true);
        scrlers[1].gameObject.SetActive(false);
        transform.Find("" + 0).GetComponent<Image>().sprite = bucolo[1];
        bid = 0;
        // -1 rather than 0 goes to producs here, so the opening page is signalled differently from
        // a later press on tab 0.
        producs.SendMessage("SetProducts", -1);
        producs.parent.parent.GetComponent<Animator>().Play("procome");
    }

    public void OpenTokenPage()
    {
        StoreBuPressedDown(2);
    }

    public void OpenNeoPage()
    {
        StoreBuPressedDown(1);
    }

    public void OpenCardPage()
    {
        StoreBuPressedDown(3);
    }
}
