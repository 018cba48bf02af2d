/*
 * Running the default Form1 instance means later reads of My.MyProject.Forms.Form1 return this
 * same main form.
 */
using System.Windows.Forms;

namespace EYE_AM
{
    internal static class Program
    {
        private static void Main()
        {
            Application.Run(My.MyProject.Forms.Form1);
        }
    }
}
