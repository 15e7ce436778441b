/*
 * Holds a leaf texture with a full-size source rectangle, a position and an origin; Load reads the
 * texture, and Update resets the geometry each frame.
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
    class hoja
    {
        Texture2D texture;
        Rectangle rectangle;
        Vector2 position;
        Vector2 origin = Vector2.Zero;

        Color color = Color.White;
        void Load(ContentManager Content)
        {
            texture = Content.Load<Texture2D>("hoja");
            rectangle = new Rectangle(0, 0, texture.Width, texture.Height);
        }
        void Update(GameTime gameTime)
        {
            position = new Vector2(0, 0);
            rectangle = new Rectangle(0, 0, texture.Width, texture.Height);
            // The origin sits at the right edge, halfway down: a 64×32 texture gives (64, 16),
            // using integer division.
            origin = new Vector2(texture.Width, texture.Height / 2);

        }
        void Draw(SpriteBatch spriteBatch)
        {

        }
    }
}
