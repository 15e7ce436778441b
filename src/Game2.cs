/*
 * Renders a 3D model whose roll and pitch follow values read from a Control2 form, with keyboard
 * keys adding rotation, and overlays the current angles as text. LoadContent loads the font and
 * model and records the aspect ratio. Update converts the form's angles and applies the keys. Draw
 * builds each mesh's world matrix from those rotations and draws it with a fixed camera. The
 * Control2 constructor must be used, since Update reads form2 every frame.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion
namespace Cosa
{
    public class Game2 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Sets an 800x600 back buffer; the parameterless constructor leaves the default size and
        /// no form.
        /// </summary>
        public Game2(Control2 form)
        {
            form2 = form;
            graphics = new GraphicsDeviceManager(this);

            graphics.PreferredBackBufferWidth = 800;
            graphics.PreferredBackBufferHeight = 600;
            Content.RootDirectory = "Content";
        }

        public Game2()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";

        }
        public Control2 form2;
        
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;


        
        Model myModel;
        float aspectRatio;
        // Current position in game space.
        Vector3 modelPosition = Vector3.Zero;
        float modelRotationY = 0.0f;
        float modelRotationX = 0.0f;
        float modelRotationZ = 0.0f;
        // Position of camera in world space.
        Vector3 cameraPosition = new Vector3(0, 50, 5000);
        SpriteFont spriteFont;

        protected override void Initialize()
        {
            base.Initialize();
        }
        protected override void LoadContent()
        {
        	
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);
            
            spriteFont = Content.Load<SpriteFont>("SpriteFont1");
            myModel = Content.Load<Model>("Models\\p1_wedge");

            // Taken once from the viewport at load time, so a later resize does not change the
            // projection.
            aspectRatio = graphics.GraphicsDevice.Viewport.AspectRatio;
        }
        protected override void UnloadContent()
        {
        }
        
        
        protected override void Update(GameTime gameTime)
        {
            GamePadState currentState = GamePad.GetState(PlayerIndex.One);
            
            // Allows the game to exit
            if (currentState.Buttons.Back == ButtonState.Pressed)
                this.Exit();

            // Degrees times π/180 gives radians, and the extra factor of 2 doubles the angle: a
            // roll of 15 becomes 15 × π/180 × 2 ≈ 0.524 rad, which is 30°.
            modelRotationX = form2.roll * MathHelper.Pi/ 180f*2f ;
            modelRotationZ = form2.pitch * MathHelper.Pi / 180f*2f ;

            // Yaw accumulates one degree per frame while a key is held, but X and Z were just
            // overwritten from the form, so the arrow keys only offset them by one degree in the
            // frame they are pressed.
            if (Keyboard.GetState().IsKeyDown(Keys.A))
                modelRotationY += MathHelper.ToRadians(1);
            if (Keyboard.GetState().IsKeyDown(Keys.S))
                modelRotationY -= MathHelper.ToRadians(1);
            if (Keyboard.GetState().IsKeyDown(Keys.Up))
                modelRotationX += MathHelper.ToRadians(1);
            if (Keyboard.GetState().IsKeyDown(Keys.Down))
                modelRotationX -= MathHelper.ToRadians(1);
            if (Keyboard.GetState().IsKeyDown(Keys.Left))
                modelRotationZ += MathHelper.ToRadians(1);
            if (Keyboard.GetState().IsKeyDown(Keys.Right))
                modelRotationZ -= MathHelper.ToRadians(1);

            base.Update(gameTime);
        }
        protected override void Draw(GameTime gameTime)
        {

            // Copy any parent transforms.
            graphics.GraphicsDevice.Clear(Color.CornflowerBlue);
            Matrix[] transforms = new Matrix[myModel.Bones.Count];
            myModel.CopyAbsoluteBoneTransformsTo(transforms);
            foreach (ModelMesh mesh in myModel.Meshes)
            {
                foreach (Effect effect in mesh.Effects)
                {
                    // The cast requires every mesh effect to be a BasicEffect; any other effect
                    // type throws InvalidCastException.
                    BasicEffect be = (BasicEffect)effect;
                    be.EnableDefaultLighting();
                    // XNA multiplies row vectors, so the bone transform applies first, then
                    // rotation about Y, then X, then Z, and finally the translation.
                    be.World = transforms[mesh.ParentBone.Index]
                               * Matrix.CreateRotationY(modelRotationY)
                               * Matrix.CreateRotationX(modelRotationX)
                               * Matrix.CreateRotationZ(modelRotationZ)
                               * Matrix.CreateTranslation(modelPosition);
                    // The camera sits 5000 units back and 50 up, looking at the origin; the far
                    // plane at 10000 keeps the model inside the view.
                    be.View = Matrix.CreateLookAt(cameraPosition, Vector3.Zero, Vector3.Up);
                    be.Projection = Matrix.CreatePerspectiveFieldOfView(
                        MathHelper.ToRadians(45.0f), aspectRatio,
                        1.0f, 10000.0f);
                }
                mesh.Draw();
            }

            spriteBatch.Begin();

            // The angles are printed in radians, not degrees.
            spriteBatch.DrawString(spriteFont, "Pitch:" + modelRotationZ + ", Roll:" + modelRotationX + ", Yaw:" + modelRotationY, new Vector2(100, 60), Color.White);
            spriteBatch.End();

            base.Draw(gameTime);
        }
    }
    
}
