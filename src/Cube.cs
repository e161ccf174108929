namespace MinecraftTextureStudio
{
    /// <summary>
    /// Which faces of a box drawModel draws.
    /// </summary>
    public class Cube
    {
        public bool front;
        public bool back;
        public bool right;
        public bool left;
        public bool top;
        public bool bottom;
    }
}
