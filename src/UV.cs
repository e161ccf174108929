namespace MinecraftTextureStudio
{
    /// <summary>
    /// A rectangle of a texture, given in pixels from the image's top-left corner and held as
    /// texture coordinates in 0..1. Textures are uploaded flipped, so t runs from the image's
    /// bottom row up: the rectangle's bottom edge (endY) gives startV.
    /// </summary>
    public class UV
    {
        public float startU;
        public float startV;
        public float endU;
        public float endV;

        // The slot in FrmTexturePreview.textures that the face binds.
        public int textureIndex = 0;

        public bool flipU = false;
        public bool flipV = false;
        public bool rotateRight = false;

        public UV(float startX, float startY, float endX, float endY, float textureWidth, float textureHeight)
            : this(startX, startY, endX, endY, textureWidth, textureHeight, false)
        {
        }

        public UV(float startX, float startY, float endX, float endY, float textureWidth, float textureHeight, bool rotateRight)
        {
            startU = startX / textureWidth;
            endU = endX / textureWidth;
            startV = 1 - endY / textureHeight;
            endV = 1 - startY / textureHeight;
            this.rotateRight = rotateRight;
        }
    }
}
