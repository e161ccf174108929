/*
 * Drives the program for the tests. On first use, it writes a pack of small PNGs with known
 * colours to a new temp folder, starts the main window on a background thread, and opens the pack
 * as a user would. Tests then choose blocks, read uploaded texels and read rendered frames. All of
 * this runs on the window's thread, where the preview makes its GL context current. Parallel runs
 * are off because every test shares this one window, its static texture state and the camera
 * angles.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using MinecraftTextureStudio;
using Tao.OpenGl;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the program's main window on its own UI thread, over a small pack of PNGs written here.
// Everything that touches a form or GL runs on that thread through run().
static class Ui
{
    /// <summary>
    /// Lazy holds back writing the pack and starting the window until a test first reads main, and
    /// does this only once.
    /// </summary>
    static Lazy<FrmMain> started = new Lazy<FrmMain>(start);
    public static FrmMain main { get { return started.Value; } }
    /// <summary>
    /// A Guid in the folder name gives each run its own pack.
    /// </summary>
    public static string pack = Path.Combine(Path.GetTempPath(), "pack" + Guid.NewGuid().ToString("N"));

    public static Color stoneTop = Color.FromArgb(120, 120, 120), stoneBottom = Color.FromArgb(60, 60, 60);
    public static Color white = Color.FromArgb(255, 255, 255), tinted = Color.FromArgb(169, 233, 127);
    public static Color brown = Color.FromArgb(100, 70, 40), dirt = Color.FromArgb(90, 60, 30), black = Color.FromArgb(0, 0, 0);
    public static Color torch = Color.FromArgb(250, 200, 0), rod = Color.FromArgb(0, 150, 0), plate = Color.FromArgb(150, 0, 150);
    public static Color doorLower = Color.FromArgb(160, 80, 40), doorUpper = Color.FromArgb(220, 180, 130);
    public static Color potTop = Color.FromArgb(0, 0, 200), potSide = Color.FromArgb(200, 0, 0);
    public static Color none = Color.FromArgb(0, 0, 0, 0);

    // Frame k of every strip, and of fire layer 1 (layer 0 uses strip).
    public static Color strip(int k) { return Color.FromArgb(k * 3, 100, 200); }
    public static Color fire(int k) { return Color.FromArgb(k * 3, 200, 50); }

    /// <summary>
    /// Every PNG is written before the window starts, so the files exist before any block is chosen
    /// and its textures are read.
    /// </summary>
    static FrmMain start()
    {
        png("stone.png", 16, 16, (x, y) => y < 8 ? stoneTop : stoneBottom);
        png("grass_side.png", 16, 16, (x, y) => brown);
        // Rows 0 to 3 are opaque white and the rest are transparent, so only the overlay's top
        // strip covers the side.
        png("grass_side_overlay.png", 16, 16, (x, y) => y < 4 ? white : none);
        png("grass_top.png", 16, 16, (x, y) => white);
        png("dirt.png", 16, 16, (x, y) => dirt);
        png("redstone_dust_cross.png", 16, 16, (x, y) => Color.FromArgb(200, 100, 50));
        // Strips stack their frames vertically: frame k covers rows 16k to 16k + 15 and has colour
        // strip(k).
        png("water_still.png", 16, 16 * 32, (x, y) => strip(y / 16));
        // Only the left 16 columns carry frames; the right half is white.
        png("water_flow.png", 32, 16 * 64, (x, y) => x < 16 ? strip(y / 16) : white);
        png("lava_still.png", 16, 16 * 20, (x, y) => strip(y / 16));
        // This strip's frames are 32 rows tall, so frame k has colour strip(y / 32).
        png("lava_flow.png", 32, 32 * 32, (x, y) => strip(y / 32));
        png("portal.png", 16, 16 * 32, (x, y) => strip(y / 16));
        png("fire_layer_0.png", 16, 16 * 32, (x, y) => strip(y / 16));
        png("fire_layer_1.png", 16, 16 * 32, (x, y) => fire(y / 16));
        for (int i = 0; i < 10; i++)
        {
            int stage = i;
            png("destroy_stage_" + i + ".png", 16, 16, (x, y) => (x == stage && y == 0) ? black : none);
        }
        // Columns 7 and 8, from row 6 down, are opaque; everything else is transparent, so alpha
        // testing leaves only the stick.
        png("torch_on.png", 16, 16, (x, y) => (x >= 7 && x < 9 && y >= 6) ? torch : none);
        png("brewing_stand.png", 16, 16, (x, y) => rod);
        png("brewing_stand_base.png", 16, 16, (x, y) => plate);
        png("door_wood_lower.png", 16, 16, (x, y) => doorLower);
        png("door_wood_upper.png", 16, 16, (x, y) => doorUpper);
        // Rows 0 to 9 are potTop and rows 10 to 15 are potSide, so each colour shows which image
        // rows a face samples.
        png("flower_pot.png", 16, 16, (x, y) => y < 10 ? potTop : potSide);

        // Shown signals that the window exists on its thread, and Invoke needs that before it can
        // be called.
        ManualResetEvent shown = new ManualResetEvent(false);
        FrmMain form = null;
        Thread thread = new Thread(() =>
        {
            form = new FrmMain();
            form.Shown += (s, e) => shown.Set();
            Application.Run(form);
        });
        // As a background thread, it lets the test process exit without closing the window.
        thread.IsBackground = true;
        thread.Start();
        shown.WaitOne();

        // The controls belong to the UI thread, so opening the pack goes through Invoke.
        form.Invoke((Action)(() =>
        {
            form.txtDirectory.Text = pack;
            form.btnOpen.PerformClick();
        }));
        return form;
    }

    static void png(string name, int width, int height, Func<int, int, Color> color)
    {
        string dir = Path.Combine(pack, "assets", "minecraft", "textures", "blocks");
        Directory.CreateDirectory(dir);
        // 32-bit ARGB keeps the transparent pixels that the overlays and destroy stages rely on.
        using (Bitmap b = new Bitmap(width, height, PixelFormat.Format32bppArgb))
        {
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                    b.SetPixel(x, y, color(x, y));
            b.Save(Path.Combine(dir, name), ImageFormat.Png);
        }
    }

    public static void run(Action action)
    {
        // Invoke blocks until the action has run on the window's thread, so GL calls reach the
        // context that is current there.
        main.Invoke(action);
    }

    public static T run<T>(Func<T> func)
    {
        return (T)main.Invoke(func);
    }

    // Chooses the block in the main window, as a user does, and draws one frame of it.
    public static void choose(string blockName)
    {
        run(() =>
        {
            // Clearing the selection first changes the index even when the same block is chosen
            // again, so the handler reloads it.
            main.lstBlocks.SelectedItem = null;
            main.lstBlocks.SelectedItem = blockName;
            // Drawing one frame runs the preview's loaders before the test reads any slot.
            FrmTexturePreview.drawGLScene();
        });
    }

    // The texel at (x, y) from the image's top-left corner of a slot, as uploaded.
    public static Color texel(int slot, int x, int y)
    {
        return run(() =>
        {
            Gl.glBindTexture(Gl.GL_TEXTURE_2D, FrmTexturePreview.textures[slot]);
            int width, height;
            Gl.glGetTexLevelParameteriv(Gl.GL_TEXTURE_2D, 0, Gl.GL_TEXTURE_WIDTH, out width);
            Gl.glGetTexLevelParameteriv(Gl.GL_TEXTURE_2D, 0, Gl.GL_TEXTURE_HEIGHT, out height);
            byte[] data = new byte[width * height * 4];
            Gl.glGetTexImage(Gl.GL_TEXTURE_2D, 0, Gl.GL_BGRA, Gl.GL_UNSIGNED_BYTE, data);
            // Textures are uploaded flipped, so image row y is GL row height - 1 - y. For example,
            // texel(0, 0, 0) on a 16 by 16 slot reads from byte (15 * 16 + 0) * 4 = 960.
            int i = ((height - 1 - y) * width + x) * 4;
            // The bytes are in BGRA order, so alpha is at i + 3, red at i + 2, green at i + 1 and
            // blue at i.
            return Color.FromArgb(data[i + 3], data[i + 2], data[i + 1], data[i]);
        });
    }

    // Draws a frame through the loop, or redraw's own over it, and returns its pixels, row 0 at
    // the bottom.
    public static Color[,] frame(Action redraw = null)
    {
        return run(() =>
        {
            // The loop's frame is always drawn first, so pending texture loads and the camera take
            // effect; the clear then wipes only its pixels before redraw draws.
            FrmTexturePreview.drawGLScene();
            if (redraw != null)
            {
                Gl.glClear(Gl.GL_COLOR_BUFFER_BIT | Gl.GL_DEPTH_BUFFER_BIT);
                redraw();
            }
            int[] viewport = new int[4];
            // The viewport gives the size of the frame in pixels.
            Gl.glGetIntegerv(Gl.GL_VIEWPORT, viewport);
            byte[] data = new byte[viewport[2] * viewport[3] * 4];
            // glReadPixels starts at the bottom row, which is why pixels[x, 0] is the bottom of
            // the frame.
            Gl.glReadPixels(0, 0, viewport[2], viewport[3], Gl.GL_BGRA, Gl.GL_UNSIGNED_BYTE, data);
            Color[,] pixels = new Color[viewport[2], viewport[3]];
            for (int y = 0; y < viewport[3]; y++)
                for (int x = 0; x < viewport[2]; x++)
                {
                    int i = (y * viewport[2] + x) * 4;
                    // Alpha is dropped, so every pixel is opaque.
                    pixels[x, y] = Color.FromArgb(data[i + 2], data[i + 1], data[i]);
                }
            return pixels;
        });
    }

    // How many pixels of the frame have the colour, in rows from bottom to top (exclusive).
    public static int count(Color[,] pixels, Color color, int bottom = 0, int top = int.MaxValue)
    {
        // The colour is rebuilt without alpha because frame's pixels are opaque; both sides then
        // compare as opaque ARGB values.
        int n = 0, rgb = Color.FromArgb(color.R, color.G, color.B).ToArgb();
        // top is clipped to the frame's height, so the default of int.MaxValue counts every row
        // from bottom upward.
        for (int y = bottom; y < Math.Min(top, pixels.GetLength(1)); y++)
            for (int x = 0; x < pixels.GetLength(0); x++)
                if (pixels[x, y].ToArgb() == rgb)
                    n++;
        return n;
    }
}
