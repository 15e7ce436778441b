/*
 * Drives one sprite through a fixed sequence of states. An alert plays first, then the sprite
 * rises and searches until outside code sets Collision. In pulling it either bites, when Limit is
 * set, or breaks free once Timer runs out, and it ends in dissapearing, where nothing is updated
 * or drawn. Win records the outcome, and Load must run before Update or Draw.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Cosa
{
    class gusano
    {
        public Texture2D Texture;
        Texture2D TextureNormal;
        public Vector2 Speed = new Vector2(2, 2);
        public Vector2 Position;
        public bool Collision;
        public bool Limit;
        public bool Save;
        /// <summary>
        /// Seconds left in pulling; it starts at 10 and is reset to 2 when biting begins, so one
        /// field times both states.
        /// </summary>
        public float Timer = 10f;
        public bool Win = false;
        private Alarma Alerta = new Alarma();

        /// <summary>
        /// Pixel copy of the normal texture, one Color per texel in row-major order, kept public
        /// for callers that need per-pixel data.
        /// </summary>
        public Color[] TextureData;
        /// <summary>
        /// Starting in warning makes the alert play before the sprite is drawn.
        /// </summary>
        public states CurrentState = states.warning;

        public enum states{
             warning, 
             uping, 
             searching,
             pulling,
             breaking,
             biting,
             dissapearing,

        }
        public gusano()
        {
            // Starts at Y 200, which is below the 250 threshold tested in uping.
            Position = new Vector2(0, 200);
        }

        public void Load(ContentManager Content)
        {
            TextureNormal = Content.Load<Texture2D>("Cosa22");
            Texture = TextureNormal;
            // The array is sized to width times height, so a 64x32 texture gives 2048 entries for
            // GetData to fill.
            TextureData = new Color[TextureNormal.Width * TextureNormal.Height];
            TextureNormal.GetData(TextureData);

            Alerta.Load(Content);
            Alerta.Count = 4;
        }

        public void Update(GameTime gameTime)
        {
            switch (CurrentState)
            {
                case states.warning:
                    Alerta.Update(gameTime);
                    if (Alerta.Finish == true)
                    {
                        CurrentState = states.uping;
                    }
                    break;
                case states.uping:
                    if (Position.Y < 250)
                    {
                        Position.Y -= Speed.Y;
                    }
                    else
                    {
                        CurrentState = states.searching;
                    }
                    break;
                case states.searching:
                    // The cast truncates Speed.Y toward zero, so a speed of 2.7 moves 2 pixels per
                    // frame here, while the other states use the full float.
                    Position.Y -= (int)Speed.Y;
                    if (Collision == true)
                    {
                        CurrentState = states.pulling;
                    }
                    break;

                case states.pulling:
                    // Subtracting real elapsed seconds keeps the countdown independent of frame
                    // rate; at 60 fps, 10 seconds is about 600 frames.
                    Timer -= (float)gameTime.ElapsedGameTime.TotalSeconds;
                    if (Timer <= 0)
                    {
                        Save = true;
                    }
                    // Limit is tested before Save, so if both hold in the same frame the sprite
                    // bites instead of breaking.
                    if (Limit == true)
                    {
                        CurrentState = states.biting;
                        Timer = 2;

                    }
                    else if(Save == true)
                    {
                        CurrentState = states.breaking;
                    }
                    break;
                case states.biting:
                    Timer -= (float)gameTime.ElapsedGameTime.TotalSeconds;

                    if (Timer <= 0)
                    {
                        // Biting ends in a loss, while breaking past 600 ends in a win.
                        Win = false;
                        CurrentState = states.dissapearing;
                    }

                    break;

                case states.breaking:
                    Position.Y -= Speed.Y;
                    if (Position.Y > 600)
                    {
                        Win = true;
                        CurrentState = states.dissapearing;
                    }
                    break;


                case states.dissapearing:
                    // Terminal state: no transition leaves it, and Draw renders nothing here.
                    break;
            }
        }

        /*Despues de la actualizacion del gusano, aqui se realiza el dibujo grafico 
         * de este mismo, tomando en cuenta el estado en el que se encuentra mediante un switch.
         */
        public void Draw(SpriteBatch spriteBatch)
        {
            switch (CurrentState)
            {
                case states.warning:
                    // During warning only the alert is drawn, not the sprite.
                    Alerta.Draw(spriteBatch);
                    break;
                case states.uping:
                    // Restores the normal texture; the later states draw whatever Texture holds,
                    // and callers can change it because the field is public.
                    Texture = TextureNormal;
                    spriteBatch.Draw(Texture, Position, Microsoft.Xna.Framework.Color.White);
                    break;
                case states.searching:
                    spriteBatch.Draw(Texture, Position, Microsoft.Xna.Framework.Color.White);
                    break;
                case states.pulling:
                    spriteBatch.Draw(Texture, Position, Microsoft.Xna.Framework.Color.White);
                    break;
                case states.biting:
                    spriteBatch.Draw(Texture, Position, Microsoft.Xna.Framework.Color.White);
                    break;
                case states.breaking:
                    spriteBatch.Draw(Texture, Position, Microsoft.Xna.Framework.Color.White);
                    break;
                case states.dissapearing:
                    break;
            }
        }
    }
}
