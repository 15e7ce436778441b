/*
 * Manages one serial port through static fields shared by the whole program. A combo box lists
 * port names, a check box opens or closes the chosen port, and a Windows Forms timer is enabled
 * only while the port is open. Other methods write strings, copy received text into a text box and
 * split comma-separated input. The four static controls and the port must be assigned before
 * Checked runs.
 */
using System;

using System.IO.Ports;

namespace Cosa
{
    public class SerialCOM
    {
        public static System.Windows.Forms.ComboBox cmbPuertos;
        public static System.Windows.Forms.CheckBox cBPuertos;
        public static System.IO.Ports.SerialPort Puerto;
        public static System.Windows.Forms.Timer timer;

        public static string cadena;
        public static string[] words;
        public int posicion = 0;

        /// <summary>
        /// When checked, opens the port named in the combo box and enables the timer. When
        /// unchecked, disables the timer first, then flushes and closes an open port. If closing
        /// throws, the box is re-checked so the UI still reads open.
        /// </summary>
        public static void Checked()
        {
            if (cBPuertos.Checked)
            {
                // An exception thrown by Open is not caught here and leaves the port closed; the
                // text and timer change only if IsOpen is true afterwards.
                abre_puerto(Puerto, cmbPuertos.Text);

                if (Puerto.IsOpen == true)
                {
                    cBPuertos.Text = "Puerto Abierto";
                    timer.Enabled = true;
                }
            }

            else
            {
                timer.Enabled = false;
                try
                {
                    if (Puerto.IsOpen)
                    {
                        Puerto.DiscardInBuffer();
                        Puerto.DiscardOutBuffer();
                    }
                    cierra_puerto(Puerto);
                    cBPuertos.Text = "Puerto Cerrado";
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show("No se puede cerrar");
                    cBPuertos.Checked = true;
                }
            }
        }

        public static void busca_puertos(ref System.Windows.Forms.ComboBox cb)
        {
            string[] Puertos = System.IO.Ports.SerialPort.GetPortNames();
            cb.Items.Clear();

            foreach (string s in Puertos)
            {
                cb.Items.Add(s);
            }

            // "Vacio" is the placeholder that abre_puerto treats as no selection.
            cb.Text = "Vacio";
        }

        public static void abre_puerto(System.IO.Ports.SerialPort Puerto, string Seleccion)
        {
            if (Seleccion != "Vacio")
            {
                Puerto.PortName = Seleccion;
                // Fixed at 9600 baud; the device on the other end must use the same rate.
                Puerto.BaudRate = 9600;

                if (Puerto != null)
                    Puerto.Open();

                System.Windows.Forms.MessageBox.Show("Puerto abierto");
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("No hay puertos disponibles");
            }
        }

        public static void cierra_puerto(System.IO.Ports.SerialPort Puerto)
        {
            if (Puerto != null)
            {
                if (Puerto.IsOpen == true)
                {
                    System.Windows.Forms.MessageBox.Show("Cerrando puerto");

                    Puerto.Close();
                    System.Windows.Forms.MessageBox.Show("Puerto cerrado");

                }
            }
        }
        public static void enviar(String mensaje)
        {
            // Writes nothing when the port is null or closed, so any message sent then is dropped.
            if (Puerto != null && Puerto.IsOpen)
                Puerto.Write(mensaje);
        }

        public static String recibir(System.Windows.Forms.TextBox ReadSerial, string RxString)
        {
            // Copies RxString into the text box and returns it; a closed port returns an empty
            // string and leaves the box unchanged.
            if (Puerto.IsOpen)
                return ReadSerial.Text = RxString;
            else
                return "";
        }

        public static string[] timerString(string LaCadena)
        {
            cadena = LaCadena;
            // Example: "12,-3,40" gives {"12", "-3", "40"}; the result is also kept in the static
            // fields words and cadena.
            words = cadena.Split(',');
            return words;
        }

       
    }
}
