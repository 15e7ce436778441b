/*
 * Holds the web's texture and position; araña loads the texture and moves the position through its
 * states.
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
    class Telaraña
    {
        public Texture2D Texture;
        public Vector2 Posicion;

         

    }

}
