// The scene list in Unity's build order. Engine scenes are not written: the host builds each one
// in code from the game's scripts, every inspector reference wired as the scene file holds it.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static Host.Make;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// The list order is the build order, so MainMenu is index 0 and loadLevel is index 5.
        /// Forest and Snow both call Hunt, passing 1 and 2 as its index into the hunt tables.
        /// </summary>
        internal static List<(string, Action)> List()
        {
            return new List<(string, Action)>
            {
                ("MainMenu", MainMenu), ("LevelSelection", LevelSelection), ("Loading", Loading),
                ("Forest", () => Hunt(1)), ("Snow", () => Hunt(2)), ("loadLevel", LoadLevel),
            };
        }

        /// <summary>
        /// Builds the main menu scene. The main panel and title start shown, while scene choice,
        /// level choice, store, settings, exit, rate-us, upgrade reminder and privacy panels start
        /// hidden.
        /// </summary>
        static void MainMenu()
        {
            var ads = Add<AdsSequence>(Obj("Ads"));
            ads.AdIdList.AdmobNativeAdUnitID = "native-test-unit";

            var canvas = Obj("Canvas");
            var menu = Add<MainMenuHandler>(Obj("Menu", canvas));
            Add<AudioSource>(menu.gameObject);
            menu.Mainpanel = Obj("Main panel", canvas);
            menu.logo = Image("Logo", menu.Mainpanel);
            menu.Score = Text("Score", menu.Mainpanel);
            menu.XP = Text("XP", menu.Mainpanel);
            // Each Button call here names the method on its target script that a click calls, plus
            // an optional argument.
            menu.NextButton = Button("Next", menu.Mainpanel, menu, "Next").gameObject;
            menu.PlayButton = Image("Play sign", menu.Mainpanel);
            Button("Store", menu.Mainpanel, menu, "Store");
            Button("Settings", menu.Mainpanel, menu, "setting");
            Button("Watch video", menu.Mainpanel, menu, "Watchvideo");
            Button("More games", menu.Mainpanel, menu, "gameMore");
            Button("Exit", menu.Mainpanel, menu, "Exit");

            menu.LevelSelectionText = Obj("Title", canvas);
            menu.PanelText = Text("Panel title", menu.LevelSelectionText);
            menu.SceneSelection = Obj("Scene choice", canvas, false);
            // SelectScene gets 1 for Forest and 2 for Snow, the same numbers Hunt uses for the
            // scene.
            Button("Forest", menu.SceneSelection, menu, "SelectScene", 1);
            Button("Snow", menu.SceneSelection, menu, "SelectScene", 2);
            menu.lockimage = Image("Snow lock", menu.SceneSelection);
            menu.LevelSelectionpanel = Obj("Level choice", canvas, false);
            menu.Levelforest = Obj("Forest levels", menu.LevelSelectionpanel);
            menu.LevelSnow = Obj("Snow levels", menu.LevelSelectionpanel);
            menu.NavMain = Button("Home", canvas, menu, "Navigation", "main").gameObject;
            menu.NavScene = Button("Scenes", canvas, menu, "Navigation", "scene").gameObject;
            menu.NavStore = Button("Leave store", canvas, menu, "Navigation", "store").gameObject;
            // The method-calling Button overload has no active flag, so these three Navigation
            // buttons are created shown and hidden right after.
            menu.NavMain.SetActive(false); menu.NavScene.SetActive(false); menu.NavStore.SetActive(false);

            menu.Enviroment = Obj("Environment");
            Add<RotateObject>(Obj("Sky", menu.Enviroment));
            menu.Animals = Obj("Menu animal", menu.Enviroment);
            var idle = Add<AnimateObject>(menu.Animals);
            idle.Animal = Add<Animation>(Obj("Deer", menu.Animals));
            idle.AnimationName = "idle_02";
            var banner = Add<ContainerWiddth>(Obj("Banner", canvas));
            // The banner text is sized 800 by 120, wider than its 600 by 150 container.
            banner.Child = (RectTransform)Obj("Banner text", banner.gameObject).transform;
            banner.Child.sizeDelta = new Vector2(800, 120);
            ((RectTransform)banner.transform).sizeDelta = new Vector2(600, 150);

            // The rifles start hidden under a Rotate turning 140 degrees a second about Y.
            // ClipSize, Zooming and Pricing hold one entry per rifle in Rifle order, so rifle 2
            // has clip 4, zoom 8 and price 1000.
            menu.Guns = Obj("Rifles", null, false);
            var turn = Add<Rotate>(menu.Guns);
            turn.angleYPerSecond = 140; turn.angleZPerSecond = 0;
            menu.Rifle1 = Model("Rifle 1", menu.Guns).gameObject;
            menu.Rifle2 = Model("Rifle 2", menu.Guns).gameObject;
            menu.Rifle3 = Model("Rifle 3", menu.Guns).gameObject;
            menu.ClipSize = new[] { 2, 4, 6 };
            menu.Zooming = new[] { 4, 8, 16 };
            menu.Pricing = new[] { 0, 1000, 2000 };

            menu.StorePanel = Obj("Store panel", canvas, false);
            var store = Add<inappurchase>(menu.StorePanel);
            store.Script = menu;
            store.maincanvas = canvas;
            // The store cycles through the same three rifle objects the menu holds.
            store.bikes = new[] { menu.Rifle1, menu.Rifle2, menu.Rifle3 };
            store.clip = Text("Clip", menu.StorePanel);
            store.zoom = Text("Zoom", menu.StorePanel);
            store.prices = Obj("Price tag", menu.StorePanel);
            store.carprice = Text("Price", store.prices, "Free");
            Button("Previous rifle", menu.StorePanel, store, "backteam");
            Button("Next rifle", menu.StorePanel, store, "nextteam");
            store.buy = Button("Buy", menu.StorePanel, store, "bikeselect");
            store.play = Button("Play", menu.StorePanel, store, "playlevel");
            // The Buy and Play objects are shared by the menu and the store. The price tag doubles
            // as Equip and the clip text as leveldetail.
            menu.Buy = store.buy.gameObject; menu.useit = store.play.gameObject;
            menu.Equip = store.prices; menu.leveldetail = store.clip.gameObject;
            store.buycar = Obj("Confirm", menu.StorePanel);
            Text("Question", store.buycar, "Buy this rifle?");
            Button("Yes", store.buycar, store, "BUYCAR");
            Button("No", store.buycar, store, "DNTBUYCAR");
            store.notEnoughscr = Obj("Not enough", menu.StorePanel);
            Text("Message", store.notEnoughscr, "Not enough score");
            Button("OK", store.notEnoughscr, store, "NO");

            menu.settingPanel = Obj("Settings panel", canvas, false);
            menu.sound = Slider("Volume", menu.settingPanel);
            Button("Back", menu.settingPanel, menu, "Settingback");
            menu.ExitWindow = Obj("Exit window", canvas, false);
            Text("Question", menu.ExitWindow, "Exit the game?");
            Button("Exit now", menu.ExitWindow, menu, "ExitNow");
            Button("Stay", menu.ExitWindow, menu, "QuitLater");
            menu.rateus = Obj("Rate us", canvas, false);
            Text("Question", menu.rateus, "Enjoying the hunt? Rate us!");
            Button("Rate", menu.rateus, menu, "rate");
            Button("Later", menu.rateus, menu, "later");

            var reminder = Add<upgradeWeapon>(Obj("Upgrade", canvas));
            reminder.RemindPanel = Obj("Upgrade reminder", canvas, false);
            Text("Message", reminder.RemindPanel, "Upgrade your weapon!");
            Button("Upgrade", reminder.RemindPanel, reminder, "Upgrade");
            Button("Remind later", reminder.RemindPanel, reminder, "Later");
            // The upgrade button opens the store through the menu. Like the Navigation buttons, it
            // is hidden after creation.
            reminder.button = Button("Upgrade weapon", canvas, menu, "Store").gameObject;
            reminder.button.SetActive(false);

            var policy = Add<privacy>(Obj("Privacy", canvas));
            policy.priv_Policy = Obj("Privacy policy", canvas, false);
            Text("Message", policy.priv_Policy, "Please read and agree to our privacy policy.");
            Button("Agree", policy.priv_Policy, policy, "Agree");
            Button("Policy", policy.priv_Policy, policy, "link");
            Button("Quit", policy.priv_Policy, policy, "Exit");
        }

        /// <summary>The level map's other layout: one row of icons, a sprite each.</summary>
        public static bool MapIcons;

        /// <summary>
        /// Builds the level map. The Level icon is an asset whose button calls Play on its Levels
        /// script and starts not interactable. The lock shows, while the number, three stars and
        /// current marker start hidden.
        /// </summary>
        static void LevelSelection()
        {
            var canvas = Obj("Canvas");
            var choose = Add<Chooselevel>(Obj("Map", canvas));
            choose.Forest = Image("Forest map", choose.gameObject);
            choose.Snow = Image("Snow map", choose.gameObject);
            var rows = Obj("Levels", canvas);

            var icon = Asset(Obj("Level"));
            var level = Add<Levels>(icon);
            Add<UnityEngine.UI.Image>(icon);
            level.btn = Add<UnityEngine.UI.Button>(icon);
            level.btn.target = level; level.btn.method = "Play"; level.btn.interactable = false;
            level.LevelNo = Text("Number", icon, "", false);
            level.Stars = new[] { Image("Star", icon, false), Image("Star", icon, false), Image("Star", icon, false) };
            level.CurrentLevel = Image("Current", icon, false);
            level.LockIcon = Image("Lock", icon);

            var manager = Add<LevelManger>(Obj("LevelManager"));
            // zigzag and icons are always set opposite to each other. Only the icon layout gets 23
            // sprites, named Level 1 to Level 23.
            manager.zigzag = !MapIcons; manager.icons = MapIcons;
            // 23 matches Snow's level count, while Forest has 22.
            manager.TotalLevels = 23;
            // The file name starts with the platform's directory separator, for example
            // /LevelData.dat on Linux.
            manager.FileName = System.IO.Path.DirectorySeparatorChar + "LevelData.dat";
            manager.IconPrefab = icon;
            manager.parentFirst = Obj("Row 1", rows).transform;
            manager.parentSecond = Obj("Row 2", rows).transform;
            if (MapIcons) manager.icon = Enumerable.Range(1, 23).Select(i => new Sprite { name = "Level " + i }).ToArray();
            Button("Home", canvas, choose, "MainMenu");
            // Reset goes through LevelManger.ins at click time rather than through a stored
            // reference.
            Button("Reset", canvas, () => LevelManger.ins.Reset());
        }

        /// <summary>
        /// Forest's six kinds, then Snow's five. Snow's boar is named Snow boar, so its model name
        /// differs from Forest's Boar.
        /// </summary>
        static readonly string[] LoadingAnimals = { "Deer", "Wolf", "Bear", "Moose", "Fox", "Boar", "Ice bear", "Tiger", "Cheetah", "Snow boar", "Jaguar" };

        /// <summary>
        /// Builds the loading screen. Its eleven animal models and the Loading overlay with the
        /// loading script start hidden.
        /// </summary>
        static void Loading()
        {
            var canvas = Obj("Canvas");
            var handler = Add<LoadingHandler>(Obj("Loading", canvas));
            Add<AudioSource>(handler.gameObject);
            handler.Score = Text("Score", canvas);
            handler.XP = Text("XP", canvas);
            handler.HintVal = Text("Hint", canvas, "Hunt the animals");
            handler.Animals = LoadingAnimals.Select(a => Model(a, canvas, false).gameObject).ToArray();
            Button("Play", canvas, handler, "PlayGame");
            Button("Home", canvas, handler, "MainMenu");
            Button("Settings", canvas, handler, "setting");
            Button("Rate", canvas, handler, "rate");
            Button("Watch video", canvas, handler, "WatchVideo");
            Button("More games", canvas, handler, "gameMore");
            handler.settingpanel = Obj("Settings panel", canvas, false);
            handler.sound = Slider("Volume", handler.settingpanel);
            Button("Back", handler.settingpanel, handler, "Settingback");
            handler.loading = Obj("Loading overlay", canvas, false);
            Add<loading>(handler.loading);
            Text("Message", handler.loading, "Loading...");
        }

        /// <summary>
        /// setLevel gets 1 or 2 as the scene. The 23 level buttons are named by their number and
        /// pass it as an int to loadLevel, so 'press 7' picks level 7.
        /// </summary>
        static void LoadLevel()
        {
            var canvas = Obj("Canvas");
            var select = Add<SelectLevel>(Obj("Level choice", canvas));
            select.CurrentLevel = Text("Current level", canvas);
            Button("Forest", canvas, select, "setLevel", 1);
            Button("Snow", canvas, select, "setLevel", 2);
            select.levelpanel = Obj("Level panel", canvas);
            for (int i = 1; i <= 23; i++) Button(i.ToString(), select.levelpanel, select, "loadLevel", i);
        }
    }
}
