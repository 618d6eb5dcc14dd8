/*
 * Register maps each scene name to its builder and, among the five game layers, keeps collisions
 * only between an attack layer and its target. BuildMainScene parents every spawnable template
 * (corpse, shots, blast, enemies) under an inactive Prefabs holder, which keeps them out of
 * Engine.Components and so out of all frame callbacks, and hands them to the scripts that use
 * them. The builders fill the buttons table and Click reads it; it is never cleared, so entries
 * from earlier scenes remain, and Click checks that the object is still there and active.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds the game's three scenes in code, as the editor's scenes and prefabs would hold them, and
/// registers them under the names the scripts load. Buttons are kept by the name on screen with
/// what their onClick list does.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The five layers are consecutive from PlayerLayer to BlastLayer, which Register's loops rely
    /// on; Make's default layer 0 lies outside that range and gets no ignore rule.
    /// </summary>
    public const int PlayerLayer = 8;
    public const int EnemyLayer = 9;
    public const int PlayerAttackLayer = 10;
    public const int EnemyAttackLayer = 11;
    public const int BlastLayer = 12;

    /// <summary>
    /// Keyed by the name a click line uses; a later Button call with the same name replaces the
    /// entry.
    /// </summary>
    static readonly Dictionary<string, (GameObject button, Action onClick)> buttons = new Dictionary<string, (GameObject, Action)>();
    /// <summary>
    /// Set at the start of BuildMainScene; Shot and Enemy parent their templates here, so they must
    /// run after it.
    /// </summary>
    static Transform prefabs;

    public static void Register()
    {
        SceneManager.Register("MainMenu", BuildMainMenu);
        SceneManager.Register("AboutScene", BuildAboutScene);
        SceneManager.Register("MainScene", BuildMainScene);
        // Player attacks touch only enemies, enemy attacks only the player, the blast both.
        var touching = new HashSet<(int, int)> { (PlayerAttackLayer, EnemyLayer), (EnemyAttackLayer, PlayerLayer), (BlastLayer, EnemyLayer), (BlastLayer, PlayerLayer) };
        // Every ordered pair is visited, including same-layer pairs. (8, 9), player against enemy,
        // is not listed either way and is ignored, so those bodies pass through each other, while
        // (10, 9) keeps colliding; two enemies (9, 9) also ignore each other.
        for (int a = PlayerLayer; a <= BlastLayer; a++)
        {
            for (int b = PlayerLayer; b <= BlastLayer; b++)
            {
                if (!touching.Contains((a, b)) && !touching.Contains((b, a)))
                {
                    Physics2D.IgnoreLayerCollision(a, b);
                }
            }
        }
    }

    /// <summary>
    /// Clicks the button of that name if it is on screen. As with the engine's event system, the
    /// click is taken in a frame, after the scene has started; the frame after it follows.
    /// </summary>
    public static bool Click(string name)
    {
        // Run(FrameTime) runs exactly one frame, as its loop stops half a frame early; a pending
        // scene is built first.
        Engine.Run(Engine.FrameTime);
        // A missing, destroyed or inactive button refuses the click, such as picker button "1"
        // before it is shown.
        if (!buttons.TryGetValue(name, out var button) || !button.button || !button.button.activeInHierarchy)
        {
            return false;
        }
        // The action may ask for a scene load; the next frame carries it out at its end, so the
        // host prints the new scene.
        button.onClick();
        Engine.Run(Engine.FrameTime);
        return true;
    }

    static void BuildMainMenu()
    {
        MenuManager menu = Menu();
        Button("Play", null, menu.Play);
        Button("About", null, menu.About);
        Button("Quit", null, menu.Quit);
        Fade();
    }

    static void BuildAboutScene()
    {
        MenuManager menu = Menu();
        Button("Back", null, menu.LoadMenu);
        Make("SceneChanger").AddComponent<SceneChanger>().scene = "MainMenu";
        Fade();
    }

    static void BuildMainScene()
    {
        // The holder is made inactive before anything is parented to it, so no template ever
        // starts or updates.
        GameObject holder = Make("Prefabs");
        holder.SetActive(false);
        prefabs = holder.transform;
        // The player and every enemy type share this one corpse template.
        CorpseRemover corpse = Make("Corpse", prefabs).AddComponent<CorpseRemover>();
        corpse.gameObject.AddComponent<SpriteRenderer>();

        // The player sits at the origin on PlayerLayer; Body gives it a 0.25 collider, a sprite
        // and the rigidbody returned here.
        GameObject playerObject = Make("Player", null, 0, 0, PlayerLayer);
        Body(playerObject, 0.25f).drag = 10;
        playerObject.AddComponent<AudioSource>();
        PlayerController player = playerObject.AddComponent<PlayerController>();
        player.speed = 250;
        player.maxHealth = 100;
        player.MaxStamina = 10;
        player.walkingSounds = new List<AudioClip> { new AudioClip("step") };
        player.painSound = new List<AudioClip> { new AudioClip("pain") };
        player.deathSound = new List<AudioClip> { new AudioClip("death") };
        player.attackSound = new AudioClip("bite");
        player.corpseRemover = corpse;
        // A child 0.35 along x, on PlayerAttackLayer, so its 0.2 collider touches only enemies.
        GameObject bite = Make("Bite", playerObject.transform, 0.35f, 0, PlayerAttackLayer);
        bite.AddComponent<SpriteRenderer>();
        player.biteCollider = Collider(bite, 0.2f);
        PlayerBite playerBite = bite.AddComponent<PlayerBite>();
        playerBite.player = player;
        playerBite.damage = 10;

        // BlastLayer is the one layer that touches both enemies and the player.
        Explode blast = Make("Blast", prefabs, 0, 0, BlastLayer).AddComponent<Explode>();
        blast.damage = 20;
        blast.gameObject.AddComponent<SpriteRenderer>();
        Collider(blast.gameObject, 0.6f);
        // Shot takes radius, speed, lifetime, direct damage and destroyOnHit: here 0.15, 10, 2 s,
        // no damage, and destroyed on hit.
        Projectile fireball = Shot("Fireball", 0.15f, 10, 2, 0, true);
        fireball.gameObject.AddComponent<Explosion>().explosion = blast;
        // Ability takes stamina cost and then time cost: the fireball costs 3 and 2.
        Ability<FireballAbility>(playerObject, "Fireball", 3, 2).FireBall = fireball.GetComponent<Explosion>();
        // Damager takes radius, speed and lifetime: a still gas cloud of radius 0.8 lasting 3 s.
        Ability<GasAbility>(playerObject, "Gas", 4, 5).Gas = Damager("Gas", 0.8f, 0, 3);
        Ability<WaveAbility>(playerObject, "Wave", 3, 2).Wave = Damager("Wave", 0.4f, 8, 1);
        Ability<BlizzardAbility>(playerObject, "Blizzard", 5, 6).Frost = Damager("Frost", 1, 0, 2);
        Ability<DeathTouchAility>(playerObject, "Death touch", 6, 10).deathTouch = Shot("DeathTouch", 0.3f, 0, 0.2f, 1000, true);
        Projectile knife = Shot("Knife", 0.1f, 10, 1, 15, true);
        GameObject knifeSprite = Make("Sprite", knife.transform);
        knifeSprite.AddComponent<SpriteRenderer>();
        knifeSprite.AddComponent<RotatorScript>();
        Ability<FanOfKnives>(playerObject, "Fan of knives", 5, 4).knive = knife;
        // The trail is a motionless, zero-radius shot living 3 s that carries the generator and
        // its puddle template.
        FireTrailGenerator trail = Shot("FireTrail", 0, 0, 3, 0, false).gameObject.AddComponent<FireTrailGenerator>();
        trail.time = 0.1f;
        trail.FireTrail = Damager("FirePuddle", 0.3f, 0, 2);
        Ability<FireTrailAbility>(playerObject, "Fire trail", 4, 6).fire = trail;
        Ability<MachineGun>(playerObject, "Machine gun", 4, 4).bullet = Shot("Bullet", 0.1f, 12, 1, 10, true);
        Projectile spin = Shot("Spin", 0.6f, 0, 0.4f, 20, false);
        spin.gameObject.AddComponent<Spinner>();
        Ability<SpinAbility>(playerObject, "Spin", 3, 3).damager = spin;

        // Enemy takes max health, speed and experience: the basic enemy has 30, 30 and 20.
        EnemyBasic basic = Enemy<EnemyBasic>("Enemy", corpse, 30, 30, 20);
        EnenyFast fast = Enemy<EnenyFast>("FastEnemy", corpse, 20, 60, 20);
        EnemyMimic mimic = Enemy<EnemyMimic>("Mimic", corpse, 20, 100, 10);
        mimic.MimicReal = basic;
        EnemyRanged ranged = Enemy<EnemyRanged>("RangedEnemy", corpse, 20, 30, 20);
        // Set after Enemy returns, so the ranged enemy's 3 replaces the 0.5 that Enemy gives every
        // enemy.
        ranged.attackRange = 3;
        ranged.fireDelay = 1.5f;
        // EnemyAttackLayer lets this shot touch only the player.
        GameObject shot = Make("EnemyShot", prefabs, 0, 0, EnemyAttackLayer);
        Body(shot, 0.1f);
        ranged.projectile = shot.AddComponent<EnemyProjectile>();
        ranged.projectile.speed = 8;
        ranged.projectile.time = 1;
        ranged.projectile.damage = 5;
        // Spawner takes x, y and timeResting; the four spawners sit right of the player with
        // timeResting 0, 10, 20 and 30.
        Spawner(player, basic, 3, 1, 0);
        Spawner(player, fast, 3.5f, -1, 10);
        Spawner(player, mimic, 4, 0.5f, 20);
        Spawner(player, ranged, 4, -0.5f, 30);

        Make("Camera").AddComponent<PlayerFollower>().player = player;
        Fade();
        Label("Health").gameObject.AddComponent<UIPlayerHealth>().player = player;
        Label("Stamina").gameObject.AddComponent<UIPlayerStamina>().player = player;
        Label("Experience").gameObject.AddComponent<UIPlayerExperience>().player = player;
        // The order Q, W, E matches the indices that PickerButton hands to abilityDisplayQ, W and
        // E.
        UIAbilityDisplay[] displays = { Display("Q"), Display("W"), Display("E") };
        UIAbilityPicker picker = Make("AbilityPicker").AddComponent<UIAbilityPicker>();
        picker.gameObject.AddComponent<AudioSource>().clip = new AudioClip("levelup");
        picker.player = player;
        picker.abilities = new List<Ability>();
        picker.header = Make("Header", picker.transform);
        picker.header.SetActive(false);
        // Named "1" and "2", which are the names a click line uses.
        picker.button1 = PickerButton("1", picker, displays);
        picker.button2 = PickerButton("2", picker, displays);
        player.abilityPicker = picker;
    }

    static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, int layer = 0)
    {
        // x and y are set as localPosition after the parent, so they are offsets from it; with no
        // parent they are world coordinates.
        var gameObject = new GameObject(name) { layer = layer };
        gameObject.transform.parent = parent;
        gameObject.transform.localPosition = new Vector3(x, y, 0);
        return gameObject;
    }

    static CircleCollider2D Collider(GameObject gameObject, float radius)
    {
        CircleCollider2D collider = gameObject.AddComponent<CircleCollider2D>();
        collider.radius = radius;
        return collider;
    }

    static Rigidbody2D Body(GameObject gameObject, float radius)
    {
        Collider(gameObject, radius);
        gameObject.AddComponent<SpriteRenderer>();
        return gameObject.AddComponent<Rigidbody2D>();
    }

    static MenuManager Menu()
    {
        GameObject menu = Make("Menu");
        menu.AddComponent<AudioSource>();
        MenuManager manager = menu.AddComponent<MenuManager>();
        manager.clip = new List<AudioClip> { new AudioClip("click"), new AudioClip("exit") };
        return manager;
    }

    /// <summary>
    /// A null button gets a bare object of its name, only so that Click has something to find and
    /// check as active.
    /// </summary>
    static void Button(string name, GameObject button, Action onClick)
    {
        buttons[name] = (button ?? Make(name), onClick);
    }

    static void Fade()
    {
        GameObject overlay = Make("Fade");
        overlay.AddComponent<SpriteRenderer>().color = new Color(0, 0, 0, 1);
        overlay.AddComponent<FadeOut>();
    }

    static TMP_Text Label(string name, Transform parent = null)
    {
        return Make(name, parent).AddComponent<TMP_Text>();
    }

    static UIAbilityDisplay Display(string key)
    {
        // The object name ends in the key letter, which Status prints.
        UIAbilityDisplay display = Make("Ability" + key).AddComponent<UIAbilityDisplay>();
        display.cost = Label("Cost", display.transform);
        display.cooldown = Label("Cooldown", display.transform);
        return display;
    }

    static AbilityButton PickerButton(string name, UIAbilityPicker picker, UIAbilityDisplay[] displays)
    {
        AbilityButton button = Make("Button" + name, picker.transform).AddComponent<AbilityButton>();
        // Starts inactive, so Click refuses it until something activates it.
        button.gameObject.SetActive(false);
        button.abilityName = Label("Name", button.transform);
        button.cost = Label("Cost", button.transform);
        button.cooldown = Label("Cooldown", button.transform);
        button.abilityDisplayQ = displays[0];
        button.abilityDisplayW = displays[1];
        button.abilityDisplayE = displays[2];
        Button(name, button.gameObject, () =>
        {
            button.UnlockAbility();
            picker.OnConfirmSelection();
        });
        return button;
    }

    static T Ability<T>(GameObject player, string name, int staminaCost, float timeCost) where T : Ability, new()
    {
        T ability = player.AddComponent<T>();
        // Added disabled, so Engine's Behaviours skips it and it gets no Start or Update until it
        // is enabled.
        ability.enabled = false;
        ability.abilityName = name;
        ability.staminaCost = staminaCost;
        ability.timeCost = timeCost;
        return ability;
    }

    /// <summary>
    /// A player's shot prefab: it flies along its heading for its lifetime.
    /// </summary>
    static Projectile Shot(string name, float radius, float speed, float time, int damage, bool destroyOnHit)
    {
        // Under prefabs on PlayerAttackLayer, so shots touch only enemies; prefabs must be set
        // first.
        GameObject shot = Make(name, prefabs, 0, 0, PlayerAttackLayer);
        Body(shot, radius);
        Projectile projectile = shot.AddComponent<Projectile>();
        projectile.speed = speed;
        projectile.time = time;
        projectile.damage = damage;
        projectile.destroyOnHit = destroyOnHit;
        return projectile;
    }

    /// <summary>
    /// Contact damage while an enemy overlaps it; a harmless Projectile gives it motion and a lifetime.
    /// </summary>
    static PassThroughDamager Damager(string name, float radius, float speed, float time)
    {
        // The inner Projectile carries 0 damage and survives a hit; the PassThroughDamager carries
        // the damage of 1.
        PassThroughDamager damager = Shot(name, radius, speed, time, 0, false).gameObject.AddComponent<PassThroughDamager>();
        damager.damage = 1;
        return damager;
    }

    static T Enemy<T>(string name, CorpseRemover corpse, int maxHealth, float speed, int experience) where T : EnemyBasic, new()
    {
        GameObject enemyObject = Make(name, prefabs, 0, 0, EnemyLayer);
        Body(enemyObject, 0.25f);
        enemyObject.AddComponent<AudioSource>().clip = new AudioClip("growl");
        T enemy = enemyObject.AddComponent<T>();
        enemy.maxHealth = maxHealth;
        enemy.speed = speed;
        enemy.experience = experience;
        enemy.agroRange = 8;
        enemy.attackRange = 0.5f;
        enemy.whiff = new AudioClip("whiff");
        enemy.corpseRemover = corpse;
        // Ranged enemies get no bite child; they use the projectile set in BuildMainScene.
        if (!(enemy is EnemyRanged))
        {
            GameObject bite = Make("Bite", enemyObject.transform, 0.3f, 0, EnemyAttackLayer);
            enemy.biteSprite = bite.AddComponent<SpriteRenderer>();
            enemy.biteCollider = Collider(bite, 0.2f);
            bite.AddComponent<EnemyAttack>().damage = 5;
        }
        // A bar child 0.2 above the enemy, with the enemy itself as its reference.
        GameObject bar = Make("HealthBar", enemyObject.transform, 0, 0.2f);
        enemy.healthBar = bar.AddComponent<FloatingHealthBar>();
        enemy.healthBar.slider = bar.AddComponent<Slider>();
        enemy.healthBar.referenceTransform = enemyObject.transform;
        return enemy;
    }

    static void Spawner(PlayerController player, EnemyBasic enemy, float x, float y, float timeResting)
    {
        EnemySpawner spawner = Make("Spawner", null, x, y).AddComponent<EnemySpawner>();
        spawner.player = player;
        spawner.enemy = enemy;
        spawner.time = 3;
        spawner.maxEnemies = 2;
        spawner.timeResting = timeResting;
    }
}
