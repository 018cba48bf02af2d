using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EYE_AM
{
    [DesignerGenerated]
    public partial class Form2 : Form
    {
        //Form overrides dispose to clean up the component list.
        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        //Required by the Windows Form Designer
        private IContainer components;
        [AccessedThroughProperty("Label4")]
        private Label _Label4;
        [AccessedThroughProperty("Label3")]
        private Label _Label3;
        [AccessedThroughProperty("ProgressBar1")]
        private ProgressBar _ProgressBar1;
        [AccessedThroughProperty("Button1")]
        private Button _Button1;
        [AccessedThroughProperty("Timer1")]
        private Timer _Timer1;
        [AccessedThroughProperty("ListBox1")]
        private ListBox _ListBox1;
        [AccessedThroughProperty("ContextMenuStrip1")]
        private ContextMenuStrip _ContextMenuStrip1;
        [AccessedThroughProperty("QuickScanToolStripMenuItem")]
        private ToolStripMenuItem _QuickScanToolStripMenuItem;
        [AccessedThroughProperty("CustomScanToolStripMenuItem")]
        private ToolStripMenuItem _CustomScanToolStripMenuItem;
        [AccessedThroughProperty("FolderBrowserDialog1")]
        private FolderBrowserDialog _FolderBrowserDialog1;
        [AccessedThroughProperty("ListView1")]
        private ListView _ListView1;
        [AccessedThroughProperty("ColumnHeader1")]
        private ColumnHeader _ColumnHeader1;
        [AccessedThroughProperty("ColumnHeader2")]
        private ColumnHeader _ColumnHeader2;
        [AccessedThroughProperty("Timer2")]
        private Timer _Timer2;
        [AccessedThroughProperty("Label1")]
        private Label _Label1;
        private string detected;
        private string appData;
        public const int MOVEFILE_DELAY_UNTIL_REBOOT = 4;
        [DllImport("kernel32", EntryPoint = "MoveFileExA", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int MoveFileEx([MarshalAs(UnmanagedType.VBByRefStr)] ref string lpExistingFileName, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpNewFileName, int dwFlags);
        [DllImport("ntdll.dll", EntryPoint = "ZwTerminateProcess")]
        public static extern int ZwTerminateProcess([In] [Optional] IntPtr ProcessHandle, [In] int ExitStatus);
        public Form2()
        {
            FormClosing += Form2_FormClosing;
            Load += Form2_Load;
            detected = Conversions.ToString(0);
            appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            InitializeComponent();
        }

        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form2));
            Label4 = new Label();
            Label3 = new Label();
            ProgressBar1 = new ProgressBar();
            Button1 = new Button();
            Timer1 = new Timer(components);
            ListBox1 = new ListBox();
            ContextMenuStrip1 = new ContextMenuStrip(components);
            QuickScanToolStripMenuItem = new ToolStripMenuItem();
            CustomScanToolStripMenuItem = new ToolStripMenuItem();
            FolderBrowserDialog1 = new FolderBrowserDialog();
            ListView1 = new ListView();
            ColumnHeader1 = new ColumnHeader();
            ColumnHeader2 = new ColumnHeader();
            Timer2 = new Timer(components);
            Label1 = new Label();
            ContextMenuStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // Label4
            // 
            Label4.AutoSize = true;
            Label4.Font = new Font("Candara", 14.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            Label4.ForeColor = Color.White;
            Label4.Location = new Point(264, 239);
            Label4.Name = "Label4";
            Label4.Size = new Size(178, 23);
            Label4.TabIndex = 12;
            Label4.Text = "Detected malware: 0";
            // 
            // Label3
            // 
            Label3.AutoSize = true;
            Label3.Font = new Font("Candara", 14.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            Label3.ForeColor = Color.White;
            Label3.Location = new Point(12, 239);
            Label3.Name = "Label3";
            Label3.Size = new Size(134, 23);
            Label3.TabIndex = 11;
            Label3.Text = "Scanned files: 0";
            // 
            // ProgressBar1
            // 
            ProgressBar1.Location = new Point(12, 271);
            ProgressBar1.Name = "ProgressBar1";
            ProgressBar1.Size = new Size(458, 23);
            ProgressBar1.TabIndex = 10;
            // 
            // Button1
            // 
            Button1.BackColor = Color.FromArgb(70, 70, 70);
            Button1.FlatAppearance.BorderColor = Color.White;
            Button1.FlatAppearance.BorderSize = 0;
            Button1.FlatStyle = FlatStyle.Popup;
            Button1.Font = new Font("Candara", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            Button1.ForeColor = Color.White;
            Button1.Location = new Point(476, 242);
            Button1.Name = "Button1";
            Button1.Size = new Size(101, 66);
            Button1.TabIndex = 9;
            Button1.Text = "Cancel";
            Button1.UseVisualStyleBackColor = false;
            // 
            // ListBox1
            // 
            ListBox1.FormattingEnabled = true;
            ListBox1.Location = new Point(502, 8);
            ListBox1.Name = "ListBox1";
            ListBox1.Size = new Size(38, 17);
            ListBox1.TabIndex = 13;
            ListBox1.Visible = false;
            // 
            // ContextMenuStrip1
            // 
            ContextMenuStrip1.Items.AddRange(new ToolStripItem[] { QuickScanToolStripMenuItem, CustomScanToolStripMenuItem });
            ContextMenuStrip1.Name = "ContextMenuStrip1";
            ContextMenuStrip1.Size = new Size(145, 48);
            // 
            // QuickScanToolStripMenuItem
            // 
            QuickScanToolStripMenuItem.Name = "QuickScanToolStripMenuItem";
            QuickScanToolStripMenuItem.Size = new Size(144, 22);
            QuickScanToolStripMenuItem.Text = "Quick Scan";
            // 
            // CustomScanToolStripMenuItem
            // 
            CustomScanToolStripMenuItem.Name = "CustomScanToolStripMenuItem";
            CustomScanToolStripMenuItem.Size = new Size(144, 22);
            CustomScanToolStripMenuItem.Text = "Custom Scan";
            // 
            // FolderBrowserDialog1
            // 
            FolderBrowserDialog1.ShowNewFolderButton = false;
            // 
            // ListView1
            // 
            ListView1.BackColor = Color.White;
            ListView1.BorderStyle = BorderStyle.None;
            ListView1.CheckBoxes = true;
            ListView1.Columns.AddRange(new ColumnHeader[] { ColumnHeader1, ColumnHeader2 });
            ListView1.Font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            ListView1.FullRowSelect = true;
            ListView1.GridLines = true;
            ListView1.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            ListView1.Location = new Point(0, 48);
            ListView1.Name = "ListView1";
            ListView1.Size = new Size(590, 188);
            ListView1.TabIndex = 14;
            ListView1.UseCompatibleStateImageBehavior = false;
            ListView1.View = View.Details;
            // 
            // ColumnHeader1
            // 
            ColumnHeader1.Text = "Path";
            ColumnHeader1.Width = 373;
            // 
            // ColumnHeader2
            // 
            ColumnHeader2.Text = "Threat Name";
            ColumnHeader2.Width = 264;
            // 
            // Label1
            // 
            Label1.AutoSize = true;
            Label1.Font = new Font("Candara", 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            Label1.ForeColor = Color.White;
            Label1.Location = new Point(12, 8);
            Label1.Name = "Label1";
            Label1.Size = new Size(361, 15);
            Label1.TabIndex = 15;
            Label1.Text = "You MUST reboot your system after removing all the infections!";
            // 
            // Form2
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(50, 50, 50);
            ClientSize = new Size(589, 311);
            ControlBox = false;
            Controls.Add(Label1);
            Controls.Add(Label4);
            Controls.Add(Label3);
            Controls.Add(ProgressBar1);
            Controls.Add(Button1);
            Controls.Add(ListBox1);
            Controls.Add(ListView1);
            Font = new Font("Candara", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            FormBorderStyle = FormBorderStyle.Fixed3D;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Form2";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "EYE Anti-Malware 2015";
            ContextMenuStrip1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        internal virtual Label Label4
        {
            get
            {
                return _Label4;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label4 = value;
            }
        }

        internal virtual Label Label3
        {
            get
            {
                return _Label3;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label3 = value;
            }
        }

        internal virtual ProgressBar ProgressBar1
        {
            get
            {
                return _ProgressBar1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ProgressBar1 = value;
            }
        }

        internal virtual Button Button1
        {
            get
            {
                return _Button1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = Button1_Click;
                if (_Button1 != null)
                {
                    _Button1.Click -= handler;
                }

                _Button1 = value;
                if (_Button1 != null)
                {
                    _Button1.Click += handler;
                }
            }
        }

        internal virtual Timer Timer1
        {
            get
            {
                return _Timer1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = Timer1_Tick;
                if (_Timer1 != null)
                {
                    _Timer1.Tick -= handler;
                }

                _Timer1 = value;
                if (_Timer1 != null)
                {
                    _Timer1.Tick += handler;
                }
            }
        }

        internal virtual ListBox ListBox1
        {
            get
            {
                return _ListBox1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ListBox1 = value;
            }
        }

        internal virtual ContextMenuStrip ContextMenuStrip1
        {
            get
            {
                return _ContextMenuStrip1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ContextMenuStrip1 = value;
            }
        }

        internal virtual ToolStripMenuItem QuickScanToolStripMenuItem
        {
            get
            {
                return _QuickScanToolStripMenuItem;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _QuickScanToolStripMenuItem = value;
            }
        }

        internal virtual ToolStripMenuItem CustomScanToolStripMenuItem
        {
            get
            {
                return _CustomScanToolStripMenuItem;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _CustomScanToolStripMenuItem = value;
            }
        }

        internal virtual FolderBrowserDialog FolderBrowserDialog1
        {
            get
            {
                return _FolderBrowserDialog1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _FolderBrowserDialog1 = value;
            }
        }

        internal virtual ListView ListView1
        {
            get
            {
                return _ListView1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ListView1 = value;
            }
        }

        internal virtual ColumnHeader ColumnHeader1
        {
            get
            {
                return _ColumnHeader1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ColumnHeader1 = value;
            }
        }

        internal virtual ColumnHeader ColumnHeader2
        {
            get
            {
                return _ColumnHeader2;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ColumnHeader2 = value;
            }
        }

        internal virtual Timer Timer2
        {
            get
            {
                return _Timer2;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = Timer2_Tick;
                if (_Timer2 != null)
                {
                    _Timer2.Tick -= handler;
                }

                _Timer2 = value;
                if (_Timer2 != null)
                {
                    _Timer2.Tick += handler;
                }
            }
        }

        internal virtual Label Label1
        {
            get
            {
                return _Label1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label1 = value;
            }
        }
    }
}
