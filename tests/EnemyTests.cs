using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EnemyTests
{
    [Fact]
    public void KillingEveryCriminalOrBarrelCompletesTheLevelThreeSecondsLater()
    {
        foreach (var lastBarrel in new[] { false, true })
        {
            FPSEnemies enemies = null;
            Game.Play(() =>
            {
                enemies = Scenes.Add<FPSEnemies>("Enemies");
                enemies.GamePlayScript = Game.Level(1).gameObject;
                enemies.Criminals = 2;
                enemies.Max_barrels = 1;
            });
            enemies.EnemyDied();
            if (lastBarrel) enemies.Barrel_explode(); else enemies.EnemyDied();
            Game.ShowsAfter("LevelComplete", 3);
        }
    }

    static void Restarts(AI ai, float seconds)
    {
        Assert.False(ai.enabled);
        Engine.Run(seconds + 0.05f);
        Assert.True(ai.enabled);
    }

    static AI Enemy(string name = "Enemy")
    {
        var ai = Scenes.Add<AI>(name);
        ai.attackRange = ai.shootRange = 5;
        return ai;
    }

    [Fact]
    public void NearbyTargetWidensTheEnemysRangesAndRestartsItsAI()
    {
        AI ai = null;
        Game.Play(() =>
        {
            ai = Enemy();
            ai.gameObject.AddComponent<ActivateEniemes>().Target = Scenes.Make("Target");
        });
        var target = ai.GetComponent<ActivateEniemes>().Target.transform;
        target.position = new Vector3(0, 0, 25);
        Engine.Run(0.1f);
        Assert.Equal(5, ai.attackRange);
        target.position = new Vector3(0, 0, 15);
        Engine.Run(Engine.FrameTime);
        Assert.Equal(20, ai.attackRange);
        Assert.Equal(50, ai.shootRange);
        Restarts(ai, 0.1f);
    }

    [Fact]
    public void FpsPlayerEnteringMakesTheEnemyHuntIt()
    {
        Game.Play(() => Enemy().gameObject.AddComponent<PlayerDetectionScript>());
        var ai = Game.Find<AI>("Enemy");
        Game.Touch(ai.gameObject, "Player", "Someone");
        Assert.False(ai.huntPlayer);
        Game.Touch(ai.gameObject, "Player", "FPS Player");
        Assert.True(ai.huntPlayer);
        Assert.Equal(2, ai.factionNum);
        Restarts(ai, 0.2f);
    }

    [Fact]
    public void SniperFireTriggerRestartsEveryEnemyInTurn()
    {
        SniperFireTrigger trigger = null;
        AI first = null, second = null;
        Game.Play(() => (trigger = Scenes.Add<SniperFireTrigger>("Sniper")).Enemies = new[] { (first = Enemy("First")).gameObject, (second = Enemy("Second")).gameObject });
        Engine.Run(0.1f);
        Assert.Equal(5, first.attackRange);
        trigger.FireTrigger = true;
        Engine.Run(Engine.FrameTime);
        Assert.Equal(150, first.attackRange);
        Restarts(first, 1);
        Assert.Equal(150, first.shootRange);
        Restarts(second, 1);
        Assert.Equal(150, second.shootRange);
    }

    static PlayerScript Player(int health)
    {
        PlayerScript player = null;
        Game.Play(() =>
        {
            player = Scenes.Add<PlayerScript>("Fighter");
            player.gameObject.AddComponent<HealthManager>().health = health;
            player.gameObject.AddComponent<Animator>();
            player.gameObject.AddComponent<AudioSource>();
            player.bloodParticle = Scenes.Make("Blood", Scenes.Make("Prefabs", null, false));
            player.getHitAudio = new[] { new AudioClip() };
            player.gameManager = Scenes.Add<GameManager>("GameManager");
            player.gameManager.GamePlayScript = Game.Level(1).gameObject;
            player.gameManager.UIController = Scenes.Add<UIController>("UI");
            player.gameManager.UIController.setTimeScale = 1;
            player.gameManager.UIController.throwButton = Scenes.Make("ThrowButton");
            var bar = Scenes.Add<HealthbarScript>("Healthbar");
            bar.gameObject.AddComponent<Image>();
            bar.player = player.gameObject;
        });
        Engine.Run(0.1f);
        return player;
    }

    [Fact]
    public void PlayerHitToZeroDiesAndFailsTheLevelOnce()
    {
        var player = Player(30);
        var animator = player.GetComponent<Animator>();
        player.GetHit(20);
        Engine.Run(Engine.FrameTime);
        Assert.Equal(10, player.GetComponent<HealthManager>().health);
        Assert.Equal(1f / 3, Game.Find<Image>("Healthbar").fillAmount, 3);
        Assert.True(Game.Shown("Blood(Clone)") && animator.GetBool("GetHit") && player.GetComponent<AudioSource>().isPlaying);
        player.GetHit(20);
        Assert.Equal(0, player.GetComponent<HealthManager>().health);
        Assert.True(animator.GetBool("Dead") && player.gameManager.ended);
        Game.ShowsAfter("LevelFailed", 4);
        animator.SetBool("Dead", false);
        player.GetHit(20);
        Assert.False(animator.GetBool("Dead"));
    }

    [Fact]
    public void OnlyAnArmedLimbDamagesATarget()
    {
        var player = Player(100);
        var hand = Scenes.Add<PlayerAttackCheck>("RightHand");
        hand.ps = player;
        hand.targetTags = new List<string> { "Enemy" };
        var doll = Scenes.Add<RagDollFunctionality>("Doll");
        doll.gameObject.tag = "Enemy";
        var body = doll.gameObject.AddComponent<Rigidbody>();
        body.useGravity = false;
        Engine.Run(0.1f);
        hand.SendMessage("OnTriggerEnter", doll.gameObject.AddComponent<BoxCollider>());
        Assert.Equal("3", Game.Text("BottlesLeft"));
        player.SetRightHandHittingTrue();
        hand.hittingObject = PlayerAttackCheck.HittingObject.leftFoot;
        hand.SendMessage("OnTriggerEnter", doll.GetComponent<BoxCollider>());
        Assert.False(body.useGravity);
        hand.hittingObject = PlayerAttackCheck.HittingObject.rightHand;
        hand.SendMessage("OnTriggerEnter", doll.GetComponent<BoxCollider>());
        Assert.Equal("2", Game.Text("BottlesLeft"));
        Assert.True(body.useGravity);
        Engine.Run(3);
        Assert.True(doll == null);
    }

    [Fact]
    public void ThrowingUsesUpItemsThatTurnSolidAndBreakOnImpact()
    {
        var player = Player(100);
        var knife = Scenes.Make("Knife", Scenes.Make("Prefabs", null, false));
        knife.AddComponent<Rigidbody>();
        knife.AddComponent<SphereCollider>().isTrigger = true;
        knife.AddComponent<ThrowingItemScript>().destroyOnImpact = true;
        player.throwItems = new[] { knife };
        player.throwItemSpawnPosition = player.transform;
        player.throwItemForceZ = 10;
        player.maxThrowObjects = 3;
        player.throwObjectsLeft = 1;
        player.ThrowItem();
        var thrown = GameObject.Find("Knife(Clone)");
        Assert.Equal(10, thrown.GetComponent<Rigidbody>().velocity.z);
        Assert.False(player.gameManager.UIController.throwButton.activeSelf);
        player.ThrowItem();
        Assert.Equal(0, player.throwObjectsLeft);
        player.AddThrowObjects(5);
        Assert.Equal(3, player.throwObjectsLeft);
        Assert.True(player.gameManager.UIController.throwButton.activeSelf);
        Engine.Run(0.1f);
        Assert.False(thrown.GetComponent<SphereCollider>().isTrigger);
        thrown.SendMessage("OnCollisionEnter", new Collision());
        Assert.True(thrown == null);
    }

    [Fact]
    public void WeaponFireDamagesAnEnemyOrMarksASolidWall()
    {
        PlayerWeaponScript gun = null;
        Game.Play(() =>
        {
            Game.Level(1);
            gun = Scenes.Add<PlayerWeaponScript>("Gun");
            gun.gameObject.AddComponent<AudioSource>();
            gun.enemyTags = new List<string> { "Enemy" };
            gun.muzzleFlash = Scenes.Make("Flash", null, false);
            gun.hitMark = Scenes.Make("HitMark", Scenes.Make("Prefabs", null, false));
            gun.fireRaycastOrigin = gun.transform;
            var board = Scenes.Add<AimBoardScript>("Board");
            board.gameObject.tag = "Enemy";
            board.gameObject.AddComponent<BoxCollider>();
            board.transform.position = new Vector3(0, 0, 5);
            Scenes.Make("Whole", board.gameObject);
            Scenes.Make("Broken", board.gameObject, false);
            Scenes.Add<BoxCollider>("Wall").transform.position = new Vector3(0, 0, 10);
        });
        Engine.Run(0.1f);
        gun.Fire();
        Assert.True(Game.Shown("Flash") && gun.GetComponent<AudioSource>().isPlaying);
        Assert.True(Game.Shown("Broken") && !Game.Shown("Whole"));
        Assert.Equal("2", Game.Text("BottlesLeft"));
        GameObject.Find("Board").SetActive(false);
        gun.Fire();
        var mark = GameObject.Find("HitMark(Clone)").transform;
        Assert.Same(GameObject.Find("Wall").transform, mark.parent);
        Assert.Equal(9.475f, mark.position.z, 3);
    }

    [Fact]
    public void PlainWeaponFirePlaysAndFlashes()
    {
        WeaponScript weapon = null;
        Game.Play(() =>
        {
            weapon = Scenes.Add<WeaponScript>("Weapon");
            weapon.gameObject.AddComponent<AudioSource>();
            weapon.muzzleFlash = Scenes.Make("Flash", null, false);
        });
        weapon.Fire();
        Assert.True(weapon.muzzleFlash.activeSelf && weapon.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void MovementZonesSwitchThePlayersControls()
    {
        var control = Player(100).gameObject.AddComponent<PlayerControl>();
        var ladder = Scenes.Add<TriggerClimbScript>("Ladder");
        ladder.Ladder = true;
        ladder.char_Player = control.gameObject;
        var water = Scenes.Add<TriggerClimbScript>("Water");
        water.water = true;
        water.char_Player = control.gameObject;
        var player = Game.Touch(ladder.gameObject, "Player");
        water.SendMessage("OnTriggerEnter", player);
        Assert.True(control.climbing && control.swimming);
        ladder.SendMessage("OnTriggerExit", player);
        water.SendMessage("OnTriggerExit", player);
        Assert.False(control.climbing || control.swimming);
        var crouch = Scenes.Add<CrouchIndication>("CrouchZone");
        crouch.Crouch = Scenes.Add<Animator>("CrouchHint");
        crouch.Crouch.enabled = false;
        Game.Touch(crouch.gameObject, "Untagged");
        Assert.False(crouch.Crouch.enabled);
        Game.Touch(crouch.gameObject, "Player");
        Assert.True(crouch.Crouch.enabled && crouch == null);
        var controller = Scenes.Add<ThirdPersonLevelController>("Controller");
        controller.FPSComplete = Scenes.Make("FPSComplete", null, false);
        controller.SwitchControls();
        Assert.True(controller.FPSComplete.activeSelf);
        Scenes.Add<UIController>("SlowUI").setTimeScale = 0.8f;
        Engine.Run(Engine.FrameTime);
        Assert.Equal(0.8f, Time.timeScale);
    }
}
