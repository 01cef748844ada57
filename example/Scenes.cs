/*
 * Builds the game's three scenes in code and hands each builder to Engine.Register under its scene
 * name. Engine.Load later clears the old objects and runs the builder, so every GameObject created
 * during that call belongs to the new scene. The Game builder places a player, a camera, three
 * dressers inside one shared area, a door in front of a solid wall with an exit beyond it, three
 * papers that share one note display, a pause object and music. It wires the scripts' fields and
 * UnityEvents by hand through small helpers for objects, texts, boxes and E/G hookups.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// The scenes Menu, Game and outro, built in code as the editor would save them: objects, fields and
/// the UnityEvents that buttons and keys call. Art and sound are named placeholders.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.Register("Menu", Menu);
        Engine.Register("Game", Game);
        Engine.Register("outro", Outro);
    }

    static void Menu()
    {
        GameObject menu = Object("Menu", 0, 0, null);
        menu.AddComponent<start>();
        menu.AddComponent<SceneHandler>();
    }

    static void Game()
    {
        GameObject player = Object("Player", 0, 0, "player");
        player.tag = "Player";
        PlayerMovement movement = player.AddComponent<PlayerMovement>();
        movement.runSpeed = 5;
        movement.animator = player.AddComponent<Animator>();
        // The Rigidbody2D makes this collider a body in Engine.Physics: only bodies are put back
        // from solid boxes or reported to triggers.
        player.AddComponent<Rigidbody2D>();
        Box(player, 1, 1).isTrigger = false;

        Camera camera = Object("Main Camera", 0, 0, null).AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);
        camera.player = player.transform;
        camera.offset = new Vector3(0, 0, 0);

        // One combination label and one key counter are shared by every dresser and by the dresser
        // area, so all of them write to the same two texts.
        TextMeshProUGUI combinationText = Text("CombinationText", "Find true combination to get key.");
        TextMeshProUGUI keyCounter = Text("KeyCounter", "0");
        for (int i = 1; i <= 3; i++)
        {
            // 4i - 8 puts the dressers at x -4, 0 and 4, all at y 4; with 2 by 2 triggers and the
            // player's 1 by 1 box they overlap only while |dx| < 1.5, so the player is inside at
            // most one dresser's trigger at a time.
            GameObject dresser = Object("Dresser" + i, 4 * i - 8, 4, "dresser closed");
            dresser.AddComponent<AudioSource>();
            DresserController controller = dresser.AddComponent<DresserController>();
            controller.openSprite = new Sprite("dresser open");
            controller.closedSprite = new Sprite("dresser closed");
            controller.audioClip = new AudioClip("dresser close", 0.5f);
            controller.audioClip2 = new AudioClip("dresser open", 0.5f);
            controller.text = Text("Dresser" + i + "Prompt", "Press E to open");
            controller.combinationText = combinationText;
            controller.keyCounter = keyCounter;
            // The method groups become UnityAction delegates bound to this dresser's own
            // controller instance.
            Interactor(dresser, controller.text, controller.DresserControl, controller.DresserControlClosed, 2, 2);
        }
        GameObject dresserArea = Object("DresserArea", 0, 4, null);
        dresserArea.AddComponent<interactArea>().combinationText = combinationText;
        // The 12 by 3 trigger centred at (0, 4) covers all three dressers; the player overlaps it
        // while |x| < 6.5 and |y - 4| < 2.
        Box(dresserArea, 12, 3);

        GameObject doorWall = Object("DoorWall", 0, 8, null);
        // A solid 100 by 1 strip along y 8: the player's box overlaps it while |y - 8| < 1, so
        // walking north stops near y 7; it is also handed to the door controller as its door
        // field.
        Box(doorWall, 100, 1).isTrigger = false;
        GameObject door = Object("Door", 0, 8, "door closed");
        door.AddComponent<AudioSource>();
        DoorController doorController = door.AddComponent<DoorController>();
        doorController.open = new Sprite("door open");
        doorController.close = new Sprite("door closed");
        doorController.clip1 = new AudioClip("door open", 0.5f);
        doorController.clip2 = new AudioClip("door close", 0.5f);
        doorController.door = doorWall;
        doorController.text = Text("DoorPrompt", "Press E to open");
        // The 2 by 3 trigger reaches the player while |y - 8| < 2, so a player held near y 7 by
        // the wall is inside it.
        Interactor(door, doorController.text, doorController.doorControl, doorController.doorControlClose, 2, 3);

        GameObject exit = Object("Exit", 0, 11, null);
        exit.AddComponent<ender>();
        // The exit trigger lies at y 11, past the wall; the player overlaps it between y 10 and
        // 12.
        Box(exit, 4, 1);

        GameObject noteBackground = Object("NoteBackground", 0, 0, "note background");
        GameObject note = Object("Note", 0, 0, null);
        // Note starts with an empty SpriteRenderer, and Render skips objects that have no sprite
        // and no enabled text, so nothing prints for it until a sprite is set.
        note.AddComponent<SpriteRenderer>();
        TextMeshProUGUI noteText = Text("NoteText", "Press G to close");
        float[,] paperPositions = { { -8, 0 }, { 8, 0 }, { 0, -4 } };
        for (int i = 1; i <= 3; i++)
        {
            GameObject paper = Object("paper" + i, paperPositions[i - 1, 0], paperPositions[i - 1, 1], "paper");
            paper.AddComponent<AudioSource>();
            PaperController controller = paper.AddComponent<PaperController>();
            controller.background = noteBackground;
            controller.paper1 = note;
            controller.text = noteText;
            controller.sprite1 = new Sprite("note 1");
            controller.sprite2 = new Sprite("note 2");
            controller.sprite3 = new Sprite("note 3");
            controller.ac1 = new AudioClip("paper open", 0.5f);
            controller.ac2 = new AudioClip("paper close", 0.5f);
            Interactor(paper, Text("paper" + i + "Prompt", "Press E to read"), controller.open, controller.close, 2, 2);
        }

        Object("Pause", 0, 0, null).AddComponent<pause>().pauseCanvas = Text("PauseMenu", "Paused").gameObject;

        GameObject music = Object("Music", 0, 0, null);
        // AudioSource counts a clip of length 4 as playing for round(4 / (1/60)) = 240 frames.
        music.AddComponent<AudioSource>().clip = new AudioClip("music", 4);
        music.AddComponent<MusicPlayer>();
    }

    static void Outro()
    {
        GameObject outro = Object("Outro", 0, 0, null);
        outro.AddComponent<SceneHandler>();
        outro.AddComponent<AudioSource>();
        outro.AddComponent<soundPlayer>().clip1 = new AudioClip("outro", 0.5f);
        outro.AddComponent<TextMeshProUGUI>().text = "The End";
    }

    static GameObject Object(string name, float x, float y, string sprite)
    {
        GameObject created = new GameObject(name);
        created.transform.position = new Vector3(x, y, 0);
        if (sprite != null)
            created.AddComponent<SpriteRenderer>().sprite = new Sprite(sprite);
        return created;
    }

    static TextMeshProUGUI Text(string name, string text)
    {
        TextMeshProUGUI created = Object(name, 0, 0, null).AddComponent<TextMeshProUGUI>();
        created.text = text;
        return created;
    }

    // A trigger box unless made solid.
    static Collider2D Box(GameObject owner, float width, float height)
    {
        Collider2D box = owner.AddComponent<Collider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = true;
        return box;
    }

    // E calls the first action and G the second while the Player is inside the box.
    static void Interactor(GameObject owner, TextMeshProUGUI prompt, UnityAction action, UnityAction action2, float width, float height)
    {
        interactor interactor = owner.AddComponent<interactor>();
        interactor.text = prompt;
        interactor.interactAction = new UnityEvent();
        interactor.interactAction.AddListener(action);
        interactor.interactAction2 = new UnityEvent();
        interactor.interactAction2.AddListener(action2);
        // The box goes on the same object as the interactor, so the trigger messages of
        // Engine.Send reach it.
        Box(owner, width, height);
    }
}
