using UnityEngine;
using UnityEngine.UI;
using static Example.SceneKit;

namespace Example
{
	public static partial class MainScene
	{
		/// <summary>The shop, a child of the home canvas.</summary>
		static partial void BuildShop(Transform home)
		{
			Transform shop = Ui(home, "shop");
			GameShop gs = Add<GameShop>(shop);
			gs.goo = (RectTransform)Ui(shop, "goo");
			gs.bgroup = Ui(shop, "bugroup");
			foreach (string path in new[] { "caption/cap", "warning/bg/text", "warning/bg/shop/text", "product/scroller/oncef/txt" })
				Ui<Text>(shop, path);
			Inactive(shop.Find("warning"));
			Ui(shop, "close");
		}
	}
}
