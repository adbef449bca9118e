/*
 * Tests for the moving level parts and the level-button magnifier. Each test loads a level or the
 * level menu, then samples transforms, light intensities and colours at chosen times. The sample
 * times fall between expected changes, so the checks do not depend on exact timing.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ObstacleTests
{
    static Transform Part(string name) { return GameObject.Find(name).transform; }

    [Fact]
    public void SpinnersTurnAtTheirRatesWhateverTheFrameRate()
    {
        Play.Level(0);
        Transform cylinder = Part("Cylinder"), ring = Part("Ring");
        float turned = cylinder.eulerAngles.y, rolled = ring.eulerAngles.z;
        Host.Run(1f);
        // The cylinder turns 30 degrees per second around y and the ring 300 per second around z.
        Assert.Equal(turned + 30f, cylinder.eulerAngles.y, 2);
        Assert.Equal((rolled + 300f) % 360f, ring.eulerAngles.z, 2);
        // Ten steps of 0.1 seconds must give the same turn as one second: 60 in total for the
        // cylinder. The ring reaches 600, and 600 mod 360 = 240.
        for (int i = 0; i < 10; i++)
            Host.Step(0.1f);
        Assert.Equal(turned + 60f, cylinder.eulerAngles.y, 2);
        Assert.Equal((rolled + 240f) % 360f, ring.eulerAngles.z, 2);
    }

    [Fact]
    public void PlankTurnsAfterItsDelayAndTheResetsStopPlankAndDoor()
    {
        Play.Level(0);
        moveplank plank = Play.Find<moveplank>("Plank");
        triggerRotation door = Play.Find<triggerRotation>("door");
        plank.RotateThis();
        iTween.RotateBy(door.gameObject, iTween.Hash("z", 0.25f, "delay", 0f, "speed", 90f));
        Host.Run(0.5f);
        // At 0.5 seconds the plank has not moved yet because of its delay. By one second it is
        // near 45 degrees.
        Assert.Equal(0f, plank.transform.eulerAngles.z);
        Host.Run(0.5f);
        Assert.InRange(plank.transform.eulerAngles.z, 43f, 47f);
        plank.ResetPos();
        door.ResetPosDoor();
        Host.Run(1f);
        // Both resets must stop the running rotations, so after another second both angles are
        // back at zero.
        Assert.Equal(0f, plank.transform.eulerAngles.z + door.transform.eulerAngles.z);
    }

    [Fact]
    public void HammerHeadMovesAndBackForeverFadingFromHalfwayThroughEachPass()
    {
        Play.Level(0);
        Transform head = Part("HammerHead");
        Material material = head.GetComponent<Renderer>().material;
        Host.Run(1f);
        // The expected values fit a two-second pass from y 5 down to y 1 that starts at one
        // second. Opacity falls from 1 to 0 over the second half of the pass, so at 2.5 seconds
        // the head is near 2 and opacity is near 0.5.
        Assert.Equal(5f, head.position.y);
        Host.Run(1.5f);
        Assert.InRange(head.position.y, 1.9f, 2.1f);
        Assert.InRange(material.color.a, 0.45f, 0.55f);
        Host.Run(0.5f);
        Assert.InRange(head.position.y, 1f, 1.1f);
        Assert.InRange(material.color.a, 0f, 0.05f);
        // The next two seconds bring the head back to 5 at full opacity, and the pass after that
        // goes down again.
        Host.Run(2f);
        Assert.InRange(head.position.y, 4.9f, 5f);
        Assert.InRange(material.color.a, 0.95f, 1f);
        Host.Run(2f);
        Assert.InRange(head.position.y, 1f, 1.1f);
    }

    [Fact]
    public void LightsStartDarkAndBlinkEveryFifthOfASecond()
    {
        Play.Level(0);
        Light[] lights = { Play.Find<Light>("Light1"), Play.Find<Light>("Light2") };
        foreach (float intensity in new[] { 0f, 1.5f, 0f, 1.5f })
        {
            Assert.All(lights, l => Assert.Equal(intensity, l.intensity));
            // The lights are sampled at 0, 0.25, 0.45 and 0.7 seconds, midway between toggles
            // every 0.2 seconds, so the readings alternate between dark and 1.5.
            Host.Run(intensity == 0f ? 0.25f : 0.2f);
        }
    }

    [Fact]
    public void MagnifierScalesAndFadesLevelButtonsByTheirDistanceFromTheCentre()
    {
        Play.Menus();
        PlayerPrefsManager.CurrentLevel = 1;
        PlayerPrefs.SetInt("UnlockLevels0", 1);
        Object.Instantiate(Resources.Load("Menu/LevelSelection"));
        Host.Step();
        Magnifier[] buttons = Enumerable.Range(0, 5).Select(i => Play.Find<Magnifier>(i.ToString())).ToArray();
        // Level 1 is current and centred at scale 1.8, and its neighbours are at 1.19. Opacity
        // drops about 0.34 per slot, and the farthest button is held at 0.2.
        Assert.Equal(new[] { 1.19f, 1.8f, 1.19f, 1f, 1f }, buttons.Select(b => (float)System.Math.Round(b.transform.localScale.x, 2)));
        Assert.Equal(new[] { 0.66f, 1f, 0.66f, 0.32f, 0.2f }, buttons.Select(b => (float)System.Math.Round(b.GetComponent<Image>().color.a, 2)));
        // With both effects switched off, values set by hand must survive a frame.
        buttons[4].CenterScaling = buttons[4].TransparencyEffect = false;
        buttons[4].transform.localScale = new Vector3(2f, 2f, 2f);
        buttons[4].GetComponent<Image>().color = Color.white;
        Host.Step();
        Assert.Equal(2f, buttons[4].transform.localScale.x);
        Assert.Equal(1f, buttons[4].GetComponent<Image>().color.a);
    }
}
