// Language, screenshots, share, review, purchase, Game Center sign-in and local push.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

/// <summary>
/// Checks the services layer through Host's log, the files under Application.persistentDataPath and
/// the saved PlayerPrefs keys. Language comes from CultureInfo.CurrentUICulture, which Japanese
/// switches to ja-JP while Scene leaves en-US. The review check reaches a local TCP listener
/// through HttpClient.DefaultProxy, so no outside server is needed.
/// </summary>
public class ServicesTests : Scene
{
	private static void Japanese()
	{
		CultureInfo.CurrentUICulture = CultureInfo.GetCultureInfo("ja-JP");
	}

	[Theory]
	[InlineData(true, false)]
	[InlineData(false, false)]
	[InlineData(true, true)]
	public void LanguagePicksTextSpritesAndVoices(bool japanese, bool isEnglishMode)
	{
		if (japanese) Japanese();
		// English text and sprites follow the culture unless isEnglishMode forces them; the voices
		// follow the culture alone, so (true, true) shows English text with the Japanese voice.
		bool english = !japanese || isEnglishMode;
		// A saved new record is cleared at start; its voice for the language and the effect come
		// on within 1.25 s.
		PlayerPrefs.SetInt("calneniaNewRecord", 1);
		GameObject root = Obj("result");
		root.SetActive(false);
		Add<CalneniaLocalizeRoot>("CalneniaLocalizeRoot", root).isEnglishMode = isEnglishMode;
		UILabel label = Add<UILabel>("label", root);
		UILocalizeLabel text = label.gameObject.AddComponent<UILocalizeLabel>();
		UISpriteLocalize sprite = Add<UISpriteLocalize>("sprite", root);
		sprite.objJPN = Obj("spriteJp", root);
		sprite.objENG = Obj("spriteEn", root);
		calneniaAudioLocalize audio = Add<calneniaAudioLocalize>("audio", root);
		calneniaResultVoice voice = Add<calneniaResultVoice>("voice", root);
		GameObject[] voices = { audio.audioJPN = Obj("audioJp", root), audio.audioENG = Obj("audioEn", root), voice.kekkaVoice = Obj("kekka", root),
			voice.newRecordJp = Obj("newJp", root), voice.newRecordEn = Obj("newEn", root), voice.effect = Obj("effect", root) };
		foreach (GameObject v in voices) v.SetActive(false);
		root.SetActive(true);
		Host.Frame();
		Assert.Equal(english ? text.enText : text.jpText, label.text);
		Assert.Equal(new[] { !english, english }, new[] { sprite.objJPN.activeSelf, sprite.objENG.activeSelf });
		Assert.Equal(new[] { japanese, !japanese, japanese, false, false, false }, voices.Select(v => v.activeSelf));
		Assert.Equal(0, PlayerPrefs.GetInt("calneniaNewRecord"));
		Host.Run(1.25f);
		Assert.Equal(new[] { japanese, !japanese, true }, voices.Skip(3).Select(v => v.activeSelf));
	}

	[Fact]
	public void ScreenshotsAreSavedUnderPersistentDataPath()
	{
		// Screenshot.Capture writes screenshot.png one frame later; releasing C with
		// calneniaScreenCapture present adds a second PNG.
		Screenshot.Capture();
		Host.Frame();
		Assert.True(File.Exists(DataFile("screenshot.png")));
		Add<calneniaScreenCapture>("capture");
		Host.Frame();
		Host.ReleaseKey(KeyCode.C);
		Assert.Equal(2, Directory.GetFiles(Application.persistentDataPath, "*.png").Length);

		UIButtonScreenShot button = Add<UIButtonScreenShot>("shot");
		button.SendMessage("OnClick");
		Japanese();
		button.SendMessage("OnClick");
		Host.Frame();
		// Two clicks, English then Japanese, leave one mm.png anywhere under the data path and log
		// each language's message in order.
		Assert.Single(Directory.GetFiles(Application.persistentDataPath, "mm.png", SearchOption.AllDirectories));
		Assert.Equal(new[] { "Save Screenshot", "画像を保存しました。" }, Host.log.Where(l => l.StartsWith("AndroidNative")).Select(l => l.Substring(l.IndexOf(' ') + 1)));
	}

