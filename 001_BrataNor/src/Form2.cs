/*
 * A small updater window: clicking Check disables the button and starts Timer1, which fills the
 * progress bar 5% per tick. At 100% the timer stops, the form fetches a version text over HTTP and
 * compares it with Application.ProductVersion. If they match, it reports no updates. If they
 * differ, it sends the hidden WebBrowser to the installer address and shows instructions in a
 * message box. CheckForUpdates repeats the same check without the message box, but only once the
 * bar already stands at 100, so the call made directly from the click handler does nothing on a
 * fresh form.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace BrataNor
{
	[DesignerGenerated()]
	public class Form2 : Form
	{
		private IContainer components;
		[AccessedThroughProperty("ProgressBar1")]
		private ProgressBar _ProgressBar1;
		[AccessedThroughProperty("Label1")]
		private Label _Label1;
		[AccessedThroughProperty("Label2")]
		private Label _Label2;
		[AccessedThroughProperty("Timer1")]
		private Timer _Timer1;
		[AccessedThroughProperty("WebBrowser1")]
		private WebBrowser _WebBrowser1;
		[AccessedThroughProperty("Button5")]
		private Button _Button5;
		[AccessedThroughProperty("Button2")]
		private Button _Button2;
		[AccessedThroughProperty("Button1")]
		private Button _Button1;

		/// <summary>
		/// InitializeComponent must run first: assigning the controls through their properties is
		/// what attaches the Tick and Click handlers.
		/// </summary>
		public Form2()
		{
			InitializeComponent();
		}
		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			// The finally block makes base.Dispose run even when disposing the components
			// container throws.
			try
			{
				if (disposing && components != null) {
					components.Dispose();
				}
			}
			finally {
				base.Dispose(disposing);
			}
		}

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(Form2));
			ProgressBar1 = new ProgressBar();
			Label1 = new Label();
			Label2 = new Label();
			Timer1 = new Timer(components);
			WebBrowser1 = new WebBrowser();
			Button5 = new Button();
			Button2 = new Button();
			Button1 = new Button();
			SuspendLayout();
			//
			//ProgressBar1
			//
			ProgressBar1.Location = new System.Drawing.Point(3, 126);
			ProgressBar1.Name = "ProgressBar1";
			ProgressBar1.Size = new System.Drawing.Size(333, 18);
			ProgressBar1.TabIndex = 1;
			//
			//Label1
			//
			Label1.AutoSize = true;
			Label1.Font = new System.Drawing.Font("Candara", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
			Label1.ForeColor = System.Drawing.Color.White;
			Label1.Location = new System.Drawing.Point(4, 110);
			Label1.Name = "Label1";
			Label1.Size = new System.Drawing.Size(0, 13);
			Label1.TabIndex = 2;
			//
			//Label2
			//
			Label2.AutoSize = true;
			Label2.FlatStyle = FlatStyle.Popup;
			Label2.Font = new System.Drawing.Font("Candara", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
			Label2.ForeColor = System.Drawing.Color.White;
			Label2.Location = new System.Drawing.Point(39, 110);
			Label2.Name = "Label2";
			Label2.Size = new System.Drawing.Size(0, 13);
			Label2.TabIndex = 3;
			//
			//WebBrowser1
			//
			WebBrowser1.Location = new System.Drawing.Point(0, -1);
			WebBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
			WebBrowser1.Name = "WebBrowser1";
			WebBrowser1.Size = new System.Drawing.Size(20, 20);
			WebBrowser1.TabIndex = 4;
			WebBrowser1.Visible = false;
			//
			//Button5
			//
			Button5.AllowDrop = true;
			Button5.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
			Button5.Cursor = Cursors.Hand;
			Button5.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(64, 64, 64);
			Button5.FlatAppearance.BorderSize = 0;
			Button5.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
			Button5.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(64, 64, 64);
			Button5.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
			Button5.FlatStyle = FlatStyle.Popup;
			Button5.Font = new System.Drawing.Font("Candara", 15.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			Button5.ForeColor = System.Drawing.Color.White;
			Button5.Location = new System.Drawing.Point(-21, 632);
			Button5.Name = "Button5";
			Button5.Size = new System.Drawing.Size(371, 43);
			Button5.TabIndex = 5;
			Button5.Text = "Step 1: Data Analysis";
			Button5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			Button5.UseVisualStyleBackColor = false;
			//
			//Button2
			//
			Button2.AllowDrop = true;
			Button2.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
			Button2.Cursor = Cursors.Hand;
			Button2.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(64, 64, 64);
			Button2.FlatAppearance.BorderSize = 0;
			Button2.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
			Button2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(64, 64, 64);
			Button2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
			Button2.FlatStyle = FlatStyle.Popup;
			Button2.Font = new System.Drawing.Font("Candara", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			Button2.ForeColor = System.Drawing.Color.White;
			Button2.Location = new System.Drawing.Point(3, 17);
			Button2.Name = "Button2";
			Button2.Size = new System.Drawing.Size(333, 31);
			Button2.TabIndex = 6;
			Button2.Text = "Check for updates";
			Button2.UseVisualStyleBackColor = false;
			//
			//Button1
			//
			Button1.FlatStyle = FlatStyle.Popup;
			Button1.ForeColor = System.Drawing.Color.White;
			Button1.Location = new System.Drawing.Point(261, 97);
			Button1.Name = "Button1";
			Button1.Size = new System.Drawing.Size(75, 23);
			Button1.TabIndex = 7;
			Button1.Text = "Close";
			Button1.UseVisualStyleBackColor = true;
			//
			//Form2
			//
			AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(50, 50, 50);
			ClientSize = new System.Drawing.Size(340, 156);
			Controls.Add(this.Button1);
			Controls.Add(this.Button2);
			Controls.Add(this.Button5);
			Controls.Add(this.WebBrowser1);
			Controls.Add(this.Label2);
			Controls.Add(this.Label1);
			Controls.Add(this.ProgressBar1);
			Font = new System.Drawing.Font("Segoe WP Semibold", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
			FormBorderStyle = FormBorderStyle.Fixed3D;
			Icon = (Icon)resources.GetObject("$this.Icon");
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "Form2";
			Text = "DRANETRO PR-Guard Updater 2015 ";
			TopMost = true;
			ResumeLayout(false);
			PerformLayout();
		}

		internal virtual ProgressBar ProgressBar1 {
			get { return _ProgressBar1; }
			// Synchronized makes the setter lock on the form instance while it swaps the field.
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _ProgressBar1 = value; }
		}
		internal virtual Label Label1 {
			get { return _Label1; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _Label1 = value; }
		}
		internal virtual Label Label2 {
			get { return _Label2; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _Label2 = value; }
		}
		/// <summary>
		/// The setter moves the Timer1_Tick handler from the old timer to the new one, so only the
		/// current Timer1 drives the progress bar and a null assignment just detaches it.
		/// </summary>
		internal virtual Timer Timer1 {
			get { return _Timer1; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler value_Tick = Timer1_Tick;
				if (_Timer1 != null) {
					_Timer1.Tick -= value_Tick;
				}
				_Timer1 = value;
				if (_Timer1 != null) {
					_Timer1.Tick += value_Tick;
				}
			}
		}
		internal virtual WebBrowser WebBrowser1 {
			get { return _WebBrowser1; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _WebBrowser1 = value; }
		}
		internal virtual Button Button5 {
			get { return _Button5; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _Button5 = value; }
		}
		/// <summary>
		/// As with Timer1, reassigning Button2 rewires Button2_Click to the new button; Button1
		/// below does the same for Button1_Click.
		/// </summary>
		internal virtual Button Button2 {
			get { return _Button2; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler value_Click = Button2_Click;
				if (_Button2 != null) {
					_Button2.Click -= value_Click;
				}
				_Button2 = value;
				if (_Button2 != null) {
					_Button2.Click += value_Click;
				}
			}
		}
		internal virtual Button Button1 {
			get { return _Button1; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler value_Click = Button1_Click;
				if (_Button1 != null) {
					_Button1.Click -= value_Click;
				}
				_Button1 = value;
				if (_Button1 != null) {
					_Button1.Click += value_Click;
				}
			}
		}


		/// <summary>
		/// Runs once per timer interval, 100 ms by default since the designer sets none, so the bar
		/// goes 5, 10, …, 100 and reaches the check after 20 ticks, about two seconds.
		/// </summary>
		private void Timer1_Tick(object sender, EventArgs e)
		{
			// Increment clamps at the bar's Maximum of 100, so Value lands exactly on 100 and the
			// equality test below is reached.
			ProgressBar1.Increment(5);
			Label1.Text = Conversions.ToString(ProgressBar1.Value) + "%";
			if (ProgressBar1.Value == 100) {
				// The timer is stopped before the blocking request and message box, so no further
				// tick can re-enter this handler meanwhile.
				Timer1.Stop();
				if (ProgressBar1.Value == 100) {
					string latestVersion;
					HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create("http://updates.example/apps/update/version.txt");
					try {
						HttpWebResponse resp = (HttpWebResponse)req.GetResponse();
						StreamReader sr = new StreamReader(resp.GetResponseStream());
						// The whole response body is kept, including any trailing newline, because
						// the comparison below only looks for the version as a substring.
						latestVersion = sr.ReadToEnd();
						resp.Close();
					}
					catch (Exception ex) {
						// Any failure, including a non-success HTTP status that makes GetResponse
						// throw, ends here: the texts report the failure and the return keeps the
						// unassigned latestVersion from being used.
						ProjectData.SetProjectError(ex);
						Button2.Text = "Update check failed!";
						Label2.Text = "You may now close this window";
						ProjectData.ClearProjectError();
						return;
					}
					if (latestVersion.Contains(Application.ProductVersion)) {
						Button2.Text = "No updates found!";
						Label2.Text = "You may now close this window";
					}
					else {
						Button2.Text = "Downloading update!";
						WebBrowser1.Navigate("https://updates.example/apps/update/ZENVIVIA%20Intel-Secure%20%28DRANETRO%20PR-Guard%29%202015.exe");
						Label2.Text = "You may now close this window";
						// Interaction.MsgBox is modal, so the tick handler returns only after the
						// user dismisses it.
						Interaction.MsgBox("After downloading the update close DRANETRO Guard and copy the new file to c:\\ZENVIVIA folder and overwrite the old one and then restart the program!");
					}
				}
			}
		}
		/// <summary>
		/// Same fetch and comparison as the tick handler, minus the message box; callable directly
		/// once a first check has filled the bar.
		/// </summary>
		public void CheckForUpdates()
		{
			// On a form whose bar is below 100 nothing happens at all, not even a failure message.
			if (ProgressBar1.Value == 100) {
				string latestVersion;
				HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create("http://updates.example/apps/update/version.txt");
				try {
					HttpWebResponse resp = (HttpWebResponse)req.GetResponse();
					StreamReader sr = new StreamReader(resp.GetResponseStream());
					latestVersion = sr.ReadToEnd();
					resp.Close();
				}
				catch (Exception ex) {
					ProjectData.SetProjectError(ex);
					Button2.Text = "Update check failed!";
					Label2.Text = "You may now close this window";
					ProjectData.ClearProjectError();
					return;
				}
				if (latestVersion.Contains(Application.ProductVersion)) {
					Button2.Text = "No updates found!";
					Label2.Text = "You may now close this window";
				}
				else {
					Button2.Text = "Downloading update!";
					WebBrowser1.Navigate("https://updates.example/apps/update/ZENVIVIA%20Intel-Secure%20%28DRANETRO%20PR-Guard%29%202015.exe");
					Label2.Text = "You may now close this window";
				}
			}
		}
		/// <summary>
		/// Disabling the button keeps a second click from restarting the timer during a check.
		/// </summary>
		private void Button2_Click(object sender, EventArgs e)
		{
			Button2.Enabled = false;
			Button2.Text = "Checking for updates...Standby please";
			Timer1.Start();
			// Shows the bare value without "%" until the first tick replaces it.
			Label1.Text = Conversions.ToString(ProgressBar1.Value);
			// The bar is normally below 100 here, so this call returns at once and the timer
			// performs the real check.
			CheckForUpdates();
		}

		private void Button1_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
