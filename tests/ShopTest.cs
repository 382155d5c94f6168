/*
 * Exercises the home shop through the test host, checking PlayerPrefs, UI texts and home animator
 * states. It covers the routes that open the shop and where closing returns, the tabs, in-app
 * purchases, single cards for gems, and card packs. Purchases go through
 * AndroidInAppPurchaseManager.Client. A request is expected to give nothing unless PayNextPurchase
 * was called before the press.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class ShopTest : GameTest
	{
		const string Scroller = "home/shop/product/scroller";

		/// <summary>
		/// The prices children are named by product id, so their names list the page's products in
		/// order, such as 0, 1, 2 on the first tab.
		/// </summary>
		string[] Prices() { return At(Scroller + "/prices").Cast<Transform>().Select(t => t.name).ToArray(); }
		/// <summary>
		/// A removed window counts as not shown.
		/// </summary>
		static bool Shown(string path) { return At(path) != null && At(path).gameObject.activeInHierarchy; }
		static string HomeState() { return At<Animator>("home").state; }

		/// <summary>All power cards in the character records.</summary>
		static int Cards()
		{
			// Reads character0 to character6, skips empty records and sums fields 3 to 6 of each.
			// For "NINJA;500;40;0;0;0;0;1;", Skip(3).Take(4) gives 0, 0, 0, 0, so it adds 0.
			return Enumerable.Range(0, 7).Select(i => PlayerPrefs.GetString("character" + i)).Where(r => r != "")
				.Sum(r => r.Split(';').Skip(3).Take(4).Sum(int.Parse));
		}

		void Open(string route)
		{
			host.LoadMain();
			host.Execute("tick 0.1");
			host.Execute(route);
		}

		/// <summary>
		/// Each row gives the opening route, the first product id expected (null means the card
		/// scroller shows instead), the closing command, and the home state after closing.
		/// </summary>
		[Theory]
		[InlineData("send home/buttons/shop PressedUp", "0", "key Escape", "rehome")]
		[InlineData("send home PressedAddToken", "6", "send home/shop PressedClose", "spin")]
		[InlineData("send home PressedAddNeo", "3", "send home/shop PressedClose", "recsel")]
		[InlineData("send home PressedAddCard", null, "key Escape", "recsel")]
		public void TheShopOpensOnTheRoutesPageAndReturnsToTheScreenThatOpenedIt(string route, string first, string close, string back)
		{
			Open(route);

			Assert.True(Shown("home/shop"));
			if (first == null) Assert.True(Shown(Scroller + "/cagroup"));
			else Assert.Equal(first, Prices()[0]);
			host.Execute(close);
			Assert.False(Shown("home/shop"));
			Assert.Equal(back, HomeState());
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void TabsShowTheirProductsOrTheCardScroller()
		{
			Open("send home/buttons/shop PressedUp");
			Assert.Equal(new[] { "0", "1", "2" }, Prices());

			// bugroup/1 lists products 3 to 5, and bugroup/3 swaps prices for the card scroller.
			// The chosen tab's image becomes tabon while the others keep tab.
			host.Execute("send home/shop/bugroup/1 BPressed");
			Assert.Equal(new[] { "3", "4", "5" }, Prices());
			Assert.Equal("250,000 NEOGEN", At<Text>(Scroller + "/prices/3/count").text);
			host.Execute("send home/shop/bugroup/3 BPressed");
			Assert.True(Shown(Scroller + "/cagroup"));
			Assert.False(Shown(Scroller + "/prices"));
			host.Execute("send home/shop/bugroup/2 BPressed");
			Assert.Equal(new[] { "6", "7", "8" }, Prices());
			Assert.Equal("tabon", At<Image>("home/shop/bugroup/2").sprite.name);
			Assert.Equal("tab", At<Image>("home/shop/bugroup/1").sprite.name);
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void ABuyerWhoDoesNotPayGetsNothing()
		{
			Open("send home/buttons/shop PressedUp");
			// An unpaid press is recorded as one iTitan3 request, but gems and the titan text stay
			// at 0.
			host.Execute("send " + Scroller + "/prices/2 PressedCost");
			host.Execute("tick 0.5");

			Assert.Equal(new[] { iPaymnetManager.iTitan3 }, AndroidInAppPurchaseManager.Client.Requested);
			Assert.Equal(0, PlayerPrefs.GetInt("gemcnt"));
			Assert.Equal("0", At<Text>("home/bupper/objects/titan/text").text);
			Assert.Empty(Engine.Errors);
		}

		/// <summary>
		/// Each row gives the tab, product id, the PlayerPrefs key it fills, the amount expected,
		/// and the upper bar entry showing it (none for spin tokens).
		/// </summary>
		[Theory]
		[InlineData(0, "1", "gemcnt", 100, "titan")]
		[InlineData(1, "4", "isocnt", 500000, "neogen")]
		[InlineData(2, "8", "spintoken", 75, null)]
		public void APaidPurchaseAddsItsProductAndTheUpperBarShowsIt(int tab, string pid, string key, int count, string bar)
		{
			Open("send home/buttons/shop PressedUp");
			host.Execute("send home/shop/bugroup/" + tab + " BPressed");
			// Payment is armed before the press, so it answers the purchase this press requests.
			AndroidInAppPurchaseManager.Client.PayNextPurchase();
			host.Execute("send " + Scroller + "/prices/" + pid + " PressedCost");

			Assert.Equal(count, PlayerPrefs.GetInt(key));
			if (bar != null) Assert.Equal(count + "", At<Text>("home/bupper/objects/" + bar + "/text").text);
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void ACardFor40GemsIsAddedToItsCharacterAndShownInTheWindow()
		{
			Open("send home PressedAddCard");
			// Gems are set after the shop opens. 50 less the card's 40 leaves 10.
			PlayerPrefs.SetInt("gemcnt", 50);
			host.Execute("send " + Scroller + "/cagroup/cs2 ProductPreDown");

			Assert.Equal(10, PlayerPrefs.GetInt("gemcnt"));
			Assert.Equal("10", At<Text>("home/bupper/objects/titan/text").text);
			Assert.Equal(1, Cards());
			Assert.StartsWith("SHADOW NINJA;125000;1;", PlayerPrefs.GetString("character2"));
			Assert.Equal("SHADOW NINJA", At<Text>(Scroller + "/once/name").text);
			Assert.False(Shown(Scroller + "/cagroup"));
			// After 1.1 s home is in shopwind. WarningClose removes the once window and returns to
			// cagroup and shop.
			host.Execute("tick 1.1");
			Assert.Equal("shopwind", HomeState());

			host.Execute("send " + Scroller + "/once WarningClose");
			Assert.Null(At(Scroller + "/once"));
			Assert.True(Shown(Scroller + "/cagroup"));
			Assert.Equal("shop", HomeState());
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void WithoutGemsTheWarningsBuyButtonOpensTheGemPageAndBackStillLeaves()
		{
			Open("send home PressedAddCard");
			// With no gems, prdct1 opens the warning and hides the close button. PressedBuy shows
			// gem products 0 to 2, and Escape still leaves the shop with no card given.
			host.Execute("send " + Scroller + "/cagroup/prdct1 ProductPreDown");

			Assert.True(Shown("home/shop/warning"));
			Assert.False(Shown("home/shop/caption/close"));
			Assert.Null(At(Scroller + "/once"));
			host.Execute("send home/shop/warning PressedBuy");
			Assert.False(Shown("home/shop/warning"));
			Assert.Equal(new[] { "0", "1", "2" }, Prices());
			Assert.True(Shown(Scroller + "/prices"));
			host.Execute("key Escape");
			Assert.False(Shown("home/shop"));
			Assert.Equal(0, Cards());
			Assert.Empty(Engine.Errors);
		}

		/// <summary>
		/// Each row gives the pack button, the window it creates, the object that takes clicks and
		/// closing, the card count, and how it closes.
		/// </summary>
		[Theory]
		[InlineData("scp", "spack", "spack", 5, "WarningClose")]
		[InlineData("acp", "apack", "apack/pack", 10, "WarningClose")]
		[InlineData("gcp", "gpack", "gpack/pack", 20, "Escape")]
		public void APaidPackDealsItsCardsIntoTheRecordsAndCloses(string button, string window, string dealer, int cards, string close)
		{
			Open("send home PressedAddCard");
			// The first, unpaid press requests exactly one purchase and deals nothing.
			host.Execute("send " + Scroller + "/cagroup/" + button + " ProductPreDown");
			host.Execute("tick 0.2");
			Assert.Single(AndroidInAppPurchaseManager.Client.Requested);
			Assert.Null(At(Scroller + "/" + window));
			Assert.Equal(0, Cards());

			AndroidInAppPurchaseManager.Client.PayNextPurchase();
			host.Execute("send " + Scroller + "/cagroup/" + button + " ProductPreDown");
			host.Execute("tick 0.1");
			// Cards is expected to be the row's count plus one, for example 6 for scp.
			Assert.Equal(cards + 1, Cards());
			Assert.False(Shown(Scroller + "/cagroup"));
			host.Execute("send " + Scroller + "/" + dealer + " Aclickable");
			Assert.True(Shown(Scroller + "/" + window + "/bupper"));

			// The gpack row closes by Escape, the others by WarningClose sent to the dealer.
			host.Execute(close == "Escape" ? "key Escape" : "send " + Scroller + "/" + dealer + " " + close);
			Assert.Null(At(Scroller + "/" + window));
			Assert.True(Shown(Scroller + "/cagroup"));
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void APackIsDealtOnceThoughTheShopIsLeftAndOpenedAgainWhileItShows()
		{
			Open("send home PressedAddCard");
			AndroidInAppPurchaseManager.Client.PayNextPurchase();
			host.Execute("send " + Scroller + "/cagroup/scp ProductPreDown");
			host.Execute("tick 0.1");
			Assert.Equal(6, Cards());

			// Closing and reopening the card page while spack shows keeps the window and leaves
			// Cards at 6.
			host.Execute("send home/shop PressedClose");
			host.Execute("send home PressedAddCard");
			Assert.True(Shown(Scroller + "/spack"));
			Assert.Equal(6, Cards());
			Assert.Empty(Engine.Errors);
		}
	}
}
