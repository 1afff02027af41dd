// The Forest and Snow scenes as their scene files would hold them: one object per level, each
// with its escape point (dest), the player's spot (dest2) and as many animals as its goal.
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using static Host.Make;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Indexed by scene: 1 is Forest, 2 is Snow, 0 is unused. The names label the result models
        /// and, with spaces removed, the animals' object names.
        /// </summary>
        static readonly string[][] Kinds = { null, new[] { "Deer", "Wolf", "Bear", "Moose", "Fox", "Boar" }, new[] { "Ice bear", "Tiger", "Cheetah", "Boar", "Jaguar" } };
        // Per level from 1: the animal (an index into Kinds) and the goal, as the loading screen and the scripts give them.
        static readonly int[][] Kind = { null, new[] { 0, 0, 0, 1, 0, 1, 1, 2, 3, 2, 3, 3, 0, 4, 2, 2, 1, 2, 3, 5, 5, 2 }, new[] { 0, 0, 1, 0, 1, 1, 0, 2, 2, 3, 1, 3, 3, 1, 2, 1, 4, 4, 1, 1, 2, 2, 2 } };
        /// <summary>
        /// The length of each row sets that scene's level count, 22 for Forest and 23 for Snow, and
        /// its number of player spots. For example, Forest level 3 has Kind 0 and Goal 2, giving
        /// Deer1 and Deer2.
        /// </summary>
        static readonly int[][] Goal = { null, new[] { 1, 1, 2, 1, 3, 1, 3, 1, 2, 2, 3, 3, 4, 2, 2, 3, 4, 3, 3, 3, 1, 1 }, new[] { 1, 2, 1, 1, 2, 1, 2, 1, 2, 2, 3, 3, 3, 2, 3, 2, 1, 2, 3, 3, 3, 1, 3 } };
        // ResultHandler's levels, and those of them whose animals walk waypoints rather than charge.
        static readonly int[][] Charging = { null, new[] { 4, 10, 12, 18, 20, 22 }, new[] { 4, 7, 10, 13, 16, 19, 22, 23 } };
        /// <summary>
        /// Checked with Contains against the 1-based level. Forest 12 and Snow 16 are in both
        /// lists, so their chargers get Patrolligpoints instead of run.
        /// </summary>
        static readonly int[][] Patrolling = { null, new[] { 12 }, new[] { 16 } };

        /// <summary>
        /// Builds one hunt scene from its index into the tables above. Every level starts inactive
        /// as 'Level n', and game.levels holds them in order, so index n-1 is level n.
        /// </summary>
        static void Hunt(int scene)
        {
            var game = Add<gamegenerator>(Obj("Game"));
            Add<AudioSource>(game.gameObject);
            game.win = new AudioClip(); game.fail = new AudioClip();
            game.LevelManagerObj = Obj("Level manager");
            var player = Obj("Player");
            game.AsActionRobot = player;
            var spots = Obj("Spots");
            var place = Add<playertransform>(player);
            place.player = player.transform;
            // One spot per level: Spot i sits at local (0, 0, -i) under Spots, so Snow gets 23 of
            // them.
            place.PlayerLocation = Enumerable.Range(1, Goal[scene].Length).Select(i => At("Spot " + i, spots, 0, -i).transform).ToArray();
            var spawn = Add<AnimalGeneration>(player);
            spawn.animalsposition = new[] { At("Animal spot 1", spots, -10, 30), At("Animal spot 2", spots, 10, 30) };

            var camera = Obj("Main camera");
            Add<Camera>(camera);
            Add<EnableDepthBuffer>(camera);
            var gray = Add<GrayscaleEffect>(camera);
            gray.shader = new Shader(); gray.textureRamp = new Texture2D { name = "grayscale ramp" }; gray.rampOffset = 0.1f;
            var color = Add<ColorCorrectionEffect>(camera);
            color.shader = new Shader(); color.textureRamp = new Texture2D { name = "color ramp" };

            var hud = game.SniperCanvas = Obj("HUD");
            game.Score = Text("Score", hud);
            game.XP = Text("XP", hud);
            var target = Text("Target", hud);
            Button("Pause", hud, game, "pause");
            var marks = Add<handleShots>(Obj("Shot marks"));
            marks.HeadShot = Image("Head shot", hud, false);
            marks.BodyShot = Image("Body shot", hud, false);
            game.Blood = Image("Blood", hud, false);

            var results = Add<Levelresult>(Obj("Result canvas"));
            // Result is shared by gamegenerator and Levelresult. It starts inactive, as do its two
            // verdict texts and the kind models.
            game.Canvasresult = results.Canvasresult = Obj("Result", results.gameObject, false);
            results.SniperCanvas = hud;
            game.CameraObj = results.CameraObj = Obj("Result camera", null, false);
            game.ResultComplete = Text("Level complete", game.Canvasresult, "Level complete!", false).gameObject;
            game.ResultFailed = Text("Level failed", game.Canvasresult, "Level failed!", false).gameObject;
            // One inactive model per kind of this scene, in Kinds order, so a Kind value also
            // indexes this array.
            game.Animals = results.Animals = Kinds[scene].Select(k => Model(k, game.Canvasresult, false).gameObject).ToArray();
            var score = Add<Scorehandler>(Obj("Score keeper"));
            score.totalScore = Text("Total score", game.Canvasresult);
            score.totalXP = Text("Total XP", game.Canvasresult);
            score.levelScore = Text("Level score", game.Canvasresult);
            score.levelXP = Text("Level XP", game.Canvasresult);
            game.NextButton = Button("Next", game.Canvasresult, game, "Next").gameObject;
            game.ReplayButton = Button("Replay", game.Canvasresult, game, "Replay").gameObject;
            Button("Home", game.Canvasresult, game, "homeButton");
            Button("Main menu", game.Canvasresult, game, "MainMenu");

            game.nativePnl = Obj("Native ad", results.gameObject);
            var ad = Add<NativeContentAdUI>(game.nativePnl);
            // Set writes private fields of NativeContentAdUI by name through reflection. A name
            // that matches no field leaves GetField null, and SetValue then throws.
            Set(ad, "Heading", Text("Heading", game.nativePnl));
            Set(ad, "Body", Text("Body", game.nativePnl));
            Set(ad, "Logo", Add<RawImage>(Obj("Ad icon", game.nativePnl, false)));
            Set(ad, "image", Add<RawImage>(Obj("Ad image", game.nativePnl, false)));
            // The call-to-action button starts inactive and does nothing when clicked.
            var action = Button("Call to action", game.nativePnl, () => { }, false);
            Text("Label", action.gameObject);
            Set(ad, "CallToAction", action);
            Add<NativeAdScene>(Obj("Native ads"));

            game.PauseMenu = Obj("Pause menu", null, false);
            Button("Resume", game.PauseMenu, game, "Resume");
            Button("Main menu", game.PauseMenu, game, "MainMenu");
            Button("Settings", game.PauseMenu, game, "setting");
            Button("Watch video", game.PauseMenu, game, "WatchVideo");
            game.settingpanel = Obj("Settings panel", null, false);
            game.sound = Slider("Volume", game.settingpanel);
            Button("Back", game.settingpanel, game, "Settingback");
            game.SnowPanel = Obj("Snow panel", null, false);
            Text("Message", game.SnowPanel, "The snow scene is waiting for you!");
            Button("OK", game.SnowPanel, game, "hidePanel");
            game.rateUspanel = Obj("Rate us", null, false);
            Button("Rate", game.rateUspanel, game, "rate");
            Button("Not now", game.rateUspanel, game, "notNow");
            Button("More games", game.rateUspanel, game, "gameMore");

            var handler = Add<ResultHandler>(Obj("Results"));
            // ResultHandler shares the HUD Target text, the Blood image, the generator and the
            // score keeper with the rest of the scene.
            handler.targetText = target; handler.bloodImage = game.Blood; handler.resultManage = game; handler.ScoreScript = score;

            game.levels = new GameObject[Goal[scene].Length];
            for (int n = 1; n <= game.levels.Length; n++)
            {
                var level = game.levels[n - 1] = Obj("Level " + n, null, false);
                string kind = Kinds[scene][Kind[scene][n - 1]];
                bool charging = Charging[scene].Contains(n), patrol = Patrolling[scene].Contains(n);
                // Chargers run at the player's spot; in snow level 6 dest is the bear the tiger walks to.
                At("dest", level, charging ? 0 : 40, charging ? 0 : 40);
                // dest2 is always at the level's origin. For chargers dest is there too. For
                // walkers dest is at (40, 0, 40), two units past the Zone trigger at x 38.
                At("dest2", level, 0, 0);
                // Animals are spaced 4 units apart on x, all at z 40: chargers go right from 0,
                // walkers go left. For example, a goal of 3 puts walkers at x 0, -4 and -8.
                for (int i = 1; i <= Goal[scene][n - 1]; i++)
                {
                    if (charging) Charger(kind + i, level, player, 4 * (i - 1), patrol);
                    else Walker(kind + i, level, target, -4 * (i - 1));
                }
                // Charging levels get no Zone. Walker levels get a trigger capsule of radius 1.5
                // tagged coll, with collDetect on it.
                if (charging) continue;
                var zone = Add<CapsuleCollider>(At("Zone", level, 38, 40));
                // At leaves y at 0, so the zone is lifted to y 1, the height Part gives the
                // animals' colliders.
                zone.transform.localPosition = new Vector3(38, 1, 40);
                zone.isTrigger = true; zone.radius = 1.5f; zone.tag = "coll";
                Add<collDetect>(zone.gameObject);
                // Hit_Body's one branch for the moose is "diemoose": any shot at it is the wrong kill.
                if (scene == 1 && n == 13) foreach (var part in Walker("Moose", level, target, -16).transform.children) part.tag = "diemoose";
            }
            // An extra Deer with no level is made an asset and stored in Engine.prefabs under
            // Deer. It shares the HUD Target text with the level walkers.
            Engine.prefabs["Deer"] = Asset(Walker("Deer", null, target, 0));
        }

        /// <summary>An animal of walk's levels: head, body and leg colliders, each with Hit_Body.</summary>
        static GameObject Walker(string name, GameObject level, Text target, float x)
        {
            // Spaces are dropped from the name, so 'Ice bear' becomes IceBear, and shoot must use
            // that form. The head sits forward 1 tagged hit_head. The body sits at 0 tagged
            // hit_body. The leg also sits at 0 but is lowered to y 0.5 and tagged hit_arm.
            var animal = At(name.Replace(" ", ""), level, x, 40);
            var w = Add<walk>(animal);
            w.anim = Add<Animation>(animal);
            w.IdleAnimation = "Idle"; w.target = target;
            Add<NavMeshAgent>(animal); Add<AudioSource>(animal); Add<DamageManager>(animal);
            Part(animal, "head", "hit_head", 1);
            Part(animal, "body", "hit_body", 0);
            Part(animal, "leg", "hit_arm", 0).transform.localPosition = new Vector3(0, 0.5f, 0);
            return animal;
        }

        /// <summary>An animal of ResultHandler's levels: it charges the player or walks waypoints.</summary>
        static void Charger(string name, GameObject level, GameObject player, float x, bool patrol)
        {
            // Uses the same name rule as Walker. Patrolling chargers get no run component and
            // instead walk two waypoints at (-10, 30) and (10, 30) inside their level.
            var animal = At(name.Replace(" ", ""), level, x, 40);
            var anim = Add<Animation>(animal);
            // run plays run_fast each frame: added first, its Update runs before AnimateObjects', whose clip wins.
            if (!patrol) Add<run>(animal).anim = anim;
            var life = Add<AnimateObjects>(animal);
            life.anim = anim; life.AnimationName = patrol ? "Walk" : "Run"; life.DeathAnimation = "Death";
            Add<Health_defined>(animal);
            var attack = Add<Attack>(animal);
            attack.CurrentObject = animal; attack.otherObject = player; attack.AttackAnimation = "Attack";
            attack.Distance = 3; attack.StopAtAttack = true;
            Add<NavMeshAgent>(animal); Add<DamageManager>(animal);
            // A charger has only one untagged body collider, so shoot has no head or leg to aim at
            // on it.
            Part(animal, "body", "Untagged", 0);
            if (!patrol) return;
            var walkAround = Add<Patrolligpoints>(animal);
            walkAround.currobject = animal;
            walkAround.waypoints = new[] { At("Waypoint", level, -10, 30), At("Waypoint", level, 10, 30) };
        }

        /// <summary>
        /// Each part sits at y 1 and x forward, with a capsule collider and the given tag, and its
        /// Hit_Body points back to the animal. shoot looks parts up by these names among the
        /// animal's direct children.
        /// </summary>
        static GameObject Part(GameObject animal, string name, string tag, float forward)
        {
            var part = Obj(name, animal);
            part.transform.localPosition = new Vector3(forward, 1, 0);
            part.tag = tag;
            Add<CapsuleCollider>(part);
            Add<Hit_Body>(part).RootObject = animal;
            return part;
        }
    }
}
