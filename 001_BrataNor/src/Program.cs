/*
 * Runs the updater window as the program's main form until it closes.
 */
using System.Windows.Forms;

namespace BrataNor
{
    internal static class Program
    {
        private static void Main()
        {
            Application.Run(new Form2());
        }
    }
}
