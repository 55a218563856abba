/*
 * Runs two save-data scenarios through the Player, each in a fresh data folder. The first backs up
 * name, flag and progress, and fails while a directory stands where the database file goes. It
 * then changes them all and restores the backup, which goes back to the start scene. The second
 * makes menu changes and quits. It then clears the scene and starts again from the same folder to
 * check that each change was kept.
 */
using System;
using System.IO;
using language;
using UnityEngine;
using Xunit;

public class ProfileTests : PlayerTest
{
    static void Play(params string[] commands)
    {
        foreach (string command in commands) Program.Run(command);
    }

    [Fact]
    public void ABackupSignsInAndARestoreAfterAChangeBringsTheSavedDataBack()
    {
        // The test expects this user id on the profile board after the backup. The variables stay
        // set in this process for any later test.
        Environment.SetEnvironmentVariable("PLAY_GAMES_USER_NAME", "Tester");
        Environment.SetEnvironmentVariable("PLAY_GAMES_USER_ID", "12345");
        string data = Path.Combine(Path.GetTempPath(), "game-test-" + Path.GetRandomFileName());
        // Set before the StaticData calls below, so their saves go to this fresh folder.
        EngineLoop.SetDataPath(data);
        StaticData.SetStarOfMap(20, 1, 2);
        StaticData.Gems = 30;
        Program.Start(null);
        // A folder where the database keeps its file: no upload can be written, and the board says so.
        Directory.CreateDirectory(Path.Combine(data, "FirebaseDatabase.json"));
        Play("tap Play", "wait 5", "tap Settings", "wait 1", "tap Backup", "wait 1", "type Ann", "tap Rename",
            "tap National", "wait 0.5", "tap Flag2", "wait 0.5", "tap BoardProfile/Backup", "wait 1");
        Assert.Contains("text BoardNotice/Text: " + LanguageManager.GetText("noConnectionToGooglePlayRequest"), Program.Run("show"));
        // With the blocking folder gone, the same Backup tap can write the file and succeed.
        Directory.Delete(Path.Combine(data, "FirebaseDatabase.json"));
        Play("tap BoardNotice/Close", "wait 1", "tap BoardProfile/Backup", "wait 1");
        string backedUp = Program.Run("show");
        Assert.Contains("text BoardProfile/Id: ID: 12345", backedUp);
        Assert.Contains("text BoardNotice/Text: " + LanguageManager.GetText("backupSuccess"), backedUp);

        // The change: another name and flag through the board, and the last map's stars gone.
        Play("type Bob", "tap Rename", "tap National", "wait 0.5", "tap Flag3", "wait 0.5");
        // Changed only after the backup, so the restore must bring back 2 stars and 30 gems.
        StaticData.SetStarOfMap(20, 1, 0);
        StaticData.Gems = 0;
        Play("tap BoardProfile/Recover", "wait 0.5");
        Assert.Contains("text BoardConfirm/Describe: " + LanguageManager.GetText("backupRequest"), Program.Run("show"));
        // Both outputs are joined, so the scene name may appear in the reply to OK or after the
        // wait.
        Assert.Contains("scene GameStart", Program.Run("tap OK") + Program.Run("wait 6"));
        Assert.Equal(2, StaticData.GetStarOfMap(20, 1));
        Assert.Equal(30, StaticData.Gems);

        Play("tap Play", "wait 5", "tap Settings", "wait 1", "tap Backup", "wait 1");
        string restored = Program.Run("show");
        Assert.Contains("text BoardProfile/Name: Ann", restored);
        Assert.Contains("sprite BoardProfile/Icon: Flag2", restored);
    }

    [Fact]
    public void ProgressMadeBeforeQuitIsThereAfterANewStart()
    {
        string data = Path.Combine(Path.GetTempPath(), "game-test-" + Path.GetRandomFileName());
        EngineLoop.SetDataPath(data);
        StaticData.mapCurrent = 2;
        StaticData.SetStarOfMap(1, 1, 3);
        SavePrefs.SetInt("OldMapCurrent", 2);
        StaticData.Gems = 70;
        Program.Start(null);
        Play("tap Play", "wait 5", "tap Shop", "wait 1", "tap TabItems", "wait 0.1", "tap ItemBomb/Buy", "tap BoardShop/Close", "wait 1",
            "tap Settings", "wait 1", "tap Sound", "tap Language", "wait 0.5", "tap English", "wait 0.5", "tap BoardLanguage/Close", "wait 0.5",
            "tap Backup", "wait 1", "type Ann Lee", "tap Rename", "tap National", "wait 0.5", "tap Flag2", "wait 0.5", "quit");

        // A new start: nothing of the first run is left but its data folder.
        Dispose();
        // Dispose destroyed every root object and reset time and GameSetup, so this start rebuilds
        // everything from the saved folder alone.
        Program.Start(data);
        Play("tap Play", "wait 5", "tap Settings", "wait 1", "tap Backup", "wait 1");
        string again = Program.Run("show");
        // 70 gems less the bomb bought in the shop leaves 20, so the bomb cost 50.
        Assert.Contains("text UIMenu/Gems: 20", again);
        Assert.Contains("text UIMenu/Stars: 3", again);
        Assert.Contains("Map2/Current: current", again);
        Assert.Contains("text BoardSettings/Sound/MuteSound: mute", again);
        Assert.Contains("text BoardProfile/Name: Ann Lee", again);
        Assert.Contains("sprite BoardProfile/Icon: Flag2", again);
        Assert.Equal(Language.English, LanguageManager.language);
        Assert.Equal(1, StaticData.GetOwnItem(TypeItem.Bomb));
    }
}
