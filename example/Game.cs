using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds the game's scene from its scripts, plays typed commands and tells what a player sees.
/// </summary>
public class Game
{
    /// <summary>
    /// Keyed by name. A later Make with the same name takes over the key, so names in a scene are
    /// kept unique.
    /// </summary>
    public readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();

    public Game()
    {
        // The engine's state is static, so each Game clears what an earlier one left behind.
        Engine.Reset();

        GameObject player = Make("Player", null, true);
        player.tag = "Player";
        player.AddComponent<Collider2D>();
        player.AddComponent<PlayerInventory>();
        player.AddComponent<PlayerMovement>();

        GameObject cam = Make("MainCamera");
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.AddComponent<CameraMovement>().player = player.transform;

        GameObject music = Make("Music");
        MusicTheme theme = music.AddComponent<MusicTheme>();
        theme.upTheme = new AudioClip("UpTheme");
        theme.downTheme = new AudioClip("DownTheme");
        music.AddComponent<AudioSource>().clip = theme.upTheme;

        GameObject intro = Make("Intro");
        intro.AddComponent<Animator>();
        Intro introScript = intro.AddComponent<Intro>();
        introScript.player = player;
        Text<TextMeshProUGUI>("StartButton", intro, "Start").gameObject.AddComponent<Button>().onClick = introScript.PlayIntroAnim;

        GameObject plank = Make("Plank", null, true, true);
        plank.AddComponent<PlankPickUp>();
        Text<TextMeshPro>("PlankHint", plank, "press E to pick up");

        // The trigger on the root; the gap's blocking collider and the bridge's sprite on a child.
        GameObject bridge = Make("Bridge", null, false, true);
        bridge.AddComponent<PlacePlank>();
        Text<TextMeshPro>("BridgeHint", bridge, "");
        GameObject span = Make("BridgeSpan", bridge, true);
        span.AddComponent<BoxCollider2D>();

        DialogueAnimatorWorld mechanicSpeech = Speech("MechanicSpeech", Make("Mechanic", null, true));
        mechanicSpeech.gameObject.SetActive(false);
        GameObject tyres = Make("Tyres", null, true, true);
        tyres.tag = "Tyres";
        Text<TextMeshPro>("TyresHint", tyres, "press E to talk");
        TyreInteraction tyreScript = tyres.AddComponent<TyreInteraction>();
        tyreScript.mechanicDialogue = mechanicSpeech;
        tyreScript.mechanicHint = "Fix the bridge and I'll move the tyres.";

        // Hidden: the four digits in order, each with its arrows, then the lock's line.
        GameObject codeLock = Make("Lock");
        CodeManager codeManager = codeLock.AddComponent<CodeManager>();
        codeManager.correctCode = "2709";
        for (int i = 1; i <= 4; i++)
        {
            TextMeshProUGUI digit = Text<TextMeshProUGUI>("Digit" + i, codeLock, "");
            NumberSwitcher switcher = digit.gameObject.AddComponent<NumberSwitcher>();
            // The lambdas capture switcher, which is declared inside the loop, so each arrow turns
            // its own digit. The names Digit1 to Digit4, with Up and Down, are what the click
            // commands use.
            Make("Digit" + i + "Up", digit.gameObject).AddComponent<Button>().onClick = () => switcher.Switch(1);
            Make("Digit" + i + "Down", digit.gameObject).AddComponent<Button>().onClick = () => switcher.Switch(-1);
        }
        Text<TextMeshProUGUI>("LockDialogue", codeLock, "").gameObject.AddComponent<DialogueAnimator>();
        // The lock is hidden only after all its children exist. Shown and Report skip the whole
        // lock while it is off.
        codeLock.SetActive(false);
        GameObject gate = Make("Gate", null, true, true);
        GateManager gateManager = gate.AddComponent<GateManager>();
        gateManager.dialogue = new[] { "Four digits lock the gate.", "27 09 is scratched on it." };
        gateManager.codeManager = codeManager;

        GameObject volcanoGate = Make("VolcanoGate", null, true);
        GameObject pass = Make("VolcanoPass", null, false, true);
        Speech("GuardSpeech", pass);
        pass.AddComponent<PassToVolcano>().gate = volcanoGate;

        GameObject exit = Make("Exit");
        // This collider is not made as a trigger, so "enter Exit" does nothing until isTrigger is
        // set on it. The volcano holds this collider.
        exit.AddComponent<BoxCollider2D>();
        exit.AddComponent<SceneTransitioner>();
        GameObject volcano = Make("Volcano", null, true, true);
        volcano.AddComponent<AudioSource>().clip = new AudioClip("Rumble");
        Volcano volcanoScript = volcano.AddComponent<Volcano>();
        volcanoScript.camLocBigger = new Vector3(20, 10, 8);
        volcanoScript.camLocSmaller = new Vector3(26, 8, 4);
        volcanoScript.dialogueBigger = new[] { "WHO WAKES ME?", "LEAVE MY MOUNTAIN." };
        volcanoScript.dialogueSmaller = new[] { "He's all smoke.", "Go on out." };
        volcanoScript.dialogueObjBigger = Speech("BigVolcanoSpeech", volcano);
        volcanoScript.dialogueObjSmaller = Speech("SmallVolcanoSpeech", volcano);
        volcanoScript.exit = exit.GetComponent<BoxCollider2D>();

        GameObject outro = Make("Outro");
        outro.AddComponent<Animator>();
        Outro outroScript = outro.AddComponent<Outro>();
        // The RectTransform comes before any child.
        GameObject screen = Make("OutroScreen");
        // AddComponent swaps screen.transform for this one, so a child parented before it would
        // hang under the old Transform.
        outroScript.outroScreen = screen.AddComponent<RectTransform>();
        screen.AddComponent<TextMeshProUGUI>().text = "The End";
        Text<TextMeshProUGUI>("ExitButton", screen, "Exit").gameObject.AddComponent<Button>().onClick = outroScript.ExitApp;

        // The first frame: every Awake, then every Start.
        Engine.Frame();
    }

