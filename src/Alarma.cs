/*
 * Shows a blinking alert sprite a set number of times, then raises a completion flag. Update
 * alternates between a hidden phase, where Time climbs past half a second, and a visible phase,
 * where Time falls back below zero and one blink is counted. Draw renders the sprite only while it
 * is visible. Load must run before Draw.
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
    class Alarma
    {
        Vector2 Position = new Vector2(300, 40);
        bool Visible;
        Rectangle Rectangle;
        Texture2D Texture;
        public float Time = 0;
        public int Count = 4;
        int Phase;
        public bool Finish = false;

        public void Load(ContentManager Content)
        {
            Texture = Content.Load<Texture2D>("Alarma");
            // Draws at (300, 40) at twice the texture's size.
            Rectangle = new Rectangle((int)Position.X, (int)Position.Y, Texture.Width * 2, Texture.Height * 2);
        }
        public void Update(GameTime gameTime)
        {
            if (Count > 0)
            {
                if (Phase == 1)
                {
                    Time -= (float)gameTime.ElapsedGameTime.TotalSeconds;
                    Visible = true;
                    if (Time < 0)
                    {
                        Phase = 0;
                        Count -= 1;
                    }

                }
                else
                {
                    // The phase switches once Time exceeds 0.5 s, but time is still added in that
                    // frame, so the visible phase counts down from slightly above 0.5.
                    if (Time > .5)
                        Phase = 1;
                    Time += (float)gameTime.ElapsedGameTime.TotalSeconds;
                    Visible = false;
                }
            }
            // This is checked after the decrement, so the frame that ends the fourth blink (with
            // Count at its default of 4) also sets Finish.
            if (Count == 0)
            {
                Finish = true;
                Visible = false;
            }
        }
        public void Draw(SpriteBatch spriteBatch)
        {
            if (Visible)
                spriteBatch.Draw(Texture, Rectangle, Color.White);
            else
            {
            }
        }
    }
}