	[Fact]
	public void ShareSendsTheAppNameForTheLanguageWithTheAndroidUrl()
	{
		UIShareButton share = Add<UIShareButton>("share");
		share.appName = "nameJp";
		share.appNameEn = "nameEn";
		share.urlAndroid = "http://android.example/app";
		share.SendMessage("OnClick");
		// Without isCapture the share names only the English app name and the Android URL.
		Assert.Equal("SocialConnector.Share nameEn |http://android.example/app|", Host.log.Last());
		Japanese();
		share.isCapture = true;
		// A screenshot left from before is not shared: the share waits for the new capture.
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(DataFile("screenshot.png"), "old");
		share.SendMessage("OnClick");
		Host.Frame();
		Host.Frame();
		long size = new FileInfo(DataFile("screenshot.png")).Length;
		Assert.Equal("SocialConnector.Share nameJp |http://android.example/app|" + DataFile("screenshot.png") + " (" + size + " bytes)", Host.log.Last());
		// The stale file is three bytes long ("old"), so a different size shows it was rewritten
		// before sharing.
		Assert.NotEqual(3, size);
	}

	[Fact]
	public void ReviewOpensTheAndroidUrlAndTheCheckSetsTheFlagOnlyOnOk()
	{
		UIButtonReview button = Add<UIButtonReview>("review");
		button.urlAndroid = "http://android.example/review";
		button.SendMessage("OnClick");
		Assert.Contains("OpenURL http://android.example/review", Host.log);

		// The check's server is a small listener on this machine, reached through the proxy setting.
		TcpListener server = new TcpListener(IPAddress.Loopback, 0);
		server.Start();
		string answer = "NG";
		int requests = 0;
		Task.Run(async () =>
		{
			while (true)
			{
				using (TcpClient client = await server.AcceptTcpClientAsync())
				{
					requests++;
					NetworkStream stream = client.GetStream();
					await stream.ReadAsync(new byte[4096]);
					await stream.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + answer.Length + "\r\nConnection: close\r\n\r\n" + answer));
				}
			}
		});
		IWebProxy proxy = HttpClient.DefaultProxy;
		// Routing every request through the listener makes it the server whatever URL the check
		// uses.
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port);
		try
		{
			// Worked run: i = 0 answers NG, so iOSReview stays 0 after one request; i = 1 answers
			// OK and sets it after the second; at i = 2 the flag is set and no third request is
			// made.
			for (int i = 0; i < 3; i++)
			{
				Add<CalneniaCheckReview>("check");
				Host.Run(0.1f);
				Assert.Equal(new[] { Math.Min(i, 1), Math.Min(i + 1, 2) }, new[] { PlayerPrefs.GetInt("iOSReview"), requests });
				answer = "OK";
			}
		}
		finally
		{
			// Restored in finally so a failing assertion does not leave the proxy for later tests.
			HttpClient.DefaultProxy = proxy;
			server.Stop();
		}
	}

	[Fact]
	public void PurchaseButtonReachesTheStoreWhichAnswersUnpaid()
	{
		UIButtonBuy buy = Add<UIButtonBuy>("buy");
		buy.android = Add<CalneniaAndroidIab>("iab");
		buy.isInit = true;
		buy.SendMessage("OnClick");
		buy.isInit = false;
		buy.flag = 2;
		buy.SendMessage("OnClick");
		// isInit picks init over purchase, and flag 2 appears in the purchase log line.
		Assert.Equal(new[] { "CalneniaAndroidIab.init: no store here", "CalneniaAndroidIab.purchase 2: unpaid" }, Host.log);
	}

	[Fact]
	public void GameCenterSignInFailsAndSaysSo()
	{
		Add<GameCenterStart>("gameCenter");
		Host.Frame();
		Assert.Contains("Failed to authenticate", Host.log);
	}

	[Fact]
	public void QuittingSchedulesThePushInTheLanguagePickedAtStart()
	{
		foreach (bool japanese in new[] { true, false })
		{
			CultureInfo.CurrentUICulture = CultureInfo.GetCultureInfo(japanese ? "ja-JP" : "en-US");
			CalneniaLocalPush push = Add<CalneniaLocalPush>("push");
			push.jpMessage = "jp";
			push.enMessage = "en";
			push.waitTime = 3600;
			// Each push reads the language on its first frame, so the one made under ja-JP keeps
			// Japanese after the culture changes.
			Host.Frame();
		}
		Host.Quit();
		LocalNotification[] scheduled = NotificationServices.scheduledLocalNotifications;
		Assert.Equal(new[] { "jp", "en" }, scheduled.Select(n => n.alertBody));
		// Both fire about waitTime (3600 s) after Quit, with 10 s allowed for time passing in the
		// test.
		Assert.All(scheduled, n => Assert.InRange(n.fireDate, DateTime.Now.AddSeconds(3590), DateTime.Now.AddSeconds(3600)));
	}
}
