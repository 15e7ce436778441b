using System.Windows.Forms;

namespace Cosa
{
    /// <summary>
    /// Game2's hosting window: the device's roll and pitch in degrees, written by the main window.
    /// </summary>
    public class Control2 : Form
    {
        public float roll, pitch;

        public Control2()
        {
            Text = "Modelo 3D";
            Button iniciar = new Button { Text = "Iniciar", Left = 10, Top = 10 };
            iniciar.Click += (sender, e) => new Game2(this).Run();
            Controls.Add(iniciar);
        }
    }
}
