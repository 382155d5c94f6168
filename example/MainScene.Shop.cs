/*
 * Builds the shop's object tree under the home canvas by path through SceneKit, adds the
 * components the shop scripts need, and wires their public fields to objects made here or earlier,
 * such as the home canvas's bupper. BuildShop lays out the tabs, price buttons, product buttons
 * and windows. PackWindow and PackCards create the card slots of the pack windows. Visibility is
 * driven only by OnState clips on the home canvas's Animator, so this must run after BuildHome and
 * after ClearClips.
 */
using UnityEngine;
using UnityEngine.UI;
using static Example.SceneKit;

namespace Example
{
	public static partial class MainScene
	{
		/// <summary>
		/// The shop, a child of the home canvas: tabs, the product page, the card scroller with its card window and
		/// pack windows, the warning. It uses the home canvas's upper bar. Hidden until the home canvas plays "shop".
		/// </summary>
		static partial void BuildShop(Transform home)
		{
			Transform shop = Ui(home, "shop");
			Add<Animator>(shop);
			GameShop gs = Add<GameShop>(shop);
			gs.goo = (RectTransform)Ui(shop, "goo");
			gs.bgroup = Ui(shop, "bugroup");
			foreach (string path in new[] { "caption/cap", "warning/bg/text", "warning/bg/shop/text", "product/scroller/oncef/txt" })
				Ui<Text>(shop, path);
			Ui(shop, "caption/close");
			// Find works only because the loop above already created "warning/bg/…"; without those
			// paths it would return null and Inactive would throw.
			Transform warning = Inactive(shop.Find("warning"));
			Add<ShopWarnings>(warning);
			OnState(Add<Animator>(warning), "cclose", () => warning.SendMessage("PressedClose"));

			Transform product = Ui(shop, "product");
			Add<Animator>(product);
			Transform scroller = Ui(product, "scroller");
			StoreScroller ss = Add<StoreScroller>(scroller);
			ss.bupper = (RectTransform)home.Find("bupper");
			Transform prices = Ui(scroller, "prices");
			Add<BCShopProducts>(prices);
			for (int i = 0; i < 3; i++)
			{
				// The three buttons start as "0", "1", "2" with a "count" text each, which is the
				// shape BCShopProducts.SetProducts walks; it renames them to tab*3+i, so tab 1
				// gives "3", "4", "5".
				Ui<ShopCost>(prices, i + "").shop = (RectTransform)shop;
				Ui<Text>(prices, i + "/count");
			}
			Transform cagroup = Ui(scroller, "cagroup");
			for (int i = 0; i < 7; i++) Ui<StoreProductPressed>(cagroup, "cs" + i).head = scroller;
			for (int i = 1; i <= 3; i++)
			{
				StoreProductPressed top = Ui<StoreProductPressed>(cagroup, "prdct" + i);
				top.head = scroller;
				// Only the three "prdct" buttons get a tag; the card and pack buttons share the
				// scroller head and carry no tag.
				top.tag = "prdct" + i;
			}
			foreach (string pack in new[] { "scp", "acp", "gcp" }) Ui<StoreProductPressed>(cagroup, pack).head = scroller;

			BuGroupManager tabs = Add<BuGroupManager>(gs.bgroup);
			tabs.producs = prices;
			tabs.srect = Add<ScrollRect>(scroller);
			tabs.scbar = Ui<Scrollbar>(product, "scrollbar");
			tabs.bucolo = new[] { new Sprite { name = "tab" }, new Sprite { name = "tabon" } };
			tabs.scrlers = new[] { (RectTransform)prices, (RectTransform)cagroup };
			for (int i = 0; i < 4; i++)
			{
				Ui<Image>(gs.bgroup, i + "");
				Ui<BuGroupHead>(gs.bgroup, i + "");
			}

			// "oncef" already exists from the "product/scroller/oncef/txt" text made near the top.
			Transform oncef = Inactive(scroller.Find("oncef"));
			Add<Animator>(oncef);
			Add<BCShopCardWindow>(oncef);
			Ui<Image>(oncef, "card");
			Ui<Text>(oncef, "card/img/mxt");
			Ui<Text>(oncef, "name");

			Transform packef = Inactive(Ui(scroller, "packef"));
			Add<PackOfStarter>(packef).swipp = Add<AudioSource>(packef);
			// A single group puts slots "0" to "4" straight under packef, with no "e0" level.
			PackCards(packef, new[] { 5 });
			Inactive(Ui(packef, "bupper"));
			// PackWindow returns the inner "pack" rather than the window, so PackOfAction and its
			// AudioSource sit on "acpack/pack". The sizes give slots e0/0–2, e1/3–5, e2/6–8 and
			// e3/9.
			Transform action = PackWindow(scroller, "acpack", new[] { 3, 3, 3, 1 });
			Add<PackOfAction>(action).swipp = Add<AudioSource>(action);
			Transform golden = PackWindow(scroller, "gcpack", new[] { 3, 3, 3, 3, 3, 3, 2 });
			Add<PackOfGolden>(golden).swipp = Add<AudioSource>(golden);

			// The shop is shown only by the home Animator's "shop" state, which also sends
			// WhichType to home; "rehome", "spin" and "recsel" hide it again.
			Inactive(shop);
			Animator screens = home.GetComponent<Animator>();
			OnState(screens, "shop", () => { shop.gameObject.SetActive(true); home.SendMessage("WhichType"); });
			foreach (string state in new[] { "rehome", "spin", "recsel" })
				OnState(screens, state, () => shop.gameObject.SetActive(false));
			Ui<Animator>(home, "buttons/shop").enabled = false;
			Ui<ShopPressed>(home, "buttons/shop");
		}

		/// <summary>A pack window template: its dealer "pack" (with the card groups "elemnts/e0".. of these sizes) and "bupper".</summary>
		static Transform PackWindow(Transform scroller, string name, int[] groups)
		{
			Transform window = Inactive(Ui(scroller, name));
			Inactive(Ui(window, "bupper"));
			Transform pack = Ui(window, "pack");
			Add<Animator>(pack);
			PackCards(Ui(pack, "elemnts"), groups);
			return pack;
		}

		/// <summary>Card slots "0", "1", .. with an image and its "img/mxt" text, in groups "e0", "e1", .. (one group: no group object).</summary>
		static void PackCards(Transform parent, int[] groups)
		{
			// The slot counter is not reset per group, so slot names run on across groups and each
			// stays unique under the parent.
			int card = 0;
			for (int g = 0; g < groups.Length; g++)
				for (int i = 0; i < groups[g]; i++, card++)
				{
					// For groups {3,3}, the fourth slot is "e1/3"; with one group it is just "3".
					string path = (groups.Length > 1 ? "e" + g + "/" : "") + card;
					Ui<Image>(parent, path);
					Ui<Text>(parent, path + "/img/mxt");
				}
		}
	}
}
