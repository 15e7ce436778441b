/*
 * Plays Game1 rounds frame by frame: Ronda builds a Control and a Game1 on it, calls Game.Tick
 * directly instead of Run and holds keys through the static Keyboard, so each frame is exactly
 * 1/60 s of game time with no waiting. The tests change the leaf value at chosen frames, check Fin
 * and the scores, and test CollisionPerPixel on 2x2 sprites. Parallel runs are off because
 * Keyboard's held keys are shared.
 */
using NumericUpDown = System.Windows.Forms.NumericUpDown;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Cosa.Tests
{
    /// <summary>A round of Game1 on its hosting window, stepped frame by frame at 60 frames a second.</summary>
    class Ronda
    {
        public readonly Control Form = new Control();
        public readonly Game1 Game;

        public Ronda(int tiempo, int antFrec, float posicion)
        {
            Form.PositionVariable = posicion;
            Game = new Game1(Form);
            // The first Tick creates the game window and runs Initialize; the settings are then
            // changed on the form while still in setup, one frame before Enter.
            Ticks(1);
            Ajuste("Tiempo", tiempo);
            Ajuste("AntFrec", antFrec);
            Ajuste("Number", 2);
            Ticks(1);
            Tecla(Keys.Enter);
        }

        public void Ajuste(string nombre, int valor)
        {
            ((NumericUpDown)Form.Controls[nombre]).Value = valor;
        }

        public void Ticks(int frames)
        {
            for (int i = 0; i < frames; i++)
                Game.Tick();
        }

        /// <summary>Holds the key down for one frame.</summary>
        public void Tecla(Keys key)
        {
            Keyboard.SetKey(key, true);
            Ticks(1);
            Keyboard.SetKey(key, false);
        }
    }

    public class Game1Tests
    {
        [Fact]
        public void UnaRondaLlevaHormigasAlTalloYTerminaConElTiempo()
        {
            Ronda ronda = new Ronda(30, 10, 335);
            // The constructor ran 3 frames with Enter on the last, so after 1798 more the round
            // has played 1799 frames, just under 30 × 60 = 1800, and 4 more pass it.
            ronda.Ticks(30 * 60 - 2);
            Assert.False(ronda.Form.Fin);
            ronda.Ticks(4);
            Assert.True(ronda.Form.Fin);
            Assert.True(ronda.Form.pointsAnts >= 1);
            ronda.Tecla(Keys.Escape);
            Assert.True(ronda.Form.IsDisposed);
        }

        /// <summary>A worm comes on A and pulls from about frame 390 to 990; then the leaf is set to despues.</summary>
        static int Gusano(float durante, float despues)
        {
            Ronda ronda = new Ronda(25, 1, 335);
            // A is held on frame 4, the leaf changes after frames 504 and 1104, and the last 420
            // frames reach frame 1524, past the 25 × 60 = 1500 that end the round.
            ronda.Tecla(Keys.A);
            ronda.Ticks(500);
            ronda.Form.PositionVariable = durante;
            ronda.Ticks(600);
            ronda.Form.PositionVariable = despues;
            ronda.Ticks(420);
            Assert.True(ronda.Form.Fin);
            return ronda.Form.pointsWorms;
        }

        [Fact]
        public void ElGusanoSeSueltaSobreLaHojaNiveladaYMuerdeLaHojaInclinada()
        {
            Assert.Equal(1, Gusano(335, 370));
            Assert.Equal(0, Gusano(370, 370));
        }

        [Fact]
        public void LaAranaSeSueltaDeLaHojaNiveladaYMuerdeLaHojaLevantada()
        {
            // One spider, at 41 s / 1 - 20 s = 21 s; it pulls from about 27 s to 37 s.
            Ronda nivelada = new Ronda(41, 1, 335);
            Ronda levantada = new Ronda(41, 1, 320);
            nivelada.Ticks(41 * 60 + 5);
            levantada.Ticks(41 * 60 + 5);
            Assert.Equal(1, nivelada.Form.pointsSpider);
            Assert.Equal(0, levantada.Form.pointsSpider);
            Assert.True(levantada.Form.Fin);
        }

        [Fact]
        public void CollisionPerPixelCuentaSoloPixelesOpacos()
        {
            Color[] opaco = { Color.White, Color.White, Color.White, Color.White };
            Color[] transparente = { default(Color), default(Color), default(Color), Color.White };
            Matrix movido = Matrix.CreateTranslation(new Vector3(1, 1, 0));
            // B is shifted by (1, 1), so only A's pixel (1, 1) lands in B, on B's (0, 0): opaque
            // in opaco, alpha 0 in transparente.
            Assert.True(CollisionPerPixel.IntersectPixels(Matrix.Identity, 2, 2, opaco, movido, 2, 2, opaco));
            Assert.False(CollisionPerPixel.IntersectPixels(Matrix.Identity, 2, 2, opaco, movido, 2, 2, transparente));

            Rectangle caja = CollisionPerPixel.CalculateBoundingRectangle(new Rectangle(0, 0, 10, 20),
                Matrix.CreateRotationZ(MathHelper.Pi / 2) * movido);
            // The corners land on x -19..1 and y 1..11, give or take the float rounding of the turn.
            Assert.Equal(new[] { 20, 10 }, new[] { caja.Width, caja.Height });
            Assert.InRange(caja.X, -20, -19);
            Assert.InRange(caja.Y, 0, 1);
        }
    }
}
