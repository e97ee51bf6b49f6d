/*
 * Drives the menu scene through Menus_Script_Handler's button methods and Escape presses, then
 * checks which screen is active, which buttons can be pressed, what PlayerPrefs hold and what was
 * written to the console. OpenMenu loads scene 1 and waits past the two-second loading screen;
 * callers reset the game first. Store links, purchases and the splash movie are only seen as
 * console lines, which Game.Output captures.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    static Menus_Script_Handler OpenMenu()
    {
        // 2.1 seconds is just past the two-second loading screen.
        Engine.Load(1);
        Engine.Run(2.1f);
        return Game.Find<Menus_Script_Handler>("Menus");
    }

    /// <summary>
    /// Comma-joined names of the active screens among the four, so "MainScreen" means that screen
    /// alone is active, and an empty string means none is.
    /// </summary>
    static string Screen(Menus_Script_Handler menu) =>
        string.Join(",", new[] { menu.main_menu_screen, menu.ModeSelection, menu.level_selection, menu.KillingSelection }.Where(s => s.activeSelf).Select(s => s.name));

    /// <summary>
    /// A level button counts as pressable only when it is interactable and its second child is
    /// hidden.
    /// </summary>
    static bool Pressable(GameObject button) => button.GetComponent<Button>().interactable && !button.transform.GetChild(1).gameObject.activeSelf;

    [Fact]
    public void SplashPlaysTheMovieThenLoadsTheMainMenu()
    {
        Game.Reset();
        // The movie line is written during the first 0.1 seconds, by which time the menu scene has
        // already loaded.
        var output = Game.Output(() => { Engine.Load(0); Engine.Run(0.1f); });
        Assert.Contains("[movie] Whiplash.mp4", output);
        Assert.True(Game.Shown("Menus"));
    }

    [Fact]
    public void MenuShowsTheLoadingScreenForTwoSecondsThenItsButtons()
    {
        Game.Reset();
        Engine.Load(1);
        var menu = Game.Find<Menus_Script_Handler>("Menus");
        // At 1.9 seconds the loading image is still up and the menu buttons are hidden. At 2.1
        // seconds the main screen and the remove-ads button are shown, and Using_MultiLoading is
        // set to "Yes".
        Engine.Run(1.9f);
        Assert.True(Game.Shown("LoadingImage"));
        Assert.False(menu.MM_Buttons.activeSelf);
        Engine.Run(0.2f);
        Assert.False(menu.loadingScreenObject.activeSelf);
        Assert.True(Game.Shown("RemoveAds"));
        Assert.Equal("MainScreen", Screen(menu));
        Assert.Equal("Yes", PlayerPrefs.GetString("Using_MultiLoading"));
    }

    [Fact]
    public void ComingBackFromGameplayOpensLevelSelectionAndTheNextMainMenuShowsOneAd()
    {
        Game.Reset();
        // Coming_From_GP opens level selection directly and is cleared to an empty string, and
        // RemoveAds set to 1 hides its button. The first back sets MM_Ad_Call to 1; a second round
        // trip leaves it at 1.
        PlayerPrefs.SetString("Coming_From_GP", "Yes");
        PlayerPrefs.SetInt("RemoveAds", 1);
        var menu = OpenMenu();
        Assert.Equal("LevelSelection", Screen(menu));
        Assert.False(menu.RemoveAdsButton.activeSelf);
        Assert.Equal("", PlayerPrefs.GetString("Coming_From_GP"));
        menu.backButton();
        Assert.Equal(1, PlayerPrefs.GetInt("MM_Ad_Call"));
        menu.playButton();
        menu.backButton();
        Assert.Equal(1, PlayerPrefs.GetInt("MM_Ad_Call"));
        Assert.Equal("MainScreen", Screen(menu));
    }

    [Fact]
    public void LevelSelectionUnlocksLevelsUpToUnlockLevel()
    {
        Game.Reset();
        // With unlockLevel at 2 the first two buttons are pressable and the third is not, and
        // unlock-all stays visible. LevelSelection reads the pref again, so at 9 every button is
        // pressable and unlock-all is hidden.
        PlayerPrefs.SetInt("unlockLevel", 2);
        var menu = OpenMenu();
        menu.playButton();
        Assert.Equal(new[] { true, true, false }, menu.level.Take(3).Select(Pressable));
        Assert.True(menu.unlockAllButton.activeSelf);
        PlayerPrefs.SetInt("unlockLevel", 9);
        menu.LevelSelection();
        Assert.True(menu.level.All(Pressable));
        Assert.False(menu.unlockAllButton.activeSelf);
    }

    [Fact]
    public void KillingModeUnlocksItsOwnLevels()
    {
        Game.Reset();
        // Escape from level selection goes back to mode selection, where killing mode uses its own
        // unlockLevelKilling count.
        PlayerPrefs.SetInt("unlockLevelKilling", 2);
        var menu = OpenMenu();
        menu.playButton();
        Engine.Press(KeyCode.Escape);
        menu.KillingMode();
        Assert.Equal("KillingSelection", Screen(menu));
        Assert.Equal(new[] { true, true, false }, menu.Killing.Select(Pressable));
    }

    [Fact]
    public void EscapeGoesBackToModeSelectionThenToTheMainMenu()
    {
        Game.Reset();
        // Escape steps back one screen at a time from level or killing selection; the back button
        // goes straight from level selection to the main screen.
        var menu = OpenMenu();
        menu.playButton();
        Engine.Press(KeyCode.Escape);
        Assert.Equal("ModeSelection", Screen(menu));
        Engine.Press(KeyCode.Escape);
        Assert.Equal("MainScreen", Screen(menu));
        menu.playButton();
        Engine.Press(KeyCode.Escape);
        menu.KillingMode();
        Engine.Press(KeyCode.Escape);
        Assert.Equal("ModeSelection", Screen(menu));
        Engine.Press(KeyCode.Escape);
        Assert.Equal("MainScreen", Screen(menu));
        menu.playButton();
        menu.backButton();
        Assert.Equal("MainScreen", Screen(menu));
    }

    [Fact]
    public void ArrowsStepThroughThreePages()
    {
        Game.Reset();
        var menu = OpenMenu();
        // Three pages: the left arrow is disabled on page 1 and the right arrow on page 3.
        menu.playButton();
        menu.rightarrowbuttonclick();
        Assert.True(menu.page2.activeSelf && !menu.page1.activeSelf && menu.leftarrow.GetComponent<Button>().interactable);
        menu.rightarrowbuttonclick();
        Assert.True(menu.page3.activeSelf && !menu.page2.activeSelf && !menu.rightarrow.GetComponent<Button>().interactable);
        menu.leftarrowbuttonclick();
        Assert.True(menu.page2.activeSelf && !menu.page3.activeSelf && menu.rightarrow.GetComponent<Button>().interactable);
        menu.leftarrowbuttonclick();
        Assert.True(menu.page1.activeSelf && !menu.page2.activeSelf && !menu.leftarrow.GetComponent<Button>().interactable);
    }

    [Fact]
    public void MoreButtonsPanelOpensAndCloses()
    {
        Game.Reset();
        // Each call flips the arrow sprite and animator flags; after closing, the panel
        // deactivates within 1.1 seconds.
        var menu = OpenMenu();
        var animator = menu.panel.GetComponent<Animator>();
        menu.movement_of_other_Buttons();
        Assert.Same(menu.arrow_down, menu.arrows.GetComponent<Image>().sprite);
        Assert.True(menu.panel.activeSelf && animator.GetBool("pop_up"));
        menu.movement_of_other_Buttons();
        Assert.Same(menu.arrow_up, menu.arrows.GetComponent<Image>().sprite);
        Assert.True(animator.GetBool("pop_down") && !animator.GetBool("pop_up"));
        Engine.Run(1.1f);
        Assert.False(menu.panel.activeSelf);
    }

    [Fact]
    public void RateUsAndMoreAppsOpenTheStoreWithTheClickSound()
    {
        Game.Reset();
        var menu = OpenMenu();
        // Both buttons log an "[open]" line for a store address and play the click sound on the
        // Button audio source.
        var output = Game.Output(() => { menu.rateUSButton(); menu.moreAppsButton(); });
        Assert.Contains("[open] https://play.google.com/store/apps/details?id=", output);
        Assert.Contains("[open] https://play.google.com/store/apps/developer?id=", output);
        Assert.True(Game.Find<AudioSource>("Button").isPlaying);
    }

    [Fact]
    public void PlayLevelAndPlayChallengeLoadTheGameplayScene()
    {
        Game.Reset();
        // Selected_level is already 3 before the gameplay scene loads, so only Level3 is active;
        // the challenge uses level 32.
        OpenMenu().gameObject.SendMessage("PlayLevel", 3);
        Assert.Equal(3, PlayerPrefs.GetInt("Selected_level"));
        Engine.Run(0.1f);
        Assert.True(Game.Shown("Level3") && !Game.Shown("Level1"));
        OpenMenu().PlayChallenge();
        Engine.Run(0.1f);
        Assert.Equal(32, PlayerPrefs.GetInt("Selected_level"));
        Assert.True(Game.Shown("Challenge"));
    }

    [Fact]
    public void PurchasesAreAnsweredUnpaidAndChangeNothing()
    {
        Game.Reset();
        var menu = OpenMenu();
        menu.playButton();
        // Unpaid answers change nothing: both buttons stay visible, RemoveAds stays 0 and level 2
        // stays locked.
        var output = Game.Output(() => { menu.RemoveAdsButtonPressed(); menu.unlockAllButtonPressed(); menu.RestoreButtonClick(); });
        Assert.Contains("Billing: removeads not paid", output);
        Assert.Contains("Billing: unlockall not paid", output);
        Assert.Contains("Billing: nothing to restore", output);
        Assert.True(menu.RemoveAdsButton.activeSelf && menu.unlockAllButton.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds"));
        Assert.False(Pressable(menu.level[1]));
    }

    [Fact]
    public void PaidPurchasesRemoveAdsForGoodAndUnlockEveryLevel()
    {
        Game.Reset();
        var menu = OpenMenu();
        menu.playButton();
        // A paid remove-ads purchase still hides its button after the menu is opened again, and
        // unlock-all makes every level pressable.
        menu.PurchaseSuccessful("removeads");
        menu.PurchaseSuccessful("unlockall");
        Assert.True(menu.level.All(Pressable));
        Assert.False(menu.unlockAllButton.activeSelf);
        menu = OpenMenu();
        Assert.False(menu.RemoveAdsButton.activeSelf);
    }
}
