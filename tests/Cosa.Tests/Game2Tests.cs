/*
 * Runs one Tick of Game2 with a fixed Control2 and checks the World matrix left on the first
 * mesh's first effect.
 */
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace Cosa.Tests
{
    public class Game2Tests
    {
        [Fact]
        public void ElModeloGiraElDobleDelRollYElPitchDelDispositivo()
        {
            Game2 game = new Game2(new Control2 { roll = 10, pitch = 5 });
            game.Tick();

            Model model = game.Content.Load<Model>("Models\\p1_wedge");
            Matrix world = ((BasicEffect)model.Meshes[0].Effects[0]).World;
            // Roll 10 and pitch 5 become 20 degrees about X and 10 about Z, with zero about Y.
            Matrix expected = model.Bones[0].Transform * Matrix.CreateRotationY(0)
                * Matrix.CreateRotationX(MathHelper.ToRadians(20)) * Matrix.CreateRotationZ(MathHelper.ToRadians(10));
            // Comparing each element to five decimals tolerates rounding in the rotations.
            foreach (FieldInfo m in typeof(Matrix).GetFields(BindingFlags.Public | BindingFlags.Instance))
                Assert.Equal((float)m.GetValue(expected), (float)m.GetValue(world), 5);
        }
    }
}
