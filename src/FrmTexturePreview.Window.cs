using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Tao.OpenGl;
using Tao.Platform.Windows;
using Tao.Platform.X11;

namespace MinecraftTextureStudio
{
    /// <summary>
    /// How a block is drawn: one value for each drawing path of drawBlock.
    /// </summary>
    public enum ModelType
    {
        Block,
        GrassBlock,
        Animated,
        RedstoneDust,
        Torch,
        BrewingStand,
        Door,
        FlowerPot
    }

    public partial class FrmTexturePreview : Form
    {
        public static FrmTexturePreview form;

        // The camera's angles in degrees: rotX around the vertical axis and rotY above the
        // horizontal plane. They start where the front, right and top faces show.
        public static float rotX = 225;
        public static float rotY = 30;
        public static Vector3 eyePosition = new Vector3();

        // blockName is the block whose textures are loaded; changeBlockName is the one asked for.
        public static string blockName;
        public static string changeBlockName;
        public static DateTime blockChangeTime = DateTime.Now;
        public static int frameIndex = 0;
        public static bool boolUpdateTextures = false;

        public static int windowWidth;
        public static int windowHeight;

        public static ModelType modelType = ModelType.Block;

        // The X display (X11), or the window's device context (Windows), and the GL context.
        static IntPtr display;
        static IntPtr deviceContext;
        static IntPtr renderingContext;

        internal Timer drawTimer = new Timer();

        public FrmTexturePreview()
        {
            form = this;
            InitializeComponent();

            createGLContext();
            initGL();

            this.Activated += new EventHandler(this.Form_Activated);
            this.Closing += new CancelEventHandler(this.Form_Closing);
            this.Deactivate += new EventHandler(this.Form_Deactivate);
            this.KeyDown += new KeyEventHandler(this.Form_KeyDown);
            this.KeyUp += new KeyEventHandler(this.Form_KeyUp);
            this.Resize += new EventHandler(this.Form_Resize);

            // A new window has none of the textures of an earlier one, so the block loads again.
            blockName = null;
            done = false;

            drawTimer.Interval = 15;
            drawTimer.Tick += new EventHandler(this.drawTimer_Tick);
            drawTimer.Start();
        }

        /// <summary>
        /// Makes a GL context on the window, current on this (the UI) thread: with WGL on
        /// Windows, and with GLX on Mono's own X display elsewhere.
        /// </summary>
        void createGLContext()
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                Gdi.PIXELFORMATDESCRIPTOR pfd = new Gdi.PIXELFORMATDESCRIPTOR();
                pfd.nSize = (short)Marshal.SizeOf(pfd);
                pfd.nVersion = 1;
                pfd.dwFlags = Gdi.PFD_DRAW_TO_WINDOW | Gdi.PFD_SUPPORT_OPENGL | Gdi.PFD_DOUBLEBUFFER;
                pfd.iPixelType = (byte)Gdi.PFD_TYPE_RGBA;
                pfd.cColorBits = 32;
                pfd.cDepthBits = 16;
                pfd.iLayerType = (byte)Gdi.PFD_MAIN_PLANE;

