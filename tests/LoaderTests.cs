/*
 * Checks what choosing a block in the main window loads into the preview: which block it opens on,
 * the slots each loader fills, tinting, overlays, how strips are cut into frames, and how
 * updateTextures retries. Each test goes through Ui.choose, which selects the block and draws one
 * frame, and then reads the uploaded texels back through Ui.texel.
 */
using System.Drawing;
using MinecraftTextureStudio;
using Tao.OpenGl;
using Xunit;

// Jobs 1 to 7: opening a pack, choosing a block and what the loaders upload.
public class LoaderTests
{
    [Fact]
    public void ChoosingABlockOpensThePreviewOnIt()
    {
        Ui.choose("Stone");

        // The selection handler creates the preview on the UI thread, so its visibility is read on
        // that thread too.
        Assert.True(Ui.run(() => FrmTexturePreview.form.Visible));
        Assert.Equal("Stone", FrmTexturePreview.blockName);
        // The path keeps backslashes on every platform; only loadBitmap converts them, when it
        // reads the file.
        Assert.Equal(Ui.pack + "\\assets\\minecraft\\textures\\blocks\\stone.png", FrmMain.texture1Filename);
    }

    [Fact]
    public void APlainBlockFillsSlotZeroAndStoneSlot63UprightAndUntinted()
    {
        Ui.choose("Stone");

        Assert.Equal(1, FrmTexturePreview.textureCount);
        // The stone image's top half is stoneTop and its bottom half is stoneBottom, so matching
        // rows 0 and 15 shows that the slot was not uploaded upside down.
        Assert.Equal(Ui.stoneTop, Ui.texel(0, 0, 0));
        Assert.Equal(Ui.stoneBottom, Ui.texel(0, 0, 15));
        // Slot 63 is expected to hold the same stone image, even though textureCount is 1.
        Assert.Equal(Ui.stoneTop, Ui.texel(63, 0, 0));
    }

    [Fact]
    public void BiomeAndRedstoneTexturesAreTintedByFileName()
    {
        Ui.choose("Grass Block");
        // grass_top.png is plain white in the pack, so the tinted colour in slot 1 can only come
        // from the tint.
        Assert.Equal(Ui.tinted, Ui.texel(1, 0, 0));

        Ui.choose("Redstone Dust");
        // The dust file's own colour differs from the expected one, so a match shows that a tint
        // was applied.
        Assert.Equal(Color.FromArgb(50, 0, 0), Ui.texel(0, 0, 0));
    }

    [Fact]
    public void GrassBlockLaysTheTintedOverlayOverItsSideAndKeepsDirtBelow()
    {
        Ui.choose("Grass Block");

        // Row 3 is the overlay's last opaque row, so it shows the tinted overlay; from row 4 on
        // the overlay is transparent, and grass_side's brown remains.
        Assert.Equal(Ui.tinted, Ui.texel(0, 5, 3));
        Assert.Equal(Ui.brown, Ui.texel(0, 5, 4));
        Assert.Equal(Ui.dirt, Ui.texel(2, 0, 0));
    }

    /// <summary>
    /// Each row gives the frame count and frame size the strip should be cut into: water_flow is 32
    /// pixels wide but is expected as 16-pixel frames, while lava_flow keeps 32-pixel frames.
    /// </summary>
    [Theory]
    [InlineData("Water Still", 32, 16)]
    [InlineData("Water Flowing", 64, 16)]
    [InlineData("Lava Still", 20, 16)]
    [InlineData("Lava Flowing", 32, 32)]
    [InlineData("Portal", 32, 16)]
    public void StripsAreCutIntoSquareFrames(string blockName, int frames, int size)
    {
        Ui.choose(blockName);

        Assert.Equal(frames, FrmTexturePreview.textureCount);
        // The last frame's bottom-right texel has that frame's strip colour, so a frame cut from
        // the wrong rows would show another colour.
        Assert.Equal(Ui.strip(frames - 1), Ui.texel(frames - 1, size - 1, size - 1));
        // GL's stored width for slot 0 must equal the frame size, not the width of the file.
        Assert.Equal(size, Ui.run(() =>
        {
            int width;
            Gl.glBindTexture(Gl.GL_TEXTURE_2D, FrmTexturePreview.textures[0]);
            Gl.glGetTexLevelParameteriv(Gl.GL_TEXTURE_2D, 0, Gl.GL_TEXTURE_WIDTH, out width);
            return width;
        }));
    }

    [Fact]
    public void FireFillsAllSlotsWithItsTwoLayers()
    {
        Ui.choose("Fire");

        // Layer 0's 32 frames are expected in slots 0 to 31 and layer 1's in slots 32 to 63, 64
        // slots in all.
        Assert.Equal(64, FrmTexturePreview.textureCount);
        Assert.Equal(Ui.strip(31), Ui.texel(31, 0, 0));
        Assert.Equal(Ui.fire(0), Ui.texel(32, 0, 0));
        Assert.Equal(Ui.fire(31), Ui.texel(63, 0, 0));
    }

    [Fact]
    public void DestroyLaysEachCrackStageOverStone()
    {
        Ui.choose("Destroy");

        Assert.Equal(10, FrmTexturePreview.textureCount);
        for (int i = 0; i < 10; i++)
        {
            // Stage i has a single black pixel at column i of row 0, so slot i shows black there
            // and stone's top colour in the next column.
            Assert.Equal(Ui.black, Ui.texel(i, i, 0));
            Assert.Equal(Ui.stoneTop, Ui.texel(i, i + 1, 0));
        }
    }

    [Fact]
    public void UpdateTexturesTakesFrmMainsBitmapsAndRetriesWhileOneIsMissing()
    {
        Ui.choose("Brewing Stand");

        // With texture2 null, the update leaves boolUpdateTextures set so that a later frame tries
        // again, and slot 1 keeps the base plate's colour.
        Assert.True(Ui.run(() =>
        {
            FrmMain.texture1 = new Bitmap(16, 16);
            FrmMain.texture2 = null;
            FrmTexturePreview.boolUpdateTextures = true;
            FrmTexturePreview.drawGLScene();
            return FrmTexturePreview.boolUpdateTextures;
        }));
        Assert.Equal(Ui.plate, Ui.texel(1, 0, 0));

        // Once texture2 exists, the same call clears the flag, and slot 1 shows the white corner
        // of the new bitmap.
        Assert.False(Ui.run(() =>
        {
            Bitmap upper = new Bitmap(16, 16);
            upper.SetPixel(0, 0, Ui.white);
            FrmMain.texture2 = upper;
            FrmTexturePreview.drawGLScene();
            return FrmTexturePreview.boolUpdateTextures;
        }));
        Assert.Equal(Ui.white, Ui.texel(1, 0, 0));
    }
}
