/*
 * Exercises the Windows Forms user window and the static SerialCOM members behind it: startup
 * through Main, a round trip with a shell-script device on /dev/ttyUSB0, a closed port and a port
 * that fails to open. Tests read and set SerialCOM's static port, boxes and timer directly.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Cosa.Tests
{
    public class VentanaUsuarioTests
    {
        [Fact]
        public void MainAbreLaVentanaPrincipalYTerminaAlCerrarla()
        {
            string puerto = null;
            // Main returns only when its message loop ends, so this Idle handler records the port
            // box and closes the window.
            EventHandler cerrar = (sender, e) =>
            {
                puerto = SerialCOM.cmbPuertos.Text;
                Program.elUsuario.Close();
            };
            Application.Idle += cerrar;
            // Main is non-public, hence the reflection call.
            typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new string[0] });
            Application.Idle -= cerrar;

            Assert.Equal("Vacio", puerto);
            Assert.True(Program.elUsuario.IsDisposed);
        }

        /// <summary>
        /// Needs stubs/modem.so in LD_PRELOAD (the README's test command), as Mono opens no pty without it.
        /// </summary>
        [Fact]
        public void UnaLineaDelDispositivoLlegaALaHojaYAlModelo3D()
        {
            // Five levels up from the test output directory reaches the repository's stubs folder.
            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/dispositivo.sh");
            Process dispositivo = Process.Start(new ProcessStartInfo("sh", script)
            {
                UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true
            });
            // The script creates the device node itself, so the window is built only after it
            // exists.
            Esperar(() => File.Exists("/dev/ttyUSB0"));
            Program.form1 = new Control();
            VentanaUsuario ventana = new VentanaUsuario();
            ventana.Show();
            ventana.Controls.OfType<Button>().Single(b => b.Text == "Modelo 3D").PerformClick();
            // The model window is taken as the newest Control2 in OpenForms.
            Control2 modelo = Application.OpenForms.OfType<Control2>().Last();
            Assert.Contains("/dev/ttyUSB0", SerialCOM.cmbPuertos.Items.Cast<string>());

            SerialCOM.Puerto.PortName = "/dev/ttyUSB0";
            SerialCOM.Puerto.Open();
            SerialCOM.timer.Enabled = true;
            // Position 350, roll 10 and pitch -5, separated by commas.
            dispositivo.StandardInput.WriteLine("350,10,-5");
            dispositivo.StandardInput.Flush();
            // A nonzero pitch shows the line reached the model window.
            Esperar(() => modelo.pitch != 0);
            SerialCOM.enviar("A");

            Assert.Equal(350, Program.form1.PositionVariable);
            Assert.Equal(new[] { 10f, -5f }, new[] { modelo.roll, modelo.pitch });
            // Characters written to the port come back on the script's standard output.
            Assert.Equal('A', (char)dispositivo.StandardOutput.Read());
            SerialCOM.timer.Enabled = false;
            SerialCOM.Puerto.Close();
            // Closing standard input sends end of file to the script before waiting up to five
            // seconds for it.
            dispositivo.StandardInput.Close();
            dispositivo.WaitForExit(5000);
            modelo.Close();
            ventana.Close();
        }

        [Fact]
        public void SerialCOMSinPuertoAbiertoNoEnviaNiRecibeYPartePorComas()
        {
            // A new, never-opened port checks that sending, closing and receiving do nothing
            // rather than throw.
            SerialCOM.Puerto = new SerialPort();
            TextBox lectura = new TextBox { Text = "antes" };
            SerialCOM.enviar("A");
            SerialCOM.cierra_puerto(SerialCOM.Puerto);

            Assert.Equal("", SerialCOM.recibir(lectura, "335,0,0"));
            Assert.Equal("antes", lectura.Text);
            // Empty fields between commas are kept.
            Assert.Equal(new[] { "a", "", "b" }, SerialCOM.timerString("a,,b"));
        }

        [Fact]
        public void LaCasillaDeUnPuertoQueNoSeAbrioSeDesmarca()
        {
            VentanaUsuario ventana = new VentanaUsuario();
            ventana.Show();
            SerialCOM.cmbPuertos.Text = "/dev/noexiste";
            // Opening a device path that does not exist throws out of the check box setter.
            Assert.ThrowsAny<Exception>(() => SerialCOM.cBPuertos.Checked = true);

            // A message box would wait for a click: it is closed, and the test fails on what follows.
            EventHandler cerrar = (sender, e) =>
            {
                foreach (Form mensaje in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    mensaje.Close();
            };
            Application.Idle += cerrar;
            // Unchecking goes through the closing path; any modal box is closed from Idle so the
            // call returns.
            SerialCOM.cBPuertos.Checked = false;
            Application.Idle -= cerrar;

            Assert.False(SerialCOM.cBPuertos.Checked);
            Assert.Equal("Puerto Cerrado", SerialCOM.cBPuertos.Text);
            ventana.Close();
        }

        /// <summary>Lets the windows and their timers run until the condition holds, 5 s at most.</summary>
        static void Esperar(Func<bool> condicion)
        {
            Stopwatch reloj = Stopwatch.StartNew();
            // DoEvents runs timers and handlers without sleeping; on timeout the loop simply ends
            // and the caller's asserts report it.
            while (!condicion() && reloj.ElapsedMilliseconds < 5000)
                Application.DoEvents();
        }
    }
}