                deviceContext = User.GetDC(this.Handle);
                Gdi.SetPixelFormat(deviceContext, Gdi.ChoosePixelFormat(deviceContext, ref pfd), ref pfd);
                renderingContext = Wgl.wglCreateContext(deviceContext);
                Wgl.wglMakeCurrent(deviceContext, renderingContext);
            }
            else
            {
                Type xplat = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11");
                display = (IntPtr)xplat.GetField("DisplayHandle", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                int screen = (int)xplat.GetField("ScreenNo", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

                IntPtr visual = Glx.glXChooseVisual(display, screen, new int[] { Glx.GLX_RGBA, Glx.GLX_DOUBLEBUFFER, Glx.GLX_DEPTH_SIZE, 16, 0 });
                renderingContext = Glx.glXCreateContext(display, visual, IntPtr.Zero, true);
                Glx.glXMakeCurrent(display, this.Handle, renderingContext);
            }
        }

        static void initGL()
        {
            Gl.glShadeModel(Gl.GL_SMOOTH);
            Gl.glClearColor(0.0f, 0.0f, 0.0f, 0.5f);
            Gl.glClearDepth(1.0f);
            Gl.glEnable(Gl.GL_DEPTH_TEST);
            Gl.glDepthFunc(Gl.GL_LEQUAL);
            Gl.glEnable(Gl.GL_TEXTURE_2D);

            // Transparent texels are left out, so the torch and the door show their shapes.
            Gl.glEnable(Gl.GL_ALPHA_TEST);
            Gl.glAlphaFunc(Gl.GL_GREATER, 0.5f);

            resizeOpenGLWindow(form.Width, form.Height);
        }

        void drawTimer_Tick(object sender, EventArgs e)
        {
            // Closing the window ends the loop, and nothing is drawn after it.
            if (done)
            {
                drawTimer.Stop();
                return;
            }
            drawGLScene();

            if (deviceContext != IntPtr.Zero)
                Gdi.SwapBuffers(deviceContext);
            else
                Glx.glXSwapBuffers(display, this.Handle);
        }

        /// <summary>
        /// Draws one frame into the back buffer: loads a newly chosen block, takes FrmMain's
        /// textures when asked to, turns the camera by the arrow keys, picks the animation frame
        /// and draws the block with its model.
        /// </summary>
        public static void drawGLScene()
        {
            if (changeBlockName != blockName)
                loadOpenGLTextures();

            if (boolUpdateTextures)
                updateTextures();

            if (keys[(int)Keys.Left])
                rotX -= 2;
            if (keys[(int)Keys.Right])
                rotX += 2;
            // Straight above or below, the view's up direction would be lost.
            if (keys[(int)Keys.Up])
                rotY = Math.Min(rotY + 2, 89);
            if (keys[(int)Keys.Down])
                rotY = Math.Max(rotY - 2, -89);

            float speed = (blockName == "Fire") ? fireAnimationSpeed : animationSpeed;
            frameIndex = (int)((DateTime.Now - blockChangeTime).TotalMilliseconds / speed) % textureCount;

            Gl.glClear(Gl.GL_COLOR_BUFFER_BIT | Gl.GL_DEPTH_BUFFER_BIT);
            Gl.glLoadIdentity();
            setEyePosition();
            Glu.gluLookAt(eyePosition.x, eyePosition.y, eyePosition.z, 0, 0, 0, 0, 1, 0);

            drawBlock();
        }

        static void drawBlock()
        {
            switch (modelType)
            {
                case ModelType.Block:
                    Gl.glBindTexture(Gl.GL_TEXTURE_2D, textures[0]);
                    renderBlock();
                    break;
                case ModelType.GrassBlock:
                    UV side = slotUV(16, 16, 0);
                    drawModel(16, 16, 16, new UVinfo(side, side, side, side, slotUV(16, 16, 1), slotUV(16, 16, 2)));
                    break;
                case ModelType.Animated:
                    UV frame = slotUV(16, 16, frameIndex);
                    drawModel(16, 16, 16, new UVinfo(frame, frame, frame, frame, frame, frame));
                    break;
                case ModelType.RedstoneDust:
                    // Only the top of a quarter-pixel layer on the block's floor.
                    UV dust = slotUV(16, 16, 0);
                    Cube topOnly = new Cube();
                    topOnly.top = true;
                    drawModel(16, 0.25f, 16, 0, -0.5f + 0.25f / 32, 0, new UVinfo(dust, dust, dust, dust, dust, dust), topOnly);
                    break;
                case ModelType.Torch:
                    drawModelTextureMapped(7, 0, 7, 2, 10, 2);
                    // The head is centred on the top of the 10-pixel stick.
                    drawTorchPlanes(1, 0, -0.5f + 10 / 16f - 0.25f, 0);
                    break;
                case ModelType.BrewingStand:
                    drawModelTextureMapped(7, 0, 7, 2, 14, 2);
                    // Three base plates, 6 pixels square and 2 high, around the rod.
                    UV plate = slotUV(16, 16, 1);
                    UVinfo plateUVs = new UVinfo(plate, plate, plate, plate, plate, plate);
                    drawModel(6, 2, 6, 0.25f, -0.4375f, -0.25f, plateUVs);
                    drawModel(6, 2, 6, -0.1875f, -0.4375f, 0, plateUVs);
                    drawModel(6, 2, 6, 0.25f, -0.4375f, 0.25f, plateUVs);
                    // The arms turn the matrix, so it is kept around them. Each arm shows the
                    // texture's left half, its middle column at the rod.
                    Gl.glPushMatrix();
                    drawBrewingArms(0.5f, 0, 0, 1);
                    Gl.glPopMatrix();
                    break;
                case ModelType.Door:
                    // A 3-pixel-thick door, its upper half one block above the lower.
                    drawModelDoor(16, 16, 3, 0, -0.5f, 0, doorUVs(0));
                    drawModelDoor(16, 16, 3, 0, 0.5f, 0, doorUVs(1));
                    break;
                case ModelType.FlowerPot:
                    drawModelTextureMapped(5, 0, 5, 6, 6, 6, 0, 0, 0, true);
                    break;
            }
        }

        // The rectangle of slot index from the texture's top-left corner to (endX, endY), in 16ths.
        static UV slotUV(float endX, float endY, int index)
        {
            UV uv = new UV(0, 0, endX, endY, 16, 16);
            uv.textureIndex = index;
            return uv;
        }

        // A door half from slot index: the whole texture on its faces, 3-pixel strips on its edges.
        static UVinfo doorUVs(int index)
        {
            UV face = slotUV(16, 16, index);
            UV side = slotUV(3, 16, index);
            UV end = slotUV(16, 3, index);
            return new UVinfo(face, face, side, side, end, end);
        }

        public static ModelType getModelType(string blockName)
        {
            switch (blockName)
            {
                case "Grass Block":
                    return ModelType.GrassBlock;
                case "Water Still":
                case "Water Flowing":
                case "Lava Still":
                case "Lava Flowing":
                case "Portal":
                case "Fire":
                case "Destroy":
                    return ModelType.Animated;
                case "Redstone Dust":
                    return ModelType.RedstoneDust;
                case "Torch":
                    return ModelType.Torch;
                case "Brewing Stand":
                    return ModelType.BrewingStand;
                case "Wooden Door":
                    return ModelType.Door;
                case "Flower Pot":
                    return ModelType.FlowerPot;
                default:
                    return ModelType.Block;
            }
        }

        /// <summary>
        /// Draws a box whose corner is (x, y, z) and size (width, height, depth) in the block's
        /// 16-pixel grid. Each face shows the texels of slot 0 that lie where the box stands in
        /// the block, image rows counting from the block's top (row = 16 - y). The offsets move
        /// it in drawing units, and noTop leaves its top open.
        /// </summary>
        public static void drawModelTextureMapped(float x, float y, float z, float width, float height, float depth, float xOffset, float yOffset, float zOffset, bool noTop)
        {
            UV frontBack = new UV(x, 16 - y - height, x + width, 16 - y, 16, 16);
            UV sides = new UV(z, 16 - y - height, z + depth, 16 - y, 16, 16);
            UV topBottom = new UV(x, z, x + width, z + depth, 16, 16);
            UVinfo modelUVs = new UVinfo(frontBack, frontBack, sides, sides, topBottom, topBottom);

            // The box's centre, from the block's corner at (-0.5, -0.5, -0.5).
            xOffset += (x + width / 2) / 16 - 0.5f;
            yOffset += (y + height / 2) / 16 - 0.5f;
            zOffset += (z + depth / 2) / 16 - 0.5f;

            if (noTop)
                drawModelNoTop(width, height, depth, xOffset, yOffset, zOffset, modelUVs);
            else
                drawModel(width, height, depth, xOffset, yOffset, zOffset, modelUVs);
        }
    }
}
