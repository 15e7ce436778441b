using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Cosa
{
    /// <summary>
    /// The upper limit line that araña shows while it pulls. araña sets Position.Y.
    /// </summary>
    class Linea
    {
        Texture2D Texture;
        public Vector2 Position;

        public void Load(ContentManager Content)
        {
            Texture = Content.Load<Texture2D>("Linea");
        }
        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(Texture, Position, Color.White);
        }
    }
}
