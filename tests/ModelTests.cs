/*
 * Checks that each block is drawn with the right model and that its texture lands where the model
 * places it, by reading frames back from the preview. Ui.choose selects the block and draws once.
 * Ui.frame draws again, or replaces the scene with its own drawing, and returns pixels with row 0
 * at the bottom; Ui.count then searches those pixels for colours from the pack that Ui writes.
 */
using System.Drawing;
using MinecraftTextureStudio;
using Xunit;

// Job 8: every block is drawn with its model, its texture where the model puts it.
public class ModelTests
{
    /// <summary>
    /// Each row pairs a block with its expected model and a colour its texture shows on screen; for
    /// Grass Block and Redstone Dust this is the tinted colour.
    /// </summary>
    [Theory]
    [InlineData("Stone", ModelType.Block, 120, 120, 120)]
    [InlineData("Grass Block", ModelType.GrassBlock, 169, 233, 127)]
    [InlineData("Portal", ModelType.Animated, 0, 100, 200)]
    [InlineData("Redstone Dust", ModelType.RedstoneDust, 50, 0, 0)]
    [InlineData("Torch", ModelType.Torch, 250, 200, 0)]
    [InlineData("Brewing Stand", ModelType.BrewingStand, 0, 150, 0)]
    [InlineData("Wooden Door", ModelType.Door, 160, 80, 40)]
    [InlineData("Flower Pot", ModelType.FlowerPot, 200, 0, 0)]
    public void EachBlockIsDrawnWithItsModel(string blockName, ModelType modelType, int r, int g, int b)
    {
        Ui.choose(blockName);
        int shown = Ui.run(() =>
        {
            // Resetting blockChangeTime to now makes the elapsed time about 0 ms, so frameIndex is
            // 0, and Portal shows strip(0), which is (0, 100, 200).
            FrmTexturePreview.blockChangeTime = System.DateTime.Now;
            return Ui.count(Ui.frame(), Color.FromArgb(r, g, b));
        });

        Assert.Equal(modelType, FrmTexturePreview.modelType);
        Assert.True(shown > 0);
    }

    [Fact]
    public void RedstoneDustIsOnlyALayerOnTheFloor()
    {
        Ui.choose("Redstone Dust");
        Color[,] pixels = Ui.frame();
        Color dust = Color.FromArgb(50, 0, 0);

        // Rows count from the bottom, so the dust colour is expected only in the lower half of the
        // frame and never in the upper half.
        Assert.True(Ui.count(pixels, dust, 0, pixels.GetLength(1) / 2) > 0);
        Assert.Equal(0, Ui.count(pixels, dust, pixels.GetLength(1) / 2));
    }

    [Fact]
    public void TheDoorsUpperHalfShowsSlotOneAboveTheLowerHalf()
    {
        Ui.choose("Wooden Door");
        Color[,] pixels = Ui.frame();
        int x = pixels.GetLength(0) / 2, y = pixels.GetLength(1) / 2;

        // Row 0 is at the bottom, so y + 40 lies above the centre, on the upper half, and y - 40
        // lies on the lower half.
        Assert.Equal(Ui.doorUpper, pixels[x, y + 40]);
        Assert.Equal(Ui.doorLower, pixels[x, y - 40]);
    }

    [Fact]
    public void TheFlowerPotIsOpenAndEachFaceShowsItsOwnPlaceInTheBlock()
    {
        Ui.choose("Flower Pot");
        // The camera angles are static and shared with the other tests, so rotY is saved here and
        // restored after both views.
        float rotY = FrmTexturePreview.rotY;

        // From the side only the pot's own rows 10 to 16 show, not the texture's upper rows.
        Ui.run(() => { FrmTexturePreview.rotY = 0; });
        Color[,] side = Ui.frame();
        // From above, its inner walls show through the open top.
        Ui.run(() => { FrmTexturePreview.rotY = 89; });
        Color[,] above = Ui.frame();
        Ui.run(() => { FrmTexturePreview.rotY = rotY; });

        Assert.True(Ui.count(side, Ui.potSide) > 0);
        Assert.Equal(0, Ui.count(side, Ui.potTop));
        Assert.True(Ui.count(above, Ui.potSide) > 0);
        // From above, the open top lets both the pot's side rows and its top rows show.
        Assert.True(Ui.count(above, Ui.potTop) > 0);
    }

    [Fact]
    public void RenderBlockShowsTheCurrentFrameOfAStrip()
    {
        Ui.choose("Water Still");

        Color centre = Ui.run(() =>
        {
            // Moving the change time back by 1.5 frame lengths gives 1.5 frames elapsed, which
            // truncates to frameIndex 1, so the centre should show strip(1).
            FrmTexturePreview.blockChangeTime = System.DateTime.Now.AddMilliseconds(-FrmTexturePreview.animationSpeed * 1.5);
            // renderBlock's drawing replaces the scene after the loop's frame, so only this call
            // decides what the centre shows.
            Color[,] pixels = Ui.frame(FrmTexturePreview.renderBlock);
            return pixels[pixels.GetLength(0) / 2, pixels.GetLength(1) / 2];
        });

        Assert.Equal(Ui.strip(1), centre);
    }

    [Fact]
    public void EachFaceOfACubeTurnsByItsOwnFlag()
    {
        Ui.choose("Stone");
        float rotX = FrmTexturePreview.rotX, rotY = FrmTexturePreview.rotY;
        // turned differs from plain only by rotateRight, and only the right face is given it.
        UV plain = new UV(0, 0, 16, 16, 16, 16), turned = new UV(0, 0, 16, 16, 16, 16, true);
        Cube rightOnly = new Cube();
        rightOnly.right = true;

        // The right face lies at +z, seen straight on from there.
        Ui.run(() => { FrmTexturePreview.rotX = -90; FrmTexturePreview.rotY = 0; });
        Color[,] pixels = Ui.frame(() => FrmTexturePreview.drawModel(16, 16, 16, 0, 0, 0, new UVinfo(plain, plain, turned, plain, plain, plain), rightOnly));
        Ui.run(() => { FrmTexturePreview.rotX = rotX; FrmTexturePreview.rotY = rotY; });
        int x = pixels.GetLength(0) / 2, y = pixels.GetLength(1) / 2;

        // Stone's top rows are stoneTop; turned right, they are expected on the screen's right
        // side, and the bottom rows on its left.
        Assert.Equal(Ui.stoneBottom, pixels[x - 20, y]);
        Assert.Equal(Ui.stoneTop, pixels[x + 20, y]);
    }
}
