using System;
using System.Collections.Generic;

namespace MinecraftTextureStudio
{
    /// <summary>
    /// The blocks that the preview can show, with the texture files each one is made of.
    /// </summary>
    public static class Blocks
    {
        public static string[] names = { "Stone", "Grass Block", "Water Still", "Water Flowing", "Lava Still", "Lava Flowing", "Portal", "Fire", "Destroy", "Redstone Dust", "Torch", "Brewing Stand", "Wooden Door", "Flower Pot" };

        // One row of file names for each entry of names, in the same order.
        static string[][] files = {
            new string[] { "stone.png" },
            new string[] { "grass_side.png", "grass_top.png", "dirt.png" },
            new string[] { "water_still.png" },
            new string[] { "water_flow.png" },
            new string[] { "lava_still.png" },
            new string[] { "lava_flow.png" },
            new string[] { "portal.png" },
            new string[] { "fire_layer_0.png", "fire_layer_1.png" },
            new string[] { "destroy_stage_0.png", "destroy_stage_1.png", "destroy_stage_2.png", "destroy_stage_3.png", "destroy_stage_4.png", "destroy_stage_5.png", "destroy_stage_6.png", "destroy_stage_7.png", "destroy_stage_8.png", "destroy_stage_9.png" },
            new string[] { "redstone_dust_cross.png" },
            new string[] { "torch_on.png" },
            new string[] { "brewing_stand.png", "brewing_stand_base.png" },
            new string[] { "door_wood_lower.png", "door_wood_upper.png" },
            new string[] { "flower_pot.png" }
        };

        /// <summary>
        /// Returns the paths of the block's textures in the open pack, with backslashes as the
        /// separator, since the loaders take the file name after the last backslash. An unknown
        /// block has none.
        /// </summary>
        public static List<string> getTextures(string blockName)
        {
            List<string> textures = new List<string>();

            int index = Array.IndexOf(names, blockName);

            if (index >= 0)
            {
                foreach (string file in files[index])
                    textures.Add(FrmMain.directory + "\\assets\\minecraft\\textures\\blocks\\" + file);
            }
            return textures;
        }
    }
}
