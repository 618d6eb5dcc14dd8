using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// One test for each of the game's jobs, played through the example's scenes.
/// </summary>
public class JobTests
{
    [Fact]
    public void MainMenuPlaysShowsAboutAndQuits()
    {
        Play.Load("MainMenu");
        Assert.True(Scenes.Click("Play"));
        Assert.Equal("MainScene", SceneManager.GetActiveScene().name);

        Play.Load("MainMenu");
        Assert.True(Scenes.Click("About"));
        Assert.Equal("sound click\n", Play.Sounds);
        Assert.Equal("AboutScene", SceneManager.GetActiveScene().name);

        Play.Load("MainMenu");
        float quitAt = 0;
        Action quit = () => quitAt = Time.time;
        Application.quitting += quit;
        // Click runs one frame before it clicks, so the click lands one frame after now.
        float clickedAt = Time.time + Engine.FrameTime;
        Scenes.Click("Quit");
        Assert.Equal("sound exit\n", Play.Sounds);
        Engine.Run(1);
        Application.quitting -= quit;
        // Quitting follows the click by half a second.
        Assert.InRange(quitAt - clickedAt, 0.49f, 0.51f);
    }

    [Fact]
    public void AboutScreenReturnsToTheMenuOnBackAndAfterFiveSeconds()
    {
        Play.Load("AboutScene");
        Assert.False(Scenes.Click("Play"));
        Assert.True(Scenes.Click("Back"));
        Assert.Equal("sound click\n", Play.Sounds);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);

        Play.Load("AboutScene");
        // The about screen leaves at 5 seconds: still there at 4.9, gone by 5.1.
        Engine.Run(4.9f);
        Assert.Equal("AboutScene", SceneManager.GetActiveScene().name);
        Engine.Run(0.2f);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void SceneFadesInFromBlack()
    {
        Play.Load("MainScene");
        SpriteRenderer overlay = Play.Find<FadeOut>().GetComponent<SpriteRenderer>();
        // Opaque at 0.04 s, about half by 0.24 s and clear by 0.44 s.
        Engine.Run(0.04f);
        Assert.Equal(1, overlay.color.a, 0.01f);
        Engine.Run(0.2f);
        Assert.InRange(overlay.color.a, 0.3f, 0.7f);
        Engine.Run(0.2f);
        Assert.Equal(0, overlay.color.a, 0.01f);
    }

    [Fact]
    public void PlayerMovesWithTheKeysAndTheCameraFollows()
    {
        Play.Load("MainScene");
        PlayerController player = Play.Player;
        Play.Hold(10, KeyCode.RightArrow);
        Assert.InRange(player.transform.position.x, 20, 60);
        Assert.Equal(0, player.transform.position.y, 0.01f);
        Assert.InRange(player.transform.right.x, 0.99f, 1);
        Assert.Contains("sound step", Play.Sounds);
        Vector3 camera = Play.Find<PlayerFollower>().transform.position;
        // The camera sits on the player, 10 back on z.
        Assert.Equal((player.transform.position.x, player.transform.position.y, -10f), (camera.x, camera.y, camera.z));

        // K and J together move the player down and turn the heading to down-left.
        Play.Hold(0.5f, KeyCode.K, KeyCode.J);
        Assert.InRange(player.transform.position.y, -3, -1);
        Assert.InRange(Vector2.Angle(player.transform.right, new Vector2(-1, -1)), 0, 4);
    }

    [Fact]
    public void BiteKillsAnEnemyThatLeavesAFadingCorpse()
    {
        Play.Load("MainScene");
        // At x 0.6 the enemy is 0.25 from the bite's centre at 0.35, inside the 0.2 + 0.25 reach
        // of the two circles.
        EnemyBasic enemy = Play.Enemy<EnemyBasic>(0.6f);
        Play.Hold(0.3f, KeyCode.A);
        Assert.Contains("sound bite", Play.Sounds);
        // One bite takes 10.
        Assert.Equal(enemy.maxHealth - 10, enemy.health);

        Vector3 at = enemy.transform.position;
        Play.Hold(1.5f, KeyCode.A);
        Assert.True(enemy == null);
        // 30 health takes three bites, and the kill gives the basic enemy's 20 experience.
        Assert.Equal(20, Play.Player.experience);
        CorpseRemover corpse = Play.Find<CorpseRemover>();
        Assert.Equal(at.x, corpse.transform.position.x, 0.1f);
        Engine.Run(1.6f);
        Assert.Equal(0.4f, corpse.GetComponent<SpriteRenderer>().color.a);
        Engine.Run(4.5f);
        Assert.True(corpse == null);
    }

