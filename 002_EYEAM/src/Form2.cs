/*
 * Scans files by hash and removes the ones the user selects. Timer2 fires once after Load to call
 * start(), which reads Form1.scantype and fills the hidden ListBox1 with file paths: process
 * executables plus the roaming AppData folder for "quick", or a chosen folder for "custom". Timer1
 * then handles one file per tick. It hashes the file with SHA-256 and matches the hash against
 * Form1.scanbox, adding each hit to ListView1. Button1's text is the only state telling a click
 * what to do: "Cancel" stops and resets, "Scan" starts, "Remove" deletes checked hits, and "Close"
 * exits.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace EYE_AM
{
    public partial class Form2
    {
        /// <summary>
        /// Dispatches on Button1.Text, which Timer1_Tick and this method set. Any text other than
        /// the three matched below is taken to be "Remove". When nothing is checked, a remove click
        /// only shows a message.
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {
            checked
            {
                if (Operators.CompareString(Button1.Text, "Cancel", TextCompare: false) == 0)
                {
                    // Stopping the timer before clearing ListBox1 keeps a pending tick from
                    // reading a half-cleared list.
                    Timer1.Stop();
                    Button1.Text = "Scan";
                    Label3.Text = "Scanned files: 0";
                    Label4.Text = "Detected malware: 0";
                    ProgressBar1.Value = 0;
                    ProgressBar1.Maximum = 100;
                    ListBox1.Items.Clear();
                    ListView1.Items.Clear();
                    detected = Conversions.ToString(0);
                    return;
                }
                if (Operators.CompareString(Button1.Text, "Scan", TextCompare: false) == 0)
                {
                    Button1.Text = "Cancel";
                    start();
                    return;
                }
                if (Operators.CompareString(Button1.Text, "Close", TextCompare: false) == 0)
                {
                    My.MyProject.Computer.FileSystem.DeleteFile("C:\\FMA\\local.dat");
                    Application.Exit();
                    return;
                }
                if (ListView1.CheckedItems.Count > 0)
                {
                    // Steps through by index so each checked row's Text, a full file path, can be
                    // matched against running processes and then deleted.
                    for (int index = 0; index < ListView1.Items.Count; index++)
                    {
                        if (ListView1.Items[index].Checked)
                        {
                            try
                            {
                                foreach (Process process in Process.GetProcesses())
                                {
                                    try
                                    {
                                        // A process's MainModule may throw for some processes,
                                        // such as ones the caller cannot open. The inner catch
                                        // skips just that process and goes on with the rest.
                                        if (Operators.CompareString(process.MainModule.FileName, ListView1.Items[index].Text, TextCompare: false) == 0)
                                        {
                                            // The process is ended first so that its executable is
                                            // no longer locked when File.Delete runs below.
                                            ZwTerminateProcess(process.Handle, 0);
                                        }
                                    }
                                    catch (Exception processError)
                                    {
                                        ProjectData.SetProjectError(processError);
                                        ProjectData.ClearProjectError();
                                    }
                                    finally
                                    {
                                        process.Dispose();
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                ProjectData.SetProjectError(ex);
                                ProjectData.ClearProjectError();
                            }

                            try
                            {
                                if (File.Exists(ListView1.Items[index].Text))
                                {
                                    File.Delete(ListView1.Items[index].Text);
                                }
                            }
                            catch (Exception ex)
                            {
                                // If deletion throws, the path goes to MoveFileEx with a null
                                // destination and MOVEFILE_DELAY_UNTIL_REBOOT, which asks Windows
                                // to delete the file at the next restart. The by-ref string may be
                                // written back, so it is copied into the row's text again.
                                ProjectData.SetProjectError(ex);
                                ListViewItem listViewItem = ListView1.Items[index];
                                string existingFileName = listViewItem.Text;
                                string newFileName = null;
                                MoveFileEx(ref existingFileName, ref newFileName, MOVEFILE_DELAY_UNTIL_REBOOT);
                                listViewItem.Text = existingFileName;
                                Interaction.MsgBox("You must reboot the system now to remove the detected malware!", MsgBoxStyle.Information);
                                ProjectData.ClearProjectError();
                            }
                        }
                    }

                    // Rows leave the list only after the index loop has finished, so the indexes
                    // used above stay valid while it runs.
                    foreach (ListViewItem listViewItem in ListView1.CheckedItems)
                    {
                        ListView1.Items.Remove(listViewItem);
                    }

                    if (ListView1.Items.Count == 0)
                    {
                        Button1.Text = "Close";
                    }

                    return;
                }

                Interaction.MsgBox("Please select a file before clicking.", MsgBoxStyle.Information);
            }
        }

        /// <summary>
        /// Does one step of the scan per tick. ListBox1.SelectedIndex is the cursor, and
        /// ProgressBar1.Value counts files handled. For 3 queued files, ticks 1 to 3 select indexes
        /// 0, 1 and 2 and raise Value to 3. Tick 4 finds Value equal to Maximum and ends the scan.
        /// An empty queue gives Maximum 0 and ends on the first tick.
        /// </summary>
        private void Timer1_Tick(object sender, EventArgs e)
        {
            ProgressBar1.Maximum = ListBox1.Items.Count;
            checked
            {
                if (ProgressBar1.Value != ProgressBar1.Maximum)
                {
                    try
                    {
                        // SelectedIndex begins at -1 after the list is cleared, so the first tick
                        // moves it to 0.
                        ListBox1.SelectedIndex++;
                    }
                    catch (Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        ProjectData.ClearProjectError();
                    }

                    try
                    {
                        // Progress counts the file before it is opened, so files that cannot be
                        // read still count as scanned.
                        ProgressBar1.Increment(1);
                        Label3.Text = "Scanned files: " + Conversions.ToString(ProgressBar1.Value);
                        var sha256 = new SHA256CryptoServiceProvider();
                        using (var fileStream = new FileStream(Conversions.ToString(ListBox1.SelectedItem), FileMode.Open, FileAccess.Read, FileShare.Read, 8192))
                        {
                            sha256.ComputeHash(fileStream);
                        }
                        var hash = sha256.Hash;
                        sha256.Dispose();
                        var stringBuilder = new StringBuilder();
                        foreach (byte b in hash)
                        {
                            // The hash is written as uppercase hex and then lowered before
                            // comparing. A signature matches only if the text before its first ':'
                            // contains the lowercase digest.
                            stringBuilder.Append(string.Format("{0:X2}", b));
                        }

                        foreach (string signature in My.MyProject.Forms.Form1.scanbox)
                        {
                            string[] fields = signature.Split(':');
                            if (fields[0].Contains(stringBuilder.ToString().ToLower()))
                            {
                                // The count is kept as a string. "2" becomes 3.0, which is stored
                                // as "3".
                                detected = Conversions.ToString(Conversions.ToDouble(detected) + 1.0);
                                Label4.Text = "Detected malware: " + detected;
                                // The text after the first ':' goes into the Threat Name column.
                                // Every matching signature adds its own row for the same file.
                                ListView1.Items.Add(ListBox1.SelectedItem.ToString()).SubItems.Add(fields[1]);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        ProjectData.ClearProjectError();
                    }
                }
                else
                {
                    Timer1.Stop();
                    if (ListView1.Items.Count == 0)
                    {
                        Button1.Text = "Close";
                    }
                    else
                    {
                        Button1.Text = "Remove";
                    }

                    // Every hit starts out checked, so a plain "Remove" click deletes all of them.
                    foreach (ListViewItem listViewItem in ListView1.Items)
                    {
                        listViewItem.Checked = true;
                    }

                    Interaction.MsgBox("Done!", MsgBoxStyle.Information);
                }
            }
        }

        private void Form2_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Mono's Application.Exit raises FormClosing again where .NET's ignores a nested call.
            if (e.CloseReason != CloseReason.ApplicationExitCall)
                Application.Exit();
        }

        private void Form2_Load(object sender, EventArgs e)
        {
            // Starts the scan through Timer2 instead of calling start() here, so the scan begins
            // after Load returns.
            Timer2.Start();
        }

        /// <summary>
        /// Each branch resets the counters, the progress bar and the queue before filling ListBox1
        /// and starting Timer1. When scantype is neither "quick" nor "custom", or the folder dialog
        /// is not confirmed with OK, the method returns and no scan starts.
        /// </summary>
        private void start()
        {
            if (Operators.CompareString(My.MyProject.Forms.Form1.scantype, "quick", TextCompare: false) == 0)
            {
                Label3.Text = "Scanned files: 0";
                Label4.Text = "Detected malware: 0";
                ProgressBar1.Value = 0;
                ProgressBar1.Maximum = 100;
                ListBox1.Items.Clear();
                detected = Conversions.ToString(0);
                // The AppData files are queued before the process executables. An executable used
                // by several processes is queued once for each of them.
                getappdata();
                try
                {
                    foreach (Process process in Process.GetProcesses())
                    {
                        try
                        {
                            if (Operators.CompareString(process.MainModule.FileName, null, TextCompare: false) != 0)
                            {
                                // Only files smaller than 26214400 bytes are queued, the same
                                // limit that addfolder uses.
                                if (new FileInfo(process.MainModule.FileName).Length < 26214400)
                                {
                                    ListBox1.Items.Add(process.MainModule.FileName);
                                }
                            }
                        }
                        catch (Exception processError)
                        {
                            ProjectData.SetProjectError(processError);
                            ProjectData.ClearProjectError();
                        }
                        finally
                        {
                            process.Dispose();
                        }
                    }
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    ProjectData.ClearProjectError();
                }

                Timer1.Start();
            }
            else
            {
                if (Operators.CompareString(My.MyProject.Forms.Form1.scantype, "custom", TextCompare: false) != 0 || FolderBrowserDialog1.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                Label3.Text = "Scanned files: 0";
                Label4.Text = "Detected malware: 0";
                ProgressBar1.Value = 0;
                ProgressBar1.Maximum = 100;
                ListBox1.Items.Clear();
                detected = Conversions.ToString(0);
                addfolder(FolderBrowserDialog1.SelectedPath);
                Timer1.Start();
            }
        }

        private void getappdata()
        {
            addfolder(appData);
        }

        // Adds the folder's files and those of its direct subfolders to the scan.
        private void addfolder(string folder)
        {
            // Goes only one level deep: files in deeper subfolders are never queued. A folder that
            // cannot be listed is skipped. A failure on the top folder drops the whole call.
            try
            {
                foreach (var file in Directory.GetFiles(folder))
                {
                    try
                    {
                        if (new FileInfo(file).Length < 26214400)
                        {
                            ListBox1.Items.Add(file);
                        }
                    }
                    catch (Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        ProjectData.ClearProjectError();
                    }
                }

                foreach (var subfolder in Directory.GetDirectories(folder))
                {
                    try
                    {
                        foreach (var file in Directory.GetFiles(subfolder))
                        {
                            try
                            {
                                if (new FileInfo(file).Length < 26214400)
                                {
                                    ListBox1.Items.Add(file);
                                }
                            }
                            catch (Exception ex)
                            {
                                ProjectData.SetProjectError(ex);
                                ProjectData.ClearProjectError();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        ProjectData.ClearProjectError();
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
        }

        private void Timer2_Tick(object sender, EventArgs e)
        {
            // The timer is stopped before start() is called, so start() runs only once.
            Timer2.Stop();
            start();
        }
    }
}
