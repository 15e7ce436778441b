/*
 * Moves an ant across the screen as a state machine. It walks right until it reaches a shared
 * distance, waits up to two seconds for a collision, and then either continues or turns back. The
 * textures and source rectangle are static, so the static Load must run once before any ant is
 * drawn. Every ant shares them, along with distancia.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Cosa
{
    class hormiga
    {
        public static Texture2D Texture;
        public static Texture2D TextureEspejo;
        public static Rectangle Rectangle;
        
        public Vector2 Speed = new Vector2(2, 0);
        public Vector2 Position;
        public float Timer = 0;
        public float Rotation = 0;
        public Vector2 Origin = Vector2.Zero;
        public static int distancia;

        public bool Collision;
        public enum states { walking, waiting, returning, continuing }
        public states CurrentState = states.walking;

        public static void Load(ContentManager Content)
        {
        	
            Texture = Content.Load<Texture2D>("CosaHormiga");
            TextureEspejo = Content.Load<Texture2D>("CosaHormigaEspejo");
            Rectangle = new Rectangle(0, 0, Texture.Width, Texture.Height);
        }
        public void Update(GameTime gameTime)
        {
            // Position moves by the speed from the previous frame, so a speed set below takes
            // effect on the next Update.
            this.Position += this.Speed;
            switch (this.CurrentState)
            {
                case states.walking:
                    this.Speed = new Vector2(2, 0);
                    if (this.Position.X >= distancia)
                    {
                        this.CurrentState = states.waiting;
                    }
                    break;
                case states.waiting:
                    this.Speed = new Vector2(0, 0);
                    this.Timer += (float)gameTime.ElapsedGameTime.TotalSeconds;
                    // Collision is tested first and resets Timer, so a collision in the same frame
                    // the timer passes 2 s still leads to continuing.
                    if (this.Collision)
                    {
                        this.CurrentState = states.continuing;
                        this.Timer = 0;
                    }
                    if (this.Timer > 2)
                    {
                        this.CurrentState = states.returning;
                        this.Timer = 0;
                    }
                    break;
                case states.returning:
                    this.Speed = new Vector2(-2, 0);
                    break;
                case states.continuing:
                    // Speed keeps the zero set while waiting, so the ant stays where it stopped.
                    break;
            }
        
        }
        public void Draw(SpriteBatch spriteBatch)
        {
            // Returning ants use the mirrored texture; rotation turns around the top-left corner
            // because the origin passed is zero.
            if (this.CurrentState == states.returning)
                spriteBatch.Draw(TextureEspejo, this.Position, Rectangle, Color.White, Rotation, Vector2.Zero, 1f, SpriteEffects.None, 0);
            else
                spriteBatch.Draw(Texture, this.Position, Rectangle, Color.White, Rotation, Vector2.Zero, 1f, SpriteEffects.None, 0);
        }

    }
}