    [Fact]
    public void PlayerBleedsRegainsStaminaIsHurtAndDies()
    {
        Play.Load("MainScene");
        PlayerController player = Play.Player;
        Engine.Run(0.02f);
        player.stamina = 0;
        Engine.Run(1.01f);
        // With no enemy near, about one second costs 1 health and brings stamina from 0 to 2.
        Assert.Equal(player.maxHealth - 1, player.health);
        Assert.Equal(2, player.stamina);

        Play.Enemy<EnemyBasic>(0.45f);
        Engine.Run(0.8f);
        // The 5 more lost since the check above is one enemy bite.
        Assert.Equal(player.maxHealth - 6, player.health);
        Assert.Equal("sound whiff\nsound pain\n", Play.Sounds);
        Assert.Equal(Color.red, player.GetComponent<SpriteRenderer>().color);

        player.health = 5;
        Engine.Run(1);
        Assert.True(player == null);
        Assert.Contains("sound death", Play.Sounds);
        Assert.Single(Engine.Components<CorpseRemover>());
    }

    [Fact]
    public void HudShowsThePlayerAndTheEnemiesHealth()
    {
        Play.Load("MainScene");
        PlayerController player = Play.Player;
        EnemyBasic enemy = Play.Enemy<EnemyBasic>(5);
        Engine.Run(0.04f);
        player.experience = 42;
        enemy.TakeDamage(15, player);
        Engine.Run(0.02f);
        Assert.Equal(player.health.ToString(), Play.Find<UIPlayerHealth>().GetComponent<TMP_Text>().text);
        Assert.Equal(player.stamina.ToString(), Play.Find<UIPlayerStamina>().GetComponent<TMP_Text>().text);
        Assert.Equal("42", Play.Find<UIPlayerExperience>().GetComponent<TMP_Text>().text);
        // 15 of 30 health leaves the bar at half.
        Assert.Equal(0.5f, enemy.healthBar.slider.value);

        UnityEngine.Object.Destroy(player.gameObject);
        Engine.Run(0.04f);
        Assert.Equal("0", Play.Find<UIPlayerHealth>().GetComponent<TMP_Text>().text);
        Assert.Equal("0", Play.Find<UIPlayerStamina>().GetComponent<TMP_Text>().text);
    }

    [Fact]
    public void LevelUpOffersTwoAbilitiesAndBindsThePickToQ()
    {
        Play.Load("MainScene");
        PlayerController player = Play.Player;
        EnemyBasic enemy = Play.Enemy<EnemyBasic>(5);
        Engine.Run(0.04f);
        // 99 plus the kill's 20 crosses the level-up threshold.
        player.experience = 99;
        enemy.TakeDamage(100, player);
        // The game stays paused until an ability is picked.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal((110, 11, 350), (player.maxHealth, player.MaxStamina, player.experienceMilestone));
        Assert.Equal("sound levelup\n", Play.Sounds);
        UIAbilityPicker picker = Play.Find<UIAbilityPicker>();
        Assert.True(picker.header.activeInHierarchy);
        Ability offered = Array.Find(player.GetComponents<Ability>(), ability => ability.abilityName == picker.button1.abilityName.text);
        Assert.Equal("Stamina: " + offered.staminaCost, picker.button1.cost.text);
        Assert.Equal("Cooldown: " + offered.timeCost, picker.button1.cooldown.text);
        Assert.NotEqual(picker.button1.abilityName.text, picker.button2.abilityName.text);

        Assert.True(Scenes.Click("1"));
        Assert.Equal(1, Time.timeScale);
        Assert.False(picker.header.activeInHierarchy);
        Assert.True(offered.enabled);
        Assert.Equal(KeyCode.Q, offered.key);
        Engine.Run(0.02f);
        UIAbilityDisplay[] displays = Engine.Components<UIAbilityDisplay>().ToArray();
        Assert.Equal((offered.staminaCost.ToString(), "0.0"), (displays[0].cost.text, displays[0].cooldown.text));
        // A key with no ability shows dashes.
        Assert.Equal(("-", "-"), (displays[1].cost.text, displays[1].cooldown.text));
    }

