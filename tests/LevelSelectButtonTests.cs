using GameDefines;
using UnityEngine;
using Xunit;

public class LevelSelectButtonTests : SceneTest
{
    LevelSelectButton Button(string level)
    {
        return Get<LevelSelectButton>(level);
    }

    [Fact]
    public void PressingANewLevelSavesItAsPlayedAndLaunchesIt()
    {
        Flow.Start("LevelSelect");
        LevelSelectButton button = Button("Level1");
        button._state = LevelSelectButton.EState.NEW;
        button.SetState();
        GUIEd_Object badge = button._stateNew;
        Assert.True(badge.visible);

        // Pressing a NEW level destroys its badge, which then tests false.
        button.gameObject.SendMessage("OnSignal_OnPressed");

        Assert.False(badge);
        Assert.Contains("Metric: SelectLevel level=Level1", Log);
        Assert.Equal("CutScene", Flow.CurrentLocation);
        // Saved under Level1 and read back for the current level, so the press set Level1 as
        // current.
        PlayerPrefs.SetInt("playerData_Level1_bestMedal", (int)EMedal.BRONZE);
        Assert.Equal(EMedal.BRONZE, PlayerData.GetBestMedal());

        // Once played, the level shows as ACTIVE even when set NEW.
        button._state = LevelSelectButton.EState.NEW;
        // The earlier badge was destroyed, so a fresh one is given before Start runs again.
        button._stateNew = Get<GUIEd_Object>("StateNew");
        button.gameObject.SendMessage("Start");
        Assert.Equal(LevelSelectButton.EState.ACTIVE, button._state);
    }

    [Fact]
    public void StartShowsTheBestMedalAndHolocrons()
    {
        PlayerPrefs.SetInt("playerData_Level1_bestMedal", (int)EMedal.SILVER);
        PlayerPrefs.SetInt("playerData_Level1_bestHolocrons", 12);
        PlayerPrefs.SetInt("playerData_Level2_bestMedal", (int)EMedal.GOLD);
        LevelSelectButton active = Button("Level1");
        LevelSelectButton comingSoon = Button("Level2");

        // SILVER with 12 holocrons reads "SILVER (12)". A coming soon level hides holocrons and
        // medals even with a saved GOLD, and its character tint is 0 where an active one is 255.
        active.gameObject.SendMessage("Start");
        comingSoon.gameObject.SendMessage("Start");

        Assert.Equal("SILVER (12)", active._holocrons.guiText);
        Assert.True(active._holocrons.visible);
        Assert.False(comingSoon._holocrons.visible);
        Assert.True(active._levelSilver.visible);
        Assert.False(active._levelGold.visible);
        Assert.False(active._stateComingSoon.visible);
        Assert.Equal(255, active._character.topLeft.r);

        Assert.True(comingSoon._stateComingSoon.visible);
        Assert.False(comingSoon._levelGold.visible);
        Assert.Equal(0, comingSoon._character.bottomRight.r);
    }

    [Fact]
    public void AComingSoonLevelLaunchesOnlyWithKeysFourAndTwoOutsideASubmissionBuild()
    {
        Flow.Start("LevelSelect");
        LevelSelectButton button = Button("Level2");

        // No frame runs between presses, so keys stay down: first none, then only 4, and the level
        // does not launch.
        button.gameObject.SendMessage("OnSignal_OnPressed");
        Input.SetKey(KeyCode.Alpha4, true);
        button.gameObject.SendMessage("OnSignal_OnPressed");
        Assert.Equal("LevelSelect", Flow.CurrentLocation);

        Input.SetKey(KeyCode.Alpha2, true);
        // The config data is shared, so it is restored in finally even if the assert fails.
        JsonLoader.data("config")["submission_build"] = true;
        try
        {
            button.gameObject.SendMessage("OnSignal_OnPressed");
            Assert.Equal("LevelSelect", Flow.CurrentLocation);
        }
        finally
        {
            JsonLoader.data("config")["submission_build"] = false;
        }

        button.gameObject.SendMessage("OnSignal_OnPressed");
        Assert.Equal("CutScene", Flow.CurrentLocation);
        Assert.Equal("Level2", PlayerData._pCurrentLevel);
    }
}
