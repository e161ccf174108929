namespace MinecraftTextureStudio
{
    /// <summary>
    /// The texture rectangle of each of a box's six faces.
    /// </summary>
    public class UVinfo
    {
        public UV front;
        public UV back;
        public UV right;
        public UV left;
        public UV top;
        public UV bottom;

        public UVinfo(UV front, UV back, UV right, UV left, UV top, UV bottom)
        {
            this.front = front;
            this.back = back;
            this.right = right;
            this.left = left;
            this.top = top;
            this.bottom = bottom;
        }
    }
}
