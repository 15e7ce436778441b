/*
 * Tracks a round's phase and writes its prompt: Update moves from setup to game on a frame when
 * Enter is held, and from game to ending once Timer is 0 or below; no case leaves ending. Draw
 * writes text only in setup and ending, with the font Load gives, so Load must come first. Timer
 * is only read here.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Cosa
{
    /// <summary>
    /// The state of a round: setup until Enter, then game until Timer runs out, then ending.
    /// Game1 sets Timer during setup and counts it down during the game.
    /// </summary>
    class Background
    {
        public enum states { setup, game, ending }
        public states currentState = states.setup;
        public float Timer;
        public Color backColor = Color.CornflowerBlue;
        SpriteFont Font;

        public bool SetupON { get { return currentState == states.setup; } }
        public bool GameON { get { return currentState == states.game; } }

        public void Load(ContentManager Content)
        {
            Font = Content.Load<SpriteFont>("SpriteFont1");
        }
        public void Update(GameTime gameTime)
        {
            switch (currentState)
            {
                case states.setup:
                    if (Keyboard.GetState().IsKeyDown(Keys.Enter))
                        currentState = states.game;
                    break;
                case states.game:
                    // Timer starts at 0, so a round that enters game before Timer is set ends on
                    // the next Update.
                    if (Timer <= 0)
                        currentState = states.ending;
                    break;
                case states.ending:
                    break;
            }
        }
        public void Draw(SpriteBatch spriteBatch)
        {
            if (SetupON)
                spriteBatch.DrawString(Font, "Presiona Enter para comenzar", new Vector2(250, 280), Color.White);
            else if (currentState == states.ending)
                spriteBatch.DrawString(Font, "Fin del juego. Presiona Esc para salir", new Vector2(200, 280), Color.White);
        }
    }
}
