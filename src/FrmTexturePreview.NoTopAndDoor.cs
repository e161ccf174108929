/*
 * Draws textured boxes for the texture preview form with OpenGL immediate mode, through the Tao Gl
 * bindings. drawModelNoTop emits five faces (front, back, right, left, bottom) and leaves the +Y
 * side open. drawModelDoor emits all six faces, adding the top. Each face follows the same steps:
 * bind textures[face.textureIndex], open a GL_QUADS batch, copy the face's U and V bounds, swap
 * them for flipU or flipV, then emit four corners whose texture coordinates depend on rotateRight.
 * Sizes are halved, divided by 16 and centred on the offsets, and the static textures array must
 * already hold every index the UVinfo names.
 */
using System.Windows.Forms;
using Ionic.Zip;
using Tao.OpenGl;
using Tao.Platform.Windows;


namespace MinecraftTextureStudio
{
    public partial class FrmTexturePreview : Form
    {
        // MODEL DRAWING STUFF
        public static void drawModelNoTop(float width, float height, float depth, float xOffset, float yOffset, float zOffset, UVinfo modelUVs)
        {
            // The bind comes before glBegin because OpenGL does not allow glBindTexture inside a
            // glBegin/glEnd pair. The texture index is also looked up here, so an out-of-range
            // index throws before this face's batch opens, and no earlier face is left with an
            // unclosed glBegin.
            Gl.glBindTexture(Gl.GL_TEXTURE_2D, textures[modelUVs.front.textureIndex]);
            // Each face gets its own GL_QUADS batch because every face may use a different
            // texture, and the texture can only change between batches; the four vertices below
            // make exactly one quad.
            Gl.glBegin(Gl.GL_QUADS);
            // The bounds are copied into locals so the flip swaps below change only what is drawn,
            // never the values held in modelUVs; the same four locals are reassigned for every
            // later face.
            float startU = modelUVs.front.startU;
            float endU = modelUVs.front.endU;
            float startV = modelUVs.front.startV;
            float endV = modelUVs.front.endV;
            // flipU swaps the two U ends, mirroring the face sideways: with startU 0.25 and endU
            // 0.5, the -X edge gets 0.5 and the +X edge gets 0.25. The swap happens before the
            // rotateRight choice, so under rotation it reverses the T axis instead.
            if (modelUVs.front.flipU)
            {
                float tmp = startU;
                startU = endU;
                endU = tmp;
            }
            // flipV does the same for V, mirroring the face top to bottom; under rotateRight it
            // reverses the S axis, since S is built from V there.
            if (modelUVs.front.flipV)
            {
                float tmp = startV;
                startV = endV;
                endV = tmp;
            }
            // rotateRight turns the region a quarter turn by sending U to T and 1 - V to S. With
            // startU 0, endU 0.5, startV 0.25 and endV 0.5, the corners from -X,-Y anticlockwise
            // (seen from +Z) get (0.75, 0), (0.75, 0.5), (0.5, 0.5) and (0.5, 0). The 1 - V term
            // reflects within the 0..1 texture range.
            if (modelUVs.front.rotateRight)
            {
                Gl.glTexCoord2f(1-startV, startU);
                // Each corner lies at plus or minus half of the size divided by 16, then shifted
                // by the offset, which is not divided. For example, width 4 and xOffset 0.25 give
                // X from -0.125 + 0.25 = 0.125 to 0.375, and a size of 16 spans one whole unit.
                // This face sits at +Z.
                Gl.glVertex3f((-width / 2F) / 16F + xOffset, (-height / 2F) / 16F + yOffset, (depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(1-startV, endU);
                Gl.glVertex3f((width / 2F) / 16F + xOffset, (-height / 2F) / 16F + yOffset, (depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(1 - endV, endU);
                Gl.glVertex3f((width / 2F) / 16F + xOffset, (height / 2F) / 16F + yOffset, (depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(1 - endV, startU);
                Gl.glVertex3f((-width / 2F) / 16F + xOffset, (height / 2F) / 16F + yOffset, (depth / 2F) / 16F + zOffset);
            }
            else
            {
                // Unrotated, startU lies on the -X edge and startV on the -Y edge, so U runs along
                // +X and V along +Y.
                Gl.glTexCoord2f(startU, startV);
                Gl.glVertex3f((-width / 2F) / 16F + xOffset, (-height / 2F) / 16F + yOffset, (depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(endU, startV);
                Gl.glVertex3f((width / 2F) / 16F + xOffset, (-height / 2F) / 16F + yOffset, (depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(endU, endV);
                Gl.glVertex3f((width / 2F) / 16F + xOffset, (height / 2F) / 16F + yOffset, (depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(startU, endV);
                Gl.glVertex3f((-width / 2F) / 16F + xOffset, (height / 2F) / 16F + yOffset, (depth / 2F) / 16F + zOffset);
            }
            Gl.glEnd();
            // Back face at -Z, built the same way from modelUVs.back.
            Gl.glBindTexture(Gl.GL_TEXTURE_2D, textures[modelUVs.back.textureIndex]);
            Gl.glBegin(Gl.GL_QUADS);
            startU = modelUVs.back.startU;
            endU = modelUVs.back.endU;
            startV = modelUVs.back.startV;
            endV = modelUVs.back.endV;
            if (modelUVs.back.flipU)
            {
                float tmp = startU;
                startU = endU;
                endU = tmp;
            }
            if (modelUVs.back.flipV)
            {
                float tmp = startV;
                startV = endV;
                endV = tmp;
            }
            if (modelUVs.back.rotateRight)
            {
                // Rotated back face: compared with the front's rotated branch, endU and startU
                // trade places along X. This matches the reversed U direction of the unrotated
                // back face below.
                Gl.glTexCoord2f(1 - startV, endU);
                Gl.glVertex3f((-width / 2F) / 16F + xOffset, (-height / 2F) / 16F + yOffset, (-depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(1 - startV, startU);
                Gl.glVertex3f((width / 2F) / 16F + xOffset, (-height / 2F) / 16F + yOffset, (-depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(1 - endV, startU);
                Gl.glVertex3f((width / 2F) / 16F + xOffset, (height / 2F) / 16F + yOffset, (-depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(1 - endV, endU);
                Gl.glVertex3f((-width / 2F) / 16F + xOffset, (height / 2F) / 16F + yOffset, (-depth / 2F) / 16F + zOffset);
            }
            else
            {
                // Unrotated, U runs from endU at -X to startU at +X, the reverse of the front
                // face. Seen from outside at -Z, +X is on the viewer's left, so startU still lands
                // on the left edge, as it does for the front.
                Gl.glTexCoord2f(endU, startV);
                Gl.glVertex3f((-width / 2F) / 16F + xOffset, (-height / 2F) / 16F + yOffset, (-depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(startU, startV);
                Gl.glVertex3f((width / 2F) / 16F + xOffset, (-height / 2F) / 16F + yOffset, (-depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(startU, endV);
                Gl.glVertex3f((width / 2F) / 16F + xOffset, (height / 2F) / 16F + yOffset, (-depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(endU, endV);
                Gl.glVertex3f((-width / 2F) / 16F + xOffset, (height / 2F) / 16F + yOffset, (-depth / 2F) / 16F + zOffset);
            }
            Gl.glEnd();
            // Right face: X stays at +width/2 while the corners vary in Y and Z.
            Gl.glBindTexture(Gl.GL_TEXTURE_2D, textures[modelUVs.right.textureIndex]);
            Gl.glBegin(Gl.GL_QUADS);
            startU = modelUVs.right.startU;
            endU = modelUVs.right.endU;
            startV = modelUVs.right.startV;
            endV = modelUVs.right.endV;
            if (modelUVs.right.flipU)
            {
                float tmp = startU;
                startU = endU;
                endU = tmp;
            }
            if (modelUVs.right.flipV)
            {
                float tmp = startV;
                startV = endV;
                endV = tmp;
            }
            if (modelUVs.right.rotateRight)
            {
                // Rotated right face: S is 1 - startV along the bottom edge and 1 - endV along the
                // top, and T goes from endU at -Z to startU at +Z.
                Gl.glTexCoord2f(1 - startV, endU);
                Gl.glVertex3f((width / 2F) / 16F + xOffset, (-height / 2F) / 16F + yOffset, (-depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(1 - endV, endU);
                Gl.glVertex3f((width / 2F) / 16F + xOffset, (height / 2F) / 16F + yOffset, (-depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(1 - endV, startU);
                Gl.glVertex3f((width / 2F) / 16F + xOffset, (height / 2F) / 16F + yOffset, (depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(1 - startV, startU);
                Gl.glVertex3f((width / 2F) / 16F + xOffset, (-height / 2F) / 16F + yOffset, (depth / 2F) / 16F + zOffset);
            }
            else
            {
                // U runs from endU at -Z to startU at +Z, and V runs from startV at the bottom to
                // endV at the top. Seen from outside at +X, +Z is on the viewer's left.
                Gl.glTexCoord2f(endU, startV);
                Gl.glVertex3f((width / 2F) / 16F + xOffset, (-height / 2F) / 16F + yOffset, (-depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(endU, endV);
                Gl.glVertex3f((width / 2F) / 16F + xOffset, (height / 2F) / 16F + yOffset, (-depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(startU, endV);
                Gl.glVertex3f((width / 2F) / 16F + xOffset, (height / 2F) / 16F + yOffset, (depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(startU, startV);
                Gl.glVertex3f((width / 2F) / 16F + xOffset, (-height / 2F) / 16F + yOffset, (depth / 2F) / 16F + zOffset);
            }
            Gl.glEnd();
            // Left face: X stays at -width/2, on the opposite side from the right face.
            Gl.glBindTexture(Gl.GL_TEXTURE_2D, textures[modelUVs.left.textureIndex]);
            Gl.glBegin(Gl.GL_QUADS);
            startU = modelUVs.left.startU;
            endU = modelUVs.left.endU;
            startV = modelUVs.left.startV;
            endV = modelUVs.left.endV;
            if (modelUVs.left.flipU)
            {
                float tmp = startU;
                startU = endU;
                endU = tmp;
            }
            if (modelUVs.left.flipV)
            {
                float tmp = startV;
                startV = endV;
                endV = tmp;
            }
            if (modelUVs.left.rotateRight)
            {
                // Rotated left face: S is 1 - startV along the bottom and 1 - endV along the top,
                // and T goes from startU at -Z to endU at +Z, the reverse of the right face.
                Gl.glTexCoord2f(1 - startV, startU);
                Gl.glVertex3f((-width / 2F) / 16F + xOffset, (-height / 2F) / 16F + yOffset, (-depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(1 - startV, endU);
                Gl.glVertex3f((-width / 2F) / 16F + xOffset, (-height / 2F) / 16F + yOffset, (depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(1 - endV, endU);
                Gl.glVertex3f((-width / 2F) / 16F + xOffset, (height / 2F) / 16F + yOffset, (depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(1 - endV, startU);
                Gl.glVertex3f((-width / 2F) / 16F + xOffset, (height / 2F) / 16F + yOffset, (-depth / 2F) / 16F + zOffset);
            }
            else
            {
                // Here startU is at -Z and endU at +Z, opposite to the right face, because seen
                // from outside at -X the viewer's left is -Z.
                Gl.glTexCoord2f(startU, startV);
                Gl.glVertex3f((-width / 2F) / 16F + xOffset, (-height / 2F) / 16F + yOffset, (-depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(endU, startV);
                Gl.glVertex3f((-width / 2F) / 16F + xOffset, (-height / 2F) / 16F + yOffset, (depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(endU, endV);
                Gl.glVertex3f((-width / 2F) / 16F + xOffset, (height / 2F) / 16F + yOffset, (depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(startU, endV);
                Gl.glVertex3f((-width / 2F) / 16F + xOffset, (height / 2F) / 16F + yOffset, (-depth / 2F) / 16F + zOffset);
            }
            Gl.glEnd();
            // The bottom face at -Y is the last one drawn; no top face follows, so the box stays
            // open on the +Y side.
            Gl.glBindTexture(Gl.GL_TEXTURE_2D, textures[modelUVs.bottom.textureIndex]);
            Gl.glBegin(Gl.GL_QUADS);
            startU = modelUVs.bottom.startU;
            endU = modelUVs.bottom.endU;
            startV = modelUVs.bottom.startV;
            endV = modelUVs.bottom.endV;
            if (modelUVs.bottom.flipU)
            {
                float tmp = startU;
                startU = endU;
                endU = tmp;
            }
            if (modelUVs.bottom.flipV)
            {
                float tmp = startV;
                startV = endV;
                endV = tmp;
            }
            if (modelUVs.bottom.rotateRight)
            {
                // Rotated bottom: the -Z edge takes 1 - endV and the +Z edge takes 1 - startV. U
                // runs from endU at -X to startU at +X, the same U direction as the unrotated
                // branch.
                Gl.glTexCoord2f(1 - endV, endU);
                Gl.glVertex3f((-width / 2F) / 16F + xOffset, (-height / 2F) / 16F + yOffset, (-depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(1 - endV, startU);
                Gl.glVertex3f((width / 2F) / 16F + xOffset, (-height / 2F) / 16F + yOffset, (-depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(1 - startV, startU);
                Gl.glVertex3f((width / 2F) / 16F + xOffset, (-height / 2F) / 16F + yOffset, (depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(1 - startV, endU);
                Gl.glVertex3f((-width / 2F) / 16F + xOffset, (-height / 2F) / 16F + yOffset, (depth / 2F) / 16F + zOffset);
            }
            else
            {
                // Unrotated, U runs from endU at -X to startU at +X, and V runs from startV at +Z
                // to endV at -Z; flipU or flipV reverses either direction.
                Gl.glTexCoord2f(endU, endV);
                Gl.glVertex3f((-width / 2F) / 16F + xOffset, (-height / 2F) / 16F + yOffset, (-depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(startU, endV);
                Gl.glVertex3f((width / 2F) / 16F + xOffset, (-height / 2F) / 16F + yOffset, (-depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(startU, startV);
                Gl.glVertex3f((width / 2F) / 16F + xOffset, (-height / 2F) / 16F + yOffset, (depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(endU, startV);
                Gl.glVertex3f((-width / 2F) / 16F + xOffset, (-height / 2F) / 16F + yOffset, (depth / 2F) / 16F + zOffset);
            }
            Gl.glEnd();
        }
        /// <summary>
        /// Draws the same box as drawModelNoTop but closed, emitting front, back, right, left, top
        /// and bottom in that order. Each face is its own bind, glBegin and glEnd group, with
        /// identical sizing (size / 2 / 16 plus offset) and identical flip handling. Only the back
        /// and top faces differ from drawModelNoTop.
        /// </summary>
        public static void drawModelDoor(float width, float height, float depth, float xOffset, float yOffset, float zOffset, UVinfo modelUVs)
        {
            // Front face at +Z, with the same corners and UV mapping as in drawModelNoTop,
            // including the rotated branch.
            Gl.glBindTexture(Gl.GL_TEXTURE_2D, textures[modelUVs.front.textureIndex]);
            Gl.glBegin(Gl.GL_QUADS);
            float startU = modelUVs.front.startU;
            float endU = modelUVs.front.endU;
            float startV = modelUVs.front.startV;
            float endV = modelUVs.front.endV;
            if (modelUVs.front.flipU)
            {
                float tmp = startU;
                startU = endU;
                endU = tmp;
            }
            if (modelUVs.front.flipV)
            {
                float tmp = startV;
                startV = endV;
                endV = tmp;
            }
            if (modelUVs.front.rotateRight)
            {
                Gl.glTexCoord2f(1 - startV, startU);
                Gl.glVertex3f((-width / 2F) / 16F + xOffset, (-height / 2F) / 16F + yOffset, (depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(1 - startV, endU);
                Gl.glVertex3f((width / 2F) / 16F + xOffset, (-height / 2F) / 16F + yOffset, (depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(1 - endV, endU);
                Gl.glVertex3f((width / 2F) / 16F + xOffset, (height / 2F) / 16F + yOffset, (depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(1 - endV, startU);
                Gl.glVertex3f((-width / 2F) / 16F + xOffset, (height / 2F) / 16F + yOffset, (depth / 2F) / 16F + zOffset);
            }
            else
            {
                Gl.glTexCoord2f(startU, startV);
                Gl.glVertex3f((-width / 2F) / 16F + xOffset, (-height / 2F) / 16F + yOffset, (depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(endU, startV);
                Gl.glVertex3f((width / 2F) / 16F + xOffset, (-height / 2F) / 16F + yOffset, (depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(endU, endV);
                Gl.glVertex3f((width / 2F) / 16F + xOffset, (height / 2F) / 16F + yOffset, (depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(startU, endV);
                Gl.glVertex3f((-width / 2F) / 16F + xOffset, (height / 2F) / 16F + yOffset, (depth / 2F) / 16F + zOffset);
            }
            Gl.glEnd();
            // Back face at -Z: its flip swaps still apply, but rotation does not.
            Gl.glBindTexture(Gl.GL_TEXTURE_2D, textures[modelUVs.back.textureIndex]);
            Gl.glBegin(Gl.GL_QUADS);
            startU = modelUVs.back.startU;
            endU = modelUVs.back.endU;
            startV = modelUVs.back.startV;
            endV = modelUVs.back.endV;
            if (modelUVs.back.flipU)
            {
                float tmp = startU;
                startU = endU;
                endU = tmp;
            }
            if (modelUVs.back.flipV)
            {
                float tmp = startV;
                startV = endV;
                endV = tmp;
            }
            // There is no rotateRight test here, so the back face always uses the unrotated
            // mapping, with startU at +X and endU at -X, even when back.rotateRight is set. The
            // corners are listed starting from the +X bottom corner and run the other way round,
            // but each corner gets the same texture coordinate as drawModelNoTop's unrotated back
            // face.
            Gl.glTexCoord2f(startU, startV);
            Gl.glVertex3f((width / 2F) / 16F + xOffset, (-height / 2F) / 16F + yOffset, (-depth / 2F) / 16F + zOffset);
            Gl.glTexCoord2f(endU, startV);
            Gl.glVertex3f((-width / 2F) / 16F + xOffset, (-height / 2F) / 16F + yOffset, (-depth / 2F) / 16F + zOffset);
            Gl.glTexCoord2f(endU, endV);
            Gl.glVertex3f((-width / 2F) / 16F + xOffset, (height / 2F) / 16F + yOffset, (-depth / 2F) / 16F + zOffset);
            Gl.glTexCoord2f(startU, endV);
            Gl.glVertex3f((width / 2F) / 16F + xOffset, (height / 2F) / 16F + yOffset, (-depth / 2F) / 16F + zOffset);
            Gl.glEnd();
            // Right face at +X, the same as in drawModelNoTop, with startU toward +Z in both
            // branches.
            Gl.glBindTexture(Gl.GL_TEXTURE_2D, textures[modelUVs.right.textureIndex]);
            Gl.glBegin(Gl.GL_QUADS);
            startU = modelUVs.right.startU;
            endU = modelUVs.right.endU;
            startV = modelUVs.right.startV;
            endV = modelUVs.right.endV;
            if (modelUVs.right.flipU)
            {
                float tmp = startU;
                startU = endU;
                endU = tmp;
            }
            if (modelUVs.right.flipV)
            {
                float tmp = startV;
                startV = endV;
                endV = tmp;
            }
            if (modelUVs.right.rotateRight)
            {
                Gl.glTexCoord2f(1 - startV, endU);
                Gl.glVertex3f((width / 2F) / 16F + xOffset, (-height / 2F) / 16F + yOffset, (-depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(1 - endV, endU);
                Gl.glVertex3f((width / 2F) / 16F + xOffset, (height / 2F) / 16F + yOffset, (-depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(1 - endV, startU);
                Gl.glVertex3f((width / 2F) / 16F + xOffset, (height / 2F) / 16F + yOffset, (depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(1 - startV, startU);
                Gl.glVertex3f((width / 2F) / 16F + xOffset, (-height / 2F) / 16F + yOffset, (depth / 2F) / 16F + zOffset);
            }
            else
            {
                Gl.glTexCoord2f(endU, startV);
                Gl.glVertex3f((width / 2F) / 16F + xOffset, (-height / 2F) / 16F + yOffset, (-depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(endU, endV);
                Gl.glVertex3f((width / 2F) / 16F + xOffset, (height / 2F) / 16F + yOffset, (-depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(startU, endV);
                Gl.glVertex3f((width / 2F) / 16F + xOffset, (height / 2F) / 16F + yOffset, (depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(startU, startV);
                Gl.glVertex3f((width / 2F) / 16F + xOffset, (-height / 2F) / 16F + yOffset, (depth / 2F) / 16F + zOffset);
            }
            Gl.glEnd();

            // Left face at -X, the same mapping as in drawModelNoTop, with startU toward -Z.
            Gl.glBindTexture(Gl.GL_TEXTURE_2D, textures[modelUVs.left.textureIndex]);
            Gl.glBegin(Gl.GL_QUADS);
            startU = modelUVs.left.startU;
            endU = modelUVs.left.endU;
            startV = modelUVs.left.startV;
            endV = modelUVs.left.endV;
            if (modelUVs.left.flipU)
            {
                float tmp = startU;
                startU = endU;
                endU = tmp;
            }
            if (modelUVs.left.flipV)
            {
                float tmp = startV;
                startV = endV;
                endV = tmp;
            }
            if (modelUVs.left.rotateRight)
            {
                Gl.glTexCoord2f(1 - startV, startU);
                Gl.glVertex3f((-width / 2F) / 16F + xOffset, (-height / 2F) / 16F + yOffset, (-depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(1 - startV, endU);
                Gl.glVertex3f((-width / 2F) / 16F + xOffset, (-height / 2F) / 16F + yOffset, (depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(1 - endV, endU);
                Gl.glVertex3f((-width / 2F) / 16F + xOffset, (height / 2F) / 16F + yOffset, (depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(1 - endV, startU);
                Gl.glVertex3f((-width / 2F) / 16F + xOffset, (height / 2F) / 16F + yOffset, (-depth / 2F) / 16F + zOffset);
            }
            else
            {
                Gl.glTexCoord2f(startU, startV);
                Gl.glVertex3f((-width / 2F) / 16F + xOffset, (-height / 2F) / 16F + yOffset, (-depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(endU, startV);
                Gl.glVertex3f((-width / 2F) / 16F + xOffset, (-height / 2F) / 16F + yOffset, (depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(endU, endV);
                Gl.glVertex3f((-width / 2F) / 16F + xOffset, (height / 2F) / 16F + yOffset, (depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(startU, endV);
                Gl.glVertex3f((-width / 2F) / 16F + xOffset, (height / 2F) / 16F + yOffset, (-depth / 2F) / 16F + zOffset);
            }
            Gl.glEnd();
            // Top face at +Y, the face drawModelNoTop omits; every corner has Y at +height/2.
            Gl.glBindTexture(Gl.GL_TEXTURE_2D, textures[modelUVs.top.textureIndex]);
            Gl.glBegin(Gl.GL_QUADS);
            startU = modelUVs.top.startU;
            endU = modelUVs.top.endU;
            startV = modelUVs.top.startV;
            endV = modelUVs.top.endV;
            if (modelUVs.top.flipU)
            {
                float tmp = startU;
                startU = endU;
                endU = tmp;
            }
            if (modelUVs.top.flipV)
            {
                float tmp = startV;
                startV = endV;
                endV = tmp;
            }
            if (modelUVs.top.rotateRight)
            {
                // Rotated top: the -Z edge takes 1 - endV and the +Z edge takes 1 - startV, while
                // T goes from startU at -X to endU at +X. With startV 0.25 and endV 0.5, S is 0.5
                // along -Z and 0.75 along +Z.
                Gl.glTexCoord2f(1 - endV, startU);
                Gl.glVertex3f((-width / 2F) / 16F + xOffset, (height / 2F) / 16F + yOffset, (-depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(1 - startV, startU);
                Gl.glVertex3f((-width / 2F) / 16F + xOffset, (height / 2F) / 16F + yOffset, (depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(1 - startV, endU);
                Gl.glVertex3f((width / 2F) / 16F + xOffset, (height / 2F) / 16F + yOffset, (depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(1 - endV, endU);
                Gl.glVertex3f((width / 2F) / 16F + xOffset, (height / 2F) / 16F + yOffset, (-depth / 2F) / 16F + zOffset);
            }
            else
            {
                // Unrotated, U runs from startU at -X to endU at +X, and V runs from startV at +Z
                // to endV at -Z. This is the same V direction as the bottom face, but with U the
                // other way round.
                Gl.glTexCoord2f(startU, endV);
                Gl.glVertex3f((-width / 2F) / 16F + xOffset, (height / 2F) / 16F + yOffset, (-depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(startU, startV);
                Gl.glVertex3f((-width / 2F) / 16F + xOffset, (height / 2F) / 16F + yOffset, (depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(endU, startV);
                Gl.glVertex3f((width / 2F) / 16F + xOffset, (height / 2F) / 16F + yOffset, (depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(endU, endV);
                Gl.glVertex3f((width / 2F) / 16F + xOffset, (height / 2F) / 16F + yOffset, (-depth / 2F) / 16F + zOffset);
            }
            Gl.glEnd();
            // Bottom face at -Y, identical to the bottom face of drawModelNoTop; drawing it last
            // closes the box.
            Gl.glBindTexture(Gl.GL_TEXTURE_2D, textures[modelUVs.bottom.textureIndex]);
            Gl.glBegin(Gl.GL_QUADS);
            startU = modelUVs.bottom.startU;
            endU = modelUVs.bottom.endU;
            startV = modelUVs.bottom.startV;
            endV = modelUVs.bottom.endV;
            if (modelUVs.bottom.flipU)
            {
                float tmp = startU;
                startU = endU;
                endU = tmp;
            }
            if (modelUVs.bottom.flipV)
            {
                float tmp = startV;
                startV = endV;
                endV = tmp;
            }
            if (modelUVs.bottom.rotateRight)
            {
                Gl.glTexCoord2f(1 - endV, endU);
                Gl.glVertex3f((-width / 2F) / 16F + xOffset, (-height / 2F) / 16F + yOffset, (-depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(1 - endV, startU);
                Gl.glVertex3f((width / 2F) / 16F + xOffset, (-height / 2F) / 16F + yOffset, (-depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(1 - startV, startU);
                Gl.glVertex3f((width / 2F) / 16F + xOffset, (-height / 2F) / 16F + yOffset, (depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(1 - startV, endU);
                Gl.glVertex3f((-width / 2F) / 16F + xOffset, (-height / 2F) / 16F + yOffset, (depth / 2F) / 16F + zOffset);
            }
            else
            {
                Gl.glTexCoord2f(endU, endV);
                Gl.glVertex3f((-width / 2F) / 16F + xOffset, (-height / 2F) / 16F + yOffset, (-depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(startU, endV);
                Gl.glVertex3f((width / 2F) / 16F + xOffset, (-height / 2F) / 16F + yOffset, (-depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(startU, startV);
                Gl.glVertex3f((width / 2F) / 16F + xOffset, (-height / 2F) / 16F + yOffset, (depth / 2F) / 16F + zOffset);
                Gl.glTexCoord2f(endU, startV);
                Gl.glVertex3f((-width / 2F) / 16F + xOffset, (-height / 2F) / 16F + yOffset, (depth / 2F) / 16F + zOffset);
            }
            Gl.glEnd();
        }

        /// <summary>
        /// Six-argument overload of drawModelTextureMapped; it does no drawing of its own.
        /// </summary>
        public static void drawModelTextureMapped(float x, float y, float z, float width, float height, float depth)
        {
            // Passes the six values through in the same order and fills the remaining four
            // parameters with 0, 0, 0 and false, so callers get whatever the longer overload does
            // with those values.
            drawModelTextureMapped(x, y, z, width, height, depth, 0, 0, 0, false);
        }
    }
}
