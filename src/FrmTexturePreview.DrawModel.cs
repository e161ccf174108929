/*
 * Emits the textured quads of an axis-aligned box through legacy immediate-mode OpenGL, one face
 * at a time. Both overloads place the box around (xOffset, yOffset, zOffset) with half-extents of
 * width/32, height/32 and depth/32, so 16 input units span one world unit. For each face they read
 * that face's entry of the UVinfo and swap its U or V bounds when the flip flags are set. They
 * then emit four corners with either plain (U, V) texture coordinates or the rotated form (1 - V,
 * U). The second overload adds a Cube whose per-face flags decide whether a face's vertices are
 * emitted, and it puts the UV entries on different sides of the box than the first; both take
 * texture names from the static textures array and leave the last face's texture bound.
 */
using Tao.OpenGl;
using Tao.Platform.Windows;
using System.Windows.Forms;

namespace MinecraftTextureStudio
{
    public partial class FrmTexturePreview : System.Windows.Forms.Form
    {
        /// <summary>
        /// Draws all six faces unconditionally, in the order front (+z), back (-z), right (+x),
        /// left (-x), top (+y), bottom (-y). Every corner is an offset plus or minus a half-extent,
        /// e.g. width 8 with xOffset 1 gives x from 0.75 to 1.25. It needs a current OpenGL context
        /// and must not be called between glBegin and glEnd, since each face binds a texture and
        /// opens its own quad batch. UV values are passed through without clamping, so values
        /// outside 0..1 sample according to the texture's wrap mode.
        /// </summary>
        public static void drawModel(float width, float height, float depth, float xOffset, float yOffset, float zOffset, UVinfo modelUVs)
        {
            // The bind comes before glBegin because glBindTexture is not allowed inside a
            // glBegin/glEnd pair, which is why every face gets its own batch instead of all 24
            // vertices going into one. textureIndex must be a valid index into textures.
            Gl.glBindTexture(Gl.GL_TEXTURE_2D, textures[modelUVs.front.textureIndex]);
            // GL_QUADS turns each group of four vertices into one quadrilateral, so exactly four
            // glTexCoord2f/glVertex3f pairs follow in whichever branch runs; each texture
            // coordinate is set before the vertex that uses it.
            Gl.glBegin(Gl.GL_QUADS);
            {
                float temp0;
                float temp1;

                // These are working copies of the face's bounds; swapping the locals below mirrors
                // the image on the quad without assigning anything back into modelUVs.
                float firstU = modelUVs.front.startU;
                float secondU = modelUVs.front.endU;
                float firstV = modelUVs.front.startV;
                float secondV = modelUVs.front.endV;

                // flipU swaps the U bounds so the -x edge of the quad samples endU and the +x edge
                // samples startU, mirroring the image horizontally; e.g. startU 0.25 and endU 0.5
                // become firstU 0.5 and secondU 0.25.
                if (modelUVs.front.flipU == true)
                {
                    temp1 = firstU;
                    firstU = secondU;
                    secondU = temp1;
                }
                // flipV mirrors vertically the same way: the bottom edge then samples endV and the
                // top edge samples startV.
                if (modelUVs.front.flipV == true)
                {
                    temp0 = firstV;
                    firstV = secondV;
                    secondV = temp0;
                }

                // The rotated branch feeds 1 - V as the S coordinate and U as the T coordinate,
                // turning the mapping a quarter turn and reading the V range mirrored across the
                // texture. With startU 0, endU 0.25, startV 0, endV 0.5 and no flips, the corners
                // get (1, 0), (1, 0.25), (0.5, 0.25) and (0.5, 0), so S covers 0.5..1 and T covers
                // 0..0.25. Flips are applied before this step, so they act on the bounds that are
                // then rotated.
                if (modelUVs.front.rotateRight == true)
                {
                    // Corners go bottom-left, bottom-right, top-right, top-left as seen from +z;
                    // here moving along x changes U and moving up changes V, and both end up on
                    // the swapped texture axes.
                    Gl.glTexCoord2f(1 - firstV, firstU); Gl.glVertex3f(-width / 32 + xOffset, -height / 32 + yOffset, depth / 32 + zOffset);
                    Gl.glTexCoord2f(1 - firstV, secondU); Gl.glVertex3f(width / 32 + xOffset, -height / 32 + yOffset, depth / 32 + zOffset);
                    Gl.glTexCoord2f(1 - secondV, secondU); Gl.glVertex3f(width / 32 + xOffset, height / 32 + yOffset, depth / 32 + zOffset);
                    Gl.glTexCoord2f(1 - secondV, firstU); Gl.glVertex3f(-width / 32 + xOffset, height / 32 + yOffset, depth / 32 + zOffset);
                }
                else
                {
                    // The corner order is the same as in the rotated branch, with U rising from
                    // firstU at -x to secondU at +x and V from firstV at the bottom to secondV at
                    // the top.
                    Gl.glTexCoord2f(firstU, firstV); Gl.glVertex3f(-width / 32 + xOffset, -height / 32 + yOffset, depth/32 + zOffset);
                    Gl.glTexCoord2f(secondU, firstV); Gl.glVertex3f(width / 32 + xOffset, -height / 32 + yOffset, depth / 32 + zOffset);
                    Gl.glTexCoord2f(secondU, secondV); Gl.glVertex3f(width / 32 + xOffset, height / 32 + yOffset, depth/32 + zOffset);
                    Gl.glTexCoord2f(firstU, secondV); Gl.glVertex3f(-width / 32 + xOffset, height / 32 + yOffset, depth/32 + zOffset);
                }
            }
            Gl.glEnd();

            // The back face lies at z = -depth/32, on the far side of the same box, and uses the
            // back entry's own texture and bounds.
            Gl.glBindTexture(Gl.GL_TEXTURE_2D, textures[modelUVs.back.textureIndex]);
            Gl.glBegin(Gl.GL_QUADS);
            {
                float temp0;
                float temp1;
                // Flip handling is the same as for the front face; each face's flags are read
                // separately, so mirroring one face never affects another.
                float firstU = modelUVs.back.startU;
                float secondU = modelUVs.back.endU;
                float firstV = modelUVs.back.startV;
                float secondV = modelUVs.back.endV;


                if (modelUVs.back.flipU == true)
                {
                    temp1 = firstU;
                    firstU = secondU;
                    secondU = temp1;
                }
                if (modelUVs.back.flipV == true)
                {
                    temp0 = firstV;
                    firstV = secondV;
                    secondV = temp0;
                }
                // The rotated branch lists corners from -x to +x while the plain branch starts at
                // +x, but the texture coordinates are paired so that U runs from secondU at -x to
                // firstU at +x in both branches.
                if (modelUVs.back.rotateRight == true)
                {
                    Gl.glTexCoord2f(1 - firstV, secondU); Gl.glVertex3f(-width / 32 + xOffset, -height / 32 + yOffset, -depth / 32 + zOffset);
                    Gl.glTexCoord2f(1 - firstV, firstU); Gl.glVertex3f(width / 32 + xOffset, -height / 32 + yOffset, -depth / 32 + zOffset);
                    Gl.glTexCoord2f(1 - secondV, firstU); Gl.glVertex3f(width / 32 + xOffset, height / 32 + yOffset, -depth / 32 + zOffset);
                    Gl.glTexCoord2f(1 - secondV, secondU); Gl.glVertex3f(-width / 32 + xOffset, height / 32 + yOffset, -depth / 32 + zOffset);
                }
                else
                {
                    // Putting firstU on the +x edge means an unflipped image seen from behind the
                    // box, looking toward +z, has firstU on the viewer's left.
                    Gl.glTexCoord2f(firstU, firstV); Gl.glVertex3f(width / 32 + xOffset, -height / 32 + yOffset, -depth / 32 + zOffset);
                    Gl.glTexCoord2f(secondU, firstV); Gl.glVertex3f(-width / 32 + xOffset, -height / 32 + yOffset, -depth / 32 + zOffset);
                    Gl.glTexCoord2f(secondU, secondV); Gl.glVertex3f(-width / 32 + xOffset, height / 32 + yOffset, -depth / 32 + zOffset);
                    Gl.glTexCoord2f(firstU, secondV); Gl.glVertex3f(width / 32 + xOffset, height / 32 + yOffset, -depth / 32 + zOffset);
                }
            }
            Gl.glEnd();

            // The right face is the +x plane; its corners vary only in y and z.
            Gl.glBindTexture(Gl.GL_TEXTURE_2D, textures[modelUVs.right.textureIndex]);
            Gl.glBegin(Gl.GL_QUADS);
            {
                // Right Face
                float temp0;
                float temp1;
                float firstU = modelUVs.right.startU;
                float secondU = modelUVs.right.endU;
                float firstV = modelUVs.right.startV;
                float secondV = modelUVs.right.endV;

                if (modelUVs.right.flipU == true)
                {
                    temp1 = firstU;
                    firstU = secondU;
                    secondU = temp1;
                }
                if (modelUVs.right.flipV == true)
                {
                    temp0 = firstV;
                    firstV = secondV;
                    secondV = temp0;
                }
                // In the rotated right face U runs along z from secondU at -z to firstU at +z, and
                // V runs up the face, again read through the (1 - V, U) swap.
                if (modelUVs.right.rotateRight == true)
                {
                    Gl.glTexCoord2f(1 - firstV, secondU); Gl.glVertex3f(width / 32 + xOffset, -height / 32 + yOffset, -depth / 32 + zOffset);
                    Gl.glTexCoord2f(1 - secondV, secondU); Gl.glVertex3f(width / 32 + xOffset, height / 32 + yOffset, -depth / 32 + zOffset);
                    Gl.glTexCoord2f(1 - secondV, firstU); Gl.glVertex3f(width / 32 + xOffset, height / 32 + yOffset, depth / 32 + zOffset);
                    Gl.glTexCoord2f(1 - firstV, firstU); Gl.glVertex3f(width / 32 + xOffset, -height / 32 + yOffset, depth / 32 + zOffset);
                }
                else
                {
                    // On the plain right face secondU sits on the -z edge and firstU on the +z
                    // edge, so when viewed from +x, firstU is on the viewer's left; V rises from
                    // firstV at the bottom to secondV at the top.
                    Gl.glTexCoord2f(secondU, firstV); Gl.glVertex3f(width / 32 + xOffset, -height / 32 + yOffset, -depth / 32 + zOffset);
                    Gl.glTexCoord2f(secondU, secondV); Gl.glVertex3f(width / 32 + xOffset, height / 32 + yOffset, -depth / 32 + zOffset);
                    Gl.glTexCoord2f(firstU, secondV); Gl.glVertex3f(width / 32 + xOffset, height / 32 + yOffset, depth / 32 + zOffset);
                    Gl.glTexCoord2f(firstU, firstV); Gl.glVertex3f(width / 32 + xOffset, -height / 32 + yOffset, depth / 32 + zOffset);
                }
            }

            Gl.glEnd();

            // The left face is the -x plane; unlike the right face, it puts firstU at -z and
            // secondU at +z.
            Gl.glBindTexture(Gl.GL_TEXTURE_2D, textures[modelUVs.left.textureIndex]);
            Gl.glBegin(Gl.GL_QUADS);
            {
                // Left face
                float temp0;
                float temp1;
                float firstU = modelUVs.left.startU;
                float secondU = modelUVs.left.endU;
                float firstV = modelUVs.left.startV;
                float secondV = modelUVs.left.endV;

                if (modelUVs.left.flipU == true)
                {
                    temp1 = firstU;
                    firstU = secondU;
                    secondU = temp1;
                }
                if (modelUVs.left.flipV == true)
                {
                    temp0 = firstV;
                    firstV = secondV;
                    secondV = temp0;
                }

                // The rotated left face lists the same corners as the plain one and pairs them
                // with (1 - V, U), so U still runs from firstU at -z to secondU at +z.
                if (modelUVs.left.rotateRight == true)
                {
                    Gl.glTexCoord2f(1 - firstV, firstU); Gl.glVertex3f(-width / 32 + xOffset, -height / 32 + yOffset, -depth / 32 + zOffset);
                    Gl.glTexCoord2f(1 - firstV, secondU); Gl.glVertex3f(-width / 32 + xOffset, -height / 32 + yOffset, depth / 32 + zOffset);
                    Gl.glTexCoord2f(1 - secondV, secondU); Gl.glVertex3f(-width / 32 + xOffset, height / 32 + yOffset, depth / 32 + zOffset);
                    Gl.glTexCoord2f(1 - secondV, firstU); Gl.glVertex3f(-width / 32 + xOffset, height / 32 + yOffset, -depth / 32 + zOffset);
                }
                else
                {
                    // Viewed from -x, the -z edge is on the left, so firstU lands on the viewer's
                    // left, which is the same reading direction the other side faces use.
                    Gl.glTexCoord2f(firstU, firstV); Gl.glVertex3f(-width / 32 + xOffset, -height / 32 + yOffset, -depth / 32 + zOffset);
                    Gl.glTexCoord2f(secondU, firstV); Gl.glVertex3f(-width / 32 + xOffset, -height / 32 + yOffset, depth / 32 + zOffset);
                    Gl.glTexCoord2f(secondU, secondV); Gl.glVertex3f(-width / 32 + xOffset, height / 32 + yOffset, depth / 32 + zOffset);
                    Gl.glTexCoord2f(firstU, secondV); Gl.glVertex3f(-width / 32 + xOffset, height / 32 + yOffset, -depth / 32 + zOffset);
                }
            }
            Gl.glEnd();

            // The top face is the +y plane; its corners vary in x and z, with U along x and V
            // along z.
            Gl.glBindTexture(Gl.GL_TEXTURE_2D, textures[modelUVs.top.textureIndex]);
            Gl.glBegin(Gl.GL_QUADS);
            {
                // Top Face
                float temp0;
                float temp1;
                float firstU = modelUVs.top.startU;
                float secondU = modelUVs.top.endU;
                float firstV = modelUVs.top.startV;
                float secondV = modelUVs.top.endV;

                if (modelUVs.top.flipU == true)
                {
                    temp1 = firstU;
                    firstU = secondU;
                    secondU = temp1;
                }
                if (modelUVs.top.flipV == true)
                {
                    temp0 = firstV;
                    firstV = secondV;
                    secondV = temp0;
                }
                // In the rotated top face T follows U from firstU at -x to secondU at +x, and S is
                // 1 - secondV on the -z edge and 1 - firstV on the +z edge.
                if(modelUVs.top.rotateRight == true)
                {
                    Gl.glTexCoord2f(1 - secondV, firstU); Gl.glVertex3f(-width / 32 + xOffset, height / 32 + yOffset, -depth / 32 + zOffset);
                    Gl.glTexCoord2f(1 - firstV, firstU); Gl.glVertex3f(-width / 32 + xOffset, height / 32 + yOffset, depth / 32 + zOffset);
                    Gl.glTexCoord2f(1 - firstV, secondU); Gl.glVertex3f(width / 32 + xOffset, height / 32 + yOffset, depth / 32 + zOffset);
                    Gl.glTexCoord2f(1 - secondV, secondU); Gl.glVertex3f(width / 32 + xOffset, height / 32 + yOffset, -depth / 32 + zOffset);
                }
                else
                {
                    // On the plain top face firstV lies on the +z edge and secondV on the -z edge,
                    // so the V range runs from the front edge toward the back edge.
                    Gl.glTexCoord2f(firstU, secondV); Gl.glVertex3f(-width / 32 + xOffset, height / 32 + yOffset, -depth / 32 + zOffset);
                    Gl.glTexCoord2f(firstU, firstV); Gl.glVertex3f(-width / 32 + xOffset, height / 32 + yOffset, depth / 32 + zOffset);
                    Gl.glTexCoord2f(secondU, firstV); Gl.glVertex3f(width / 32 + xOffset, height / 32 + yOffset, depth / 32 + zOffset);
                    Gl.glTexCoord2f(secondU, secondV); Gl.glVertex3f(width / 32 + xOffset, height / 32 + yOffset, -depth / 32 + zOffset);
                }
                
            }
            Gl.glEnd();

            // The bottom face is the -y plane and, unlike the top, puts secondU on the -x edge and
            // firstU on the +x edge.
            Gl.glBindTexture(Gl.GL_TEXTURE_2D, textures[modelUVs.bottom.textureIndex]);
            Gl.glBegin(Gl.GL_QUADS);
            {
                // Bottom Face
                float temp0;
                float temp1;
                float firstU = modelUVs.bottom.startU;
                float secondU = modelUVs.bottom.endU;
                float firstV = modelUVs.bottom.startV;
                float secondV = modelUVs.bottom.endV;

                if(modelUVs.bottom.flipU == true)
                {
                    temp1 = firstU;
                    firstU = secondU;
                    secondU = temp1;
                }
                if (modelUVs.bottom.flipV == true)
                {
                    temp0 = firstV;
                    firstV = secondV;
                    secondV = temp0;
                }
                // In the rotated bottom face T runs from secondU at -x to firstU at +x, and S is 1
                // - secondV at -z and 1 - firstV at +z.
                if(modelUVs.bottom.rotateRight == true)
                {
                    Gl.glTexCoord2f(1 - secondV, secondU); Gl.glVertex3f(-width / 32 + xOffset, -height / 32 + yOffset, -depth / 32 + zOffset);
                    Gl.glTexCoord2f(1 - secondV, firstU); Gl.glVertex3f(width / 32 + xOffset, -height / 32 + yOffset, -depth / 32 + zOffset);
                    Gl.glTexCoord2f(1 - firstV, firstU); Gl.glVertex3f(width / 32 + xOffset, -height / 32 + yOffset, depth / 32 + zOffset);
                    Gl.glTexCoord2f(1 - firstV, secondU); Gl.glVertex3f(-width / 32 + xOffset, -height / 32 + yOffset, depth / 32 + zOffset);
                }
                else
                {
                    // On the plain bottom face U is mirrored relative to the top face, with
                    // secondU at -x and firstU at +x, while V still runs from firstV at +z to
                    // secondV at -z.
                    Gl.glTexCoord2f(secondU, secondV); Gl.glVertex3f(-width / 32 + xOffset, -height / 32 + yOffset, -depth / 32 + zOffset);
                    Gl.glTexCoord2f(firstU, secondV); Gl.glVertex3f(width / 32 + xOffset, -height / 32 + yOffset, -depth / 32 + zOffset);
                    Gl.glTexCoord2f(firstU, firstV); Gl.glVertex3f(width / 32 + xOffset, -height / 32 + yOffset, depth / 32 + zOffset);
                    Gl.glTexCoord2f(secondU, firstV); Gl.glVertex3f(-width / 32 + xOffset, -height / 32 + yOffset, depth / 32 + zOffset);
                }
            }
            // The bottom face's texture stays bound after this returns, so later drawing that
            // binds no texture of its own will sample it.
            Gl.glEnd();
        }

