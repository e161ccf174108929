/*
 * Draws 3D texture previews with immediate-mode OpenGL through Tao and reloads the textures they
 * use. setEyePosition places the camera on a sphere from the static angles rotX and rotY and from
 * orbitDistance. renderBlock draws a unit cube, drawBrewingArms draws three fins, and
 * drawTorchPlanes draws a torch from thin quads; all of them add geometry to whatever matrix and
 * texture state the caller has set up. updateTextures fills the GL texture slots from bitmaps held
 * as statics on FrmMain, and it resets frameIndex, which renderBlock uses to pick the animation
 * frame. boolUpdateTextures is cleared at the start of a reload and set again whenever the reload
 * stops early, so a later pass tries again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Tao.OpenGl;

namespace MinecraftTextureStudio
{
    public partial class FrmTexturePreview : Form
    {
        /// <summary>
        /// Turns the orbit angles into a point on a sphere of radius orbitDistance around the
        /// origin. The horizontal part is scaled by cos(rotY), so the distance stays orbitDistance
        /// at every elevation. For example, with rotX = 0 and rotY = 0 the eye ends up at
        /// (-orbitDistance, 0, 0).
        /// </summary>
        static void setEyePosition()
        {
            // Builds a new vector on each call, so the result depends only on the current angles
            // and distance and never on the previous eye position.
            eyePosition = new Vector3();

            eyePosition.x -= (float)(Math.Cos(MathUtil.toRad(rotX)) * orbitDistance * Math.Cos(MathUtil.toRad(rotY)));
            eyePosition.y += (float)(Math.Sin(MathUtil.toRad(rotY)) * orbitDistance);
            eyePosition.z -= (float)(Math.Sin(MathUtil.toRad(rotX)) * orbitDistance * Math.Cos(MathUtil.toRad(rotY)));
        }

        /// <summary>
        /// Emits 24 vertices, four per face, for a cube from -0.5 to 0.5 on every axis, centred on
        /// the current origin. Every face maps the full 0..1 texture range, so each side shows the
        /// whole image. frameIndex must be a valid index into textures whenever textureCount is
        /// above one.
        /// </summary>
        public static void renderBlock()
        {
            // When there is at most one texture, no texture is bound here and the cube uses
            // whatever texture is already bound. Otherwise it shows the current frame.
            if (textureCount > 1)
                Gl.glBindTexture(Gl.GL_TEXTURE_2D, textures[frameIndex]);

            // GL_QUADS takes the vertices four at a time. Within each face, the order of the four
            // vertices sets its winding, so reordering them can flip which side of the face counts
            // as the front.
            Gl.glBegin(Gl.GL_QUADS);

            // front face
            Gl.glTexCoord2f(0.0f, 0.0f); Gl.glVertex3f(-0.5f, -0.5f, 0.5f);	// Bottom Left Of The Texture and Quad
            Gl.glTexCoord2f(1.0f, 0.0f); Gl.glVertex3f(0.5f, -0.5f, 0.5f);	// Bottom Right Of The Texture and Quad
            Gl.glTexCoord2f(1.0f, 1.0f); Gl.glVertex3f(0.5f, 0.5f, 0.5f);	// Top Right Of The Texture and Quad
            Gl.glTexCoord2f(0.0f, 1.0f); Gl.glVertex3f(-0.5f, 0.5f, 0.5f);	// Top Left Of The Texture and Quad
            // back face
            Gl.glTexCoord2f(1.0f, 0.0f); Gl.glVertex3f(-0.5f, -0.5f, -0.5f);	// Bottom Right Of The Texture and Quad
            Gl.glTexCoord2f(1.0f, 1.0f); Gl.glVertex3f(-0.5f, 0.5f, -0.5f);	// Top Right Of The Texture and Quad
            Gl.glTexCoord2f(0.0f, 1.0f); Gl.glVertex3f(0.5f, 0.5f, -0.5f);	// Top Left Of The Texture and Quad
            Gl.glTexCoord2f(0.0f, 0.0f); Gl.glVertex3f(0.5f, -0.5f, -0.5f);	// Bottom Left Of The Texture and Quad
            // right face
            Gl.glTexCoord2f(1.0f, 0.0f); Gl.glVertex3f(0.5f, -0.5f, -0.5f);	// Bottom Right Of The Texture and Quad
            Gl.glTexCoord2f(1.0f, 1.0f); Gl.glVertex3f(0.5f, 0.5f, -0.5f);	// Top Right Of The Texture and Quad
            Gl.glTexCoord2f(0.0f, 1.0f); Gl.glVertex3f(0.5f, 0.5f, 0.5f);	// Top Left Of The Texture and Quad
            Gl.glTexCoord2f(0.0f, 0.0f); Gl.glVertex3f(0.5f, -0.5f, 0.5f);	// Bottom Left Of The Texture and Quad
            // left face 
            Gl.glTexCoord2f(0.0f, 0.0f); Gl.glVertex3f(-0.5f, -0.5f, -0.5f);	// Bottom Left Of The Texture and Quad
            Gl.glTexCoord2f(1.0f, 0.0f); Gl.glVertex3f(-0.5f, -0.5f, 0.5f);	// Bottom Right Of The Texture and Quad
            Gl.glTexCoord2f(1.0f, 1.0f); Gl.glVertex3f(-0.5f, 0.5f, 0.5f);	// Top Right Of The Texture and Quad
            Gl.glTexCoord2f(0.0f, 1.0f); Gl.glVertex3f(-0.5f, 0.5f, -0.5f);	// Top Left Of The Texture and Quad
            // top face 
            Gl.glTexCoord2f(0.0f, 1.0f); Gl.glVertex3f(-0.5f, 0.5f, -0.5f);	// Top Left Of The Texture and Quad
            Gl.glTexCoord2f(0.0f, 0.0f); Gl.glVertex3f(-0.5f, 0.5f, 0.5f);	// Bottom Left Of The Texture and Quad
            Gl.glTexCoord2f(1.0f, 0.0f); Gl.glVertex3f(0.5f, 0.5f, 0.5f);	// Bottom Right Of The Texture and Quad
            Gl.glTexCoord2f(1.0f, 1.0f); Gl.glVertex3f(0.5f, 0.5f, -0.5f);	// Top Right Of The Texture and Quad
            // bottom face 
            Gl.glTexCoord2f(1.0f, 1.0f); Gl.glVertex3f(-0.5f, -0.5f, -0.5f);	// Top Right Of The Texture and Quad
            Gl.glTexCoord2f(0.0f, 1.0f); Gl.glVertex3f(0.5f, -0.5f, -0.5f);	// Top Left Of The Texture and Quad
            Gl.glTexCoord2f(0.0f, 0.0f); Gl.glVertex3f(0.5f, -0.5f, 0.5f);	// Bottom Left Of The Texture and Quad
            Gl.glTexCoord2f(1.0f, 0.0f); Gl.glVertex3f(-0.5f, -0.5f, 0.5f);	// Bottom Right Of The Texture and Quad

            Gl.glEnd();
        }

        /// <summary>
        /// Always binds textures[0], whatever the current animation frame. It then draws the same
        /// quad three times: half a unit wide, running from the Y axis out to x = 0.5, and one unit
        /// tall. The four arguments are texture coordinates in the 0..1 range and pick the part of
        /// the image shown on each fin.
        /// </summary>
        public static void drawBrewingArms(float startU, float endU, float startV, float endV)
        {
            Gl.glBindTexture(Gl.GL_TEXTURE_2D, textures[0]);

            Gl.glBegin(Gl.GL_QUADS);
            Gl.glTexCoord2f(startU, startV); Gl.glVertex3f(0, -0.5f, 0);
            Gl.glTexCoord2f(endU, startV); Gl.glVertex3f(0.5f, -0.5f, 0);
            Gl.glTexCoord2f(endU, endV); Gl.glVertex3f(0.5f, 0.5f, 0);
            Gl.glTexCoord2f(startU, endV); Gl.glVertex3f(0, 0.5f, 0);
            Gl.glEnd();

            // The rotation is multiplied into the current matrix and not undone, so after the
            // method returns the caller's matrix is turned 240 degrees about Y. Callers that draw
            // more afterwards need to save and restore the matrix themselves.
            Gl.glRotatef(120, 0, 1, 0);

            Gl.glBegin(Gl.GL_QUADS);
            Gl.glTexCoord2f(startU, startV); Gl.glVertex3f(0, -0.5f, 0);
            Gl.glTexCoord2f(endU, startV); Gl.glVertex3f(0.5f, -0.5f, 0);
            Gl.glTexCoord2f(endU, endV); Gl.glVertex3f(0.5f, 0.5f, 0);
            Gl.glTexCoord2f(startU, endV); Gl.glVertex3f(0, 0.5f, 0);
            Gl.glEnd();

            Gl.glRotatef(120, 0, 1, 0);

            Gl.glBegin(Gl.GL_QUADS);
            Gl.glTexCoord2f(startU, startV); Gl.glVertex3f(0, -0.5f, 0);
            Gl.glTexCoord2f(endU, startV); Gl.glVertex3f(0.5f, -0.5f, 0);
            Gl.glTexCoord2f(endU, endV); Gl.glVertex3f(0.5f, 0.5f, 0);
            Gl.glTexCoord2f(startU, endV); Gl.glVertex3f(0, 0.5f, 0);
            Gl.glEnd();
        }

        /// <summary>
        /// Binds no texture, so it draws with whatever texture is bound at the time. All sizes
        /// scale with scale, and the position is moved by the three offsets. With scale = 1, each
        /// quad is centred a quarter unit above yOffset.
        /// </summary>
        public static void drawTorchPlanes(float scale, float xOffset, float yOffset, float zOffset)
        {
            // startU/startV/endU/endV are read from UV objects and passed straight to
            // glTexCoord2f.
            UV torchUV = new UV(6, 6, 9, 7, 16, 16);

            // Keeps the original offsets because the blocks below reassign xOffset, yOffset and
            // zOffset from these saved values rather than adding to them again.
            float startXOffset = xOffset, startYOffset = yOffset, startZOffset = zOffset;

            // The first quad is a plate facing +z. With scale = 1 it spans x ±0.125 and y
            // 0.1875..0.3125, and it sits at z = zOffset + 0.065625.
            Gl.glBegin(Gl.GL_QUADS);
            yOffset = startYOffset + scale * 4 / 16f;
            zOffset = startZOffset + scale * 0.065625f;
            Gl.glTexCoord2f(torchUV.startU, torchUV.startV); Gl.glVertex3f(-scale * 0.5f / 4 + xOffset, -scale * 0.5f / 8 + yOffset, zOffset);
            Gl.glTexCoord2f(torchUV.endU, torchUV.startV); Gl.glVertex3f(scale * 0.5f / 4 + xOffset, -scale * 0.5f / 8 + yOffset, zOffset);
            Gl.glTexCoord2f(torchUV.endU, torchUV.endV); Gl.glVertex3f(scale * 0.5f / 4 + xOffset, scale * 0.5f / 8 + yOffset, zOffset);
            Gl.glTexCoord2f(torchUV.startU, torchUV.endV); Gl.glVertex3f(-scale * 0.5f / 4 + xOffset, scale * 0.5f / 8 + yOffset, zOffset);
            Gl.glEnd();

            // Same plate mirrored to z = startZOffset - 0.065625*scale. Its x order is reversed so
            // its winding faces -z.
            Gl.glBegin(Gl.GL_QUADS);
            yOffset = startYOffset + scale * 4 / 16f;
            zOffset = startZOffset - scale * 0.065625f;
            Gl.glTexCoord2f(torchUV.startU, torchUV.startV); Gl.glVertex3f(scale * 0.5f / 4 + xOffset, -scale * 0.5f / 8 + yOffset, zOffset);
            Gl.glTexCoord2f(torchUV.endU, torchUV.startV); Gl.glVertex3f(-scale * 0.5f / 4 + xOffset, -scale * 0.5f / 8 + yOffset, zOffset);
            Gl.glTexCoord2f(torchUV.endU, torchUV.endV); Gl.glVertex3f(-scale * 0.5f / 4 + xOffset, scale * 0.5f / 8 + yOffset, zOffset);
            Gl.glTexCoord2f(torchUV.startU, torchUV.endV); Gl.glVertex3f(scale * 0.5f / 4 + xOffset, scale * 0.5f / 8 + yOffset, zOffset);
            Gl.glEnd();

            // The next two quads are tall and narrow instead of wide: x ±scale/16 and y ±scale/8.
            // They use a different UV region and sit at the same two z positions as the plates
            // above.
            Gl.glBegin(Gl.GL_QUADS);
            torchUV = new UV(7, 5, 8, 8, 16, 16);
            yOffset = startYOffset + scale * 4 / 16f;
            zOffset = startZOffset + scale * 0.065625f;
            Gl.glTexCoord2f(torchUV.startU, torchUV.startV); Gl.glVertex3f(-scale * 0.5f / 8 + xOffset, -scale * 0.5f / 4 + yOffset, zOffset);
            Gl.glTexCoord2f(torchUV.endU, torchUV.startV); Gl.glVertex3f(scale * 0.5f / 8 + xOffset, -scale * 0.5f / 4 + yOffset, zOffset);
            Gl.glTexCoord2f(torchUV.endU, torchUV.endV); Gl.glVertex3f(scale * 0.5f / 8 + xOffset, scale * 0.5f / 4 + yOffset, zOffset);
            Gl.glTexCoord2f(torchUV.startU, torchUV.endV); Gl.glVertex3f(-scale * 0.5f / 8 + xOffset, scale * 0.5f / 4 + yOffset, zOffset);
            Gl.glEnd();

            Gl.glBegin(Gl.GL_QUADS);
            yOffset = startYOffset + scale * 4 / 16f;
            zOffset = startZOffset - scale * 0.065625f;
            Gl.glTexCoord2f(torchUV.startU, torchUV.startV); Gl.glVertex3f(scale * 0.5f / 8 + xOffset, -scale * 0.5f / 4 + yOffset, zOffset);
            Gl.glTexCoord2f(torchUV.endU, torchUV.startV); Gl.glVertex3f(-scale * 0.5f / 8 + xOffset, -scale * 0.5f / 4 + yOffset, zOffset);
            Gl.glTexCoord2f(torchUV.endU, torchUV.endV); Gl.glVertex3f(-scale * 0.5f / 8 + xOffset, scale * 0.5f / 4 + yOffset, zOffset);
            Gl.glTexCoord2f(torchUV.startU, torchUV.endV); Gl.glVertex3f(scale * 0.5f / 8 + xOffset, scale * 0.5f / 4 + yOffset, zOffset);
            Gl.glEnd();

            // Side quad in a constant-x plane at startXOffset - 0.0640625*scale. zOffset still
            // holds startZOffset - 0.065625*scale from the block above. The z range adds a 0.0625
            // that does not scale with scale; with scale = 1 and startZOffset = 0 it spans
            // -0.128125..0.121875.
            Gl.glBegin(Gl.GL_QUADS);
            UV torchTopUV = new UV(8, 6, 9, 9, 16, 16, true);
            xOffset = startXOffset - scale * 0.0640625f;
            yOffset = startYOffset + scale * 4 / 16f;
            Gl.glTexCoord2f(torchTopUV.startU, torchTopUV.startV); Gl.glVertex3f(xOffset, -scale * 0.5f / 8 + yOffset, zOffset - scale * 0.125f + 0.0625f);
            Gl.glTexCoord2f(torchTopUV.endU, torchTopUV.startV); Gl.glVertex3f(xOffset, -scale * 0.5f / 8 + yOffset, zOffset + scale * 0.125f + 0.0625f);
            Gl.glTexCoord2f(torchTopUV.endU, torchTopUV.endV); Gl.glVertex3f(xOffset, scale * 0.5f / 8 + yOffset, zOffset + scale * 0.125f + 0.0625f);
            Gl.glTexCoord2f(torchTopUV.startU, torchTopUV.endV); Gl.glVertex3f(xOffset, scale * 0.5f / 8 + yOffset, zOffset - scale * 0.125f + 0.0625f);
            Gl.glEnd();

            // A narrower quad placed 0.01*scale in x from the side plane, so the two planes never
            // occupy exactly the same position.
            Gl.glBegin(Gl.GL_QUADS);
            torchTopUV = new UV(7, 5, 8, 8, 16, 16, false);
            Gl.glTexCoord2f(torchTopUV.startU, torchTopUV.startV); Gl.glVertex3f(xOffset + 0.01f * scale, -scale * 2 / 16 + yOffset, zOffset - scale * 0.0625f + 0.0625f);
            Gl.glTexCoord2f(torchTopUV.endU, torchTopUV.startV); Gl.glVertex3f(xOffset + 0.01f * scale, -scale * 2 / 16 + yOffset, zOffset + scale * 0.0625f + 0.0625f);
            Gl.glTexCoord2f(torchTopUV.endU, torchTopUV.endV); Gl.glVertex3f(xOffset + 0.01f * scale, scale * 2 / 16 + yOffset, zOffset + scale * 0.0625f + 0.0625f);
            Gl.glTexCoord2f(torchTopUV.startU, torchTopUV.endV); Gl.glVertex3f(xOffset + 0.01f * scale, scale * 2 / 16 + yOffset, zOffset - scale * 0.0625f + 0.0625f);
            Gl.glEnd();

            // Mirror of the left side at startXOffset + 0.0609375*scale. The z order is reversed
            // so this quad winds the opposite way.
            Gl.glBegin(Gl.GL_QUADS);
            torchTopUV = new UV(8, 6, 9, 9, 16, 16, true);
            xOffset = startXOffset + scale * 0.0609375f;
            Gl.glTexCoord2f(torchTopUV.startU, torchTopUV.startV); Gl.glVertex3f(xOffset, -scale * 0.5f / 8 + yOffset, zOffset + scale * 0.125f + 0.0625f);
            Gl.glTexCoord2f(torchTopUV.endU, torchTopUV.startV); Gl.glVertex3f(xOffset, -scale * 0.5f / 8 + yOffset, zOffset - scale * 0.125f + 0.0625f);
            Gl.glTexCoord2f(torchTopUV.endU, torchTopUV.endV); Gl.glVertex3f(xOffset, scale * 0.5f / 8 + yOffset, zOffset - scale * 0.125f + 0.0625f);
            Gl.glTexCoord2f(torchTopUV.startU, torchTopUV.endV); Gl.glVertex3f(xOffset, scale * 0.5f / 8 + yOffset, zOffset + scale * 0.125f + 0.0625f);
            Gl.glEnd();

            // Narrow companion for the right side, again moved 0.01*scale in x from its plane.
            Gl.glBegin(Gl.GL_QUADS);
            torchTopUV = new UV(7, 5, 8, 8, 16, 16, false);
            Gl.glTexCoord2f(torchTopUV.startU, torchTopUV.startV); Gl.glVertex3f(xOffset + 0.01f * scale, -scale * 2 / 16 + yOffset, zOffset + scale * 0.0625f + 0.0625f);
            Gl.glTexCoord2f(torchTopUV.endU, torchTopUV.startV); Gl.glVertex3f(xOffset + 0.01f * scale, -scale * 2 / 16 + yOffset, zOffset - scale * 0.0625f + 0.0625f);
            Gl.glTexCoord2f(torchTopUV.endU, torchTopUV.endV); Gl.glVertex3f(xOffset + 0.01f * scale, scale * 2 / 16 + yOffset, zOffset - scale * 0.0625f + 0.0625f);
            Gl.glTexCoord2f(torchTopUV.startU, torchTopUV.endV); Gl.glVertex3f(xOffset + 0.01f * scale, scale * 2 / 16 + yOffset, zOffset + scale * 0.0625f + 0.0625f);
            Gl.glEnd();
        }

        /// <summary>
        /// Reloads GL texture data for the block named by blockName. A few names have their own
        /// loaders or texture strips. Every other name copies up to nine bitmaps from FrmMain into
        /// texture slots 0 to 8. If it stops early because of a missing bitmap or an exception, it
        /// leaves boolUpdateTextures true, and slots already reloaded in that pass keep their new
        /// data.
        /// </summary>
        static void updateTextures()
        {
            // Cleared before any work is done, so only a completed reload leaves it false. Every
            // failure path below sets it back to true.
            boolUpdateTextures = false;

            // Called outside the try block, so an exception from Blocks.getTextures is not caught
            // here and the flag stays false. Only the count of the list is used, and only by the
            // default branch.
            List<string> textureNames = Blocks.getTextures(blockName);

            Bitmap b = null;

            try
            {
                // Resetting the frame before loading means renderBlock starts from the first slot
                // of the new texture set.
                frameIndex = 0;

                if (blockName == "Grass Block")
                    loadGrassBlock();
                else if (blockName == "Fire")
                    loadFireTextures();
                else if (blockName == "Water Still")
                    loadTextureStrip(FrmMain.directory + "\\assets\\minecraft\\textures\\blocks\\water_still.png", 32);
                else if (blockName == "Water Flowing")
                    loadTextureStrip(FrmMain.directory + "\\assets\\minecraft\\textures\\blocks\\water_flow.png", 64);
                else if (blockName == "Lava Still")
                    loadTextureStrip(FrmMain.directory + "\\assets\\minecraft\\textures\\blocks\\lava_still.png", 20);
                else if (blockName == "Lava Flowing")
                    loadTextureStrip(FrmMain.directory + "\\assets\\minecraft\\textures\\blocks\\lava_flow.png", 32);
                else if (blockName == "Portal")
                    loadTextureStrip(FrmMain.directory + "\\assets\\minecraft\\textures\\blocks\\portal.png", 32);
                else if (blockName == "Destroy")
                {
                    loadDestroyAnimation();
                }
                else {
                    // A missing first bitmap ends the reload with the flag set, so the next pass
                    // retries.
                    if (FrmMain.texture1 == null)
                    {
                        System.Console.WriteLine("FrmMain.texture1 is null");
                        boolUpdateTextures = true;
                        return;
                    }
                    lock (FrmMain.texture1)
                    {
                        // Both the copy and the GL upload happen while holding the lock on the
                        // shared bitmap. Any other code that locks the same bitmap is kept out
                        // until both steps finish.
                        b = new Bitmap(FrmMain.texture1);
                        loadOpenGLTexture(b, FrmMain.texture1Filename, 0);
                    }
                    // Slot n is filled only when the block lists more than n textures. For
                    // example, a count of 3 loads slots 0, 1 and 2 and skips the rest. A count
                    // above nine still loads only nine slots.
                    if (textureNames.Count > 1)
                    {
                        // If a later bitmap is missing, the method returns, but the slots loaded
                        // before it keep their new data. The retry then reloads all of them again
                        // from slot 0.
                        if (FrmMain.texture2 == null)
                        {
                            System.Console.WriteLine("FrmMain.texture2 is null");
                            boolUpdateTextures = true;
                            return;
                        }
                        lock (FrmMain.texture2)
                        {
                            b = new Bitmap(FrmMain.texture2);
                            loadOpenGLTexture(b, FrmMain.texture2Filename, 1);
                        }
                    }
                    if (textureNames.Count > 2)
                    {
                        if (FrmMain.texture3 == null)
                        {
                            System.Console.WriteLine("FrmMain.texture3 is null");
                            boolUpdateTextures = true;
                            return;
                        }
                        lock (FrmMain.texture3)
                        {
                            b = new Bitmap(FrmMain.texture3);
                            loadOpenGLTexture(b, FrmMain.texture3Filename, 2);
                        }
                    }
                    if (textureNames.Count > 3)
                    {
                        if (FrmMain.texture4 == null)
                        {
                            System.Console.WriteLine("FrmMain.texture4 is null");
                            boolUpdateTextures = true;
                            return;
                        }
                        lock (FrmMain.texture4)
                        {
                            b = new Bitmap(FrmMain.texture4);
                            loadOpenGLTexture(b, FrmMain.texture4Filename, 3);
                        }
                    }
                    if (textureNames.Count > 4)
                    {
                        if (FrmMain.texture5 == null)
                        {
                            System.Console.WriteLine("FrmMain.texture5 is null");
                            boolUpdateTextures = true;
                            return;
                        }
                        lock (FrmMain.texture5)
                        {
                            b = new Bitmap(FrmMain.texture5);
                            loadOpenGLTexture(b, FrmMain.texture5Filename, 4);
                        }
                    }
                    if (textureNames.Count > 5)
                    {
                        if (FrmMain.texture6 == null)
                        {
                            System.Console.WriteLine("FrmMain.texture6 is null");
                            boolUpdateTextures = true;
                            return;
                        }
                        lock (FrmMain.texture6)
                        {
                            b = new Bitmap(FrmMain.texture6);
                            loadOpenGLTexture(b, FrmMain.texture6Filename, 5);
                        }
                    }
                    if (textureNames.Count > 6)
                    {
                        if (FrmMain.texture7 == null)
                        {
                            System.Console.WriteLine("FrmMain.texture7 is null");
                            boolUpdateTextures = true;
                            return;
                        }
                        lock (FrmMain.texture7)
                        {
                            b = new Bitmap(FrmMain.texture7);
                            loadOpenGLTexture(b, FrmMain.texture7Filename, 6);
                        }
                    }
                    if (textureNames.Count > 7)
                    {
                        if (FrmMain.texture8 == null)
                        {
                            System.Console.WriteLine("FrmMain.texture8 is null");
                            boolUpdateTextures = true;
                            return;
                        }
                        lock (FrmMain.texture8)
                        {
                            b = new Bitmap(FrmMain.texture8);
                            loadOpenGLTexture(b, FrmMain.texture8Filename, 7);
                        }
                    }
                    if (textureNames.Count > 8)
                    {
                        if (FrmMain.texture9 == null)
                        {
                            System.Console.WriteLine("FrmMain.texture9 is null");
                            boolUpdateTextures = true;
                            return;
                        }
                        lock (FrmMain.texture9)
                        {
                            b = new Bitmap(FrmMain.texture9);
                            loadOpenGLTexture(b, FrmMain.texture9Filename, 8);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception from copying or uploading is only logged, and the flag is raised
                // so the reload is attempted again on a later pass.
                Console.WriteLine("Exception occured updating textures: " + e.Message);
                boolUpdateTextures = true;
            }
        }

        /// <summary>
        /// Overload that passes 0 for the three extra float arguments of the seven-argument
        /// drawModel and forwards the rest unchanged.
        /// </summary>
        public static void drawModel(float width, float height, float depth, UVinfo modelUVs)
        {
            drawModel(width, height, depth, 0, 0, 0, modelUVs);
        }
    }
}
