// The host's scenes and prefabs, built in code with what Unity's scene and prefab files would hold:
// the objects, names, components and serialized references the scripts look up, buttons wired as
// the scenes wire them, and blank placeholders for art (sprites, clips, materials, meshes).
using System;
using System.Linq;
using EVP;
using Invector;
using Invector.CharacterController;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Registers the three scene builders and every prefab factory with the host. Shell.Start runs
    /// it before its first load, because load refuses any scene the host does not have. The loops
    /// give the paths player0 to player3, PlayerCar0 to PlayerCar3, EnemyAI0 and EnemyAI1, and
    /// BG_0_0 to BG_0_19.
    /// </summary>
    public static void Register()
    {
        Host.AddScene("MainMenu", MainMenu);
        Host.AddScene("LevelSelection", LevelSelection);
        Host.AddScene("Level1", Level1);
        // Level1 fetches this same path through Resources.Load, which returns what is registered
        // here.
        Host.AddPrefab("FX/PlasmaExplosionEffect", Explosion);
        for (int i = 0; i < 4; i++)
        {
            // A fresh local on each pass gives each lambda its own value. Capturing the shared for
            // variable would make every factory see its final value, 4.
            string n = i.ToString();
            Host.AddPrefab("PlayerWithWeapons/player" + n, () => Fighter("player" + n));
            Host.AddPrefab("Cars/PlayerCar" + n, () => Car("PlayerCar" + n));
        }
        for (int i = 0; i < 2; i++)
        {
            string n = i.ToString();
            Host.AddPrefab("EnmeyWithWeapon/EnemyAI" + n, () => Enemy("EnemyAI" + n));
        }
        for (int i = 0; i < 20; i++)
        {
            // The name is built once, so the prefab path and the root object's name stay the same
            // string.
            string n = "BG_0_" + i;
            Host.AddPrefab("SceneCollider/" + n, () => Ring(n));
        }
    }

    /// <summary>
    /// Builds the fighter shop. One Menu object holds MainMenu, PlayerSelect and
    /// Player_Weapon_manager, and the buttons and labels are wired into PlayerSelect's fields by
    /// name.
    /// </summary>
    static void MainMenu()
    {
        // Each scene builds its own SceneLoader object.
        Make("SceneLoader", null, typeof(bl_SceneLoader));
        Transform canvas = UI("Canvas", null).transform;
        GameObject menu = UI("Menu", canvas, typeof(MainMenu), typeof(PlayerSelect), typeof(Player_Weapon_manager));
        MainMenu main = menu.GetComponent<MainMenu>();
        PlayerSelect select = menu.GetComponent<PlayerSelect>();
        GameObject fighters = UI("Fighters", canvas), weapons = UI("Weapons", canvas);
        // Makes four fighter and four weapon children, in index order, for Children to read back
        // below.
        for (int i = 0; i < 4; i++)
        {
            UI("Fighter" + i, fighters.transform);
            UI("Weapon" + i, weapons.transform);
        }
        Player_Weapon_manager preview = menu.GetComponent<Player_Weapon_manager>();
        // Children keeps index order, so Player[i] is Fighter i and weapon[i] is Weapon i.
        preview.Player = Children(fighters);
        preview.weapon = Children(weapons);
        // The lambda captures select, which already exists. A tap then calls Buy_bttn on it.
        Button buy = Btn("BuyPlayer", canvas, e => select.Buy_bttn());
        // Set finds the field through base classes, private ones included, and throws
        // MissingFieldException if no field has that name.
        Set(select, "playerList", fighters);
        Set(select, "TotalCoin", Label("Coins", canvas));
        Set(select, "CostText", Label("Cost", UI("Price", canvas).transform));
        Set(select, "BuyText", Label("BuyText", buy.transform, "BUY"));
        // msg takes the label's GameObject, not the Text component.
        Set(select, "msg", Label("Msg", canvas, "NOT ENOUGH COINS").gameObject);
        Set(select, "lockIcon", Picture("Lock", canvas));
        Set(select, "buy", buy);
        Set(select, "selectBttn", Btn("SelectPlayer", canvas, e => select.SelectSword()));
        Btn("PrevPlayer", canvas, e => select.left_bttn());
        Btn("NextPlayer", canvas, e => select.right_bttn());
        Btn("Play", canvas, e => main._play());
        Btn("Reset", canvas, e => main.ResetGame());
    }

    /// <summary>
    /// Builds the level grid and the garage. Both share three camera mounts that the flying camera
    /// moves between.
    /// </summary>
    static void LevelSelection()
    {
        Make("SceneLoader", null, typeof(bl_SceneLoader));
        GameObject[] mounts = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // Mounts sit at x = 0, 6 and 12, all at y 2 and z -5.
            mounts[i] = Make("Mount" + i, null);
            mounts[i].transform.position = new Vector3(6f * i, 2f, -5f);
        }
        GameObject view = Make("Main Camera", null, typeof(Camera), typeof(Flying_Camera));
        // The tag lets Camera.main find this camera; it also needs the object active and the
        // Camera enabled.
        view.tag = "MainCamera";
        Flying_Camera flying = view.GetComponent<Flying_Camera>();
        flying.alltarget = mounts.Select(m => m.transform).ToArray();
        // The camera starts at the first mount.
        flying.currentMount = flying.alltarget[0];

        Transform canvas = UI("Canvas", null).transform;
        GameObject levels = UI("Levels", canvas, typeof(LevelSelection)), grid = UI("Grid", levels.transform);
        LevelSelection selection = levels.GetComponent<LevelSelection>();
        // Makes buttons 1_Level to 20_Level, each with an empty child Text named Text. Every one
        // hands its tap straight to levelLoad.
        for (int i = 1; i <= 20; i++) Label("Text", Btn(i + "_Level", grid.transform, selection.levelLoad).transform);
        selection.btnContainer = grid;
        // Sets a 50-unit minimum swipe distance on both axes.
        selection.minSwipeDistX = selection.minSwipeDistY = 50f;
        // The level message starts inactive.
        Set(selection, "msg", Hidden(UI("LevelMsg", levels.transform)));

        Transform garage = UI("Garage", canvas, typeof(CarSelection)).transform;
        CarSelection cars = garage.GetComponent<CarSelection>();
        cars.TotalCoin = Label("Coins", garage);
        cars.insufficient = Label("Insufficient", garage, "NOT ENOUGH COINS");
        // These one-element arrays hold the garage's single lock icon, buy label and cost label.
        cars.lockIcon = new[] { Picture("Lock", garage) };
        cars.buy = Btn("Buy", garage, e => cars.Buy_bttn());
        cars.BuyText = new[] { Label("BuyText", cars.buy.transform, "BUY").gameObject };
        cars.CostText = new[] { Label("Cost", UI("Price", garage).transform).gameObject };
        cars.garage = Btn("Drive", garage, e => cars.Drive_bttn());
        Btn("Prev", garage, e => cars.left_bttn());
        Btn("Next", garage, e => cars.right_bttn());
        // The copy n makes buttons Car1 to Car3 pass 1, 2 and 3 to busselection, not the loop's
        // final 4.
        for (int i = 1; i <= 3; i++)
        {
            int n = i;
            Btn("Car" + n, garage, e => cars.busselection(n));
        }
        // Both fields get the same array instances as mounts and flying.alltarget, so an element
        // changed through one is seen through the other.
        cars.players = mounts;
        cars.camPostion = flying.alltarget;
        cars.car = new[] { "Car1", "Car2", "Car3" }.Select(n => new Sprite { name = n }).ToArray();
        cars.car_ = Picture("CarImage", garage);
        cars.storePanel = UI("Store", garage);
        // Makes four bars in the order Acceleration, Speed, Brakes, Fuel. Each gets a size delta
        // of (-100, 20).
        cars.specs = new[] { "Acceleration", "Speed", "Brakes", "Fuel" }.Select(n => Picture(n, garage)).ToArray();
        foreach (Image bar in cars.specs) bar.rectTransform.sizeDelta = new Vector2(-100f, 20f);
        Btn("Back", canvas, e => selection.LoadMainMenu());
    }

    /// <summary>
    /// Builds the playable level. GameManager carries seven components, and the canvas panels,
    /// cameras, coins and torch are wired into them.
    /// </summary>
    static void Level1()
    {
        Make("SceneLoader", null, typeof(bl_SceneLoader));
        GameObject manager = Make("GameManager", null, typeof(GamePlay), typeof(UI_Manager), typeof(ButtonHandler), typeof(LevelData),
            typeof(CameraController), typeof(switchControll), typeof(AD));
        LevelData data = manager.GetComponent<LevelData>();
        // There are 20 player points on x = 0 and 23 enemy points on x = 3, spaced 50 apart along
        // z.
        data.playerPosition = Points("PlayerPositions", 20, 0f);
        data.enemyPosition = Points("EnemyPositions", 23, 3f);
        UI_Manager ui = manager.GetComponent<UI_Manager>();
        // Every button given press sends its tap to the same ButtonHandler method.
        Action<BaseEventData> press = manager.GetComponent<ButtonHandler>().buttonDownEvent;
        Transform canvas = UI("Canvas", null).transform;

        GameObject hud = UI("HUD", canvas, typeof(CanvasGroup));
        Btn("Btn_PAUSE", hud.transform, press);
        ui.scoreTxt = Label("Score", hud.transform);
        ui.EnemyTxt = Label("Enemies", hud.transform);
        ui.HealthTxt = Label("Health", hud.transform);
        GameObject controls = UI("Controls", canvas);
        // Car controls come first and start active. Fighter controls come second and start hidden.
        Set(manager.GetComponent<switchControll>(), "gameControl",
            new[] { UI("CarControls", controls.transform), Hidden(UI("FighterControls", controls.transform)) });

        GameObject end = UI("EndPanel", canvas, typeof(LevelState), typeof(AnimationControl), typeof(Animator));
        LevelState state = end.GetComponent<LevelState>();
        state.gameplay = manager.GetComponent<GamePlay>();
        Set(state, "tittleText", Label("Title", end.transform));
        Set(state, "score", Label("score_txt", end.transform));
        // There are two row parents, and four slots at local x = -300, -100, 100 and 300, all at y
        // = -100.
        state.parents = new[] { UI("Row0", end.transform).transform, UI("Row1", end.transform).transform };
        state.buttonPostion = Enumerable.Range(0, 4).Select(i => UI("Slot" + i, end.transform)).ToArray();
        for (int i = 0; i < 4; i++) state.buttonPostion[i].transform.localPosition = new Vector3(200f * i - 300f, -100f, 0f);
        // The six end-panel buttons are stored as GameObjects in this order: MAINMENU, LEVEL,
        // RETRY, NEXT, CONTINUE, RESUME.
        state.buttonList = new[] { "MAINMENU", "LEVEL", "RETRY", "NEXT", "CONTINUE", "RESUME" }
            .Select(n => Btn("Btn_" + n, end.transform, press).gameObject).ToArray();

        GameObject down = UI("EnemyDownMsg", canvas);
        Label("Text", down.transform, "ENEMY DOWN");
        GameObject fight = UI("FightMsg", canvas, typeof(CanvasGroup), typeof(UI_Fade));
        Btn("Btn_FStart", fight.transform, press);
        GameObject map = UI("MiniMap", canvas);
        UI("MapView", map.transform, typeof(bl_MiniMap));
        GameObject intro = UI("Intro", canvas);
        foreach (string n in new[] { "GO", "ACCEPT", "Intro", "RESPAWN" }) Btn("Btn_" + n, intro.transform, press);
        // gameUI order is HUD, controls, end panel, enemy-down message, fight message, minimap,
        // intro. Hidden returns the object it deactivates, so it fits inline here.
        ui.gameUI = new[] { hud, controls, Hidden(end), Hidden(down), Hidden(fight), map, Hidden(intro) };
        // Holds two clips, drive first and fight second. The source starts on the drive clip.
        AudioClip[] music = { new AudioClip { name = "DriveMusic" }, new AudioClip { name = "FightMusic" } };
        AudioSource sound = Make("LevelSound", null, typeof(AudioSource)).GetComponent<AudioSource>();
        sound.clip = music[0];
        Set(ui, "LevelSound", sound);
        Set(ui, "levelSoundClip", music);

        // Both cameras carry the MainCamera tag. FighterCamera starts inactive, so Camera.main
        // gives the car camera until that changes.
        GameObject carCamera = Make("CarCamera", null, typeof(Camera), typeof(VehicleCameraController));
        GameObject fighterCamera = Hidden(Make("FighterCamera", null, typeof(Camera)));
        carCamera.tag = fighterCamera.tag = "MainCamera";
        Set(manager.GetComponent<CameraController>(), "gameCamera", new[] { carCamera, fighterCamera });
        Make("MobileInput", null, typeof(MobileInput));
        Make("HUDController", null, typeof(vHUDController));
        // These tagged objects carry colliders so trigger commands can find them.
        Make("TheEnd", null, typeof(Collider)).tag = "TheEnd";
        Make("RoadProps", null, typeof(Collider)).tag = "RoadProps";
        Make("Road", null, typeof(Renderer), typeof(textureOffset));

        // Both coin rows below use the coin built in this callback as their coinPrefab.
        GameObject coin = Host.Asset(() =>
        {
            GameObject c = Make("Coin", null);
            Make("Spin", c.transform, typeof(Animator));
            return c;
        });
        Transform coins = Make("Coins", null).transform;
        // The row holds 5 coins spaced 2 apart, with anim on. The arc holds 5 coins with curve on.
        CoidInstance row = Make("CoinRow", coins, typeof(CoidInstance)).GetComponent<CoidInstance>();
        row.coinPrefab = coin;
        row.totalCoin = 5;
        row.distance = 2f;
        row.anim = true;
        CoidInstance arc = Make("CoinArc", coins, typeof(CoidInstance)).GetComponent<CoidInstance>();
        arc.coinPrefab = coin;
        arc.totalCoin = 5;
        arc.curve = true;

        GameObject torch = Make("Torch", null, typeof(Torchelight));
        torch.GetComponent<Torchelight>().MaxLightIntensity = 2f;
        TorchSlider slider = Make("TorchSlider", null, typeof(TorchSlider)).GetComponent<TorchSlider>();
        slider.TorcheObj = torch;
        slider.SkinSlider = new GUISkin();
        Make("Projectile", null, typeof(SC_Projectile));
        // The cast of a null result yields null, so this needs Register to have added the
        // explosion prefab first.
        Make("SpellSpawner", null, typeof(SC_SpawnSpellLocationGround)).GetComponent<SC_SpawnSpellLocationGround>().spellPrefab =
            (GameObject)Resources.Load("FX/PlasmaExplosionEffect");
    }

    /// <summary>
    /// Makes a root with count children named by the root's first letter plus an index. Example:
    /// EnemyPositions gives E0 to E22 at (3, 0, 0), (3, 0, 50) and so on up to (3, 0, 1100).
    /// </summary>
    static GameObject Points(string name, int count, float x)
    {
        GameObject root = Make(name, null);
        for (int i = 0; i < count; i++) Make(name[0] + i.ToString(), root.transform).transform.position = new Vector3(x, 0f, 50f * i);
        return root;
    }

    /// <summary>
    /// Builds a fighter tagged Player with four hit boxes and a trail child. The Sword starts
    /// active and the Axe hidden.
    /// </summary>
    static GameObject Fighter(string name)
    {
        GameObject g = Make(name, null, typeof(Collider), typeof(vThirdPersonController), typeof(PlayerC), typeof(weaponL), typeof(SwordFX));
        g.tag = "Player";
        HitBoxes(g);
        GameObject trail = Make("Trail", g.transform, typeof(MeleeWeaponTrail), typeof(WeaponTrail));
        weaponL weapons = g.GetComponent<weaponL>();
        Set(weapons, "weaponTrail", trail);
        Set(weapons, "weaponList", new[] { Make("Sword", g.transform), Hidden(Make("Axe", g.transform)) });
        // SwordFX gets the WeaponTrail component on the same Trail object that weaponL holds.
        Set(g.GetComponent<SwordFX>(), "_weaponTrail", trail.GetComponent<WeaponTrail>());
        return g;
    }

    /// <summary>
    /// Builds a car root with four empty children: Body, Wheels, Lights, Exhaust.
    /// </summary>
    static GameObject Car(string name)
    {
        GameObject g = Make(name, null, typeof(Collider), typeof(PlayerCar), typeof(RigidbodyPause), typeof(VehicleAudio), typeof(VehicleStandardInput));
        foreach (string part in new[] { "Body", "Wheels", "Lights", "Exhaust" }) Make(part, g.transform);
        return g;
    }

    /// <summary>
    /// Builds an enemy tagged Enemy. Its AI controller, NavMeshAgent and health-bar sprite all
    /// start disabled.
    /// </summary>
    static GameObject Enemy(string name)
    {
        GameObject g = Make(name, null, typeof(Collider), typeof(v_AIController), typeof(AiHealthCheck), typeof(bl_MiniMapItem),
            typeof(PlayerC), typeof(NavMeshAgent));
        g.tag = "Enemy";
        g.GetComponent<v_AIController>().enabled = false;
        g.GetComponent<NavMeshAgent>().enabled = false;
        GameObject bar = Make("HealthBar", g.transform, typeof(v_SpriteHealth), typeof(BillBoard));
        bar.GetComponent<v_SpriteHealth>().enabled = false;
        // AiHealthCheck is given the same health sprite that sits on the enemy's HealthBar child.
        Set(g.GetComponent<AiHealthCheck>(), "_spriteHealth", bar.GetComponent<v_SpriteHealth>());
        HitBoxes(g);
        return g;
    }

    /// <summary>
    /// Fighter and enemy both carry PlayerC, whose _hitbox gets four children, HitBox0 to HitBox3,
    /// each with vHitBox.
    /// </summary>
    static void HitBoxes(GameObject g) =>
        Set(g.GetComponent<PlayerC>(), "_hitbox", Enumerable.Range(0, 4).Select(i => Make("HitBox" + i, g.transform, typeof(vHitBox))).ToArray());

    /// <summary>The ring the car drives into: root, holder, and the trigger tagged Ring.</summary>
    static GameObject Ring(string name)
    {
        GameObject g = Make(name, null);
        // The nesting is root, then Holder, then Ring, and only the innermost object has the
        // collider and the Ring tag.
        Make("Ring", Make("Holder", g.transform).transform, typeof(Collider)).tag = "Ring";
        return g;
    }

    /// <summary>
    /// Builds the explosion prefab. It lasts 1.5 seconds and pulses at rate 10 around scale 1 with
    /// ratio 1.5.
    /// </summary>
    static GameObject Explosion()
    {
        GameObject g = Make("PlasmaExplosionEffect", null, typeof(SC_SpellDuration), typeof(SC_Rotation), typeof(SC_Siny), typeof(SC_RandomDirection));
        g.GetComponent<SC_SpellDuration>().spellDuration = 1.5f;
        SC_Siny pulse = g.GetComponent<SC_Siny>();
        pulse.rate = 10f;
        pulse.midScale = 1f;
        pulse.ratio = 1.5f;
        return g;
    }

    /// <summary>
    /// The GameObject constructor adds each listed component. A null parent leaves the object at
    /// the root.
    /// </summary>
    static GameObject Make(string name, Transform parent, params Type[] types)
    {
        GameObject g = new GameObject(name, types);
        if (parent) g.transform.parent = parent;
        return g;
    }

    /// <summary>
    /// Every UI object also gets a RectTransform, appended after the requested types.
    /// </summary>
    static GameObject UI(string name, Transform parent, params Type[] types) => Make(name, parent, types.Append(typeof(RectTransform)).ToArray());
    static Image Picture(string name, Transform parent) => UI(name, parent, typeof(Image)).GetComponent<Image>();

    /// <summary>
    /// The text defaults to empty when no text is given.
    /// </summary>
    static Text Label(string name, Transform parent, string text = "")
    {
        Text label = UI(name, parent, typeof(Text)).GetComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// The handler is stored on the button's onTap field.
    /// </summary>
    static Button Btn(string name, Transform parent, Action<BaseEventData> tap)
    {
        Button button = UI(name, parent, typeof(Button)).GetComponent<Button>();
        button.onTap = tap;
        return button;
    }

    static GameObject Hidden(GameObject g)
    {
        g.SetActive(false);
        return g;
    }

    /// <summary>
    /// Returns the direct children only, in sibling index order.
    /// </summary>
    static GameObject[] Children(GameObject g) => Enumerable.Range(0, g.transform.childCount).Select(i => g.transform.GetChild(i).gameObject).ToArray();

    /// <summary>Sets a serialized field by its name, as Unity's loader does, private ones too.</summary>
    static void Set(Component c, string field, object value) =>
        (Shell.Field(c.GetType(), field) ?? throw new MissingFieldException(c.GetType().Name, field)).SetValue(c, value);
}
