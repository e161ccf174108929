namespace MinecraftTextureStudio
{
    /// <summary>
    /// A point or direction in the preview's 3D space.
    /// </summary>
    public class Vector3
    {
        public float x;
        public float y;
        public float z;
    }
}
