using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on, where a fault would hide.
/// </summary>
public class RuleTests
{
    [Fact]
    public void AbilityFiresOnlyOnItsKeyWhenUnlockedCooledDownAndPaidFor()
    {
        Play.Load("MainScene");
        PlayerController player = Play.Player;
        WaveAbility wave = player.GetComponent<WaveAbility>();
        wave.key = KeyCode.Q;
        Engine.Run(0.04f);
        // Q is held before the ability is enabled, so stamina must stay full.
        Play.Hold(0.02f, KeyCode.Q);
        Assert.Equal(player.MaxStamina, player.stamina);

        wave.enabled = true;
        Engine.Run(0.02f);
        // Stamina exactly equal to the cost is enough, and firing leaves zero.
        player.stamina = wave.staminaCost;
        Play.Hold(0.02f, KeyCode.W);
        Assert.Equal(wave.staminaCost, player.stamina);
        Play.Hold(0.02f, KeyCode.Q);
        Assert.Equal((0, wave.timeCost), (player.stamina, wave.remainingTime));
        Assert.Single(Engine.Components<PassThroughDamager>());

        // While cooling down, a press must cost nothing.
        player.stamina = 10;
        Play.Hold(0.02f, KeyCode.Q);
        Assert.Equal(10, player.stamina);
        Engine.Run(wave.timeCost);
        Assert.Equal(0, wave.remainingTime);
        // Cooldown is over, but one point short of the cost blocks the press.
        player.stamina = wave.staminaCost - 1;
        Play.Hold(0.02f, KeyCode.Q);
        Assert.Equal(wave.staminaCost - 1, player.stamina);
    }

    [Fact]
    public void SpinSlowsThePlayerFanThrowsTwentyFourKnivesAndMachineGunNineShots()
    {
        Play.Load("MainScene");
        PlayerController player = Play.Player;
        Engine.Run(0.02f);
        Use<SpinAbility>(player, KeyCode.Q);
        // Spin drops speed to 2.5, and it is back at 250 after 0.4 seconds.
        Assert.Equal(2.5f, player.speed);
        Engine.Run(0.4f);
        Assert.Equal(250, player.speed);

        Use<FanOfKnives>(player, KeyCode.W);
        Assert.Equal(24, Engine.Components<Projectile>().Count);
        Engine.Run(1);
        Use<MachineGun>(player, KeyCode.E);
        Engine.Run(1);
        // The count of nine holds only once the fan's knives are gone.
        Assert.Equal(9, Engine.Components<Projectile>().Count);
    }

    [Fact]
    public void DamageOfZeroOrLessChangesNothing()
    {
        Play.Load("MainScene");
        PlayerController player = Play.Player;
        EnemyBasic enemy = Play.Enemy<EnemyBasic>(5);
        Engine.Run(0.02f);
        player.TakeDamage(0);
        player.TakeDamage(-5);
        enemy.TakeDamage(0, player);
        enemy.TakeDamage(-5, player);
        Assert.Equal((player.maxHealth, enemy.maxHealth), (player.health, enemy.health));
        // Zero or negative damage neither tints the enemy nor plays a sound.
        Assert.Equal(Color.white, enemy.GetComponent<SpriteRenderer>().color);
        Assert.Equal("", Play.Sounds);
    }

    [Fact]
    public void KillsHealUpToTheMaximumAndLevelOnceACallWithThreePicks()
    {
        Play.Load("MainScene");
        PlayerController player = Play.Player;
        UIAbilityPicker picker = Play.Find<UIAbilityPicker>();
        Engine.Run(0.02f);
        player.health = player.maxHealth - 1;
        Kill(player, 0, 100);
        Assert.Equal(player.maxHealth, player.health);

        Kill(player, 400, 30);
        // The milestone grows by 3.5 each level, truncated: 350, 1225, then 4287 (from 4287.5),
        // then 15004. One level per kill, even with experience left over.
        Assert.Equal((400, 350), (player.experience, player.experienceMilestone));
        Assert.Equal(7, picker.abilities.Count);
        Assert.Equal(KeyCode.Q, Pick(player, picker, "1"));
        // Experience 400 still meets the milestone of 350, so a kill worth nothing levels again.
        Kill(player, 0, 30);
        Assert.Equal(1225, player.experienceMilestone);
        Assert.Equal(5, picker.abilities.Count);
        Assert.Equal(KeyCode.W, Pick(player, picker, "2"));
        // 400 + 825 = 1225 meets the next milestone exactly.
        Kill(player, 825, 30);
        Assert.Equal(KeyCode.E, Pick(player, picker, "1"));

        Kill(player, 3062, 30);
        Assert.Equal(15004, player.experienceMilestone);
        // After three picks a level-up no longer pauses the game or shows the picker.
        Assert.Equal(1, Time.timeScale);
        Assert.False(picker.header.activeInHierarchy);
        Assert.Equal(3, picker.abilities.Count);
    }

    [Fact]
    public void MimicBecomesARealEnemyWhereItDies()
    {
        Play.Load("MainScene");
        PlayerController player = Play.Player;
        EnemyMimic mimic = Play.Enemy<EnemyMimic>(3);
        Engine.Run(0.1f);
        Vector3 at = mimic.transform.position;
        mimic.TakeDamage(100, player);
        // Only an object of exactly EnemyBasic counts, not a derived type.
        EnemyBasic real = Engine.Components<EnemyBasic>().Find(enemy => enemy.GetType() == typeof(EnemyBasic));
        Assert.Equal((at.x, at.y), (real.transform.position.x, real.transform.position.y));
        Engine.Run(0.5f);
        // A destroyed Unity object compares equal to null.
        Assert.True(mimic == null);
        Assert.InRange(real.transform.position.x, 0.5f, at.x - 0.5f);
    }

    [Fact]
    public void FireballBlastsOnceAndHurtsThePlayerStandingInIt()
    {
        Play.Load("MainScene");
        PlayerController player = Play.Player;
        EnemyBasic enemy = Play.Enemy<EnemyBasic>(0.7f);
        EnemyBasic other = Play.Enemy<EnemyBasic>(0.7f);
        Engine.Run(0.02f);
        Use<FireballAbility>(player, KeyCode.Q);
        Engine.Run(0.3f);
        Assert.Equal(player.maxHealth - 20, player.health);
        Assert.Equal((enemy.maxHealth - 20, other.maxHealth - 20), (enemy.health, other.health));
    }

    static void Use<T>(PlayerController player, KeyCode key) where T : Ability
    {
        T ability = player.GetComponent<T>();
        ability.enabled = true;
        ability.key = key;
        Engine.Run(0.02f);
        Play.Hold(0.02f, key);
    }

    static void Kill(PlayerController player, int experience, int maxHealth)
    {
        EnemyBasic enemy = Play.Enemy<EnemyBasic>(5);
        enemy.experience = experience;
        enemy.maxHealth = maxHealth;
        Engine.Run(0.02f);
        // Damage equal to the freshly set maximum health kills in one hit.
        enemy.TakeDamage(maxHealth, player);
    }

    static KeyCode Pick(PlayerController player, UIAbilityPicker picker, string button)
    {
        // The name is read before the click.
        string name = (button == "1" ? picker.button1 : picker.button2).abilityName.text;
        Assert.True(Scenes.Click(button));
        return Array.Find(player.GetComponents<Ability>(), ability => ability.abilityName == name).key;
    }
}
