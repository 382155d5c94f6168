/*
 * Sends this object's name, parsed as an integer, to shop's WantedProduct.
 */
using UnityEngine;

public class ShopCost : MonoBehaviour {
	public RectTransform shop;
	
	public void PressedCost(){
		
		print ("PressedCost = "+transform.name);
		int id = int.Parse(transform.name);
		shop.SendMessage("WantedProduct",id);
	}

}
