using System;

namespace MinecraftTextureStudio
{
    public static class MathUtil
    {
        /// <summary>
        /// Converts an angle in degrees to radians.
        /// </summary>
        public static double toRad(double degrees)
        {
            return degrees * Math.PI / 180;
        }
    }
}
