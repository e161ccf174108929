using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MinecraftTextureStudio
{
    /// <summary>
    /// The main window: opens a resource pack folder and chooses the block that the preview
    /// shows. It holds the chosen block's textures for the preview to upload.
    /// </summary>
    public class FrmMain : Form
    {
        public static string directory;
        public static bool texturePackLoaded = false;

        // The chosen block's textures, in the order Blocks.getTextures gives them, with their paths.
        public static Bitmap texture1, texture2, texture3, texture4, texture5, texture6, texture7, texture8, texture9;
        public static string texture1Filename, texture2Filename, texture3Filename, texture4Filename, texture5Filename, texture6Filename, texture7Filename, texture8Filename, texture9Filename;

        internal TextBox txtDirectory = new TextBox();
        internal Button btnOpen = new Button();
        internal ListBox lstBlocks = new ListBox();

        public FrmMain()
        {
            this.Text = "Block Textures";
            this.ClientSize = new Size(300, 320);

            txtDirectory.SetBounds(8, 8, 200, 24);
            btnOpen.SetBounds(216, 6, 76, 26);
            btnOpen.Text = "Open";
            btnOpen.Click += new EventHandler(this.btnOpen_Click);
            lstBlocks.SetBounds(8, 40, 284, 272);
            lstBlocks.Items.AddRange(Blocks.names);
            lstBlocks.SelectedIndexChanged += new EventHandler(this.lstBlocks_SelectedIndexChanged);

            this.Controls.Add(txtDirectory);
            this.Controls.Add(btnOpen);
            this.Controls.Add(lstBlocks);
        }

        void btnOpen_Click(object sender, EventArgs e)
        {
            directory = txtDirectory.Text;
            texturePackLoaded = true;
        }

        /// <summary>
        /// Loads the chosen block's textures and hands the block to the preview, opening it when
        /// it is not open.
        /// </summary>
        void lstBlocks_SelectedIndexChanged(object sender, EventArgs e)
        {
            string blockName = (string)lstBlocks.SelectedItem;

            if (blockName == null)
                return;

            List<string> textures = Blocks.getTextures(blockName);
            string[] filenames = new string[9];
            textures.CopyTo(0, filenames, 0, Math.Min(9, textures.Count));

            texture1Filename = filenames[0]; texture1 = loadBitmap(filenames[0]);
            texture2Filename = filenames[1]; texture2 = loadBitmap(filenames[1]);
            texture3Filename = filenames[2]; texture3 = loadBitmap(filenames[2]);
            texture4Filename = filenames[3]; texture4 = loadBitmap(filenames[3]);
            texture5Filename = filenames[4]; texture5 = loadBitmap(filenames[4]);
            texture6Filename = filenames[5]; texture6 = loadBitmap(filenames[5]);
            texture7Filename = filenames[6]; texture7 = loadBitmap(filenames[6]);
            texture8Filename = filenames[7]; texture8 = loadBitmap(filenames[7]);
            texture9Filename = filenames[8]; texture9 = loadBitmap(filenames[8]);

            FrmTexturePreview.changeBlockName = blockName;
            FrmTexturePreview.boolUpdateTextures = true;

            if ((FrmTexturePreview.form == null) || FrmTexturePreview.form.IsDisposed)
                new FrmTexturePreview().Show();
        }

        // A missing file gives null, which the preview waits on.
        static Bitmap loadBitmap(string path)
        {
            if (path == null)
                return null;
            path = path.Replace('\\', Path.DirectorySeparatorChar);
            return File.Exists(path) ? new Bitmap(path) : null;
        }
    }
}
