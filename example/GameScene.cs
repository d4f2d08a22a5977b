/*
 * Creates the Game scene's objects in code, in a fixed order, and wires the references between the
 * game's scripts. Build first makes the managers and cameras. It then makes the HUD, whose labels
 * and pages GameManager, HUDController and FreeGiftUIController hold, followed by the free gift
 * page, the game controller with its bars, the ground, the sound objects and, last, one inactive
 * character per name. AddComponent wakes a script at once when its object is active, so each
 * script's Awake runs before the fields that Build assigns to it just afterwards.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the Game scene from the project's own classes, as the engine does from the scene file:
/// the objects, their names and the references between them. Art and sounds are blank.
/// </summary>
public static class GameScene
{
    /// <summary>
    /// An index in this array is the character's slot, so Ducky must stay at 0 and Bouncy at 20
    /// (ThemeType.BOUNCY); Build turns these names into GameManager.Characters in the same order.
    /// </summary>
    public static readonly string[] Characters = { "Ducky", "Monkey", "Turtle", "Pink Bird", "Squirrel", "Frog", "Bear", "Bee",
        "Chicken", "Red Bird", "Rabbit", "Santa", "Panic Boy", "Koala", "Panda", "Pig", "Penguin", "Dog", "Cow", "Cat", "Bouncy" };
    /// <summary>
    /// GameController.stopAllBarMovement picks a bar's slide direction from the BarLeft prefix of
    /// its name, and any other name slides right, so a new bar needs a name that follows this
    /// pattern.
    /// </summary>
    public static readonly string[] Bars = { "BarLeft", "BarRight", "BarLeftFire", "BarRightFire", "BarLeftIce", "BarRightIce",
        "BarLeftElectric", "BarRightElectric" };

    /// <summary>
    /// The object is active while it is made and only then set as asked. This does no harm because
    /// it holds no script yet; scripts added later to an inactive object wait until it is activated
    /// before their Awake runs.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject o = new GameObject(name, parent);
        o.SetActive(active);
        return o;
    }

    static T Make<T>(string name, GameObject parent = null, bool active = true) where T : Component
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    public static void Build()
    {
        Make<GameStateManager>("GameStateManager");
        Make<SystemSetup>("SystemSetup");
        // The MainCamera tag is what Camera.main looks for.
        Make<Camera>("Main Camera").gameObject.tag = "MainCamera";
        // Starts inactive; only the free gift page gets a reference to it.
        GameObject characterCamera = Make<Camera>("Character Camera", null, false).gameObject;

        GameManager game = Make<GameManager>("GameManager");
        GameObject hud = Make("HUD");
        HUDController hudController = hud.AddComponent<HUDController>();
        game.scoreLabel = Make<Text>("Score", hud);
        game.scoreLabel.gameObject.AddComponent<ScoreLabelController>();
        game.bestScoreLabel = Make<Text>("BestScore", hud);
        game.bestScoreLabel.gameObject.AddComponent<BestScoreController>();
        // A zero scale keeps the best score label out of sight while its object stays active.
        game.bestScoreLabel.transform.localScale = new Vector3(0, 0, 0);
        game.CoinLabel = Make<Text>("Coins", hud);
        Make<StoreButtonController>("StoreButton", hud);
        // Kept for the ground, whose baseScript receives it as its buttons.
        buttonController buttons = Make<buttonController>("GameOverButtons", hud);
        TapTutorialController tutorial = Make<TapTutorialController>("TapTutorial", hud);
        tutorial.UntapObject = Make<Image>("Untap", tutorial.gameObject).gameObject;
        tutorial.TapObject = Make<Image>("Tap", tutorial.gameObject).gameObject;
        hudController.TransitionOverlay = Make<Image>("TransitionOverlay", hud).gameObject;
        hudController.TransitionOverlay.AddComponent<SpriteRenderer>();
        hudController.TransitionOverlay.AddComponent<TransitionOverlayController>();
        Make<Text>("FreeCoinText", hud).gameObject.AddComponent<FreeCoinTextController>();
        // These pages start closed; Host.Status reports which of HUD, SettingPage, FreeGift and
        // ReminderScreen are open by each one's own active flag.
        game.ShouldRemindScreen = Make("ReminderScreen", hud, false);
        game.HitEffectEnhancer = Make<Image>("HitEffect", hud, false).gameObject;
        Make<SettingPageController>("SettingPage", hud, false);

        // The free gift root and its canvas both start inactive, so BonusPage and CoinHUD below
        // wake only once both are switched on.
        FreeGiftUIController gift = Make<FreeGiftUIController>("FreeGift", null, false);
        gift.FreeGiftCanvas = Make("FreeGiftCanvas", gift.gameObject, false);
        // BonusCoinController goes on the Text object because it writes its countdown through
        // GetComponent<Text>.
        gift.BonusPageController = Make<Text>("BonusPage", gift.FreeGiftCanvas).gameObject.AddComponent<BonusCoinController>();
        gift.MainCoinHUD = Make<CoinHUDFreeGiftController>("CoinHUD", gift.FreeGiftCanvas);
        gift.characterCamera = characterCamera;
        gift.HUDCanvas = hud;
        Make<SocialManager>("Social");

        game.IceHitParticleSystem = Make<ParticleSystem>("IceHit", game.gameObject, false).gameObject;
        game.FireHitParticleSystem = Make<ParticleSystem>("FireHit", game.gameObject, false).gameObject;
        game.ElectricHitParticleSystem = Make<ParticleSystem>("ElectricHit", game.gameObject, false).gameObject;
        game.NormalHitParticleSystem = Make<ParticleSystem>("NormalHit", game.gameObject, false).gameObject;
        game.gameController = Make<GameController>("GameController");
        // Makes one child with a Collider per name in Bars, in that order; the host's touch line
        // finds a bar by this name and passes its collider to the player.
        game.gameController.Bars = Bars.Select(bar => Make<Collider>(bar, game.gameController.gameObject).gameObject).ToArray();
        Make<Collider>("IncreaseScore", game.gameController.gameObject);

        // Named Base because the host's land line finds the ground by that name.
        baseScript ground = Make<baseScript>("Base");
        ground.gameObject.AddComponent<Collider>();
        ground.transform.position = new Vector3(0, -60, 0);
        ground.buttons = buttons;
        ground.SmokePuffParticle = Make<ParticleSystem>("SmokePuff", ground.gameObject, false);
        ground.SmokeRingParticle = Make<ParticleSystem>("SmokeRing", ground.gameObject, false);
        game.baseObject = ground.gameObject;

        GameObject sounds = Make("SFXManager");
        // The AudioSource must be added first: SFXManager's Awake runs inside AddComponent and
        // reads the source from the same object, so reversing the order would leave it null.
        sounds.AddComponent<AudioSource>();
        SFXManager sfx = sounds.AddComponent<SFXManager>();
        sfx.Jump = new AudioClip("jump");
        sfx.HitGround = new AudioClip("hit ground");
        sfx.HitElectricBar = new AudioClip("hit electric bar");
        sfx.HitFireBar = new AudioClip("hit fire bar");
        sfx.HitIceBar = new AudioClip("hit ice bar");
        sfx.HitNormalBar = new AudioClip("hit normal bar");
        GameObject music = Make("Music");
        music.AddComponent<AudioSource>();
        music.AddComponent<changeRandomBGSOUND>().bgMusics = new[] { new AudioClip("music 1"), new AudioClip("music 2"), new AudioClip("music 3") };

        // Built last, with each name becoming the character at the same index.
        game.Characters = Characters.Select(Character).ToArray();
    }

    static GameObject Character(string name)
    {
        // Made inactive, so its playerController stays unawoken, and Host.Player, which looks for
        // an active Player, finds only the character the game switches on.
        GameObject character = Make(name, null, false);
        character.tag = "Player";
        character.AddComponent<Rigidbody>();
        character.AddComponent<Collider>();
        playerController player = character.AddComponent<playerController>();
        player.IceCube = Make<Renderer>("IceCube", character, false).gameObject;
        // Bouncy is a single ball: every body-part field of its playerController points to the
        // same object, and it has no Tail.
        if (name == "Bouncy")
        {
            GameObject ball = Make<Renderer>("ball", character).gameObject;
            player.LeftArm = player.RightArm = player.LeftLeg = player.RightLeg = player.LeftEye = player.RightEye = player.Body = ball;
        }
        else
        {
            // Every other character gets one child renderer per named part, Tail included.
            foreach (string part in new[] { "arm_left", "arm_right", "leg_left", "leg_right", "eye_left", "eye_right", "body", "Tail" })
                Make<Renderer>(part, character);
        }
        return character;
    }
}
