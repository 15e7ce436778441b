/*
 * Polls the serial port on each tick of a 50 ms WinForms timer, joins the arriving text into whole
 * lines and passes each line's values on: the first to the game window's PositionVariable, the
 * second and third to the 3D window's roll and pitch while that window is open. The constructor
 * hands the port, port list, check box and timer to SerialCOM's static fields, so SerialCOM's
 * methods work on these very objects. The two buttons open the other windows.
 */
using System;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;

namespace Cosa
{
    /// <summary>
    /// The main window: it holds the one serial port and its controls (SerialCOM's statics), hands
    /// each line "posicion,roll,pitch" from the device to the games' windows, and opens them.
    /// </summary>
    public class VentanaUsuario : Form
    {
        ComboBox cmbPuertos = new ComboBox();
        CheckBox cBPuertos = new CheckBox { Text = "Puerto Cerrado" };
        SerialPort Puerto = new SerialPort();
        Timer timer = new Timer { Interval = 50 };
        TextBox lectura = new TextBox { ReadOnly = true };
        Control2 modelo;
        /// <summary>What has arrived after the last complete line.</summary>
        string recibido = "";

        public VentanaUsuario()
        {
            Text = "Cosa";
            ClientSize = new System.Drawing.Size(330, 105);
            SerialCOM.cmbPuertos = cmbPuertos;
            SerialCOM.cBPuertos = cBPuertos;
            SerialCOM.Puerto = Puerto;
            SerialCOM.timer = timer;

            Button juego = new Button { Text = "Juego" };
            Button modelo3D = new Button { Text = "Modelo 3D" };
            cmbPuertos.SetBounds(10, 10, 150, 20);
            cBPuertos.SetBounds(170, 10, 150, 20);
            lectura.SetBounds(10, 40, 310, 20);
            juego.SetBounds(10, 70, 150, 25);
            modelo3D.SetBounds(170, 70, 150, 25);
            Controls.AddRange(new System.Windows.Forms.Control[] { cmbPuertos, cBPuertos, lectura, juego, modelo3D });

            Load += (sender, e) => SerialCOM.busca_puertos(ref cmbPuertos);
            cBPuertos.CheckedChanged += (sender, e) => SerialCOM.Checked();
            timer.Tick += Timer_Tick;
            juego.Click += (sender, e) =>
            {
                // A closed game window is disposed and cannot be shown again, so a new Control
                // replaces it.
                if (Program.form1.IsDisposed)
                    Program.form1 = new Control();
                Program.form1.Show();
            };
            modelo3D.Click += (sender, e) =>
            {
                // Each click makes a new window, and only the latest one receives roll and pitch.
                modelo = new Control2();
                modelo.Show();
            };
        }

        void Timer_Tick(object sender, EventArgs e)
        {
            // Mono's ReadExisting waits for data when none has arrived, which would freeze the windows.
            if (Puerto.BytesToRead == 0)
                return;
            recibido += Puerto.ReadExisting();
            int fin;
            // Splits off each complete line: with recibido "1.5,2,3\n4." the line "1.5,2,3" is
            // handled and "4." waits for the rest.
            while ((fin = recibido.IndexOf('\n')) >= 0)
            {
                string linea = recibido.Substring(0, fin).Trim();
                recibido = recibido.Substring(fin + 1);
                SerialCOM.recibir(lectura, linea);
                string[] valores = SerialCOM.timerString(linea);
                // Parsing with the invariant culture expects '.' as the decimal mark whatever the
                // machine's locale.
                Program.form1.PositionVariable = float.Parse(valores[0], CultureInfo.InvariantCulture);
                if (modelo != null && !modelo.IsDisposed)
                {
                    modelo.roll = float.Parse(valores[1], CultureInfo.InvariantCulture);
                    modelo.pitch = float.Parse(valores[2], CultureInfo.InvariantCulture);
                }
            }
        }
    }
}
