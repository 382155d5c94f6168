using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Product page of the shop: its three price buttons show the products of a tab (0 gems, 1 coins, 2
/// spin tokens; -1 opens on gems) and are named by the product ids that ShopCost sends, the places
/// of the SKUs in iPaymnetManager's order.
/// </summary>
public class BCShopProducts : MonoBehaviour {

	private string[] products = {
		"25 TITAN BOR", "100 TITAN BOR", "250 TITAN BOR",
		"250,000 NEOGEN", "500,000 NEOGEN", "1,000,000 NEOGEN",
		"10 TOKEN", "25 TOKEN", "75 TOKEN" };

	public void SetProducts(int tab){
		if(tab<0)
			tab=0;
		int pid=tab*3;
		foreach(Transform child in transform){
			child.name=string.Empty+pid;
			child.Find("count").GetComponent<Text>().text=products[pid];
			pid+=1;
		}
	}
}
