using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace EYE_AM
{
    [DesignerGenerated]
    public partial class Form1 : Form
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
        [AccessedThroughProperty("Button1")]
        private Button _Button1;
        [AccessedThroughProperty("Button2")]
        private Button _Button2;
        public Form1()
        {
            Load += Form1_Load;
            InitializeComponent();
        }

        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            Button1 = new Button();
            Button2 = new Button();
            SuspendLayout();
            // 
            // Button1
            // 
            Button1.BackColor = Color.FromArgb(70, 70, 70);
            Button1.FlatAppearance.BorderSize = 0;
            Button1.FlatStyle = FlatStyle.Popup;
            Button1.Font = new Font("Candara", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            Button1.ForeColor = Color.White;
            Button1.Location = new Point(12, 12);
            Button1.Name = "Button1";
            Button1.Size = new Size(260, 50);
            Button1.TabIndex = 0;
            Button1.Text = "Quick Scan";
            Button1.UseVisualStyleBackColor = false;
            // 
            // Button2
            // 
            Button2.BackColor = Color.FromArgb(70, 70, 70);
            Button2.FlatAppearance.BorderSize = 0;
            Button2.FlatStyle = FlatStyle.Popup;
            Button2.Font = new Font("Candara", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            Button2.ForeColor = Color.White;
            Button2.Location = new Point(12, 68);
            Button2.Name = "Button2";
            Button2.Size = new Size(260, 50);
            Button2.TabIndex = 1;
            Button2.Text = "Custom Scan";
            Button2.UseVisualStyleBackColor = false;
            // 
            // Form1
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(50, 50, 50);
            ClientSize = new Size(284, 130);
            Controls.Add(Button2);
            Controls.Add(Button1);
            Font = new Font("Candara", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            FormBorderStyle = FormBorderStyle.Fixed3D;
            MaximizeBox = false;
            Name = "Form1";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "EYE Anti-Malware 2015";
            ResumeLayout(false);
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

        internal virtual Button Button2
        {
            get
            {
                return _Button2;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = Button2_Click;
                if (_Button2 != null)
                {
                    _Button2.Click -= handler;
                }

                _Button2 = value;
                if (_Button2 != null)
                {
                    _Button2.Click += handler;
                }
            }
        }
    }
}
