/*
 * Runs a spider encounter as a state machine. An alert blinks, the spider appears, and its web
 * descends until a collision. The spider then pulls until the limit is reached and it bites, or
 * until its timer runs out and it breaks away. Update advances the states and sends single-letter
 * commands over the serial port; Draw picks the texture for each state and draws the spider, web
 * and limit line. Collision and Limit are read but never set here, so the owner must set them.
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
    class araña
    {
        public Texture2D Texture;
        Texture2D TextureNormal;
        Texture2D TexturePull;
        Texture2D TextureBite;
        Texture2D TextureBad;

        public Vector2 Speed = new Vector2(2, 2);
        public Vector2 Position;
       
        Alarma Alerta = new Alarma();
        Linea LimiteSuperior = new Linea();
        public Telaraña Telaraña = new Telaraña();
        
        public bool Collision;
        public bool Limit;
        public bool Save;
        /// <summary>
        /// Seconds left in pulling; also reused as the two-second biting countdown.
        /// </summary>
        public float Timer = 10;
        public bool Win = false;

        /// <summary>
        /// Row-major copy of the web's pixels, Width × Height entries long, filled in Load.
        /// </summary>
        public Color[] TelaTextureData;
        public enum states { warning, downing, searching, pulling, breaking, biting, dissapearing }
        public states CurrentState = states.warning;

        public araña()
        {
            Position = new Vector2(0, -100);
        }

        public void Load(ContentManager Content)
        {
        	
            TextureNormal = Content.Load<Texture2D>("Cosa33");
            TexturePull = Content.Load<Texture2D>("Cosa33jalando");
            TextureBite = Content.Load<Texture2D>("Cosa33mordiendo");
            TextureBad = Content.Load<Texture2D>("Cosa33molesto");
            this.Texture = this.TextureNormal;

            this.Alerta.Load(Content);
            // Resets the alert to four blinks whenever Load runs.
            this.Alerta.Count = 4;
            this.LimiteSuperior.Load(Content);
            this.LimiteSuperior.Position.Y = 170;



            this.Telaraña.Texture = Content.Load<Texture2D>("Tela2");
            this.TelaTextureData = new Color[this.Telaraña.Texture.Width * this.Telaraña.Texture.Height];
            this.Telaraña.Texture.GetData<Color>(this.TelaTextureData);
     
        }
        public void Update(GameTime gameTime)
        {
            switch (this.CurrentState)
            {
                case states.warning:
                    this.Alerta.Update(gameTime);

                    if (this.Alerta.Finish)
                        this.CurrentState = states.downing;
                    break;
                case states.downing:
                    // Moves down by Speed.Y while Y is below -140; starting from the constructor's
                    // -100, it goes straight to searching on the first frame.
                    if (this.Position.Y < -140)
                        this.Position.Y += this.Speed.Y;
                    else
                    {
                        this.CurrentState = states.searching;

                        // With a 200-pixel-wide normal texture, the web's X is 200 + 100 + 95 =
                        // 395; width/2 is integer division.
                        this.Telaraña.Posicion.X = this.TextureNormal.Width + this.TextureNormal.Width / 2 + 95;
                        this.Telaraña.Posicion.Y = 30;
                    }
                    break;
                case states.searching:
                    // The cast truncates Speed.Y, so with the default of 2 the web falls 2 pixels
                    // per frame.
                    this.Telaraña.Posicion.Y += (int)this.Speed.Y;
                    if (this.Collision)
                    {
                        this.CurrentState = states.pulling;
                        // "A" is sent once, on entering pulling; enviar drops it if the port is
                        // closed.
                        SerialCOM.enviar("A");
                    }
                    break;
                case states.pulling:
                    // Save latches true once the timer expires and is never cleared in this class.
                    this.Timer -= (float)gameTime.ElapsedGameTime.TotalSeconds;
                    if (this.Timer <= 0)
                    {
                        this.Save = true;
                    }
                    // Limit is checked before Save, so if both hold in the same frame the spider
                    // bites rather than breaks; both paths send "Q".
                    if (this.Limit)
                    {
                        this.CurrentState = states.biting;
                        this.Timer = 2;
                        SerialCOM.enviar("Q");
                    }
                    else
                    {
                        if (this.Save)
                        {
                            this.CurrentState = states.breaking;
                            SerialCOM.enviar("Q");
                        }
                    }
                    break;
                case states.biting:
                    this.Timer -= (float)gameTime.ElapsedGameTime.TotalSeconds;
                    if (this.Timer <= 0)
                    {
                        // Biting ends in a loss and breaking in a win; both lead to dissapearing,
                        // which does nothing in Update and draws nothing.
                        this.Win = false;
                        this.CurrentState = states.dissapearing;
                    }
                    break;
                case states.breaking:
                    this.Position.Y -= this.Speed.Y;
                    this.Telaraña.Posicion.Y += (int)this.Speed.Y;
                    // Finishes once the sprite's top is a full texture height above zero, which
                    // puts the whole sprite off the top of the screen.
                    if (this.Position.Y < -1 * this.TextureNormal.Height)
                    {
                        this.Win = true;
                        this.CurrentState = states.dissapearing;
                    }
                    break;
                case states.dissapearing:
                    break;
            }

        }
        public void Draw(SpriteBatch spriteBatch)
        {
            // Texture is set here rather than in Update, so it reflects the last drawn state;
            // searching reuses the normal texture set in downing.
            switch (this.CurrentState)
            {
                case states.warning:
                    this.Alerta.Draw(spriteBatch);
                    break;
                case states.downing:
                    this.Texture = this.TextureNormal;
                    spriteBatch.Draw(this.Texture, this.Position, null, Color.White);
                    break;
                case states.searching:
                    spriteBatch.Draw(this.Telaraña.Texture, this.Telaraña.Posicion, null, Color.White);
                    spriteBatch.Draw(this.Texture, this.Position, null, Color.White);
                    break;
                case states.pulling:
                    this.Texture = this.TexturePull;
                    this.LimiteSuperior.Draw(spriteBatch);
                    spriteBatch.Draw(this.Telaraña.Texture, this.Telaraña.Posicion, null, Color.White);
                    spriteBatch.Draw(this.Texture, this.Position, null, Color.White);
                    break;
                case states.biting:
                    this.Texture = this.TextureBite;
                    spriteBatch.Draw(this.Texture, this.Position, null, Color.White);
                    break;
                case states.breaking:
                    this.Texture = this.TextureBad;
                    spriteBatch.Draw(this.Texture, this.Position, null, Color.White);
                    break;
                case states.dissapearing:
                    break;
            }

        }
    }
}