        /// <summary>
        /// The box geometry matches the first overload, but a face's vertices are emitted only when
        /// the matching Cube flag is true. The UV entries land on other sides here: right on +z,
        /// left on -z, back on +x and front on -x, with top and bottom still on +y and -y. Each
        /// side uses the same corner and texture-coordinate layout the first overload uses for that
        /// position. Faces are drawn in the order right, left, back, front, top, bottom.
        /// </summary>
        public static void drawModel(float width, float height, float depth, float xOffset, float yOffset, float zOffset, UVinfo modelUVs, Cube cube)
        {
            // The texture is bound and glBegin/glEnd run even when cube.right is false, so a
            // hidden face still needs a valid textureIndex and produces an empty quad batch.
            Gl.glBindTexture(Gl.GL_TEXTURE_2D, textures[modelUVs.right.textureIndex]);

            Gl.glBegin(Gl.GL_QUADS);
            {
                // Right Face
                float temp0;
                float temp1;
                float firstU = modelUVs.right.startU;
                float secondU = modelUVs.right.endU;
                float firstV = modelUVs.right.startV;
                float secondV = modelUVs.right.endV;

                if (modelUVs.right.flipU == true)
                {
                    temp1 = firstU;
                    firstU = secondU;
                    secondU = temp1;
                }
                if (modelUVs.right.flipV == true)
                {
                    temp0 = firstV;
                    firstV = secondV;
                    secondV = temp0;
                }

                // Only the vertex calls sit inside this check; glEnd below always runs, so the
                // batch is closed whether or not the face is drawn.
                if (cube.right == true)
                {

                    // The right entry is drawn on the +z plane with the corners and coordinates
                    // the first overload uses for its front face.
                    if (modelUVs.right.rotateRight == true)
                    {
                        Gl.glTexCoord2f(1 - firstV, firstU); Gl.glVertex3f(-width / 32 + xOffset, -height / 32 + yOffset, depth / 32 + zOffset);
                        Gl.glTexCoord2f(1 - firstV, secondU); Gl.glVertex3f(width / 32 + xOffset, -height / 32 + yOffset, depth / 32 + zOffset);
                        Gl.glTexCoord2f(1 - secondV, secondU); Gl.glVertex3f(width / 32 + xOffset, height / 32 + yOffset, depth / 32 + zOffset);
                        Gl.glTexCoord2f(1 - secondV, firstU); Gl.glVertex3f(-width / 32 + xOffset, height / 32 + yOffset, depth / 32 + zOffset);
                    }
                    else
                    {
                        Gl.glTexCoord2f(firstU, firstV); Gl.glVertex3f(-width / 32 + xOffset, -height / 32 + yOffset, depth / 32 + zOffset);
                        Gl.glTexCoord2f(secondU, firstV); Gl.glVertex3f(width / 32 + xOffset, -height / 32 + yOffset, depth / 32 + zOffset);
                        Gl.glTexCoord2f(secondU, secondV); Gl.glVertex3f(width / 32 + xOffset, height / 32 + yOffset, depth / 32 + zOffset);
                        Gl.glTexCoord2f(firstU, secondV); Gl.glVertex3f(-width / 32 + xOffset, height / 32 + yOffset, depth / 32 + zOffset);
                    }
                }
            }

            Gl.glEnd();

            // The left entry goes on the -z plane.
            Gl.glBindTexture(Gl.GL_TEXTURE_2D, textures[modelUVs.left.textureIndex]);
            Gl.glBegin(Gl.GL_QUADS);
            {
                // Left face
                float temp0;
                float temp1;
                float firstU = modelUVs.left.startU;
                float secondU = modelUVs.left.endU;
                float firstV = modelUVs.left.startV;
                float secondV = modelUVs.left.endV;

                if (modelUVs.left.flipU == true)
                {
                    temp1 = firstU;
                    firstU = secondU;
                    secondU = temp1;
                }
                if (modelUVs.left.flipV == true)
                {
                    temp0 = firstV;
                    firstV = secondV;
                    secondV = temp0;
                }

                // When cube.left is false nothing is emitted at -z, leaving that side of the box
                // open.
                if (cube.left == true)
                {

                    // This layout matches the first overload's back face: the rotated branch walks
                    // from -x to +x and the plain branch from +x to -x, with U running from
                    // secondU at -x to firstU at +x in both.
                    if (modelUVs.left.rotateRight == true)
                    {
                        Gl.glTexCoord2f(1 - firstV, secondU); Gl.glVertex3f(-width / 32 + xOffset, -height / 32 + yOffset, -depth / 32 + zOffset);
                        Gl.glTexCoord2f(1 - firstV, firstU); Gl.glVertex3f(width / 32 + xOffset, -height / 32 + yOffset, -depth / 32 + zOffset);
                        Gl.glTexCoord2f(1 - secondV, firstU); Gl.glVertex3f(width / 32 + xOffset, height / 32 + yOffset, -depth / 32 + zOffset);
                        Gl.glTexCoord2f(1 - secondV, secondU); Gl.glVertex3f(-width / 32 + xOffset, height / 32 + yOffset, -depth / 32 + zOffset);
                    }
                    else
                    {
                        Gl.glTexCoord2f(firstU, firstV); Gl.glVertex3f(width / 32 + xOffset, -height / 32 + yOffset, -depth / 32 + zOffset);
                        Gl.glTexCoord2f(secondU, firstV); Gl.glVertex3f(-width / 32 + xOffset, -height / 32 + yOffset, -depth / 32 + zOffset);
                        Gl.glTexCoord2f(secondU, secondV); Gl.glVertex3f(-width / 32 + xOffset, height / 32 + yOffset, -depth / 32 + zOffset);
                        Gl.glTexCoord2f(firstU, secondV); Gl.glVertex3f(width / 32 + xOffset, height / 32 + yOffset, -depth / 32 + zOffset);
                    }
                }
            }

            Gl.glEnd();

            // Here the back entry is drawn on the +x plane, not on -z as in the first overload.
            Gl.glBindTexture(Gl.GL_TEXTURE_2D, textures[modelUVs.back.textureIndex]);
            Gl.glBegin(Gl.GL_QUADS);
            {
                float temp0;
                float temp1;
                float firstU = modelUVs.back.startU;
                float secondU = modelUVs.back.endU;
                float firstV = modelUVs.back.startV;
                float secondV = modelUVs.back.endV;


                if (modelUVs.back.flipU == true)
                {
                    temp1 = firstU;
                    firstU = secondU;
                    secondU = temp1;
                }
                if (modelUVs.back.flipV == true)
                {
                    temp0 = firstV;
                    firstV = secondV;
                    secondV = temp0;
                }

                // cube.back controls the +x side; any flips above have already been applied either
                // way.
                if (cube.back == true)
                {
                    if (modelUVs.back.rotateRight == true)
                    {
                        // The corners and coordinates are the same as the first overload's right
                        // face, so U runs along z and V runs up the face.
                        Gl.glTexCoord2f(1 - firstV, secondU); Gl.glVertex3f(width / 32 + xOffset, -height / 32 + yOffset, -depth / 32 + zOffset);
                        Gl.glTexCoord2f(1 - secondV, secondU); Gl.glVertex3f(width / 32 + xOffset, height / 32 + yOffset, -depth / 32 + zOffset);
                        Gl.glTexCoord2f(1 - secondV, firstU); Gl.glVertex3f(width / 32 + xOffset, height / 32 + yOffset, depth / 32 + zOffset);
                        Gl.glTexCoord2f(1 - firstV, firstU); Gl.glVertex3f(width / 32 + xOffset, -height / 32 + yOffset, depth / 32 + zOffset);
                    }
                    else
                    {
                        Gl.glTexCoord2f(secondU, firstV); Gl.glVertex3f(width / 32 + xOffset, -height / 32 + yOffset, -depth / 32 + zOffset);
                        Gl.glTexCoord2f(secondU, secondV); Gl.glVertex3f(width / 32 + xOffset, height / 32 + yOffset, -depth / 32 + zOffset);
                        Gl.glTexCoord2f(firstU, secondV); Gl.glVertex3f(width / 32 + xOffset, height / 32 + yOffset, depth / 32 + zOffset);
                        Gl.glTexCoord2f(firstU, firstV); Gl.glVertex3f(width / 32 + xOffset, -height / 32 + yOffset, depth / 32 + zOffset);
                    }
                }
            }
            Gl.glEnd();

            // The front entry goes on the -x plane.
            Gl.glBindTexture(Gl.GL_TEXTURE_2D, textures[modelUVs.front.textureIndex]);
            Gl.glBegin(Gl.GL_QUADS);
            {
                float temp0;
                float temp1;

                float firstU = modelUVs.front.startU;
                float secondU = modelUVs.front.endU;
                float firstV = modelUVs.front.startV;
                float secondV = modelUVs.front.endV;

                if (modelUVs.front.flipU == true)
                {
                    temp1 = firstU;
                    firstU = secondU;
                    secondU = temp1;
                }
                if (modelUVs.front.flipV == true)
                {
                    temp0 = firstV;
                    firstV = secondV;
                    secondV = temp0;
                }
                // cube.front hides or shows the -x side.
                if (cube.front == true)
                {
                    if (modelUVs.front.rotateRight == true)
                    {
                        // The layout matches the first overload's left face, with U going from
                        // firstU at -z to secondU at +z in both branches.
                        Gl.glTexCoord2f(1 - firstV, firstU); Gl.glVertex3f(-width / 32 + xOffset, -height / 32 + yOffset, -depth / 32 + zOffset);
                        Gl.glTexCoord2f(1 - firstV, secondU); Gl.glVertex3f(-width / 32 + xOffset, -height / 32 + yOffset, depth / 32 + zOffset);
                        Gl.glTexCoord2f(1 - secondV, secondU); Gl.glVertex3f(-width / 32 + xOffset, height / 32 + yOffset, depth / 32 + zOffset);
                        Gl.glTexCoord2f(1 - secondV, firstU); Gl.glVertex3f(-width / 32 + xOffset, height / 32 + yOffset, -depth / 32 + zOffset);
                    }
                    else
                    {
                        Gl.glTexCoord2f(firstU, firstV); Gl.glVertex3f(-width / 32 + xOffset, -height / 32 + yOffset, -depth / 32 + zOffset);
                        Gl.glTexCoord2f(secondU, firstV); Gl.glVertex3f(-width / 32 + xOffset, -height / 32 + yOffset, depth / 32 + zOffset);
                        Gl.glTexCoord2f(secondU, secondV); Gl.glVertex3f(-width / 32 + xOffset, height / 32 + yOffset, depth / 32 + zOffset);
                        Gl.glTexCoord2f(firstU, secondV); Gl.glVertex3f(-width / 32 + xOffset, height / 32 + yOffset, -depth / 32 + zOffset);
                    }
                }
            }
            Gl.glEnd();

            // Top keeps the +y plane and the same mapping as in the first overload.
            Gl.glBindTexture(Gl.GL_TEXTURE_2D, textures[modelUVs.top.textureIndex]);
            Gl.glBegin(Gl.GL_QUADS);
            {
                // Top Face
                float temp0;
                float temp1;
                float firstU = modelUVs.top.startU;
                float secondU = modelUVs.top.endU;
                float firstV = modelUVs.top.startV;
                float secondV = modelUVs.top.endV;

                if (modelUVs.top.flipU == true)
                {
                    temp1 = firstU;
                    firstU = secondU;
                    secondU = temp1;
                }
                if (modelUVs.top.flipV == true)
                {
                    temp0 = firstV;
                    firstV = secondV;
                    secondV = temp0;
                }
                // cube.top gates the +y quad; its texture is already bound by this point.
                if (cube.top == true)
                {
                    if (modelUVs.top.rotateRight == true)
                    {
                        Gl.glTexCoord2f(1 - secondV, firstU); Gl.glVertex3f(-width / 32 + xOffset, height / 32 + yOffset, -depth / 32 + zOffset);
                        Gl.glTexCoord2f(1 - firstV, firstU); Gl.glVertex3f(-width / 32 + xOffset, height / 32 + yOffset, depth / 32 + zOffset);
                        Gl.glTexCoord2f(1 - firstV, secondU); Gl.glVertex3f(width / 32 + xOffset, height / 32 + yOffset, depth / 32 + zOffset);
                        Gl.glTexCoord2f(1 - secondV, secondU); Gl.glVertex3f(width / 32 + xOffset, height / 32 + yOffset, -depth / 32 + zOffset);
                    }
                    else
                    {
                        Gl.glTexCoord2f(firstU, secondV); Gl.glVertex3f(-width / 32 + xOffset, height / 32 + yOffset, -depth / 32 + zOffset);
                        Gl.glTexCoord2f(firstU, firstV); Gl.glVertex3f(-width / 32 + xOffset, height / 32 + yOffset, depth / 32 + zOffset);
                        Gl.glTexCoord2f(secondU, firstV); Gl.glVertex3f(width / 32 + xOffset, height / 32 + yOffset, depth / 32 + zOffset);
                        Gl.glTexCoord2f(secondU, secondV); Gl.glVertex3f(width / 32 + xOffset, height / 32 + yOffset, -depth / 32 + zOffset);
                    }
                }
            }
            Gl.glEnd();

            // Bottom keeps the -y plane; it is bound last, so its texture stays bound after the
            // method returns.
            Gl.glBindTexture(Gl.GL_TEXTURE_2D, textures[modelUVs.bottom.textureIndex]);
            Gl.glBegin(Gl.GL_QUADS);
            {
                // Bottom Face
                float temp0;
                float temp1;
                float firstU = modelUVs.bottom.startU;
                float secondU = modelUVs.bottom.endU;
                float firstV = modelUVs.bottom.startV;
                float secondV = modelUVs.bottom.endV;

                if (modelUVs.bottom.flipU == true)
                {
                    temp1 = firstU;
                    firstU = secondU;
                    secondU = temp1;
                }
                if (modelUVs.bottom.flipV == true)
                {
                    temp0 = firstV;
                    firstV = secondV;
                    secondV = temp0;
                }
                // cube.bottom gates the -y quad, whose U direction is mirrored relative to the
                // top, as in the first overload.
                if (cube.bottom == true)
                {
                    if (modelUVs.bottom.rotateRight == true)
                    {
                        Gl.glTexCoord2f(1 - secondV, secondU); Gl.glVertex3f(-width / 32 + xOffset, -height / 32 + yOffset, -depth / 32 + zOffset);
                        Gl.glTexCoord2f(1 - secondV, firstU); Gl.glVertex3f(width / 32 + xOffset, -height / 32 + yOffset, -depth / 32 + zOffset);
                        Gl.glTexCoord2f(1 - firstV, firstU); Gl.glVertex3f(width / 32 + xOffset, -height / 32 + yOffset, depth / 32 + zOffset);
                        Gl.glTexCoord2f(1 - firstV, secondU); Gl.glVertex3f(-width / 32 + xOffset, -height / 32 + yOffset, depth / 32 + zOffset);
                    }
                    else
                    {
                        Gl.glTexCoord2f(secondU, secondV); Gl.glVertex3f(-width / 32 + xOffset, -height / 32 + yOffset, -depth / 32 + zOffset);
                        Gl.glTexCoord2f(firstU, secondV); Gl.glVertex3f(width / 32 + xOffset, -height / 32 + yOffset, -depth / 32 + zOffset);
                        Gl.glTexCoord2f(firstU, firstV); Gl.glVertex3f(width / 32 + xOffset, -height / 32 + yOffset, depth / 32 + zOffset);
                        Gl.glTexCoord2f(secondU, firstV); Gl.glVertex3f(-width / 32 + xOffset, -height / 32 + yOffset, depth / 32 + zOffset);
                    }
                }
            }
            Gl.glEnd();
        }
    }
}
