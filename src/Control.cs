using System;
using System.Windows.Forms;

namespace Cosa
{
    /// <summary>
    /// Game1's hosting window: the round's settings, the leaf sensor's value and the round's
    /// scores. Game1 closes it when it exits, so each Control plays one round.
    /// </summary>
    public class Control : Form
    {
        /// <summary>The leaf sensor's value, written by the main window from the serial data.</summary>
        public float PositionVariable;
        public int pointsAnts, pointsSpider, pointsWorms;
        public bool Fin;

        public Control()
        {
            Text = "Juego";
            Ajuste("Tiempo", 10, 600, 60);
            Ajuste("Number", 2, 5, 3);
            Ajuste("HojaDis", 0, 100, 20);
            Ajuste("AntFrec", 1, 10, 2);
            Ajuste("SpiderFrec", 1, 10, 1);
            Button jugar = new Button { Text = "Jugar", Left = 10, Top = 160 };
            jugar.Click += Jugar_Click;
            Controls.Add(jugar);
        }

        // Round length in seconds, bars, gap between bars in pixels, ants per 10 s, spiders per round.
        public int Tiempo { get { return Valor("Tiempo"); } }
        public int Number { get { return Valor("Number"); } }
        public int HojaDis { get { return Valor("HojaDis"); } }
        public int AntFrec { get { return Valor("AntFrec"); } }
        public int SpiderFrec { get { return Valor("SpiderFrec"); } }

        int Valor(string nombre)
        {
            return (int)((NumericUpDown)Controls[nombre]).Value;
        }

        /// <summary>A labelled NumericUpDown named after its setting, below the ones before it.</summary>
        void Ajuste(string nombre, int minimo, int maximo, int valor)
        {
            int top = 10 + Controls.Count / 2 * 30;
            Controls.Add(new Label { Text = nombre, Left = 10, Top = top + 3, Width = 80 });
            Controls.Add(new NumericUpDown { Name = nombre, Minimum = minimo, Maximum = maximo, Value = valor, Left = 100, Top = top });
        }

        void Jugar_Click(object sender, EventArgs e)
        {
            new Game1(this).Run();
            if (Fin)
                MessageBox.Show("Hormigas: " + pointsAnts + "\nArañas: " + pointsSpider + "\nGusanos: " + pointsWorms, "Puntaje");
        }
    }
}
