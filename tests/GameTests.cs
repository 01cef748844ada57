/*
 * Plays the example's scenes through Program.Step, the same step lines that Program.Run reads, and
 * checks what Engine.Render prints, PlayerPrefs values, Time.timeScale and the "play" lines that
 * AudioSource writes to the console. Because the engine keeps its state in static fields, each
 * test's constructor points the console at a new writer, clears the quit flag and timeScale,
 * registers the scenes and loads Game before the test's steps run. Movement in the steps is
 * counted in frames: at the 5 units per 60 frames the tests expect, 12 frames move one unit.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, as Unity's is: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example's scenes as a player does: one test for each thing the game does, then the branches.
/// </summary>
public class GameTests
{
    StringWriter output = new StringWriter();

    public GameTests()
    {
        // Redirected before the scene loads, so lines printed while its scripts start are counted
        // as well.
        Console.SetOut(output);
        Engine.quit = false;
        Time.timeScale = 1;
        Scenes.Register();
        Engine.Load("Game");
    }

    static void Play(params string[] steps)
    {
        foreach (string step in steps)
            Program.Step(step);
    }

    // The printed line of an object, or null when it shows nothing.
    static string Line(string name)
    {
        // Render starts each line with the name and then " (", so "Dresser2 (" never matches the
        // line of Dresser2Prompt; null means the object is inactive or shows no sprite and no
        // enabled text.
        return Engine.Render().Split(Environment.NewLine).FirstOrDefault(l => l.StartsWith(name + " ("));
    }

    int Plays(string sound)
    {
        return output.ToString().Split(Environment.NewLine).Count(l => l == "play " + sound);
    }

    // Opens the dressers in the order 1 1 2 2 2 3, standing at Dresser3 at the end.
    static void FindKey()
    {
        // W x36 moves 3 units up to (0, 3), inside Dresser2's trigger; A x36 and then each D x36
        // move 3 units sideways, to x -3, 0 and 3, one dresser each.
        Play("W x36", "A x36", "E", "G", "E", "G", "D x36", "E", "G", "E", "G", "E", "G", "D x36", "E");
    }

    [Fact]
    public void StartGameFromMenu()
    {
        Engine.Load("Menu");
        Play("click Menu.startGame");
        Assert.Equal("Game", Engine.scene);
        Assert.Equal("Player (0.00, 0.00) sprite player", Line("Player"));
    }

    [Fact]
    public void QuitEndsTheProgram()
    {
        // Once quit is set, Run stops reading lines, so the second click never runs and no Game
        // header is printed.
        Program.Run(new StringReader("click Menu.quit\nclick Menu.startGame\n"));
        Assert.EndsWith(Environment.NewLine + "quit" + Environment.NewLine, output.ToString());
        Assert.DoesNotContain("scene Game", output.ToString());
    }

    [Fact]
    public void WalkAtRunSpeedAndStartClearsTheDoor()
    {
        PlayerPrefs.SetInt("isDoorOpened", 1);
        PlayerPrefs.SetInt("isKeyFounded", 1);
        Engine.Load("Game");
        Assert.Equal(0, PlayerPrefs.GetInt("isDoorOpened"));
        Assert.Equal(0, PlayerPrefs.GetInt("isKeyFounded"));
        Play("D x60");
        Assert.Equal("Player (5.00, 0.00) sprite player isHorizontalMove", Line("Player"));
        Play("UpArrow x60");
        Assert.Equal("Player (5.00, 5.00) sprite player", Line("Player"));
    }

    [Fact]
    public void WalkFlagsGoOneAtATimeInTheOrderSWDA()
    {
        // Render prints every true flag, so ending right after the sprite name means exactly this
        // one flag is true.
        Play("S W D A");
        Assert.EndsWith("player isVerticalMove", Line("Player"));
        Play("W D A");
        Assert.EndsWith("player isWalkToBack", Line("Player"));
        Play("D A");
        Assert.EndsWith("player isHorizontalMove", Line("Player"));
        Play("A");
        Assert.EndsWith("player isWalkToLeft", Line("Player"));
    }

    [Fact]
    public void CameraClosesAnEighthOfTheGapEachFrame()
    {
        Play("D");
        Vector3 camera = GameObject.Find("Main Camera").transform.position;
        // One frame of D moves the player 5/60; an eighth of that gap is about 0.0104, compared to
        // 5 decimal places.
        Assert.Equal(0.125f * 5 / 60, camera.x, 5);
        Assert.Equal(-10, camera.z);
    }

    [Fact]
    public void InteractorShowsPromptAndRunsBothActions()
    {
        Play("W x36");
        Assert.EndsWith("\"Press E to open\"", Line("Dresser2Prompt"));
        Play("E");
        Assert.EndsWith("dresser open", Line("Dresser2"));
        Play("G");
        Assert.EndsWith("dresser closed", Line("Dresser2"));
        Play("S x36");
        Assert.Null(Line("Dresser2Prompt"));
    }

    [Fact]
    public void RightCodeGivesTheKey()
    {
        FindKey();
        Assert.EndsWith("\"You have found the key.\"", Line("CombinationText"));
        Assert.EndsWith("\"1\"", Line("KeyCounter"));
        Assert.Equal(1, PlayerPrefs.GetInt("isDoorOpened"));
        Play("G", "E");
        Assert.Equal("112223", PlayerPrefs.GetString("GuessText"));
        Play("S x36");
        Assert.EndsWith("\"Find true combination to get key.\"", Line("CombinationText"));
    }

    [Fact]
    public void GuessTakesOneDigitAnOpeningAndClearsOnEntryOrWrongCode()
    {
        // E is held for five frames, but GetKeyDown is true only in the first, when E was not held
        // before, so there is one opening and one digit.
        Play("W x36", "E x5");
        Assert.Equal("2", PlayerPrefs.GetString("GuessText"));
        Play("S x36", "W x36");
        Assert.Equal("", PlayerPrefs.GetString("GuessText"));
        Play("G", "E", "G", "E", "G", "E", "G", "E", "G", "E", "G", "E");
        Assert.EndsWith("\"Try another combination.\"", Line("CombinationText"));
        Assert.Equal("", PlayerPrefs.GetString("GuessText"));
        Assert.Equal(0, PlayerPrefs.GetInt("isDoorOpened"));
    }

    [Fact]
    public void DoorOpensWithTheKeyAndClosesAgain()
    {
        FindKey();
        // From x 3, A x36 reaches x 0; W x48 is 4 units up, ending near y 7, against the wall and
        // inside the door's trigger.
        Play("A x36", "W x48", "E");
        Assert.EndsWith("door open", Line("Door"));
        Assert.Equal(1, Plays("door open on Door"));
        Play("W x24");
        Assert.True(GameObject.Find("Player").transform.position.y > 8.5f);
        Play("S x24", "G", "W x24");
        Assert.EndsWith("door closed", Line("Door"));
        Assert.Equal(1, Plays("door close on Door"));
        Assert.True(GameObject.Find("Player").transform.position.y < 7.5f);
        Play("E");
        Assert.EndsWith("door open", Line("Door"));
    }

    [Fact]
    public void DoorStaysShutWithoutTheKey()
    {
        // 84 frames is 7 units, up to the wall; without the key, the final W x24 stays below 7.5.
        Play("W x84", "E", "W x24");
        Assert.EndsWith("\"Find key to open the door\"", Line("DoorPrompt"));
        Assert.True(GameObject.Find("Player").transform.position.y < 7.5f);
    }

    [Fact]
    public void NoteShowsItsSpriteAndFreezesTime()
    {
        Play("S x36", "E");
        Assert.EndsWith("note 3", Line("Note"));
        Assert.NotNull(Line("NoteBackground"));
        Assert.Equal(0, Time.timeScale);
        Play("G");
        Assert.Null(Line("NoteText"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void EscapePausesAndButtonsResumeOrLeave()
    {
        Play("Escape", "D x10");
        Assert.NotNull(Line("PauseMenu"));
        Assert.Equal(0, Time.timeScale);
        Assert.StartsWith("Player (0.00, 0.00)", Line("Player"));
        Play("Escape");
        Assert.Null(Line("PauseMenu"));
        Assert.Equal(1, Time.timeScale);
        // The empty step runs one frame with no key held, so the following Escape counts as a
        // fresh press for GetKeyDown.
        Play("", "Escape", "click Pause.pauseGame");
        Assert.Null(Line("PauseMenu"));
        Play("Escape", "click Pause.mainMenu");
        Assert.Equal("Menu", Engine.scene);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void WalkingIntoExitLoadsOutro()
    {
        FindKey();
        Play("A x36", "W x48", "E", "W x48");
        Assert.Equal("outro", Engine.scene);
    }

    [Fact]
    public void OutroPlaysOnceThenPlayAgainOrMainMenu()
    {
        PlayerPrefs.SetString("GuessText", "1122");
        PlayerPrefs.SetInt("isDoorOpened", 1);
        Engine.Load("outro");
        Play("x60");
        Assert.Equal(1, Plays("outro on Outro"));
        Play("click Outro.playAgain");
        Assert.Equal("Game", Engine.scene);
        Assert.Equal("", PlayerPrefs.GetString("GuessText"));
        Assert.Equal(0, PlayerPrefs.GetInt("isDoorOpened"));
        Engine.Load("outro");
        Play("click Outro.mainMenu");
        Assert.Equal("Menu", Engine.scene);
    }

    [Fact]
    public void MusicStartsAgainWhenItEnds()
    {
        // The music clip of length 4 plays for 240 frames, so there is one play by frame 200 and a
        // second by frame 250.
        Play("x200");
        Assert.Equal(1, Plays("music on Music"));
        Play("x50");
        Assert.Equal(2, Plays("music on Music"));
    }
}
