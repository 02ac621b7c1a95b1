// The host's scenes: each builds in code only the objects, names, children, components and
// inspector values that the game's scripts reach. Art and sounds are blank placeholders.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Level1 to Level20 share one layout; any other name, Level0 or Level21 included, returns
    /// false and Engine.Load leaves the scene empty.
    /// </summary>
    public static bool Build(string scene)
    {
        switch (scene)
        {
            case "Splash": Dots(null); return true;
            case "MainMenu": MainMenu(); return true;
            case "Level Selection": LevelSelection(); return true;
            case "Select": Select(); return true;
            case "GameOver": GameOver(); return true;
        }
        if (!scene.StartsWith("Level") || !int.TryParse(scene.Substring(5), out int level) || level < 1 || level > 20) return false;
        Level();
        return true;
    }

    /// <summary>
    /// A null parent makes a root. Engine.Load runs no Awake until the whole scene is built, so
    /// fields that the builders below set on new components are in place before any Awake.
    /// </summary>
    static GameObject Obj(string name, GameObject parent, float x = 0, float y = 0, float z = 0, bool active = true, string tag = "Untagged")
    {
        var g = new GameObject(name) { activeSelf = active, tag = tag };
        g.transform.parent = parent?.transform;
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    // A clickable sprite: a SpriteRenderer and a flat box collider.
    static GameObject Sprite(string name, GameObject parent, float x, float y, float z = 0, bool active = true, float width = 2, float height = 1)
    {
        var g = Obj(name, parent, x, y, z, active);
        g.AddComponent<SpriteRenderer>();
        // The thin box is what Host's click aims at and what a ray from a camera along z meets.
        g.AddComponent<BoxCollider>().size = new Vector3(width, height, 0.1f);
        return g;
    }

    static GameObject Trigger(string name, GameObject parent, float x, float y, float z, float size, string tag)
    {
        var g = Obj(name, parent, x, y, z, tag: tag);
        var box = g.AddComponent<BoxCollider>();
        box.size = Vector3.one * size;
        box.isTrigger = true;
        return g;
    }

    static Camera Camera(string name, GameObject parent = null, float x = 0, float y = 0, float z = -10, bool ortho = false, string tag = "MainCamera")
    {
        // The MainCamera tag lets Camera.main pick it; control cameras pass Untagged to stay out
        // of that choice.
        var camera = Obj(name, parent, x, y, z, tag: tag).AddComponent<Camera>();
        camera.orthographic = ortho;
        return camera;
    }

    // A loading overlay: DotLoadingAnimation with its 15 hidden dots.
    static GameObject Dots(GameObject parent)
    {
        var dots = Obj("DotLoadingAnimation", parent);
        dots.AddComponent<DotLoadingAnimation>();
        for (int i = 1; i <= 15; i++) Obj("dot" + i, dots, active: false);
        return dots;
    }

    static GameObject Loading(GameObject parent)
    {
        // Inactive, so the DotLoadingAnimation under it gets no Awake or Start until Loading is
        // shown; callers keep this wrapper, not the dots.
        var loading = Obj("Loading", parent, active: false);
        Dots(loading);
        return loading;
    }

    static CNTouchpad Pad(string name, GameObject controlCamera, float x, bool active = true)
    {
        // Local z 10 under the control camera puts the pad in that camera's view, and
        // ParentCamera, walking up the parents, finds it.
        var pad = Obj(name, controlCamera, x, 0, 10, active).AddComponent<CNTouchpad>();
        pad.gameObject.AddComponent<Controls>();
        return pad;
    }

    static AudioSource Sound(GameObject g, string clip = null)
    {
        var source = g.AddComponent<AudioSource>();
        source.clip = clip == null ? null : new AudioClip(clip);
        return source;
    }

    static void MainMenu()
    {
        var camera = Camera("Main Camera");
        var menu = Obj("Main", null);
        menu.AddComponent<Main>();
        Sprite("Play", menu, 0, 2);
        Sprite("MoreGames", menu, 0, 0);
        Sprite("Facebook", menu, 0, -2);
        // Exit Dialog's Yes and No at z -1 and Help Screen at z -2 are nearer the camera at -10
        // than the buttons at 0, so once shown they take a click's ray first; Help Screen's 20 by
        // 12 box covers every button.
        var exit = Obj("Exit Dialog", menu, 0, 0, -1, false);
        Sprite("Yes", exit, -3, -4);
        Sprite("No", exit, 3, -4);
        Obj("Title", menu, 0, 4).AddComponent<SpriteRenderer>();
        Sprite("Help", menu, 6, -4);
        Sprite("Help Screen", menu, 0, 0, -2, false, 20, 12);

        var canvas = Obj("Canvas", null);
        var pause = canvas.AddComponent<Game_Play_Pause>();
        for (int i = 0; i < 3; i++) Obj("Panel" + i, canvas);
        Obj("Exit Panel", canvas, active: false);
        pause.load = Loading(canvas);

        var path = Obj("Path", null);
        // Corners of a 6 by 6 square around (0, 10), named by coordinates, such as waypoint-37 for
        // (-3, 7); Path is a root apart from Runner, since Engine never lets boxes of one
        // hierarchy touch.
        foreach (var (x, z) in new[] { (-3, 7), (3, 7), (3, 13), (-3, 13) }) Trigger("waypoint" + x + z, path, x, 0, z, 0.5f, "waypoints");
        var runner = Obj("Runner", null, -3, 0, 10);
        // Runner starts halfway along the square's left side; its solid 0.5 by 1.8 box meets each
        // 0.5 waypoint trigger, which sends OnTriggerEnter to MainMenu on Runner.
        runner.AddComponent<BoxCollider>().size = new Vector3(0.5f, 1.8f, 0.5f);
        runner.AddComponent<Animation>();
        Sound(runner);
        var run = runner.AddComponent<MainMenu>();
        run.speed = 2;
        run.waypoint = path.transform;
        run.soldier = camera.transform;

        var background = Obj("Background", null, 2, 0, 20);
        background.transform.localScale = new Vector3(4, 3, 1);
        background.AddComponent<SpriteRenderer>();
        background.AddComponent<Multires>();
    }

    static void LevelSelection()
    {
        // Orthographic at the default size 5: at 1280 by 720 it sees x from about -8.9 to 8.9.
        Camera("Main Camera", ortho: true);
        var selection = Obj("LevelSelection", null).AddComponent<LevelSelection>();
        var strip = Obj("Levels", null);
        selection.levels = strip.transform;
        selection.Levels = Enumerable.Range(1, 20).Select(n =>
        {
            // x = 3.75n - 10: level1 at -6.25, level4 at 5, level5 at 8.75 only partly in view,
            // level20 at 65.
            var level = Sprite("level" + n, strip, n * 3.75f - 10, 1, 0, true, 3, 3);
            Obj("lock", level);
            return level;
        }).ToArray();
        selection.backButton = Sprite("Back", null, -7, -4);
        selection.nextButton = Sprite("Next", null, 7, -4);
        selection.loading = Loading(null);
        selection.lockDialog = Obj("Lock Dialog", null, 0, 0, -1, false);
        selection.lockDialogOkButton = Sprite("OK", selection.lockDialog, 0, -2);
        // At x 100 the control camera and its pad stay out of the main view; the pad at world
        // (100, 0, 0) projects to screen (640, 360), where Host's drag starts.
        var controlCamera = Camera("CNControlCamera", null, 100, 0, -10, true, "Untagged");
        Pad("TouchPad", controlCamera.gameObject, 0);
    }

    static void Select()
    {
        var camera = Camera("Main Camera");
        var select = camera.gameObject.AddComponent<Select>();
        var g = camera.gameObject;
        Obj("Background", g, 0, 0, 10);
        // left-01 starts hidden and right-01 shown, as info1 and person1 are the only ones shown
        // in their sets.
        Sprite("left-01", g, -6, 0, 10, false);
        Sprite("right-01", g, 6, 0, 10);
        Sprite("BACK-01", g, -6, -4, 10);
        Sprite("select-01", g, 6, -4, 10);
        for (int n = 1; n <= 3; n++) Obj("info" + n, g, 0, -4, 10, n == 1);
        Obj("lock", g, 6, -4, 10, false);
        select.main = Obj("main", null);
        for (int n = 1; n <= 3; n++) Obj("person" + n, select.main, active: n == 1);
    }

    static void GameOver()
    {
        Camera("Main Camera", ortho: true);
        var condition = Obj("GameOverCondition", null).AddComponent<GameOverCondition>();
        Obj("Background", condition.gameObject);
        Obj("Game Over", condition.gameObject, active: false);
        Obj("Time Out", condition.gameObject, active: false);
        Obj("Result", condition.gameObject);
        // Level Cleared is a hidden root of its own, not a child of GameOverCondition; the script
        // reaches it through levelCleared.
        condition.levelCleared = Obj("Level Cleared", null, active: false);
        Obj("Stars", condition.levelCleared);
        Obj("Title", condition.levelCleared);
        Sprite("NEXT", condition.levelCleared, 6, -4);
        var cover = Obj("Cover", null).AddComponent<canvas_cover>();
        Sprite("MENU", cover.gameObject, -6, -4);
        Sprite("RESTART", cover.gameObject, 0, -4);
        cover.time = Obj("Time", cover.gameObject).AddComponent<TextMesh>();
        cover.earn = Obj("Earn", cover.gameObject).AddComponent<TextMesh>();
        // This overlay is kept only as a child of Cover.
        Loading(cover.gameObject);
    }

    static void Level()
    {
        var canvas = Obj("Canvas", null);
        var pause = canvas.AddComponent<Game_Play_Pause>();
        Obj("Frame", canvas);
        var enemiesLeft = Obj("Enemies Left", canvas).AddComponent<Text>();
        var blood = Obj("Blood", canvas, active: false);
        var headShot = Obj("Head Shots", canvas).AddComponent<Text>();
        var headShotWord = Obj("Head Shot", headShot.gameObject, active: false);
        var lifeBar = Obj("Life Bar", canvas);
        for (int n = 1; n <= 6; n++) Obj("life" + n, lifeBar);
        var timer = Obj("time_time", canvas);
        timer.AddComponent<Text>();
        timer.AddComponent<time_time>().total_time = 120;
        var fire = Obj("Fire", canvas);
        Obj("Pause Menu", canvas);
        Obj("Zoom", canvas);
        Obj("Pause", canvas, active: false);
        Obj("Great Job", canvas, active: false);
        pause.load = Loading(canvas);

        var soldier = Obj("Soldier", null, 0, 1, -6);
        soldier.AddComponent<BoxCollider>().size = new Vector3(0.5f, 1.8f, 0.5f);
        soldier.AddComponent<Animation>();
        // At load this Soldier Camera, at world (0, 1.6, -6), is the only active camera tagged
        // MainCamera: Sniper is hidden and the control camera untagged.
        Camera("Soldier Camera", soldier, 0, 0.6f, 0);
        var controlCamera = Camera("CNControlCamera", null, 100, 0, -10, true, "Untagged").gameObject;
        // TouchPad starts hidden, so Host's drag takes Joystick, at local x -3, starting at screen
        // (424, 360).
        var touchPad = Pad("TouchPad", controlCamera, 3, false);
        var joystick = Pad("Joystick", controlCamera, -3);

        // A 2-unit trigger cube spanning z -1 to 1; the Soldier's box, at z -6.25 to -5.75, does
        // not reach it at load.
        var trigger = Trigger("Trigger", null, 0, 1, 0, 2, "Trigger");
        trigger.AddComponent<SkinnedMeshRenderer>();
        var sniper = Camera("Sniper", trigger, 0, 0.6f, 0).gameObject;
        // Hidden, so its Gui_Aim, gun and fire sound wait until Sniper is shown.
        sniper.SetActive(false);
        Sound(sniper, "fire");
        var gun = Obj("Gun", sniper);
        gun.AddComponent<Animation>();
        Obj("Spark", gun, active: false);
        Obj("Stand", trigger);
        Obj("Scope", trigger, active: false);
        Obj("Arrow", trigger);

        // Hidden, so neither EnemySponner nor any enemy under it runs until shown; enemies sharing
        // this root never touch each other in Engine.
        var spawner = Obj("Spawner", null, active: false).AddComponent<EnemySponner>();
        spawner.enemyLimit = 7;
        spawner.headShotMission = 3;
        spawner.enmeyLeft = enemiesLeft;
        // 4 + 4n puts enemy1 to enemy5 at 8, 12, 16, 20 and 24 ahead of the sniper.
        var enemies = Enumerable.Range(1, 5).Select(n => Enemy(n, spawner.gameObject, sniper.transform, 4 + 4 * n)).ToArray();
        (spawner.enemy1, spawner.enemy2, spawner.enemy3, spawner.enemy4, spawner.enemy5) = (enemies[0], enemies[1], enemies[2], enemies[3], enemies[4]);

        // Half a unit ahead of the sniper camera at world (0, 1.6, 0), at the same height.
        var bullet = Obj("Bullet", null, 0, 1.6f, 0.5f, false);
        bullet.AddComponent<BulletLookAtEnemy>();

        var aim = sniper.AddComponent<Gui_Aim>();
        aim.aimWhite = new Texture2D(64, 64) { name = "aimWhite" };
        aim.aimRed = new Texture2D(64, 64) { name = "aimRed" };
        (aim.fireButton, aim.blood, aim.bullet, aim.soldierLifeBar, aim.headShootText) = (fire, blood, bullet, lifeBar, headShotWord);
        (aim.reload, aim.standing, aim.hurt, aim.dead) = (new AudioClip("reload"), new AudioClip("standing"), new AudioClip("hurt"), new AudioClip("dead"));
        aim.aimAdjustment = 2;
        aim.headShoot = headShot;
        aim.soldierPower = 30;

        var control = soldier.AddComponent<SoldierControl>();
        (control.fireButton, control.touchPad, control.joyStick) = (fire, touchPad.gameObject, joystick.gameObject);
        (control.walls, control.respawn, control.canvas) = (Obj("Walls", null), spawner.gameObject, canvas);
        (control.speed, control.backSpeed, control.sideSpeed, control.speedRotateAngle, control.limitX, control.limitY) = (3, 2, 2, 30, 0.5f, 0.5f);

        // A solid wall at z 40, past the farthest path end at 24: a ray from the sniper along +z
        // that misses every enemy meets it at 39.5.
        Obj("Hills", null, 0, 0, 40).AddComponent<BoxCollider>().size = new Vector3(200, 60, 1);
        var effect = Obj("Effect", null, 0, 0, 5);
        effect.AddComponent<WFX_Demo_RandomDir>();
        effect.AddComponent<WFX_Demo_DeleteAfterDelay>().delay = 2;
    }

    // An enemy template: its head box on the root, the model with its body box two levels down, and
    // a path that ends straight ahead of the sniper at the given distance, the head at its height
    // and the waypoints just above the line of fire.
    static GameObject Enemy(int n, GameObject spawner, Transform sniper, float distance)
    {
        // Each path is a root of its own, so it stays put while the enemy walks and its triggers
        // can touch the enemy's boxes.
        var path = Obj("Path" + n, null);
        foreach (var (name, z) in new[] { ("wp1", distance - 1.5f), ("wp2", distance) })
            Trigger(name, path, 0, 1.6f, z, 0.6f, "waypoints").GetComponent<BoxCollider>().center = new Vector3(0, 0.4f, 0);
        // Starts 3 short of the path's end, at z 5 for n = 1; its root box, the default unit cube,
        // spans y 1.1 to 2.1 and so reaches the waypoints.
        var enemy = Obj("enemy" + n, spawner, 0, 1.6f, distance - 3, false, "enemy" + n);
        enemy.AddComponent<BoxCollider>();
        var status = enemy.AddComponent<Enemy_Status>();
        status.enemyPower = 9;
        status.respawn = spawner;
        var walk = enemy.AddComponent<waypoints>();
        (walk.waypoint, walk.soldier, walk.shoot, walk.speed) = (path.transform, sniper, new AudioClip("shoot"), 1.5f);
        Sound(enemy);
        // Model lands at world y 1.0 and its 0.8-high box spans y 0.6 to 1.4.
        var model = Obj("Model", Obj("Rig", enemy), 0, -0.6f, 0, tag: "Enemy");
        model.AddComponent<Animation>();
        model.AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.8f, 0.4f);
        Obj("Mesh", model);
        Obj("Rifle", model);
        Obj("Gun Flash", model, active: false);
        Obj("Life Bar", enemy).AddComponent<LookAtCamera>();
        return enemy;
    }
}
