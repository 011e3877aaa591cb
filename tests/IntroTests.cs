/*
 * Runs the Intro scene through TestGame. Each test builds a game, advances it with Frames, clicks
 * named buttons with Do, and then checks Startup's panels, the active scene and game.Log.
 * WithServer writes a version file and sets VERSION_URL before it calls Start. Frame counts such
 * as 140 and 160 fix when each panel must be hidden or shown, so these numbers move if the intro's
 * timing changes.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// Scene 0 "Intro": the version check and its panels, the intro buttons and playing as a guest.
public class IntroTests
{
    // The program started against a version server (a file in the test's folder) answering with the given text.
    static TestGame WithServer(string version)
    {
        var game = new TestGame();
        string path = Path.Combine(game.Folder, "version.txt");
        // A null version writes no file, so the URL points at a file that does not exist, and
        // reading it through the WWW stub fails.
        if (version != null) File.WriteAllText(path, version);
        // AbsoluteUri turns the local path into a file: URI, the kind the WWW stub reads from
        // disk. The variable is process-wide, so it is set before Start.
        Environment.SetEnvironmentVariable("VERSION_URL", new Uri(path).AbsoluteUri);
        game.Start();
        return game;
    }

    [Fact]
    public void SameVersionShowsTheLoginPanelOnceTheNoticeHasWaited()
    {
        using (var game = new TestGame())
        {
            // The login panel is still hidden after 140 frames and shown by 160, so these two
            // checks bound when it appears.
            game.Frames(140);
            Startup startup = game.Find<Startup>();
            Assert.False(startup.LoginManager.activeSelf);
            game.Frames(20);
            Assert.True(startup.LoginManager.activeSelf);
            Assert.False(startup.VersionGuncel.activeSelf || startup.InternetError.activeSelf || startup.DatabaseError.activeSelf);
            Assert.Contains("VERSIYONLAR AYNI - 1.0.4 1.0.4", game.Log.ToString());
        }
    }

    [Fact]
    public void NewerVersionShowsTheUpdatePanelAndNotNowGoesToLogin()
    {
        using (var game = WithServer("1.0.5"))
        {
            game.Frames(160);
            Startup startup = game.Find<Startup>();
            Assert.True(startup.VersionGuncel.activeSelf);
            Assert.False(startup.LoginManager.activeSelf);
            Assert.Contains("YENİ GÜNCELLEME VAR! 1.0.5", game.Log.ToString());

            // There is no Frames call after the click, so NotNow must swap the two panels at once.
            game.Do("click Startup.NotNow");
            Assert.False(startup.VersionGuncel.activeSelf);
            Assert.True(startup.LoginManager.activeSelf);
        }
    }

    [Fact]
    public void UpdateGameOpensTheStorePage()
    {
        using (var game = WithServer("1.0.5"))
        {
            game.Frames(160);
            game.Do("click Startup.UpdateGame");
            // Only the store link's prefix is checked, not the id after it.
            Assert.Contains("Application.OpenURL market://details?id=", game.Log.ToString());
        }
    }

    // The machine has no network, so the second look-up (the internet check) fails too.
    [Fact]
    public void UnreachableVersionServerShowsInternetErrorAndTryAgainChecksAfresh()
    {
        using (var game = WithServer(null))
        {
            game.Frames(160);
            Startup startup = game.Find<Startup>();
            Assert.True(startup.InternetError.activeSelf);
            Assert.False(startup.LoginManager.activeSelf || startup.VersionGuncel.activeSelf || startup.DatabaseError.activeSelf);
            Assert.Contains("INTERNET HATASI", game.Log.ToString());

            // After TryAgain and one frame the scene must still be Intro. Assert.Single also
            // requires exactly one bl_SaveInfo and one MasterManager, so the retry must not leave
            // a second copy of either.
            game.Do("click Startup.TryAgain");
            game.Frames(1);
            Assert.Equal("Intro", EngineHost.ActiveSceneName);
            Assert.False(game.Find<Startup>().InternetError.activeSelf);
            Assert.Single(UnityEngine.Object.FindObjectsOfType<bl_SaveInfo>());
            Assert.Single(UnityEngine.Object.FindObjectsOfType<MasterManager>());
            // Another 160 frames repeat the failed check and bring the error back.
            game.Frames(160);
            Assert.True(game.Find<Startup>().InternetError.activeSelf);
        }
    }

    [Fact]
    public void CloseGameQuits()
    {
        using (var game = new TestGame())
        {
            game.Frames(160);
            game.Do("click Startup.CloseGame");
            Assert.True(Application.QuitRequested);
        }
    }

    [Fact]
    public void MapDegisLetsThePreloadedMenuOpen()
    {
        using (var game = new TestGame())
        {
            // Three frames is well before the login panel (after 140), so MapDegis is clicked
            // early in the intro.
            game.Frames(3);
            Assert.Equal("Intro", EngineHost.ActiveSceneName);
            game.Do("click Startup.MapDegis");
            game.Frames(2);
            Assert.Equal("MenuWork", EngineHost.ActiveSceneName);
            Assert.DoesNotContain("Exception", game.Log.ToString());
            Assert.Contains("no user signed in", game.Log.ToString());
        }
    }

    [Fact]
    public void TurkishDeviceGetsTheIntroAndFirstMenuInTurkish()
    {
        // systemLanguage is static and outlives this game, so it is saved here and restored in
        // finally, even if an assertion fails.
        SystemLanguage before = Application.systemLanguage;
        Application.systemLanguage = SystemLanguage.Turkish;
        try
        {
            using (var game = new TestGame())
            {
                game.Frames(1);
                Startup startup = game.Find<Startup>();
                Assert.Equal("Oynamadan Önce", startup.BeforePlaying.text);
                Assert.Contains("500 oyuncuya", startup.BeforePlaying2.text);

                // ToMenu carries the Turkish choice past the intro: the menu stores TURKISH under
                // Language and shows Turkish texts.
                game.ToMenu();
                OyunMenu menu = game.Find<OyunMenu>();
                Assert.Equal("TURKISH", PlayerPrefs.GetString("Language"));
                Assert.Equal(" Oyna", menu.PlayText.text);
                Assert.Equal("YÜKSEK", menu.QualityText.text);
                Assert.Equal("AYARLAR", menu.Diller[0].GetComponent<UnityEngine.UI.Text>().text);
            }
        }
        finally
        {
            Application.systemLanguage = before;
        }
    }

    [Fact]
    public void PlayAsGuestNamesAGuestAndOpensTheMenu()
    {
        using (var game = new TestGame())
        {
            game.Frames(160);
            game.Do("click Startup.PlayAsGuest");
            Assert.True(game.Find<Startup>().LoadingScreen.activeSelf);
            game.Frames(5);

            Assert.Equal("MenuWork", EngineHost.ActiveSceneName);
            string name = game.Find<bl_SaveInfo>().m_UserName;
            // Substring(5) drops the five letters of Guest, and InRange includes both 1000 and
            // 9998.
            Assert.Matches("^Guest[0-9]{4}$", name);
            int number = int.Parse(name.Substring(5));
            Assert.InRange(number, 1000, 9998);
            Assert.Equal(name, game.Find<OyunMenu>().USERTEXT.text);
        }
    }
}