    [Theory]
    [InlineData(typeof(FireballAbility))]
    [InlineData(typeof(GasAbility))]
    [InlineData(typeof(WaveAbility))]
    [InlineData(typeof(BlizzardAbility))]
    [InlineData(typeof(DeathTouchAility))]
    [InlineData(typeof(FanOfKnives))]
    [InlineData(typeof(FireTrailAbility))]
    [InlineData(typeof(MachineGun))]
    [InlineData(typeof(SpinAbility))]
    public void EachAbilityHurtsAnEnemyInFront(Type kind)
    {
        Play.Load("MainScene");
        PlayerController player = Play.Player;
        Ability ability = Array.Find(player.GetComponents<Ability>(), candidate => candidate.GetType() == kind);
        AbilityButton button = Play.Find<UIAbilityPicker>().button1;
        // Binds the ability to Q directly instead of through a level-up.
        button.GetAbilityInfo(ability, KeyCode.Q);
        button.UnlockAbility();
        EnemyBasic enemy = Play.Enemy<EnemyBasic>(0.6f);
        // Set before the first frame, so the enemy starts at 5000 health and the assert below
        // checks that it was hurt but not killed.
        enemy.maxHealth = 5000;
        Engine.Run(0.04f);
        Play.Hold(0.02f, KeyCode.Q);
        // The cost is taken on the press.
        Assert.Equal(player.MaxStamina - ability.staminaCost, player.stamina);
        Engine.Run(1);
        Assert.InRange(enemy.health, 1, 4999);
    }

    [Fact]
    public void EnemiesChaseBiteShootAndFlashWhenHit()
    {
        Play.Load("MainScene");
        PlayerController player = Play.Player;
        // 3 away is inside the agro range of 8, and the idle one at 9 is outside it.
        EnemyBasic chaser = Play.Enemy<EnemyBasic>(0, 3);
        EnemyBasic idle = Play.Enemy<EnemyBasic>(0, 9);
        Play.Enemy<EnemyBasic>(0.45f);
        EnenyFast fast = Play.Enemy<EnenyFast>(-0.45f);
        Engine.Run(0.36f);
        Assert.InRange(chaser.transform.position.y, 0.5f, 2.8f);
        Assert.Equal(0, idle.transform.position.x, 0.001f);
        Assert.Equal(player.maxHealth - 5, player.health);
        Engine.Run(0.4f);
        // The fast one has bitten twice, the basic one once.
        Assert.Equal(player.maxHealth - 15, player.health);
        fast.TakeDamage(1, player);
        Assert.Equal(Color.red, fast.GetComponent<SpriteRenderer>().color);
        // The red flash lasts about 0.2 seconds.
        Engine.Run(0.22f);
        Assert.Equal(Color.white, fast.GetComponent<SpriteRenderer>().color);

        // The ranged one stands while it waits to fire, and its shot is as fast at 100 frames a
        // second as at 50.
        var shotSpeeds = new List<float>();
        foreach (float frameTime in new[] { 0.02f, 0.01f })
        {
            Play.Load("MainScene");
            Engine.FrameTime = frameTime;
            player = Play.Player;
            EnemyRanged ranged = Play.Enemy<EnemyRanged>(1.2f);
            // The ranged enemy is inside its attack range of 3 but still within its 1.5 second
            // fire delay, so no shot is out yet; by 1.54 s one is.
            Engine.Run(1.48f);
            Assert.Empty(Engine.Components<EnemyProjectile>());
            Assert.Equal((1.2f, 0f), (ranged.transform.position.x, ranged.transform.position.y));
            Engine.Run(0.06f);
            shotSpeeds.Add(Assert.Single(Engine.Components<EnemyProjectile>()).GetComponent<Rigidbody2D>().velocity.magnitude);
            Engine.Run(0.4f);
            // The shot takes 5 and 1 more is lost over time.
            Assert.Equal(player.maxHealth - 6, player.health);
        }
        Assert.Equal(shotSpeeds[0], shotSpeeds[1], 0.001f);
    }

    [Fact]
    public void SpawnersSendEnemiesInTurnUpToTheirMaximumAndFasterOverTime()
    {
        Play.Load("MainScene", true);
        EnemySpawner first = Engine.Components<EnemySpawner>()[0];
        EnemySpawner second = Engine.Components<EnemySpawner>()[1];
        // An upgrade at 4 s falls between the spawns at 3 s and 6 s, so only the second enemy is
        // 10 percent faster.
        first.timeUpgrade = 4;
        Engine.Run(2.9f);
        Assert.Empty(first.GetComponentsInChildren<EnemyBasic>());
        Engine.Run(0.2f);
        Assert.Equal(first.enemy.speed, Assert.Single(first.GetComponentsInChildren<EnemyBasic>()).speed);
        Engine.Run(3);
        Assert.Equal(first.enemy.speed * 1.1f, first.GetComponentsInChildren<EnemyBasic>()[1].speed, 0.001f);
        Engine.Run(6);
        Assert.Equal(2, first.GetComponentsInChildren<EnemyBasic>().Length);
        // The second spawner rests 10 s and then waits 3, so its first enemy comes at 13 s,
        // between this check at 12.1 s and the next at 14.1 s.
        Assert.Empty(second.GetComponentsInChildren<EnemyBasic>());
        Engine.Run(2);
        Assert.Single(second.GetComponentsInChildren<EnemyBasic>());
    }
}
