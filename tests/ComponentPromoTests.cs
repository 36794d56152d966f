/*
 * Runs the promo components against a local HTTP server and checks what they log, fetch and show.
 * PromoServer serves a game count, per-game link and image files and one more image, and holds the
 * connectivity check at "/" until the test sets Online. Promo builds the target, popup and image a
 * component writes into. WithHost sets the host variable for one test and restores it afterwards.
 * The second test points at a port with no server, so its requests fail.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The promo download, against a local server that stands in for the promo host
/// (WWW sends every address to UNITY_WWW_HOST).</summary>
public class ComponentPromoTests : ComponentTest
{
	// Only the PNG header is read for the size: 64 x 32.
	static readonly byte[] Png = { 0x89, 0x50, 0x4E, 0x47, 13, 10, 26, 10, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52, 0, 0, 0, 64, 0, 0, 0, 32 };

	/// <summary>
	/// Port 0 lets the system pick a free loopback port. Stopping the listener frees that port for
	/// the server, or leaves it unused for the no-server test.
	/// </summary>
	static int FreePort()
	{
		var l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	/// <summary>3 games with link and image; "/" (the connectivity check) answers once Online is set.</summary>
	sealed class PromoServer : IDisposable
	{
		readonly HttpListener listener = new HttpListener();
		/// <summary>
		/// RunContinuationsAsynchronously keeps SetResult on the test thread from running the held
		/// "/" answer inline.
		/// </summary>
		public readonly TaskCompletionSource<bool> Online = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
		public readonly ConcurrentQueue<string> Paths = new ConcurrentQueue<string>();
		public readonly string Address = "http://127.0.0.1:" + FreePort();

		public PromoServer()
		{
			listener.Prefixes.Add(Address + "/");
			listener.Start();
			// Each request is answered on its own task, so a held "/" request doesn't block the
			// others. The loop ends when Dispose closes the listener and GetContextAsync throws.
			Task.Run(async () =>
			{
				while (true)
				{
					HttpListenerContext c;
					try { c = await listener.GetContextAsync(); } catch (Exception) { return; }
					_ = Task.Run(() => Answer(c));
				}
			});
		}

		async Task Answer(HttpListenerContext c)
		{
			// Runs of slashes are collapsed so that a path built with a doubled slash still
			// matches.
			string path = Regex.Replace(c.Request.RawUrl, "/+", "/");
			Paths.Enqueue(path);
			Match game = Regex.Match(path, @"^/gamelinks/game([1-3])/game(url\.txt|image\.jpg)$");
			byte[] body = null;
			// "/" answers ok only if Online is set within 10 s; that case and any path not listed
			// here get 404 with no body.
			if (path == "/" && await Task.WhenAny(Online.Task, Task.Delay(10000)) == Online.Task) body = Encoding.UTF8.GetBytes("ok");
			else if (path == "/gamelinks/gamecount.txt") body = Encoding.UTF8.GetBytes("3");
			else if (game.Success) body = game.Groups[2].Value == "url.txt" ? Encoding.UTF8.GetBytes("https://store.example/game" + game.Groups[1].Value) : Png;
			else if (path == "/gamelinks/zombies.jpg") body = Png;
			c.Response.StatusCode = body == null ? 404 : 200;
			if (body != null) c.Response.OutputStream.Write(body, 0, body.Length);
			c.Response.Close();
		}

		public void Dispose() { listener.Close(); }
	}

	static void WithHost(string address, Action test)
	{
		string before = Environment.GetEnvironmentVariable("UNITY_WWW_HOST");
		// The previous value is restored even when the test fails, so later tests see their own
		// host.
		Environment.SetEnvironmentVariable("UNITY_WWW_HOST", address);
		try { test(); }
		finally { Environment.SetEnvironmentVariable("UNITY_WWW_HOST", before); }
	}

	/// <summary>
	/// Builds a Target holding Promo_PopUp with an inactive Popup child, plus the Image the promo
	/// fills. T's public img and target fields are set by reflection, so T needs both. It returns
	/// the popup so the test can watch it open.
	/// </summary>
	static GameObject Promo<T>(out Image img) where T : MonoBehaviour
	{
		var target = new GameObject("Target");
		var popup = new GameObject("Popup");
		popup.transform.SetParent(target.transform);
		popup.SetActive(false);
		target.AddComponent<Promo_PopUp>().popup = popup;
		img = Make<Image>("PromoImage");
		T promo = Make<T>("Promo");
		typeof(T).GetField("img").SetValue(promo, img);
		typeof(T).GetField("target").SetValue(promo, target);
		return popup;
	}

	[Fact]
	public void Promo_reads_the_count_picks_a_game_fetches_link_and_image_shows_it_and_opens_the_popup()
	{
		using var server = new PromoServer();
		WithHost(server.Address, () =>
		{
			Image img = null, zombies = null;
			GameObject popup = null, zombiesPopup = null;
			Host.Build(() =>
			{
				popup = Promo<WebTextFileChecker>(out img);
				zombiesPopup = Promo<ExampleClass>(out zombies);
			});
			// Frames of no game time until the count came: Check (1 s in) and CallFinal then use the game picked.
			Until(() => LoggedStart("weldenia Selected Games"), frame: 0f, sleepMs: 5);
			Assert.Contains("weldenia Total Available Games 3", Host.Printed);
			// Substring(24) drops the 24-character log prefix, leaving the chosen game number.
			string game = Host.Printed.First(l => l.StartsWith("weldenia Selected Games")).Substring(24);
			// Only now does the connectivity check answer, so the link and image fetches come
			// after the pick.
			server.Online.SetResult(true);
			Until(() => popup.activeSelf && LoggedStart("Found ..."), sleepMs: 5);
			Assert.Contains("ok Net cydavo", Host.Printed);
			Assert.Contains("Found ... ==>https://store.example/game" + game + "<==", Host.Printed);
			Assert.Contains("/gamelinks/game" + game + "/gameimage.jpg", server.Paths);
			// The sprite's texture must have the served image's size, 64 by 32.
			Assert.Equal(new[] { 64, 32 }, new[] { img.sprite.texture.width, img.sprite.texture.height });
			// ExampleClass: its one picture, pivot bottom left, then its popup.
			Until(() => zombiesPopup.activeSelf, sleepMs: 5);
			Assert.Contains("ok imageDone", Host.Printed);
			// ExampleClass uses the whole image as its sprite, with the pivot at the bottom left.
			Assert.Equal(new Rect(0, 0, 64, 32), zombies.sprite.rect);
			Assert.Equal(Vector2.zero, zombies.sprite.pivot);
		});
	}

	[Fact]
	public void Promo_without_a_server_logs_the_errors_and_changes_nothing()
	{
		WithHost("http://127.0.0.1:" + FreePort(), () =>
		{
			Image img = null;
			GameObject popup = null;
			Host.Build(() => popup = Promo<WebTextFileChecker>(out img));
			// Waits for the offline log and two errors, one naming the promo and one not. Two more
			// seconds must then leave no sprite, a closed popup and no pick or link logged.
			Until(() => Logged("off cydavo") && LoggedStart("Error .. Weldenia") && Host.Printed.Any(l => l.StartsWith("Error .. ") && !l.Contains("Weldenia")), sleepMs: 5);
			Wait(2f);
			Assert.Null(img.sprite);
			Assert.False(popup.activeSelf);
			Assert.DoesNotContain(Host.Printed, l => l.StartsWith("weldenia Selected") || l.StartsWith("Found"));
		});
	}
}
