/*
 * Copies the shipped signature list to a working file, loads its lines into scanbox, and lets each
 * button record a scan type before handing over to the default Form2 instance.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace EYE_AM
{
    public partial class Form1
    {
        /// <summary>
        /// Each entry is a signature line, in the "hash:Name" form the tests add with Plant.
        /// </summary>
        public List<string> scanbox = new List<string>();
        public string scantype;

        private void Form1_Load(object sender, EventArgs e)
        {
            // These backslash paths are fixed; the tests show that on Unix they resolve relative
            // to the current directory.
            Directory.CreateDirectory("C:\\FMA");
            // Overwrite is true, so each load restarts from the shipped signatures.txt rather than
            // an older working copy.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "signatures.txt"), "C:\\FMA\\local.dat", true);
            scanbox.AddRange(File.ReadAllLines("C:\\FMA\\local.dat"));
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            // scantype is set before Form2 is shown, and Form1 then hides rather than closes.
            scantype = "quick";
            My.MyProject.Forms.Form2.Show();
            Hide();
        }

        private void Button2_Click(object sender, EventArgs e)
        {
            scantype = "custom";
            My.MyProject.Forms.Form2.Show();
            Hide();
        }
    }
}
