/*
 * Drives the example host through Program.Line and checks its console output and the game scripts'
 * fields. Load builds a scene, Play captures the printed output, and frame counts advance game
 * time. Time.time is never reset, so timings are checked relative to the lines played.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class Jobs
{
    /// <summary>
    /// Each call installs a fresh writer, so the returned text covers only these lines.
    /// </summary>
    static string Play(params string[] lines)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        foreach (var line in lines) Program.Line(line);
        return output.ToString();
    }

    /// <summary>
    /// The one frame clears the old objects and builds the scene; in the menu scene there is no
    /// Player, so this returns null.
    /// </summary>
    static GameObject Load(int scene)
    {
        SceneManager.LoadScene(scene);
        Play("x1");
        return GameObject.Find("Player");
    }

    [Fact]
    public void WalkMovesPlayerAndSetsAnimator()
    {
        Load(1);
        // Ten frames of 0.02 s with axes (1, -1) end at (0.20, 0, -0.20), which is 0.02 units per
        // frame on each axis.
        Assert.Contains("Player (0.20, 0.00, -0.20) Vertical=-1 Horizontal=1", Play("Horizontal=1 Vertical=-1 x10"));
    }

    [Fact]
    public void DetectOpensHalfSecondWindowExitAndOtherTriggers()
    {
        var colisiones = Load(1).GetComponent<Colisiones>();
        var output = Play("Player OnTriggerEnter Detect_Player_Aluxe", "x20");
        Assert.Contains("Aluxe (0.00, 0.00, 6.00) Attack_aluxe=True", output);
        Assert.True(colisiones.PuedoBloquear_Aluxe && colisiones.PuedoAtacar_Aluxe);
        // The total is now 0.6 s past the trigger, beyond the half-second window.
        Play("x10");
        Assert.False(colisiones.PuedoBloquear_Aluxe);
        new GameObject("Roca").AddComponent<Collider>();
        Play("Player OnTriggerEnter Detect_Player_Ahuizotl", "Player OnTriggerEnter Roca");
        Assert.True(colisiones.PuedoAtacar_Ahuizotl);
        Assert.False(colisiones.PuedoAtacar_Aluxe);
        Assert.Contains("Attack_ahuizotle=False", Play("Player OnTriggerExit Detect_Player_Ahuizotl"));
        Assert.False(colisiones.PuedoAtacar_Ahuizotl);
    }

    [Fact]
    public void BlockInsideWindowStopsAhuizotlForThreeSeconds()
    {
        Load(1);
        var seguir = GameObject.Find("Ahuizotl").GetComponent<Seguir_Player>();
        Play("Player OnTriggerEnter Detect_Player_Ahuizotl", "x30");
        Assert.Contains("Attack_ahuizotle=True", Play("E"));
        Assert.Equal(3, seguir.vel);
        Assert.Contains("Attack_ahuizotle=False", Play("Player OnTriggerEnter Detect_Player_Ahuizotl", "E"));
        Play("x140");
        // About 2.8 s after the block, the speed is still 0; 20 more frames pass 3 s.
        Assert.Equal(0, seguir.vel);
        Play("x20");
        Assert.Equal(3, seguir.vel);
    }

    [Fact]
    public void StrikeAfterDetectionDeactivatesDetectorAndRetaggedEnemy()
    {
        Load(1);
        Play("Ahuizotl OnTriggerStay Player", "Q");
        Assert.NotNull(GameObject.Find("Ahuizotl"));
        // The earlier Q did nothing because the detector had not been entered.
        Play("Player OnTriggerEnter Detect_Player_Ahuizotl", "Q");
        Assert.Null(GameObject.Find("Ahuizotl"));
        Assert.Null(GameObject.Find("Detect_Player_Ahuizotl"));
        Assert.NotNull(GameObject.Find("Aluxe"));
        // An exception would be printed by Engine.Report with its type name, so this checks the
        // output for that name.
        Assert.DoesNotContain("Exception", Play("x1", "Q"));
    }

    [Fact]
    public void ChaseMovesAtVelAndStopsBeyondTwelveUnits()
    {
        var player = Load(1);
        var ahuizotl = GameObject.Find("Ahuizotl");
        Assert.Contains("Has entrado al trigger", Play("Ahuizotl OnTriggerStay Player", "x50"));
        Assert.Equal("newtag", ahuizotl.tag);
        // The 51 frames here (one after the message plus 50) at speed 3 cover 51 × 0.02 × 3 = 3.06
        // units, so x goes from 6 to 2.94.
        Assert.Equal("(2.94, 0.00, 0.00)", ahuizotl.transform.position.ToString());
        player.transform.position = new Vector3(-20, 0, 0);
        Play("Ahuizotl OnTriggerStay Player", "x50");
        // With the player 22.94 units away, x moves just 0.06, one frame's step.
        Assert.Equal("(2.88, 0.00, 0.00)", ahuizotl.transform.position.ToString());
    }

    [Fact]
    public void DamageTakesOneOfThreeLives()
    {
        var controles = Load(1).GetComponent<Controles_Player>();
        Assert.DoesNotContain("Te quedaste sin vida", Play("Aluxe Damage", "Aluxe Damage"));
        Assert.Equal(1, controles.vida);
        Assert.Contains("Te quedaste sin vida", Play("Aluxe Damage"));
    }

    [Fact]
    public void MenuTimelineShowsLobbyCameraThenLoadsLevel()
    {
        Load(0);
        // Find skips inactive objects, so the hidden camera is taken from GameObject.all.
        var cam = GameObject.all.Single(g => g.name == "Cam_Lobby");
        Assert.False(cam.activeSelf);
        Assert.Contains("Jugar jueguito", Play("Menu Button_Jugar"));
        // One frame plus 97 frames is about 1.96 s, short of the 2 s duration; the next five
        // frames pass it.
        var output = Play("Menu StartTimeLine", "x97");
        Assert.Contains("Comienza TimeLine", output);
        Assert.DoesNotContain("Termina", output);
        Assert.Contains("Termina Timeline", Play("x5"));
        Assert.True(cam.activeSelf);
        Assert.NotNull(GameObject.Find("Player"));
    }
}
