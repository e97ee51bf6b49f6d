/*
 * Drives the gameplay scene through its level controller, timer, drone, route, parking and hurdle
 * scripts, moving simulated time forward with Engine.Run and reading results back from UI texts,
 * shown objects and PlayerPrefs. Each test starts from Game.Reset, either through StartLevel,
 * which presets Selected_level and loads scene index 2, or through Game.Play, whose fill callback
 * can change components before they wake. Prefs such as unlockLevel and HighScore are set between
 * loads to check what the game keeps and what it overwrites. Prefs and GameConstants are static
 * and shared, so these tests depend on the assembly setting that runs them one at a time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// Selected_level has to be written before Engine.Load so the scene can read it while it
    /// starts, and the 0.1 second run lets the scene's start-up code finish before the controller
    /// is fetched. Only the first controller found is returned; the level 1 start test asserts that
    /// Level2 is not shown, so the selected level is the one in play.
    /// </summary>
    static levelControllerScript StartLevel(int level)
    {
        Game.Reset();
        PlayerPrefs.SetInt("Selected_level", level);
        Engine.Load(2);
        Engine.Run(0.1f);
        return Object.FindObjectsOfType<levelControllerScript>()[0];
    }

    [Fact]
    public void PlayingLevel1ToItsLastBottleCompletesItAndUnlocksLevel2()
    {
        // Full path from the splash screen: 2.5 seconds covers the splash and the menu's
        // two-second loading screen. Three hits take BottlesLeft from 3 to "0", the complete
        // dialog is up within 4 seconds, and home leads back to level selection, where the level 2
        // button can now be pressed.
        Game.Reset();
        Engine.Load(0);
        Engine.Run(2.5f);
        Game.Find<Menus_Script_Handler>("Menus").PlayLevel(1);
        Engine.Run(1);
        var level = Game.Find<levelControllerScript>("Level1");
        level.Hit_Bottle();
        level.Hit_Bottle();
        level.Hit_Bottle();
        Assert.Equal("0", Game.Text("BottlesLeft"));
        Engine.Run(4);
        Assert.True(Game.Shown("LevelComplete"));
        Game.Find<Gameplay_Script_Handler>("Gameplay").homeButton();
        Engine.Run(0.1f);
        Assert.True(Game.Shown("LevelSelection"));
        Assert.True(Game.Find<UnityEngine.UI.Button>("LevelButton2").interactable);
    }

    [Fact]
    public void OnlyTheNewestLevelUnlocksTheNextAndOnlyOnce()
    {
        StartLevel(1);
        var gameplay = Game.Find<Gameplay_Script_Handler>("Gameplay");
        // Completing twice raises unlockLevel only once, from 1 to 2, and a fail call after a
        // completion shows no fail dialog.
        gameplay.level_complete_dailoug();
        gameplay.level_complete_dailoug();
        gameplay.level_fail_dailoug();
        Assert.Equal(2, PlayerPrefs.GetInt("unlockLevel"));
        Assert.False(Game.Shown("LevelFailed"));
        // With unlockLevel already at 3, completing level 1 again leaves it at 3, because only the
        // newest unlocked level moves it on.
        StartLevel(1);
        PlayerPrefs.SetInt("unlockLevel", 3);
        Game.Find<Gameplay_Script_Handler>("Gameplay").level_complete_dailoug();
        Assert.Equal(3, PlayerPrefs.GetInt("unlockLevel"));
    }

    [Fact]
    public void ChallengeCountsBottlesAndKeepsTheBestScoreWhenTimeRunsOut()
    {
        // Level 32 is the challenge: BottlesLeft counts up, so two hits show "2". Its timer runs
        // out within the 58 seconds, which ends in the complete dialog rather than a fail. A score
        // of 2 replaces a stored best of 1, while a score of 1 leaves a best of 5 in place.
        var challenge = StartLevel(32);
        PlayerPrefs.SetInt("HighScore", 1);
        challenge.Hit_Bottle();
        challenge.Hit_Bottle();
        Assert.Equal("2", Game.Text("BottlesLeft"));
        Engine.Run(58);
        Assert.True(Game.Shown("LevelComplete"));
        Assert.Equal(2, PlayerPrefs.GetInt("HighScore"));
        challenge = StartLevel(32);
        PlayerPrefs.SetInt("HighScore", 5);
        challenge.Hit_Bottle();
        Engine.Run(58);
        Assert.True(Game.Shown("LevelComplete"));
        Assert.Equal(5, PlayerPrefs.GetInt("HighScore"));
    }

    [Fact]
    public void LevelStartFillsTheBarsPlacesThePlayerAndLoadsThePistol()
    {
        var level = StartLevel(1);
        // Level 1 starts with 3 targets, 8 bullets and 60 seconds, and BottlesLeft mirrors the
        // target count. The pistol is loaded with 5 rounds no matter what the 8-bullet bar shows.
        Assert.Equal(new[] { "3", "8", "60", "8", "3" }, new[] { "Targets", "Bullets", "Time", "BulletsLeft", "BottlesLeft" }.Select(Game.Text));
        Assert.Equal(level.playerSpawnPos.position, level.playerObject.transform.position);
        Assert.Equal(level.playerCamSpawnPos.position, level.playerCam.transform.position);
        Assert.Equal(5, level.pistol.ammo);
        Assert.Equal(5, level.pistol.maxAmmo);
        Assert.False(Game.Shown("Level2"));
    }

    [Fact]
    public void ChallengeShowsTheScoreInsteadOfTheBars()
    {
        StartLevel(32);
        // In the challenge the target and bullet bars are hidden, BottlesLeft starts at "0" as a
        // score, and the timer script is switched into challenge mode.
        Assert.False(Game.Shown("Targets") || Game.Shown("Bullets") || Game.Shown("BulletsLeft") || Game.Shown("BottlesToShoot"));
        Assert.Equal("0", Game.Text("BottlesLeft"));
        Assert.True(Game.Find<TimeScript>("Gameplay").challenge);
    }

    [Fact]
    public void ShotgunLevelGetsSevenBulletsLessAndTrainingClearsThePistolsFlag()
    {
        // Flags set inside Play's callback are in place before level start-up reads them. With
        // shotgunbool set the pistol ends with 1 round, seven fewer than the level's 8 bullets,
        // and training mode clears the pistol's own training flag.
        WeaponBehavior pistol = null;
        Game.Play(() =>
        {
            var gameplay = Game.Level(1);
            gameplay.training_mode = true;
            var level = gameplay.levels[0].GetComponent<levelControllerScript>();
            level.shotgunbool = true;
            pistol = level.pistol;
            pistol.training = true;
        });
        Assert.Equal(1, pistol.ammo);
        Assert.False(pistol.training);
    }

    [Fact]
    public void TargetsSlowTimeAndTheLastOneCompletesTheLevel()
    {
        // One hit leaves "2", and half a second later time runs at 0.1. Damaging the board swaps
        // its Whole child for Broken, and damaging the doll takes the count to "0", turns gravity
        // on for its body and stops the timer. Three seconds later the complete dialog is shown,
        // and 7.1 seconds after that the doll is gone and time is back at normal speed.
        var level = StartLevel(1);
        var board = Scenes.Add<AimBoardScript>("Board");
        Scenes.Make("Whole", board.gameObject);
        Scenes.Make("Broken", board.gameObject, false);
        var doll = Scenes.Add<RagDollFunctionality>("Doll");
        var body = doll.gameObject.AddComponent<Rigidbody>();
        body.useGravity = false;
        Engine.Run(0.1f);
        level.Hit_Bottle();
        Assert.Equal("2", Game.Text("BottlesLeft"));
        Engine.Run(0.5f);
        Assert.Equal(0.1f, Time.timeScale);
        board.ApplyDamage();
        Assert.False(Game.Shown("Whole"));
        Assert.True(Game.Shown("Broken"));
        doll.ApplyDamage();
        Assert.Equal("0", Game.Text("BottlesLeft"));
        Assert.True(body.useGravity);
        Assert.True(Game.Find<TimeScript>("Gameplay").Stop);
        Engine.Run(3);
        Assert.True(Game.Shown("LevelComplete"));
        Engine.Run(7.1f);
        Assert.True(doll == null);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void DestroyedZombiesCountAsTargets()
    {
        // total_Targets of 2 is set before the level wakes. Destroying one zombie object lowers
        // BottlesLeft to "1" once a frame has run and leaves zombie_death false. Destroying the
        // second one completes the level within 31 seconds.
        Game.Play(() => Game.Level(1).levels[0].GetComponent<levelControllerScript>().total_Targets = 2);
        Object.Destroy(Scenes.Add<onDestroyZombie>("Zombie").gameObject);
        Engine.Run(Engine.FrameTime);
        Assert.Equal("1", Game.Text("BottlesLeft"));
        Assert.False(GameConstants.zombie_death);
        Object.Destroy(Scenes.Add<onDestroyZombie>("Zombie").gameObject);
        Engine.Run(31);
        Assert.True(Game.Shown("LevelComplete"));
    }

    [Fact]
    public void RunningOutOfBulletsFailsTheLevelThreeSecondsLater()
    {
        // Eight shots empty the 8-bullet bar, and ShowsAfter checks that the fail dialog is absent
        // at 2.9 seconds and shown at 3.1. In the second run the last bottle is hit at 2.8
        // seconds, before the delayed fail, so the level completes and no fail dialog appears.
        var level = StartLevel(1);
        for (int shot = 0; shot < 8; shot++) level.Bullets_Left();
        Assert.Equal("0", Game.Text("BulletsLeft"));
        Game.ShowsAfter("LevelFailed", 3);
        level = StartLevel(1);
        for (int shot = 0; shot < 8; shot++) level.Bullets_Left();
        Engine.Run(2.8f);
        for (int bottle = 0; bottle < 3; bottle++) level.Hit_Bottle();
        Engine.Run(4);
        Assert.True(Game.Shown("LevelComplete"));
        Assert.False(Game.Shown("LevelFailed"));
    }

    [Fact]
    public void TimerCountsDownInMinutesAndSecondsOrPlainAndStops()
    {
        // After one second the 60-second timer reads "00:59", and setting Stop freezes it there.
        // With mm_ss off the same time shows as plain "59"; the extra 0.1 seconds makes sure a
        // full second has passed.
        StartLevel(1);
        Engine.Run(1);
        Assert.Equal("00:59", Game.Text("Timer"));
        Game.Find<TimeScript>("Gameplay").Stop = true;
        Engine.Run(2);
        Assert.Equal("00:59", Game.Text("Timer"));
        Game.Play(() => Game.Level(1).GetComponent<TimeScript>().mm_ss = false);
        Engine.Run(1.1f);
        Assert.Equal("59", Game.Text("Timer"));
    }

    [Fact]
    public void TimeRunningOutFailsTheLevel()
    {
        // A timerVal of 2 on the level controller becomes the timer's start value, so the fail
        // dialog is due at 2 seconds.
        Game.Play(() => Game.Level(1).levels[0].GetComponent<levelControllerScript>().timerVal = 2);
        Game.ShowsAfter("LevelFailed", 2);
    }

    [Fact]
    public void Levels2And4GetTheirOwnTime()
    {
        // Level 1 runs for 60 seconds, while level 2 gets 20 and level 4 gets 100 in the timer
        // script.
        StartLevel(2);
        Assert.Equal(20, Game.Find<TimeScript>("Gameplay").TimerVal);
        StartLevel(4);
        Assert.Equal(100, Game.Find<TimeScript>("Gameplay").TimerVal);
    }

    /// <summary>
    /// Builds a flying drone under level 1 with the components its script uses, plus a bottle child
    /// that has its own rigidbody and destroy handler. Gravity starts off on both so that any drop
    /// seen later comes from the script. The challenge flag decides whether losing the drone fails
    /// the level.
    /// </summary>
    static DroneFunctionality Drone(bool challenge)
    {
        DroneFunctionality drone = null;
        Game.Play(() =>
        {
            drone = Scenes.Add<DroneFunctionality>("Drone", Game.Level(1).levels[0]);
            drone.drone_Flying = true;
            drone.challenge = challenge;
            drone.gameObject.AddComponent<Rigidbody>().useGravity = false;
            drone.gameObject.AddComponent<Animation>();
            drone.gameObject.AddComponent<MeshParticleEmitter>();
            drone.gameObject.AddComponent<MeshRenderer>();
            drone.bottle = Scenes.Make("DroneBottle", drone.gameObject);
            drone.bottle.AddComponent<Rigidbody>().useGravity = false;
            drone.bottle.AddComponent<onDestroybottleDrone>();
        });
        Engine.Run(0.1f);
        return drone;
    }

    [Fact]
    public void ShotDroneDropsWithItsBottleAndFailsTheLevelUnlessChallenge()
    {
        var drone = Drone(false);
        // A flying drone rises at Vector3.up. A bullet hit turns gravity on for the drone and its
        // bottle and hides the drone's renderer, then fails the level after about 3 seconds, but
        // not in the challenge.
        Assert.Equal(Vector3.up, drone.rb.velocity);
        drone.On_Hit_Bullet();
        Assert.True(drone.rb.useGravity && drone.bottle.GetComponent<Rigidbody>().useGravity);
        Assert.False(drone.GetComponent<MeshRenderer>().enabled);
        Engine.Run(3.1f);
        Assert.True(Game.Shown("LevelFailed"));
        Drone(true).On_Hit_Bullet();
        Engine.Run(3.1f);
        Assert.False(Game.Shown("LevelFailed"));
    }

    [Fact]
    public void ShotDroneBottleKeepsTheDroneClimbing()
    {
        // drone_Flying is cleared first so the test can see the bottle's destroy handler set it
        // back to true. The handler also disables the drone's animation, and no fail follows.
        var drone = Drone(false);
        drone.drone_Flying = false;
        Object.Destroy(drone.bottle);
        Assert.True(drone.drone_Flying);
        Assert.False(drone.GetComponent<Animation>().enabled);
        Engine.Run(3.1f);
        Assert.False(Game.Shown("LevelFailed"));
    }

    /// <summary>
    /// Builds a route with a player, a camera and a spawn point at (4, 0, 2), and fills each named
    /// field through reflection with a new object. Knife and ZoomBtn start hidden and the rest
    /// start shown, so the assertions prove which ones the chosen level turns on or off. The
    /// callback picks the level flag before the route wakes.
    /// </summary>
    static SpawningPositions Route(System.Action<SpawningPositions> level)
    {
        SpawningPositions route = null;
        Game.Play(() =>
        {
            route = Scenes.Add<SpawningPositions>("Route");
            route.GamePlayscript = Game.Level(1).gameObject;
            route.playerObject = Scenes.Add<InputControl>("RoutePlayer").gameObject;
            route.playerCam = Scenes.Make("RouteCamera");
            route.playerSpawnPos = Scenes.Make("RouteSpawn").transform;
            route.playerSpawnPos.position = new Vector3(4, 0, 2);
            route.playerCamSpawnPos = route.playerSpawnPos;
            foreach (var name in new[] { "Movement_JoySticks", "ZoomBtn", "Knife", "JumpBtn", "CrouchBtn", "Healthbar", "Wall_hurdles", "CenteredHurdles", "BesidesHurdles" })
            {
                typeof(SpawningPositions).GetField(name).SetValue(route, Scenes.Make(name, null, name != "Knife" && name != "ZoomBtn"));
            }
            level(route);
        });
        return route;
    }

    [Fact]
    public void RouteLevelsSetUpTheirWeaponButtonsAndHurdles()
    {
        // Level1 selects weapon 1, shows the knife, hides wall hurdles and moves the player to the
        // spawn point. Level3 selects weapon 3 with wall hurdles but no centered ones. Level8
        // selects weapon 7, shows zoom and health, and hides jump, crouch and movement controls.
        var route = Route(r => r.Level1 = true);
        Assert.True(route.playerObject.GetComponent<InputControl>().selectWeap1Press && route.Knife.activeSelf && !route.Wall_hurdles.activeSelf);
        Assert.Equal(new Vector3(4, 0, 2), route.playerObject.transform.position);
        route = Route(r => r.Level3 = true);
        Assert.True(route.playerObject.GetComponent<InputControl>().selectWeap3Press && route.Wall_hurdles.activeSelf && !route.CenteredHurdles.activeSelf);
        route = Route(r => r.Level8 = true);
        Assert.True(route.playerObject.GetComponent<InputControl>().selectWeap7Press && route.ZoomBtn.activeSelf && route.Healthbar.activeSelf);
        Assert.False(route.JumpBtn.activeSelf || route.CrouchBtn.activeSelf || route.Movement_JoySticks.activeSelf);
    }

    [Fact]
    public void ReachingTheParkingCompletesTheRoute()
    {
        // A collider without the Player tag leaves the parking sign on. The player hides it, and
        // the complete dialog shows after 0.8 seconds, or after 1 second for a third-person level.
        var parked = Scenes.Add<Parked>("Parked", Route(r => r.Level2 = true).gameObject);
        var sign = parked.gameObject.AddComponent<MeshRenderer>();
        Game.Touch(parked.gameObject, "Untagged");
        Assert.True(sign.enabled);
        Game.Touch(parked.gameObject, "Player");
        Assert.False(sign.enabled);
        Game.ShowsAfter("LevelComplete", 0.8f);
        parked = Scenes.Add<Parked>("Parked", Route(r => r.Level2 = true).gameObject);
        parked.gameObject.AddComponent<MeshRenderer>();
        parked.ThirdPersonLevel = true;
        Game.Touch(parked.gameObject, "Player");
        Game.ShowsAfter("LevelComplete", 1);
    }

    [Fact]
    public void HatHittingAHurdleFailsTheRoute()
    {
        // Only a collider tagged Hat fails the route; touching the hurdle with the Player tag does
        // nothing.
        var route = Route(r => r.Level4 = true);
        var hurdle = Scenes.Add<CollisionWithHurdles>("Hurdle");
        hurdle.GamePlayScript = route.GamePlayscript;
        Game.Touch(hurdle.gameObject, "Player");
        Assert.False(Game.Shown("LevelFailed"));
        Game.Touch(hurdle.gameObject, "Hat");
        Assert.True(Game.Shown("LevelFailed"));
    }
}
