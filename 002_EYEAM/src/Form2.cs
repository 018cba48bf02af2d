using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace EYE_AM
{
    public partial class Form2
    {
        private void Button1_Click(object sender, EventArgs e)
        {
            int num;
            Process process;
            Process[] array;
            int num2;
            checked
            {
                if (Operators.CompareString(Button1.Text, "Cancel", TextCompare: false) == 0)
                {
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
                    int num3 = ListView1.Items.Count - 1;
                    for (num = 0; num <= num3; num++)
                    {
                        if (ListView1.Items[num].Checked)
                        {
                            try
                            {
                                array = Process.GetProcesses();
                                for (num2 = 0; num2 < array.Length; num2++)
                                {
                                    try
                                    {
                                        process = array[num2];
                                        if (Operators.CompareString(process.MainModule.FileName, ListView1.Items[num].Text, TextCompare: false) == 0)
                                        {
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
                                        array[num2].Dispose();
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
                                if (File.Exists(ListView1.Items[num].Text))
                                {
                                    File.Delete(ListView1.Items[num].Text);
                                }
                            }
                            catch (Exception ex3)
                            {
                                ProjectData.SetProjectError(ex3);
                                ListViewItem listViewItem = ListView1.Items[num];
                                string existingFileName = listViewItem.Text;
                                string newFileName = null;
                                MoveFileEx(ref existingFileName, ref newFileName, MOVEFILE_DELAY_UNTIL_REBOOT);
                                listViewItem.Text = existingFileName;
                                Interaction.MsgBox("You must reboot the system now to remove the detected malware!", MsgBoxStyle.Information);
                                ProjectData.ClearProjectError();
                            }
                        }
                    }

                    IEnumerator enumerator = ListView1.CheckedItems.GetEnumerator();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            var current = RuntimeHelpers.GetObjectValue(enumerator.Current);
                            ListView1.Items.Remove((ListViewItem)current);
                        }
                    }
                    finally
                    {
                        if (enumerator is IDisposable disposable)
                        {
                            disposable.Dispose();
                        }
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

        private void Timer1_Tick(object sender, EventArgs e)
        {
            ProgressBar1.Maximum = Conversions.ToInteger(Conversions.ToString(ListBox1.Items.Count));
            checked
            {
                if (ProgressBar1.Value != ProgressBar1.Maximum)
                {
                    try
                    {
                        ListBox1.SelectedIndex++;
                    }
                    catch (Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        ProjectData.ClearProjectError();
                    }

                    try
                    {
                        ProgressBar1.Increment(1);
                        Label3.Text = "Scanned files: " + Conversions.ToString(ProgressBar1.Value);
                        var sHA256CryptoServiceProvider = new SHA256CryptoServiceProvider();
                        using (var fileStream = new FileStream(Conversions.ToString(ListBox1.SelectedItem), FileMode.Open, FileAccess.Read, FileShare.Read, 8192))
                        {
                            sHA256CryptoServiceProvider.ComputeHash(fileStream);
                        }
                        var hash = sHA256CryptoServiceProvider.Hash;
                        sHA256CryptoServiceProvider.Dispose();
                        var stringBuilder = new StringBuilder();
                        byte[] array = hash;
                        for (var i = 0; i < array.Length; i++)
                        {
                            var b = array[i];
                            stringBuilder.Append(string.Format("{0:X2}", b));
                        }

                        int num2 = EYE_AM.My.MyProject.Forms.Form1.scanbox.Count - 1;
                        for (int num = 0; num <= num2; num++)
                        {
                            string s = EYE_AM.My.MyProject.Forms.Form1.scanbox[num];
                            char[] separator = new char[1]
                            {
                                ':'
                            };
                            string[] array2 = s.Split(separator);
                            if (array2[0].Contains(stringBuilder.ToString().ToLower()))
                            {
                                detected = Conversions.ToString(Conversions.ToDouble(detected) + 1.0);
                                Label4.Text = "Detected malware: " + detected;
                                ListView1.Items.Add(ListBox1.SelectedItem.ToString()).SubItems.Add(array2[1]);
                            }
                        }
                    }
                    catch (Exception ex3)
                    {
                        ProjectData.SetProjectError(ex3);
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

                    IEnumerator enumerator = ListView1.Items.GetEnumerator();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            var listViewItem = (ListViewItem)enumerator.Current;
                            listViewItem.Checked = true;
                        }
                    }
                    finally
                    {
                        if (enumerator is IDisposable disposable)
                        {
                            disposable.Dispose();
                        }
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
            Timer2.Start();
        }

        private void start()
        {
            int num;
            if (Operators.CompareString(EYE_AM.My.MyProject.Forms.Form1.scantype, "quick", TextCompare: false) == 0)
            {
                Label3.Text = "Scanned files: 0";
                Label4.Text = "Detected malware: 0";
                ProgressBar1.Value = 0;
                ProgressBar1.Maximum = 100;
                ListBox1.Items.Clear();
                detected = Conversions.ToString(0);
                getappdata();
                try
                {
                    Process[] processes = Process.GetProcesses();
                    for (num = 0; num < processes.Length; num = checked(num + 1))
                    {
                        try
                        {
                            var process = processes[num];
                            if (Operators.CompareString(process.MainModule.FileName, null, TextCompare: false) != 0)
                            {
                                var fileInfo = new FileInfo(process.MainModule.FileName);
                                string text = fileInfo.Length.ToString();
                                if (Conversions.ToDouble(text) < 2.62144E+07)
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
                            processes[num].Dispose();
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
                if (Operators.CompareString(EYE_AM.My.MyProject.Forms.Form1.scantype, "custom", TextCompare: false) != 0 || FolderBrowserDialog1.ShowDialog() != DialogResult.OK)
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
            try
            {
                string[] files = Directory.GetFiles(folder);
                foreach (var text2 in files)
                {
                    try
                    {
                        var fileInfo2 = new FileInfo(text2);
                        string text3 = fileInfo2.Length.ToString();
                        if (Conversions.ToDouble(text3) < 2.62144E+07)
                        {
                            ListBox1.Items.Add(text2);
                        }
                    }
                    catch (Exception ex1)
                    {
                        ProjectData.SetProjectError(ex1);
                        ProjectData.ClearProjectError();
                    }
                }

                string[] directories = Directory.GetDirectories(folder);
                foreach (var text4 in directories)
                {
                    try
                    {
                        string[] subFiles = Directory.GetFiles(text4);
                        foreach (var text5 in subFiles)
                        {
                            try
                            {
                                var fileInfo3 = new FileInfo(text5);
                                string text6 = fileInfo3.Length.ToString();
                                if (Conversions.ToDouble(text6) < 2.62144E+07)
                                {
                                    ListBox1.Items.Add(text5);
                                }
                            }
                            catch (Exception ex2)
                            {
                                ProjectData.SetProjectError(ex2);
                                ProjectData.ClearProjectError();
                            }
                        }
                    }
                    catch (Exception ex4)
                    {
                        ProjectData.SetProjectError(ex4);
                        ProjectData.ClearProjectError();
                    }
                }
            }
            catch (Exception ex3)
            {
                ProjectData.SetProjectError(ex3);
                ProjectData.ClearProjectError();
            }
        }

        private void Timer2_Tick(object sender, EventArgs e)
        {
            Timer2.Stop();
            start();
        }
    }
}
