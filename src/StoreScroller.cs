using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Opens and closes the store's purchase overlays. A single product costs 40 gems. Each opener
/// hides "cagroup", clones a template child into an overlay with a fixed name, and after one second
/// plays the root's "shopwind" with scrolling turned off. Each Closed handler destroys its overlay
/// by that name, shows "cagroup" again and restores "shop" and scrolling at once. Each overlay has
/// to be closed by its own handler, because each handler looks up only its own fixed name.
/// </summary>
public class StoreScroller : MonoBehaviour
{
    public RectTransform bupper;
    /// <summary>
    /// Returns 1 after taking 40 from "gemcnt" and sending GemGoing to bupper. With 39 or fewer,
    /// nothing is spent, the grandparent gets NoEnoughGem and 0 is returned.
    /// </summary>
    int CheckGem()
    {
        int gemc = PlayerPrefs.GetInt("gemcnt");
        if (gemc >= 40)
        {
            gemc -= 40;
            PlayerPrefs.SetInt("gemcnt", gemc);
            bupper.SendMessage("GemGoing");
            return 1;
        }
        transform.parent.parent.SendMessage("NoEnoughGem");
        return 0;
    }


    /// <summary>
    /// Type 1 is the open path and waits one second first; any other value has no yield, so it
    /// restores the shop in the same call that starts it.
    /// </summary>
    IEnumerator WaitBupper(int type)
    {
        if (type == 1)
        {
            yield return new WaitForSeconds(1f);
            bupper.transform.root.GetComponent<Animator>().Play("shopwind");
            GetComponent<ScrollRect>().enabled = false;
        }
        else
        {
            bupper.transform.root.GetComponent<Animator>().Play("shop");
            GetComponent<ScrollRect>().enabled = true;
        }
    }

    /// <summary>
    /// The press stops here unless CheckGem charged the gems; otherwise id goes unchanged to the
    /// clone's PharId.
    /// </summary>
    public void PressedProduct(int id)
    {
        int gngtock = CheckGem();
        if (gngtock != 1)
        {
            return;
        }

        transform.Find("cagroup").gameObject.SetActive(false);
        RectTransform oneff = (RectTransform)transform.Find("oncef");
        // The clone is renamed "once" so that ClosedWindow can find it and destroy it later.
        RectTransform cacros = (RectTransform)Instantiate(oneff);
        cacros.name = "once";
        // Assigning parent this way keeps the world position, so anchoredPosition and localScale
        // are reset right after.
        cacros.parent = oneff.parent;
        cacros.anchoredPosition = new Vector2(0, 0);
        cacros.localScale = new Vector3(1, 1, 1);
        cacros.gameObject.SetActive(true);
        cacros.GetComponent<Animator>().Play("cago");
        cacros.SendMessage("PharId", id);
        StartCoroutine(WaitBupper(1));

    }

    //Starter pack
    public void StarterPack()
    {
        transform.Find("cagroup").gameObject.SetActive(false);
        RectTransform packff = (RectTransform)transform.Find("packef");
        RectTransform packof = (RectTransform)Instantiate(packff);
        packof.name = "spack";
        packof.parent = packff.parent;
        packof.anchoredPosition = new Vector2(0, 0);
        packof.localScale = new Vector3(1, 1, 1);
        packof.gameObject.SetActive(true);
        StartCoroutine(WaitBupper(1));
    }

    //Action pack
    public void ActionPack()
    {
        transform.Find("cagroup").gameObject.SetActive(false);
        RectTransform packff = (RectTransform)transform.Find("acpack");
        RectTransform packof = (RectTransform)Instantiate(packff);
        packof.name = "apack";
        packof.parent = packff.parent;
        packof.anchoredPosition = new Vector2(0, 0);
        packof.localScale = new Vector3(1, 1, 1);
        packof.gameObject.SetActive(true);
        StartCoroutine(WaitBupper(1));
    }

    //Golden pack
    public void GoldenPack()
    {
        transform.Find("cagroup").gameObject.SetActive(false);
        RectTransform packff = (RectTransform)transform.Find("gcpack");
        RectTransform packof = (RectTransform)Instantiate(packff);
        packof.name = "gpack";
        packof.parent = packff.parent;
        packof.anchoredPosition = new Vector2(0, 0);
        packof.localScale = new Vector3(1, 1, 1);
        packof.gameObject.SetActive(true);
        StartCoroutine(WaitBupper(1));
    }

    public void ClosedWindow()
    {
        Destroy(transform.Find("once").gameObject);
        transform.Find("cagroup").gameObject.SetActive(true);
        StartCoroutine(WaitBupper(2));
    }

    public void ClosedSackWindow()
    {
        Destroy(transform.Find("spack").gameObject);
        transform.Find("cagroup").gameObject.SetActive(true);
        StartCoroutine(WaitBupper(2));
    }

    public void ClosedAackWindow()
    {
        Destroy(transform.Find("apack").gameObject);
        transform.Find("cagroup").gameObject.SetActive(true);
        StartCoroutine(WaitBupper(2));
    }

    public void ClosedGackWindow()
    {
        Destroy(transform.Find("gpack").gameObject);
        transform.Find("cagroup").gameObject.SetActive(true);
        StartCoroutine(WaitBupper(2));
    }
}
