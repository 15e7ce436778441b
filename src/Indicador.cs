/*
 * Draws an indicator texture at a position chosen by its state. Update places it at (300, 100)
 * when rising and at (300, 500) when falling, and leaves it unchanged otherwise. Texture, size,
 * position and color are static, so every instance shares them and the last Load or Update wins.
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
    class Indicador
    {
        public Indicador()
        {

        }
        static Texture2D texture;
        static Rectangle rectangle;
        static Vector2 position;
        enum states
        {
            hiding,
            uping,
            downing,
            finishing
        }
        /// <summary>
        /// Starts hiding, a state in which Update does not touch the position.
        /// </summary>
        states Currentstate = states.hiding;
        
        
        void Load(ContentManager Content)
        {
            texture = Content.Load<Texture2D>("indicador");
            rectangle = new Rectangle(0, 0, texture.Width, texture.Height);
        }
        
        void Update(GameTime gameTime)
        {
            switch (Currentstate)
            {
                case states.hiding:
                    break;
                case states.uping:
                    position = new Vector2(300, 100);
                    
 	                break;
                case states.downing:
                    position = new Vector2(300, 500);
                    break;
                case states.finishing:

                    break;
            }
        }
        static Color color = Color.White;
        
        void Draw(SpriteBatch spriteBatch)
        {
            // Uses only the width and height of the stored rectangle; the location comes from
            // position.
            spriteBatch.Draw(texture, new Rectangle((int)position.X, (int)position.Y,rectangle.Width, rectangle.Height), color);
        }
    }
}
