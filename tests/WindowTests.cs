/*
 * Tests the texture preview's drawing loop through FrmTexturePreview's static state. Each test
 * picks a block by name, then drives key, timer, resize or close events on FrmTexturePreview.form.
 * It checks pixel arrays, rotation, eye position, frame index, viewport and the done flag. All
 * tests share that static state, so tests that turn the view set rotX back at the end and later
 * tests start from the same view.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using MinecraftTextureStudio;
using Tao.OpenGl;
using Xunit;

// Jobs 9 and 10, and the drawing loop: frames, orbit keys, animation, resize and close.
public class WindowTests
{
    [Fact]
    public void AFrameShowsTheBlocksTextureAtTheCentre()
    {
        Ui.choose("Stone");
        Color[,] pixels = Ui.frame();

        // Index by each dimension's half, so a 640 by 480 array is read at [320, 240].
        Color centre = pixels[pixels.GetLength(0) / 2, pixels.GetLength(1) / 2];
        // Either face may sit at the centre, so both colours are accepted.
        Assert.Contains(centre, new[] { Ui.stoneTop, Ui.stoneBottom });
    }

    [Fact]
    public void AnArrowKeyHeldForAFrameTurnsTheView()
    {
        Ui.choose("Stone");
        float rotX = FrmTexturePreview.rotX;
        Color[,] before = Ui.frame();

        Color[,] after = Ui.run(() =>
        {
            FrmTexturePreview.form.Form_KeyDown(null, new KeyEventArgs(Keys.Left));
            Color[,] pixels = Ui.frame();
            FrmTexturePreview.form.Form_KeyUp(null, new KeyEventArgs(Keys.Left));
            return pixels;
        });

        // Holding Left across one frame lowers rotX by exactly 2.
        Assert.Equal(rotX - 2, FrmTexturePreview.rotX);
        // A changed count of black pixels shows the picture itself moved, not only the angle.
        Assert.NotEqual(Ui.count(before, Color.Black), Ui.count(after, Color.Black));
        // The eye must stay on a sphere of radius orbitDistance, compared to 3 decimal places.
        Assert.Equal(FrmTexturePreview.orbitDistance, Math.Sqrt(Math.Pow(FrmTexturePreview.eyePosition.x, 2) + Math.Pow(FrmTexturePreview.eyePosition.y, 2) + Math.Pow(FrmTexturePreview.eyePosition.z, 2)), 3);
        Ui.run(() => { FrmTexturePreview.rotX = rotX; });
    }

    [Fact]
    public void ModifierKeysAreHarmlessAndLeftWithShiftStillTurns()
    {
        Ui.choose("Stone");
        float rotX = FrmTexturePreview.rotX;

        Ui.run(() =>
        {
            // Shift alone must leave rotX unchanged. Left with Shift still turns once, and the
            // frame after key-up adds no turn.
            FrmTexturePreview.form.Form_KeyDown(null, new KeyEventArgs(Keys.ShiftKey | Keys.Shift));
            FrmTexturePreview.form.Form_KeyUp(null, new KeyEventArgs(Keys.ShiftKey | Keys.Shift));
            FrmTexturePreview.form.Form_KeyDown(null, new KeyEventArgs(Keys.Left | Keys.Shift));
            Ui.frame();
            FrmTexturePreview.form.Form_KeyUp(null, new KeyEventArgs(Keys.Left | Keys.Shift));
            Ui.frame();
        });

        Assert.Equal(rotX - 2, FrmTexturePreview.rotX);
        Ui.run(() => { FrmTexturePreview.rotX = rotX; });
    }

    [Fact]
    public void StripFramesAdvanceWithTimeAndWrap()
    {
        Ui.choose("Water Still");

        Color centre = Ui.run(() =>
        {
            // Backdating by 33.5 intervals puts the clock half an interval away from a frame
            // change. The test expects this to wrap round to strip frame 1.
            FrmTexturePreview.blockChangeTime = DateTime.Now.AddMilliseconds(-FrmTexturePreview.animationSpeed * 33.5);
            Color[,] pixels = Ui.frame();
            return pixels[pixels.GetLength(0) / 2, pixels.GetLength(1) / 2];
        });
        Assert.Equal(Ui.strip(1), centre);

        Ui.choose("Fire");
        Assert.Equal(1, Ui.run(() =>
        {
            // Fire uses its own speed, and 65.5 intervals are expected to wrap to frame 1.
            FrmTexturePreview.blockChangeTime = DateTime.Now.AddMilliseconds(-FrmTexturePreview.fireAnimationSpeed * 65.5);
            Ui.frame();
            return FrmTexturePreview.frameIndex;
        }));
    }

    [Fact]
    public void ResizingSetsTheViewport()
    {
        Ui.choose("Stone");

        int[] viewport = Ui.run(() =>
        {
            FrmTexturePreview.form.Size = new Size(320, 200);
            int[] v = new int[4];
            Gl.glGetIntegerv(Gl.GL_VIEWPORT, v);
            return v;
        });

        Assert.Equal(new[] { 0, 0, 320, 200 }, viewport);
        Assert.Equal(200, FrmTexturePreview.windowHeight);
    }

    [Fact]
    public void ClosingEndsTheDrawingLoop()
    {
        Ui.choose("Stone");
        FrmTexturePreview preview = FrmTexturePreview.form;

        Ui.run(() => preview.Close());
        // The pause lets the loop notice the close before done is read.
        Thread.Sleep(200);

        Assert.True(FrmTexturePreview.done);
        Assert.False(Ui.run(() => preview.drawTimer.Enabled));

        // Choosing again must build a new form and clear done.
        Ui.choose("Stone");
        Assert.NotSame(preview, FrmTexturePreview.form);
        Assert.False(FrmTexturePreview.done);
    }
}
