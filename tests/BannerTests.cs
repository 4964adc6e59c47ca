/*
 * Runs serve.py with python3 on a free loopback port, waits for it to accept connections, and
 * points the host's http_proxy at it so the game's web requests reach it. One test serves
 * stubs/ads as shipped; the other serves a copy with its own ads_xml/xml.php.
 */
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using Xunit;

/// <summary>The house-ad banner, with the ad server's stand-in serving on this machine and the proxy pointed at it.</summary>
public class BannerTests
{
	static string Ads([CallerFilePath] string file = "") { return Path.Combine(Path.GetDirectoryName(file), "..", "stubs", "ads"); }

	static string WithAdServer(string folder, string commands)
	{
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		// Port 0 lets the system pick a free port; stopping the listener frees it for the server.
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		using var server = Process.Start("python3", Path.Combine(folder, "serve.py") + " " + port);
		try
		{
			// Up to 100 connection tries 50 ms apart, about five seconds, before the host runs
			// regardless.
			for (int tries = 0; tries < 100; tries++)
				try { new TcpClient("127.0.0.1", port).Dispose(); break; }
				catch (SocketException) { Thread.Sleep(50); }
			return Host.Run(commands, "http://127.0.0.1:" + port);
		}
		finally { server.Kill(); }
	}

	[Fact]
	public void BannerShowsTheServedImageAndOpensTheServedPackage()
	{
		var output = WithAdServer(Ads(), "wait 3; look; tap img");
		Assert.Contains("texture True", output);
		Assert.Contains("OpenURL market://details?id=com.example.parking\n", output);
	}

	[Fact]
	public void BannerIsHiddenWhenItsImageUrlGivesNoImage()
	{
		var folder = Directory.CreateTempSubdirectory().FullName;
		File.Copy(Path.Combine(Ads(), "serve.py"), Path.Combine(folder, "serve.py"));
		Directory.CreateDirectory(Path.Combine(folder, "ads_xml"));
		File.WriteAllText(Path.Combine(folder, "ads_xml", "xml.php"), "com.example.parking###http://ads.example/none.png");
		var look = WithAdServer(folder, "wait 3; look").Split("active: ")[1];
		Directory.Delete(folder, true);
		Assert.False(Host.Shows(look, "img"));
		Assert.Contains("texture False", look);
	}
}
