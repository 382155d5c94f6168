/*
 * Turns a press on a store item into an action chosen by its tag or its name. Tags prdct1 to
 * prdct3 and names cs0 to cs6 send a product number from 1 to 7 to head's PressedProduct. The
 * three pack names request an in-app purchase and log an analytics screen. The checks run in
 * order, so a matching tag wins over a matching name.
 */
using UnityEngine;

public class StoreProductPressed : MonoBehaviour
{
    public Transform head;
    public void ProductPreDown()
    {
        if (transform.tag.Equals("prdct1"))
        {
            head.SendMessage("PressedProduct", 1);
        }
        else if (transform.tag.Equals("prdct2"))
        {
            head.SendMessage("PressedProduct", 2);
        }
        else if (transform.tag.Equals("prdct3"))
        {
            head.SendMessage("PressedProduct", 3);
        }
        else if (transform.name.Equals("cs0"))
        {
            head.SendMessage("PressedProduct", 1);
        }
        else if (transform.name.Equals("cs1"))
        {
            head.SendMessage("PressedProduct", 2);
        }
        else if (transform.name.Equals("cs2"))
        {
            head.SendMessage("PressedProduct", 3);
        }
        else if (transform.name.Equals("cs3"))
        {
            head.SendMessage("PressedProduct", 4);
        }
        else if (transform.name.Equals("cs4"))
        {
            head.SendMessage("PressedProduct", 5);
        }
        else if (transform.name.Equals("cs5"))
        {
            head.SendMessage("PressedProduct", 6);
        }
        else if (transform.name.Equals("cs6"))
        {
            head.SendMessage("PressedProduct", 7);
        }
        else if (transform.name.Equals("scp"))
        {
            // The purchase is requested only if the payment manager reports it is initialised; the
            // screen below is logged either way.
            if (iPaymnetManager.isInited)
            {
                iPaymnetManager.purchase("com.telvitix.pack1");
            }
            // Logging is skipped when there is no analytics instance, whether or not the purchase
            // was requested.
            if (GoogleAnalytics.instance != null)
            {
                GoogleAnalytics.instance.LogScreen("StarterPack");
            }
        }
        else if (transform.name.Equals("acp"))
        {
            if (iPaymnetManager.isInited)
            {
                iPaymnetManager.purchase("com.telvitix.pack2");
            }
            if (GoogleAnalytics.instance != null)
            {
                GoogleAnalytics.instance.LogScreen("ActionPack");
            }
        }
        else if (transform.name.Equals("gcp"))
        {
            if (iPaymnetManager.isInited)
            {
                iPaymnetManager.purchase("com.telvitix.pack3");
            }
            if (GoogleAnalytics.instance != null)
            {
                GoogleAnalytics.instance.LogScreen("GoldenPack");
            }
        }
    }
}
