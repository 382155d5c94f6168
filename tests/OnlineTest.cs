/*
 * Runs a local HTTP server on a free loopback port and points the WWW_BASE environment variable at
 * it, so the game is online during each test. The constructor sets this up before every test.
 * Dispose clears the variable and closes the listener, so later tests run offline. The test checks
 * the once-a-day fideo video and that each shop press reaches billing.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

namespace Tests
{
	/// <summary>With WWW_BASE set, the code's online probe reaches a local server that answers 200.</summary>
	public class OnlineTest : GameTest, IDisposable
	{
		readonly HttpListener server = new HttpListener();

		public OnlineTest()
		{
			// Port 0 makes the OS pick a free port. The probe listener is stopped at once so that
			// HttpListener can bind the same port.
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			string url = "http://localhost:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
			free.Stop();
			server.Prefixes.Add(url);
			server.Start();
			Task.Run(Answer);
			Environment.SetEnvironmentVariable("WWW_BASE", url);
		}

		async Task Answer()
		{
			while (server.IsListening)
			{
				// Closing the response without setting a status sends HttpListener's default 200.
				// Closing the listener makes GetContextAsync throw, which ends the loop.
				try { (await server.GetContextAsync()).Response.Close(); }
				catch (Exception) { return; }
			}
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("WWW_BASE", null);
			server.Close();
		}

		static bool Fideo() { return At("home/downbar/fideo").gameObject.activeInHierarchy; }

		void Load()
		{
			host.LoadMain();
			host.Execute("tick 0.1");
		}

		[Fact]
		public void OnlineTheVideoShowsOnceADayAndEveryPurchaseReachesBilling()
		{
			PlayerPrefs.SetInt("tutype", 3);
			Load();
			Assert.True(Fideo());
			int ads = Advertisement.shown;
			host.Execute("send home/downbar FideoPressed");
			// One press shows one ad and is expected to leave 2 gems. After a reload the same day,
			// the button is hidden.
			Assert.Equal(ads + 1, Advertisement.shown);
			Assert.Equal(2, PlayerPrefs.GetInt("gemcnt"));
			Load();
			Assert.False(Fideo());

			host.Execute("send home/buttons/shop PressedUp");
			for (int i = 0; i < 2; i++)
			{
				host.Execute("send home/shop/product/scroller/prices/2 PressedCost");
				host.Execute("tick 0.5");
			}
			Assert.Equal(new[] { iPaymnetManager.iTitan3, iPaymnetManager.iTitan3 }, AndroidInAppPurchaseManager.Client.Requested);
			Assert.Equal(2, PlayerPrefs.GetInt("gemcnt"));
			Assert.Empty(Engine.Errors);
		}
	}
}
