/*
 * Drives the scanner's forms through button clicks against real files in a fresh temporary folder,
 * which is also the current directory, so the program's fixed working paths land inside it. Plant
 * writes a file and adds its SHA-256 hash to form1.scanbox in memory only, after the signature
 * list has loaded. The custom-scan tests preset the folder dialog's path before clicking and then
 * wait for completion before reading the result list and counters. Dispose moves the current
 * directory away and deletes the folder.
 */
using EYE_AM;
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    // Every signature here is the hash of a file the test made itself: Remove deletes what the scan finds.
    public sealed class ScannerTests : IDisposable
    {
        /// <summary>
        /// A new GUID per test instance keeps each test's files apart.
        /// </summary>
        private readonly string work = Path.Combine(Path.GetTempPath(), "scan-" + Guid.NewGuid().ToString("N"));
        private readonly Ui ui = new Ui();
        private readonly Form1 form1;

        public ScannerTests()
        {
            Directory.CreateDirectory(work);
            // Relative names such as "C:\\FMA\\local.dat" resolve here, which is why the
            // assertions combine them with work.
            Environment.CurrentDirectory = work;
            // Points the application data folder into work, so the quick scan's location holds
            // only what a test plants.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(work, "appdata"));
            // The default instance is reused across tests until one of them disposes it.
            form1 = EYE_AM.My.MyProject.Forms.Form1;
            form1.Show();
        }

        /// <summary>
        /// Creates any missing parent folders, so names like "folder/sub/file0" work directly.
        /// </summary>
        private string File(string name, string text)
        {
            string path = Path.Combine(work, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            System.IO.File.WriteAllText(path, text);
            return path;
        }

        // A file whose hash the test adds to the signature list as Test.Planted.
        private string Plant(string name)
        {
            string path = File(name, "planted as " + name);
            using (var sha = SHA256.Create())
            {
                // Hex digest in lowercase, two digits per byte, giving 64 characters in front of
                // ":Test.Planted".
                string hash = string.Concat(sha.ComputeHash(System.IO.File.ReadAllBytes(path)).Select(b => b.ToString("x2")));
                form1.scanbox.Add(hash + ":Test.Planted");
            }
            return path;
        }

        [DllImport("libc")]
        private static extern int creat(byte[] path, int mode);

        [DllImport("libc")]
        private static extern int close(int fd);

        [DllImport("libc")]
        private static extern int unlink(byte[] path);

        private Form2 CustomScan(string folder)
        {
            Directory.CreateDirectory(folder);
            // Sets the starting folder before the click; with the dialog accepted, that folder is
            // scanned.
            EYE_AM.My.MyProject.Forms.Form2.FolderBrowserDialog1.SelectedPath = folder;
            form1.Button2.PerformClick();
            // Returns the same default Form2 the click has just shown, since it hasn't been
            // disposed.
            return EYE_AM.My.MyProject.Forms.Form2;
        }

        private void Done()
        {
            Ui.Until(() => ui.Answered.Contains("Done!"));
        }

        [Fact]
        public void StartOffersBothScansAndLoadsTheSignatureList()
        {
            Assert.Equal(new[] { "Quick Scan", "Custom Scan" }, new[] { form1.Button1.Text, form1.Button2.Text });
            string[] shipped = System.IO.File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "signatures.txt"));
            Assert.Contains(shipped, line => line.EndsWith(":EICAR-Test-File"));
            // The working copy is read through work because its relative name resolves in the
            // current directory.
            Assert.Equal(shipped, System.IO.File.ReadAllLines(Path.Combine(work, "C:\\FMA\\local.dat")));
            Assert.Equal(shipped, form1.scanbox);
        }

        [Fact]
        public void QuickScanFindsAPlantedFileInTheApplicationDataFolder()
        {
            string planted = Plant("appdata/sub/planted.bin");
            form1.Button1.PerformClick();
            Form2 form2 = EYE_AM.My.MyProject.Forms.Form2;
            Assert.False(form1.Visible);
            Done();
            // Only the planted file matches, and it comes back already checked.
            ListViewItem match = Assert.Single(form2.ListView1.Items.Cast<ListViewItem>());
            Assert.Equal(new[] { planted, "Test.Planted" }, new[] { match.Text, match.SubItems[1].Text });
            Assert.True(match.Checked);
            // The counter must agree with the number of scanned paths listed in ListBox1.
            Assert.Equal("Scanned files: " + form2.ListBox1.Items.Count, form2.Label3.Text);
            Assert.Equal("Detected malware: 1", form2.Label4.Text);
            Assert.Equal("Remove", form2.Button1.Text);
        }

        [Fact]
        public void CustomScanTakesTheFolderAndItsDirectSubfoldersOnly()
        {
            string planted = Plant("folder/sub/planted.bin");
            Plant("folder/sub/deeper/planted.bin");
            File("folder/clean.txt", "clean");
            // A Latin-1 file name, which Mono lists but cannot open: the rest of the folder is still scanned.
            byte[] latin1 = System.Text.Encoding.UTF8.GetBytes(Path.Combine(work, "folder", "caf")).Concat(new byte[] { 0xE9, 0 }).ToArray();
            // The trailing zero ends the string for libc; the file is created and closed at once,
            // just so it exists.
            close(creat(latin1, 420));
            Form2 form2 = CustomScan(Path.Combine(work, "folder"));
            Done();
            Assert.Equal(planted, Assert.Single(form2.ListView1.Items.Cast<ListViewItem>()).Text);
            // Two is clean.txt plus sub/planted.bin: the deeper subfolder and the unreadable name
            // aren't counted.
            Assert.Equal("Scanned files: 2", form2.Label3.Text);
            unlink(latin1);
        }

        [Fact]
        public void CancellingTheFolderDialogScansNothing()
        {
            ui.FolderDialogButton = "Cancel";
            Form2 form2 = CustomScan(Path.Combine(work, "folder"));
            Ui.Until(() => ui.Answered.Count > 0);
            // Extra pumping gives a scan time to start, so an empty list shows that none did.
            Ui.Pump(300);
            Assert.Equal(new[] { "Browse For Folder" }, ui.Answered);
            Assert.Empty(form2.ListBox1.Items);
        }

        [Fact]
        public void CancelStopsTheScanAndResetsItAndScanStartsItAgain()
        {
            // The folder's own files come before its subfolders', so the planted file is scanned first.
            string planted = Plant("folder/planted.bin");
            // Thirty extra files keep the scan running long enough to cancel it after the first
            // match.
            for (int i = 0; i < 30; i++)
                File("folder/sub/file" + i, "file " + i);
            Form2 form2 = CustomScan(Path.Combine(work, "folder"));
            Ui.Until(() => form2.ListView1.Items.Count > 0);
            form2.Button1.PerformClick();
            Ui.Pump(300);
            // Cancel resets the counters, clears both lists, and turns the button back into Scan.
            Assert.Equal(new[] { "Scanned files: 0", "Detected malware: 0", "Scan" }, new[] { form2.Label3.Text, form2.Label4.Text, form2.Button1.Text });
            Assert.Equal(0, form2.ProgressBar1.Value);
            Assert.Empty(form2.ListBox1.Items);
            Assert.Empty(form2.ListView1.Items);
            Assert.DoesNotContain("Done!", ui.Answered);

            form2.Button1.PerformClick();
            Assert.Equal("Cancel", form2.Button1.Text);
            Done();
            Assert.Equal(planted, Assert.Single(form2.ListView1.Items.Cast<ListViewItem>()).Text);
            // The rerun scans all 31 files: the 30 in sub plus planted.bin.
            Assert.Equal("Scanned files: 31", form2.Label3.Text);
        }

        [Fact]
        public void RemoveDeletesTheCheckedFilesAndAsksWhenNoneIsChecked()
        {
            string planted = Plant("folder/planted.bin");
            Form2 form2 = CustomScan(Path.Combine(work, "folder"));
            Done();
            ListViewItem match = form2.ListView1.Items[0];
            // With nothing checked, Remove only asks, and the file stays.
            match.Checked = false;
            form2.Button1.PerformClick();
            Assert.Equal("Please select a file before clicking.", ui.Answered.Last());
            Assert.True(System.IO.File.Exists(planted));

            match.Checked = true;
            form2.Button1.PerformClick();
            Assert.False(System.IO.File.Exists(planted));
            Assert.Empty(form2.ListView1.Items);
            // Once the list is empty the button offers Close.
            Assert.Equal("Close", form2.Button1.Text);
        }

        [Fact]
        public void CloseDeletesTheWorkingSignatureListAndEndsTheProgram()
        {
            Form2 form2 = CustomScan(Path.Combine(work, "empty"));
            Done();
            Assert.Equal("Close", form2.Button1.Text);
            form2.Button1.PerformClick();
            // Close removes the working signature copy and disposes both forms.
            Assert.False(System.IO.File.Exists(Path.Combine(work, "C:\\FMA\\local.dat")));
            Assert.True(form1.IsDisposed && form2.IsDisposed);
        }

        public void Dispose()
        {
            ui.Dispose();
            // The current directory is moved out of work before deletion, so the process isn't
            // left in a removed folder.
            Environment.CurrentDirectory = Path.GetTempPath();
            Directory.Delete(work, true);
        }
    }
}
