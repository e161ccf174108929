/*
 * Loads the block textures used by the OpenGL preview window and keeps the window's viewport and
 * input state current. loadOpenGLTextures is the entry point: it frees and regenerates 64 texture
 * names, then fills slots from the block's texture list, with stone always in slot 63. Animated or
 * composite blocks then overwrite the low slots with frames cut from sprite strips or built by
 * pixel compositing. Every path ends in one of the loadOpenGLTexture overloads, which flip each
 * bitmap and upload it to textures[index]. textureCount tells the rest of the form how many slots
 * hold current frames.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Tao.OpenGl;

namespace MinecraftTextureStudio
{
	public partial class FrmTexturePreview : Form
	{
		/// <summary>
		/// One pressed flag per key code, set and cleared by Form_KeyDown and Form_KeyUp.
		/// </summary>
		public static bool[] keys = new bool[256];
		public static bool active=true;
		/// <summary>
		/// Set by Form_Closing when the form is closing.
		/// </summary>
		public static bool done=false;
		
		public static bool mouseDown=false;
		 
		/// <summary>
		/// Stays true until the first loadOpenGLTextures call, so that call skips glDeleteTextures
		/// because no names have been generated yet.
		/// </summary>
		public static bool firstLoad=true;

		public static float animationSpeed=100;
		public static float fireAnimationSpeed=25;
		
		public static float orbitDistance=2.5f;

		/// <summary>
		/// Texture names from glGenTextures, so every index passed to a loader must be 0 to 63.
		/// Slot 63 holds plain stone unless the fire loader overwrites it.
		/// </summary>
		public static int[] textures = new int[64];
		/// <summary>
		/// How many low slots hold current textures or animation frames for the selected block.
		/// </summary>
		public static int textureCount=1;
		
		/// <summary>
		/// Reloads all textures for the block in changeBlockName and marks the time of the change.
		/// Special block names then overwrite slots from 0 upward. Fire fills all 64 slots, so its
		/// last frame replaces the stone in slot 63. Any exception is shown in a message box, and
		/// the method returns true in every case.
		/// </summary>
		public static bool loadOpenGLTextures()
		{
			try {
				FrmTexturePreview.blockChangeTime=System.DateTime.Now;
				
				FrmTexturePreview.textureCount=1;
				
				if (FrmTexturePreview.firstLoad){
					FrmTexturePreview.firstLoad=false;
				}else{
					// Frees the previous block's 64 names before new ones are generated below, so
					// each reload does not keep the old textures.
					Gl.glDeleteTextures(64, FrmTexturePreview.textures);
				}
				
				// blockName is copied from changeBlockName before the texture list and model type
				// are looked up, so both use the new block.
				FrmTexturePreview.blockName=FrmTexturePreview.changeBlockName;
		  	 
				Gl.glGenTextures(64, FrmTexturePreview.textures);
	  	  
				List<string> textureNames=Blocks.getTextures(blockName);
	  	  
				// Ordinary blocks keep this count. The special cases below reset it to their own
				// frame count.
				FrmTexturePreview.textureCount=textureNames.Count;
	  	  
				for (int i=0;i<textureNames.Count;i++){
					FrmTexturePreview.loadOpenGLTexture(textureNames[i],i);
				}
				
				//load stone last for destroy animation
				FrmTexturePreview.loadOpenGLTexture(FrmMain.directory+"\\assets\\minecraft\\textures\\blocks\\stone.png",63);
		  	 
				FrmTexturePreview.modelType=getModelType(FrmTexturePreview.blockName);
				
				if (FrmTexturePreview.blockName=="Grass Block"){
					FrmTexturePreview.loadGrassBlock();
				}else if (FrmTexturePreview.blockName=="Water Still"){
					FrmTexturePreview.loadTextureStrip(FrmMain.directory+"\\assets\\minecraft\\textures\\blocks\\water_still.png",32);
				}else if (FrmTexturePreview.blockName=="Water Flowing"){
					
					FrmTexturePreview.loadTextureStrip(FrmMain.directory+"\\assets\\minecraft\\textures\\blocks\\water_flow.png",64);
				}else if (FrmTexturePreview.blockName=="Lava Still"){
					FrmTexturePreview.loadTextureStrip(FrmMain.directory+"\\assets\\minecraft\\textures\\blocks\\lava_still.png",20);
				}else if (FrmTexturePreview.blockName=="Lava Flowing"){
					FrmTexturePreview.loadTextureStrip(FrmMain.directory+"\\assets\\minecraft\\textures\\blocks\\lava_flow.png",32);
				}else if (FrmTexturePreview.blockName=="Fire"){
					FrmTexturePreview.loadFireTextures();
					FrmTexturePreview.textureCount=64;
				}else if (FrmTexturePreview.blockName=="Portal"){
					FrmTexturePreview.loadTextureStrip(FrmMain.directory+"\\assets\\minecraft\\textures\\blocks\\portal.png",32);
				}else if (FrmTexturePreview.blockName=="Destroy"){
					FrmTexturePreview.loadDestroyAnimation();
				}
			} catch (Exception ex) {
				MessageBox.Show("Exception occured loading opengl textures: "+ex.Message);
			}
		  	 
			return true;
		}

		/// <summary>
		/// Builds the grass side in slot 0. The overlay is tinted by averaging each channel with
		/// (84,212,0) while keeping its alpha. For example, a (100,100,100) pixel becomes
		/// (92,156,50). Fully opaque overlay pixels then replace grass_side pixels, and other
		/// pixels leave the base showing. The grass top goes to slot 1, where the path loader
		/// applies the same tint, and dirt goes to slot 2.
		/// </summary>
		private static void loadGrassBlock(){
			
		  	Bitmap colorBitmap = new Bitmap((FrmMain.directory+"\\assets\\minecraft\\textures\\blocks\\grass_side_overlay.png").Replace('\\',Path.DirectorySeparatorChar));
		  	
		  	// Works on a copy so the file-backed bitmap can be disposed at once.
		  	Bitmap overlayBitmap=new Bitmap(colorBitmap); colorBitmap.Dispose();
		  	
		  	Color tint=Color.FromArgb(255,84,212,0);
		  	
		  	for(int y=0;y<overlayBitmap.Height;y++){
		  		
		  		for(int x=0;x<overlayBitmap.Width;x++){
		  			
		  			Color c=overlayBitmap.GetPixel(x,y);
		  			
		  			Color tinted=Color.FromArgb(c.A,(c.R/2)+(tint.R/2),(c.G/2)+(tint.G/2),(c.B/2)+(tint.B/2));
		  			
		  			overlayBitmap.SetPixel(x,y,tinted);
		  		}
		  	}
		  	
		  	Bitmap baseBitmap=new Bitmap((FrmMain.directory+"\\assets\\minecraft\\textures\\blocks\\grass_side.png").Replace('\\',Path.DirectorySeparatorChar));
		  	
		  	Bitmap grassBitmap=new Bitmap(baseBitmap); baseBitmap.Dispose();
		  	
		  	// Loops over the base bitmap's size but reads the overlay, so the overlay must be at
		  	// least as large as grass_side or GetPixel throws.
		  	for(int y=0;y<grassBitmap.Height;y++){
		  		
		  		for(int x=0;x<grassBitmap.Width;x++){
		  			
		  			Color c=overlayBitmap.GetPixel(x,y);
		  			
		  			if (c.A==255){
		  				grassBitmap.SetPixel(x,y,c);
		  			}
		  		}
		  	}
		  	
		  	overlayBitmap.Dispose();
		  	
		  	// The bitmap overload disposes grassBitmap itself, so no Dispose follows.
		  	FrmTexturePreview.loadOpenGLTexture(grassBitmap,0);
			FrmTexturePreview.loadOpenGLTexture(FrmMain.directory+"\\assets\\minecraft\\textures\\blocks\\grass_top.png",1);
			FrmTexturePreview.loadOpenGLTexture(FrmMain.directory+"\\assets\\minecraft\\textures\\blocks\\dirt.png",2);
		}
		
		/// <summary>
		/// Cuts 32 frames of 16x16 from each fire layer strip. Frame k is read from rows 16k to
		/// 16k+15, so frame 5 comes from rows 80 to 95. Layer 0 fills slots 0 to 31 and layer 1
		/// fills slots 32 to 63, because texPos keeps counting across both loops. Each sheet must
		/// be at least 16 wide and 512 tall.
		/// </summary>
		public static bool loadFireTextures()
		{
			FrmTexturePreview.textureCount=64;
			
			Bitmap fireBitmapLayer0=new Bitmap((FrmMain.directory+"\\assets\\minecraft\\textures\\blocks\\fire_layer_0.png").Replace('\\',Path.DirectorySeparatorChar));
		  			
			int offset=0;
			int texPos=0;
			
			try {
				for(int i=0;i<32;i+=1){
			
					Bitmap layer0=new Bitmap(16,16);
				
					for(int y=0;y<16;y++){
						for(int x=0;x<16;x++){
							layer0.SetPixel(x,y,fireBitmapLayer0.GetPixel(x,y+offset));
						}
					}
				
					FrmTexturePreview.loadOpenGLTexture(layer0,texPos);
				
					offset+=16;
					texPos++;
				}
			} finally {
				fireBitmapLayer0.Dispose();
			}
			
			Bitmap fireBitmapLayer1=new Bitmap((FrmMain.directory+"\\assets\\minecraft\\textures\\blocks\\fire_layer_1.png").Replace('\\',Path.DirectorySeparatorChar));
			
			// offset restarts for the second sheet, but texPos does not, so layer 1 lands after
			// layer 0.
			offset=0;
			
			try {
				for(int i=32;i<64;i+=1){
			
					Bitmap layer1=new Bitmap(16,16);
				
					for(int y=0;y<16;y++){
						for(int x=0;x<16;x++){
							layer1.SetPixel(x,y,fireBitmapLayer1.GetPixel(x,y+offset));
						}
					}
				
					FrmTexturePreview.loadOpenGLTexture(layer1,texPos);
				
					offset+=16;
					texPos++;
				}
			} finally {
				fireBitmapLayer1.Dispose();
			}
			
			return true;
		}
		
		/// <summary>
		/// Splits a vertical strip of square frames into slots 0 to frames-1. Frame i starts at row
		/// i*size. The sheet must hold frames*size rows, or GetPixel throws and the finally block
		/// still disposes the sheet.
		/// </summary>
		public static bool loadTextureStrip(string path, int frames)
		{
			Bitmap bitmap=new Bitmap(path.Replace('\\',Path.DirectorySeparatorChar));
			
			int offset=0;
			
			FrmTexturePreview.textureCount=frames;
			
			int size=bitmap.Width;
			
			// For water_flow the frame side is half the width, so only the left half of each row
			// is read. A 32-wide sheet gives 16x16 frames, and frame 3 comes from rows 48 to 63.
			if (path.EndsWith("water_flow.png")){
				size/=2;
			}
			
			try {
				for(int i=0;i<frames;i++){
				
					Bitmap texture=new Bitmap(size,size);
				
					for(int y=0;y<size;y++){
						for(int x=0;x<size;x++){
							texture.SetPixel(x,y,bitmap.GetPixel(x,y+offset));
						}
					}
				
					FrmTexturePreview.loadOpenGLTexture(texture,i);
				
					offset+=size;
				}
			
				FrmTexturePreview.textureCount=frames;
			} finally {
				bitmap.Dispose();
			}
			
			return true;
		}
		
		/// <summary>
		/// Builds ten break-stage textures in slots 0 to 9. stone.png is reloaded on every pass, so
		/// each stage starts from clean stone instead of stacking on the previous stage's cracks.
		/// If stone.png is missing, stoneBitmap stays null and the upload returns false, leaving
		/// that slot without an image.
		/// </summary>
		public static void loadDestroyAnimation(){
			FrmTexturePreview.textureCount=10;
			Bitmap stoneBitmap=null;
			
			for(int i=0;i<10;i++){
			
				stoneBitmap=null;
				
				if (File.Exists((FrmMain.directory+"\\assets\\minecraft\\textures\\blocks\\stone.png").Replace('\\',Path.DirectorySeparatorChar))){
					stoneBitmap=new Bitmap((FrmMain.directory+"\\assets\\minecraft\\textures\\blocks\\stone.png").Replace('\\',Path.DirectorySeparatorChar));
				}
			
				Bitmap stageBitmap=new Bitmap((FrmMain.directory+"\\assets\\minecraft\\textures\\blocks\\destroy_stage_"+i.ToString()+".png").Replace('\\',Path.DirectorySeparatorChar));
				
				if (stoneBitmap!=null){
				
					// Only the top-left 16x16 is covered, and only fully opaque stage pixels
					// replace stone.
					for(int y=0;y<16;y+=1){
					
						for(int x=0;x<16;x+=1){
							
							Color destroy=stageBitmap.GetPixel(x,y);
							
							if (destroy.A==255){
								stoneBitmap.SetPixel(x,y,destroy);
							}
						}
					}	
				}
				
				// The upload disposes stoneBitmap, which is why a new one is opened on the next
				// pass.
				loadOpenGLTexture(stoneBitmap,i);
				
				stageBitmap.Dispose();
			}
			
			if (stoneBitmap!=null){
				stoneBitmap.Dispose();
			}
		}
		
		/// <summary>
		/// Uploads a caller-built bitmap to slot index and takes ownership of it, because the
		/// bitmap is disposed here. A null bitmap uploads nothing and returns false. The slot's
		/// name must already come from glGenTextures.
		/// </summary>
		public static bool loadOpenGLTexture(Bitmap textureImage, int index)
		{
			bool bRet=false;

			if (textureImage!=null){
				bRet=true;

				// libgdiplus flips no bitmap that was drawn into, as new Bitmap(Image) is, while a
				// converted clone of it flips on every platform.
				Bitmap original=textureImage; textureImage=original.Clone(new Rectangle(0, 0, original.Width, original.Height),System.Drawing.Imaging.PixelFormat.Format32bppArgb); original.Dispose();

				// Rotating 180 degrees and then mirroring on X flips the image vertically only, so
				// the top row is uploaded first as the bottom row, matching OpenGL's bottom-left
				// texture origin.
				textureImage.RotateFlip(RotateFlipType.Rotate180FlipX);
			
				Rectangle rectangle=new Rectangle(0, 0, textureImage.Width, textureImage.Height);

				BitmapData bitmapData = textureImage.LockBits(rectangle,ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

				Gl.glBindTexture(Gl.GL_TEXTURE_2D, FrmTexturePreview.textures[index]);

				// Format32bppArgb stores bytes in the order B, G, R, A, which is why the source
				// format is GL_BGRA.
				Gl.glTexImage2D(Gl.GL_TEXTURE_2D, 0, Gl.GL_RGBA16, textureImage.Width,textureImage.Height, 0, Gl.GL_BGRA, Gl.GL_UNSIGNED_BYTE, bitmapData.Scan0);

				// Nearest filtering keeps pixel art sharp when the texture is scaled.
				Gl.glTexParameteri(Gl.GL_TEXTURE_2D, Gl.GL_TEXTURE_MIN_FILTER,Gl.GL_NEAREST);

				Gl.glTexParameteri(Gl.GL_TEXTURE_2D, Gl.GL_TEXTURE_MAG_FILTER,Gl.GL_NEAREST);

				if (textureImage != null) {
					
					textureImage.UnlockBits(bitmapData);
					textureImage.Dispose();
				}
			}
			
			return bRet;
		}

		/// <summary>
		/// Same upload as the two-argument overload, but first recolors by file name. The name is
		/// taken after the last backslash, so the path must use backslashes. Listed foliage gets
		/// the green average. Redstone dust keeps a quarter of its red and drops green and blue, so
		/// R 200 becomes (50,0,0) with alpha unchanged.
		/// </summary>
		public static bool loadOpenGLTexture(Bitmap textureImage, string path, int index)
		{
			bool bRet=false;

			string fileName=path.Substring(path.LastIndexOf("\\")+1,path.Length-path.LastIndexOf("\\")-1);
			
			if ((fileName=="grass_top.png")||(fileName=="tallgrass.png")||(fileName=="vine.png")||(fileName=="waterlily.png")||(fileName=="leaves_acacia.png")||(fileName=="leaves_acacia_opaque.png")||(fileName=="leaves_big_oak.png")||(fileName=="leaves_big_oak_opaque.png")||(fileName=="leaves_birch.png")||(fileName=="leaves_birch_opaque.png")||(fileName=="leaves_jungle.png")||(fileName=="leaves_jungle_opaque.png")||(fileName=="leaves_oak.png")||(fileName=="leaves_oak_opaque.png")||(fileName=="leaves_spruce.png")||(fileName=="leaves_spruce_opaque.png")||(fileName=="double_plant_grass_bottom.png")||(fileName=="double_plant_grass_top.png")||(fileName=="double_plant_fern_bottom.png")||(fileName=="double_plant_fern_top.png")||(fileName=="pumpkin_stem_connected.png")||(fileName=="pumpkin_stem_disconnected.png")||(fileName=="melon_stem_connected.png")||(fileName=="melon_stem_disconnected.png")){
				Color tint=Color.FromArgb(255,84,212,0);

				for(int y=0;y<textureImage.Height;y++){

					for(int x=0;x<textureImage.Width;x++){

						Color c=textureImage.GetPixel(x,y);

						Color tinted=Color.FromArgb(c.A,(c.R/2)+(tint.R/2),(c.G/2)+(tint.G/2),(c.B/2)+(tint.B/2));

						textureImage.SetPixel(x,y,tinted);
					}
				}
			}
			
			//colormap redstone
			if ((fileName=="redstone_dust_cross.png")||(fileName=="redstone_dust_line.png")){
				Color tint=Color.FromArgb(255,0,0,0);

				for(int y=0;y<textureImage.Height;y++){

					for(int x=0;x<textureImage.Width;x++){

						Color c=textureImage.GetPixel(x,y);

						// tint.R is 0, so the three-quarter term adds nothing.
						Color tinted=Color.FromArgb(c.A,(int)(((float)c.R*1/4)+((float)tint.R*3/4)),0,0);

						textureImage.SetPixel(x,y,tinted);
					}
				}
			}
			
			if (textureImage!=null){
				bRet=true;

				Bitmap original=textureImage; textureImage=original.Clone(new Rectangle(0, 0, original.Width, original.Height),System.Drawing.Imaging.PixelFormat.Format32bppArgb); original.Dispose();

				textureImage.RotateFlip(RotateFlipType.Rotate180FlipX);
			
				Rectangle rectangle=new Rectangle(0, 0, textureImage.Width, textureImage.Height);

				BitmapData bitmapData = textureImage.LockBits(rectangle,ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

				Gl.glBindTexture(Gl.GL_TEXTURE_2D, FrmTexturePreview.textures[index]);

				Gl.glTexImage2D(Gl.GL_TEXTURE_2D, 0, Gl.GL_RGBA16, textureImage.Width,textureImage.Height, 0, Gl.GL_BGRA, Gl.GL_UNSIGNED_BYTE, bitmapData.Scan0);

				Gl.glTexParameteri(Gl.GL_TEXTURE_2D, Gl.GL_TEXTURE_MIN_FILTER,Gl.GL_NEAREST);

				Gl.glTexParameteri(Gl.GL_TEXTURE_2D, Gl.GL_TEXTURE_MAG_FILTER,Gl.GL_NEAREST);

				if (textureImage != null) {
					
					textureImage.UnlockBits(bitmapData);
					textureImage.Dispose();
				}
			}
			
			return bRet;
		}

		/// <summary>
		/// Loads a texture from disk into slot index, but only when a texture pack is loaded;
		/// otherwise it returns false. A file that fails to open is logged to the console and also
		/// returns false, leaving the slot without an image. Successful loads get the same
		/// name-based tints as the bitmap overload.
		/// </summary>
		public static bool loadOpenGLTexture(string path, int index)
		{
			bool bRet=false;

			if (FrmMain.texturePackLoaded){

				Bitmap contentBitmap=null;
				try {
					contentBitmap=new Bitmap(path.Replace('\\',Path.DirectorySeparatorChar));
				} catch (Exception e2) {
					contentBitmap=null;
					Console.WriteLine("Exception occured trying to load "+path+": "+e2.Message);
				}
				
				string fileName=path.Substring(path.LastIndexOf("\\")+1,path.Length-path.LastIndexOf("\\")-1);
				
				if ((contentBitmap!=null)&&((fileName=="grass_top.png")||(fileName=="tallgrass.png")||(fileName=="vine.png")||(fileName=="waterlily.png")||(fileName=="leaves_acacia.png")||(fileName=="leaves_acacia_opaque.png")||(fileName=="leaves_big_oak.png")||(fileName=="leaves_big_oak_opaque.png")||(fileName=="leaves_birch.png")||(fileName=="leaves_birch_opaque.png")||(fileName=="leaves_jungle.png")||(fileName=="leaves_jungle_opaque.png")||(fileName=="leaves_oak.png")||(fileName=="leaves_oak_opaque.png")||(fileName=="leaves_spruce.png")||(fileName=="leaves_spruce_opaque.png")||(fileName=="double_plant_grass_bottom.png")||(fileName=="double_plant_grass_top.png")||(fileName=="double_plant_fern_bottom.png")||(fileName=="double_plant_fern_top.png")||(fileName=="pumpkin_stem_connected.png")||(fileName=="pumpkin_stem_disconnected.png")||(fileName=="melon_stem_connected.png")||(fileName=="melon_stem_disconnected.png"))){
					Color tint=Color.FromArgb(255,84,212,0);

					for(int y=0;y<contentBitmap.Height;y++){

						for(int x=0;x<contentBitmap.Width;x++){

							Color c=contentBitmap.GetPixel(x,y);

							Color tinted=Color.FromArgb(c.A,(c.R/2)+(tint.R/2),(c.G/2)+(tint.G/2),(c.B/2)+(tint.B/2));

							contentBitmap.SetPixel(x,y,tinted);
						}
					}
				}
			
				//colormap redstone
				if ((contentBitmap!=null)&&((fileName=="redstone_dust_cross.png")||(fileName=="redstone_dust_line.png"))){
					Color tint=Color.FromArgb(255,0,0,0);

					for(int y=0;y<contentBitmap.Height;y++){

						for(int x=0;x<contentBitmap.Width;x++){

							Color c=contentBitmap.GetPixel(x,y);

							Color tinted=Color.FromArgb(c.A,(int)(((float)c.R*1/4)+((float)tint.R*3/4)),0,0);

							contentBitmap.SetPixel(x,y,tinted);
						}
					}
				}
				
				if (contentBitmap!=null){
					bRet=true;

					// No 32bpp clone is made here. LockBits below asks for Format32bppArgb, so the
					// bytes handed to OpenGL are in that layout.
					contentBitmap.RotateFlip(RotateFlipType.Rotate180FlipX);

					Rectangle rectangle=new Rectangle(0, 0, contentBitmap.Width, contentBitmap.Height);

					BitmapData bitmapData = contentBitmap.LockBits(rectangle,ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

					Gl.glBindTexture(Gl.GL_TEXTURE_2D, FrmTexturePreview.textures[index]);

					Gl.glTexImage2D(Gl.GL_TEXTURE_2D, 0, Gl.GL_RGBA16, contentBitmap.Width,contentBitmap.Height, 0, Gl.GL_BGRA, Gl.GL_UNSIGNED_BYTE, bitmapData.Scan0);

					Gl.glTexParameteri(Gl.GL_TEXTURE_2D, Gl.GL_TEXTURE_MIN_FILTER,Gl.GL_NEAREST);

					Gl.glTexParameteri(Gl.GL_TEXTURE_2D, Gl.GL_TEXTURE_MAG_FILTER,Gl.GL_NEAREST);

					if (contentBitmap != null) {
						
						contentBitmap.UnlockBits(bitmapData);
						contentBitmap.Dispose();
					}
				}
			}

			return bRet;
		}
  	 
		/// <summary>
		/// Height 0 is raised to 1 so the aspect-ratio division below cannot divide by zero. The
		/// projection uses a 45-degree vertical field of view with depth 0.1 to 100. The modelview
		/// matrix is reset last, so later drawing starts from identity.
		/// </summary>
		public static void resizeOpenGLWindow(int width,int height)
		{
			if (height==0){
				height=1;
			}

			FrmTexturePreview.windowWidth=width;
			FrmTexturePreview.windowHeight=height;

			Gl.glViewport(0,0,width,height);
			Gl.glMatrixMode(Gl.GL_PROJECTION);
			Gl.glLoadIdentity();
			Glu.gluPerspective(45.0d, (double)width / height, 0.1d, 100.0d);
			Gl.glMatrixMode(Gl.GL_MODELVIEW);
			Gl.glLoadIdentity();
		}
		
		public void Form_Activated(object sender, EventArgs e)
		{
		}
		public void Form_Closing(object sender, CancelEventArgs e)
		{
			done=true;
		}
		public void Form_Deactivate(object sender, EventArgs e)
		{
		}
		public void Form_KeyDown(object sender, KeyEventArgs e)
		{
			// keys has 256 entries: index by the key code, since Mono's KeyValue keeps the modifier bits.
			keys[(int)e.KeyCode] = true;
		} 
		public void Form_KeyUp(object sender, KeyEventArgs e)
		{
			// Clears the same KeyCode index that Form_KeyDown set, so the pair stays in step.
			keys[(int)e.KeyCode] = false;
		} 
		public void Form_Resize(object sender, EventArgs e)
		{
			FrmTexturePreview.resizeOpenGLWindow(form.Width, form.Height);
		} 
		/// <summary>
		/// Sets a 284x262 client area and the icon from resources. The window opens at screen point
		/// (500,100) because the start position is Manual.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTexturePreview));
			this.SuspendLayout();
			// 
			// FrmTexturePreview
			// 
			this.ClientSize = new System.Drawing.Size(284, 262);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = new System.Drawing.Point(500, 100);
			this.Name = "FrmTexturePreview";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.ResumeLayout(false);

		}
	}
}
