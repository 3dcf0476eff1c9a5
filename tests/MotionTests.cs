using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MotionTests : Scene
{
    /// <summary>
    /// Speeds of π/2 per second put a sine at its peak after 1 s and at its trough after 3 s, which
    /// the expected values below rely on.
    /// </summary>
    const float QuarterTurnPerSecond = System.MathF.PI / 2;

    [Fact]
    public void CameraFollowsPlayerAtItsHeightUntilPlayerIsDestroyed()
    {
        var camera = Add<CameraLookAt>("Main Camera");
        camera.delZ = 5;
        // This first frame runs the camera's Start while no Player exists yet.
        Engine.Step();
        var player = new GameObject("Player");
        player.transform.position = new Vector3(2, 3, 10);
        Engine.Step();
        // After one frame the camera is expected a tenth of the way from the origin to (2, 0.84,
        // 5), and after 5 more seconds it is expected there.
        Near(new Vector3(0.2f, 0.084f, 0.5f), camera.transform.position);
        Engine.Run(5);
        Near(new Vector3(2, 0.84f, 5), camera.transform.position);
        Object.Destroy(player);
        // Moving the destroyed Player shows that the camera no longer follows it: its position
        // must not change.
        player.transform.position = new Vector3(9, 9, 9);
        Engine.Run(1);
        Near(new Vector3(2, 0.84f, 5), camera.transform.position);
    }

    [Fact]
    public void FadingRunsEachFadeToItsEnd()
    {
        var fading = Add<Fading>("Fader");
        Engine.Step();
        // One frame takes alpha from 1 to 0.96, a fall of 2 per second. By the same rate the 0.6 s
        // run below ends the fade, so nothing is drawn.
        Assert.Equal(0.96, GUI.drawn.Value.a, 3);
        Engine.Run(0.6f);
        Assert.Null(GUI.drawn);

        Assert.Equal(0.8f, fading.BeginFade(1));
        Engine.Run(1);
        Assert.Equal(1f, GUI.drawn.Value.a);

        Engine.LoadLevel();
        Engine.Run(0.1f);
        // Five frames after the level load give 1 − 0.1 × 2 = 0.8.
        Assert.Equal(0.8, GUI.drawn.Value.a, 3);
        Engine.Run(0.5f);
        Assert.Null(GUI.drawn);

        fading.BeginFadeInScene();
        Engine.Run(0.24f);
        // 0.48 is 12 frames × 0.02 s × 2 per second.
        Assert.Equal(0.48, GUI.drawn.Value.a, 3);
        Engine.Run(0.6f);
        Assert.Null(GUI.drawn);
    }

    [Fact]
    public void RotateGameObjectTurnsBySpeedDegreesPerSecond()
    {
        var rotate = Add<RotateGameObject>("Wheel");
        rotate.direction = new Vector3(0, 1, 0);
        rotate.speed = 90;
        Engine.Run(1);
        // 50 frames × 0.02 s × 90 degrees per second = 90 degrees about y.
        Near(new Vector3(0, 90, 0), rotate.transform.localEulerAngles);
    }

    [Fact]
    public void ScaleGameObjectSwingsBelowItsStartScale()
    {
        var scale = Add<ScaleGameObject>("Cloud");
        scale.transform.localScale = new Vector3(2, 2, 2);
        scale.scaleVector = new Vector3(1, 0.5f, 0);
        scale.speed = QuarterTurnPerSecond;
        Engine.Run(1);
        // The start scale (2, 2, 2) less scaleVector (1, 0.5, 0) is (1, 1.5, 2). The scale is
        // expected back at the start after 3 s.
        Near(new Vector3(1, 1.5f, 2), scale.transform.localScale);
        Engine.Run(2);
        Near(new Vector3(2, 2, 2), scale.transform.localScale);
    }

    [Fact]
    public void TextureMoveScrollsWithGameTime()
    {
        var move = Add<Renderer>("Background").gameObject.AddComponent<TextureMove>();
        Engine.Run(2);
        var offset = move.GetComponent<Renderer>().material.mainTextureOffset;
        Assert.Equal(1.8, offset.x, 3);
        Assert.Equal(1.8, offset.y, 3);
    }

    [Fact]
    public void TextWinkFallsFirstAndTurnsAtEachBound()
    {
        var text = Add<Text>("Title");
        // Text starts at alpha 1, so the first frame gives 0.75. The sequence turns at 0 and at 1.
        text.gameObject.AddComponent<TextWink>().speed = 0.25f;
        var alphas = new float[9];
        for (int i = 0; i < alphas.Length; i++)
        {
            Engine.Step();
            alphas[i] = text.color.a;
        }
        Assert.Equal(new[] { 0.75f, 0.5f, 0.25f, 0, 0.25f, 0.5f, 0.75f, 1, 0.75f }, alphas);
    }

    [Fact]
    public void WaveControlsSwingFromStartToTwiceTheAmplitude()
    {
        var one = Add<WaveControl>("Coin");
        var two = Add<WaveControl2>("Gem");
        one.transform.localPosition = two.transform.localPosition = new Vector3(1, 0, 0);
        one.direction = two.direction = new Vector3(0, 1, 0);
        one.amplitude = two.amplitude = 2;
        one.speed = two.speed = QuarterTurnPerSecond;
        Engine.Run(1);
        // The expected y values fit amplitude × (1 + sin(speed × t)): 2 × 2 = 4 at t = 1 and 0 at
        // t = 3.
        Near(new Vector3(1, 4, 0), one.transform.localPosition);
        Near(new Vector3(1, 4, 0), two.transform.localPosition);
        Engine.Run(2);
        Near(new Vector3(1, 0, 0), one.transform.localPosition);
        Near(new Vector3(1, 0, 0), two.transform.localPosition);
    }

    [Fact]
    public void WaveDelayControlWaitsMovesWaitsAndMovesBack()
    {
        var wave = Add<WaveDelayControl>("Platform");
        wave.speed = 5;
        wave.nowTime = 0.5f;
        wave.delayTime = 1;
        wave.offsetPostion = new Vector3(1, 0, 0);
        Engine.Run(0.4f);
        Near(Vector3.zero, wave.transform.localPosition);
        Engine.Run(1.4f);
        var arrived = wave.transform.localPosition;
        // Checked within 0.02 rather than exactly, so only arrival is fixed, not the exact path.
        Assert.True(Vector3.Distance(arrived, new Vector3(1, 0, 0)) < 0.02f);
        Engine.Run(0.4f);
        // During the delay the position must not change at all.
        Assert.Equal(arrived, wave.transform.localPosition);
        Engine.Run(1.5f);
        Assert.True(Vector3.Distance(wave.transform.localPosition, Vector3.zero) < 0.02f);
    }

    [Fact]
    public void WaveRotateControlSwingsAroundItsStartAngles()
    {
        var wave = Add<WaveRotateControl>("Wing");
        wave.transform.localEulerAngles = new Vector3(0, 0, 10);
        wave.amplitude = 30;
        wave.speed = QuarterTurnPerSecond;
        wave.offset = System.MathF.PI;
        wave.direction = new Vector3(0, 0, 1);
        Engine.Run(1);
        // The expected angles fit 10 + 30 × sin(π/2 × t + π): −20 at t = 1 and 40 at t = 3.
        Near(new Vector3(0, 0, -20), wave.transform.localEulerAngles);
        Engine.Run(2);
        Near(new Vector3(0, 0, 40), wave.transform.localEulerAngles);
    }

    [Fact]
    public void ChildMenuOpensAndClosesItsDirectChildrenOnly()
    {
        var menu = Add<ChildMenuRunAnimation>("Menu");
        var half = new Vector3(0.5f, 0.5f, 0.5f);
        var item = Add<EMOpenCloseMotion>("Play");
        var subItem = Add<EMOpenCloseMotion>("Play Hint");
        item.transform.parent = menu.transform;
        subItem.transform.parent = item.transform;
        item.transform.localScale = subItem.transform.localScale = half;
        menu.gameObject.SendMessage("RunAnimationStart");
        Near(new Vector3(1, 1, 1), item.transform.localScale);
        menu.gameObject.SendMessage("RunAnimationClose");
        Near(Vector3.zero, item.transform.localScale);
        // subItem is a child of item, not of the menu, so closing leaves its half scale.
        Near(half, subItem.transform.localScale);
    }
}
