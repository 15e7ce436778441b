/*
 * Entry point: creates a Control instance held in form1, then runs VentanaUsuario as the main
 * Windows Forms window on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace Cosa
{
    static class Program
    {
        public static VentanaUsuario elUsuario;
        public static Control form1;
        [STAThread]
        static void Main(string[] args)
        {
            form1 = new Control();

            Program.elUsuario = new VentanaUsuario();
            Application.Run(elUsuario);
            

        }
        
    }
}