    // One command, then the frames it takes.
    public void Run(string line)
    {
        // A blank line leaves no words, and words[0] then throws.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Names that are unknown, destroyed or hidden give null, so enter, leave, click and send
        // then do nothing.
        GameObject target = words.Length > 1 ? Shown(words[1]) : null;
        // Every command runs one frame, except wait, which runs its own count instead.
        int frames = 1;
        switch (words[0])
        {
            case "press":
                Input.PressButton(words[1]);
                break;
            case "move":
                Input.SetAxis("Horizontal", Number(words[1]));
                Input.SetAxis("Vertical", Number(words[2]));
                break;
            case "enter":
            case "leave":
                // No physics: the player meets the trigger, where it is on.
                Collider2D trigger = target?.GetComponent<Collider2D>();
                if (Shown("Player") && trigger && trigger.enabled && trigger.isTrigger)
                {
                    // The player's own collider is passed, as Unity passes the other collider to
                    // these messages.
                    target.SendMessage(words[0] == "enter" ? "OnTriggerEnter2D" : "OnTriggerExit2D", objects["Player"].GetComponent<Collider2D>());
                }
                break;
            case "click":
                Button button = target?.GetComponent<Button>();
                if (button && button.interactable) button.onClick();
                break;
            case "send":
                // The fourth word, if there is one, is the single argument. Any further words are
                // dropped.
                target?.SendMessage(words[2], words.Length > 3 ? words[3] : null);
                break;
            case "wait":
                // This is seconds over the step, rounded: wait 1 at a 0.02 s step runs 50 frames,
                // and wait 0 runs none.
                frames = (int)Math.Round(Number(words[1]) / Time.deltaTime);
                break;
        }
        for (int i = 0; i < frames; i++) Engine.Frame();
    }

    // Texts, sprites and buttons shown, then the player, camera, scene and music.
    public string Report()
    {
        string seen = "";
        // The Object bool drops destroyed entries, which stay in the dictionary.
        foreach (GameObject go in objects.Values.Where(g => g && g.activeInHierarchy))
        {
            TMP_Text text = go.GetComponent<TMP_Text>();
            SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
            Button button = go.GetComponent<Button>();
            string shows = (text && text.text != "" ? " \"" + text.text + "\"" : "") + (sprite && sprite.enabled ? " [sprite]" : "")
                + (button ? (button.interactable ? " [button]" : " [button, off]") : "");
            if (shows != "") seen += "  " + go.name + ":" + shows + "\n";
        }
        Vector3 at = objects["Player"].transform.position, camAt = Camera.main.transform.position;
        AudioSource music = objects["Music"].GetComponent<AudioSource>();
        // Invariant culture and 0.## keep the numbers as the tests match them: 5 rather than 5.00,
        // and -5.08 with a point on any locale.
        return seen + FormattableString.Invariant($@"player {(Shown("Player") ? "shown" : "hidden")} at ({at.x:0.##}, {at.y:0.##}); outro screen {(Shown("OutroScreen") ? "shown" : "hidden")}
camera at ({camAt.x:0.##}, {camAt.y:0.##}) size {Camera.main.orthographicSize}
scene loaded: {SceneManager.loadedScene?.ToString() ?? "none"}; music: {music.clip.name} at pitch {music.pitch:0.00}
");
    }

    public GameObject Shown(string name) => objects.TryGetValue(name, out GameObject go) && go && go.activeInHierarchy ? go : null;

    GameObject Make(string name, GameObject parent = null, bool sprite = false, bool trigger = false)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        if (sprite) go.AddComponent<SpriteRenderer>();
        if (trigger) go.AddComponent<Collider2D>().isTrigger = true;
        objects[name] = go;
        return go;
    }

    T Text<T>(string name, GameObject parent, string text) where T : TMP_Text, new()
    {
        T label = Make(name, parent).AddComponent<T>();
        label.text = text;
        return label;
    }

    DialogueAnimatorWorld Speech(string name, GameObject parent) =>
        Text<TextMeshPro>(name, parent, "").gameObject.AddComponent<DialogueAnimatorWorld>();

    /// <summary>
    /// Invariant culture makes "0.1" parse the same on any locale. A word that is not a number
    /// throws FormatException.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);
}
