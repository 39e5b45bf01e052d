using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.IO;

using MetricsReader;      // Must give reference to "MetricsReader" [Under "Project" in the menu]
using MatrixMaker;

namespace ReusabilityIndexCalc
{
	/// <summary>
	/// Main window of the reusability index calculator.
	/// </summary>
	public class CalculatorForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button CalculateBT;
		private System.Windows.Forms.TextBox MetrixFileTB;
		private System.Windows.Forms.TextBox OutputFileTB;
		private System.Windows.Forms.TextBox FanInFileTB;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.TextBox FanOutFileTB;
		private System.Windows.Forms.StatusBar statusBar1;

		public CalculatorForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.CalculateBT = new System.Windows.Forms.Button();
			this.MetrixFileTB = new System.Windows.Forms.TextBox();
			this.OutputFileTB = new System.Windows.Forms.TextBox();
			this.FanInFileTB = new System.Windows.Forms.TextBox();
			this.FanOutFileTB = new System.Windows.Forms.TextBox();
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.SuspendLayout();
			// 
			// CalculateBT
			// 
			this.CalculateBT.Location = new System.Drawing.Point(344, 136);
			this.CalculateBT.Name = "CalculateBT";
			this.CalculateBT.Size = new System.Drawing.Size(88, 23);
			this.CalculateBT.TabIndex = 0;
			this.CalculateBT.Text = "Calculate";
			this.CalculateBT.Click += new System.EventHandler(this.CalculateBT_Click);
			// 
			// MetrixFileTB
			// 
			this.MetrixFileTB.Location = new System.Drawing.Point(24, 24);
			this.MetrixFileTB.Name = "MetrixFileTB";
			this.MetrixFileTB.Size = new System.Drawing.Size(408, 20);
			this.MetrixFileTB.TabIndex = 1;
			this.MetrixFileTB.Text = "ManyMetrics-CC-LOC-Etc.ini";
			// 
			// OutputFileTB
			// 
			this.OutputFileTB.Location = new System.Drawing.Point(24, 176);
			this.OutputFileTB.Name = "OutputFileTB";
			this.OutputFileTB.Size = new System.Drawing.Size(408, 20);
			this.OutputFileTB.TabIndex = 2;
			this.OutputFileTB.Text = "ReusabilityIndex.txt";
			// 
			// FanInFileTB
			// 
			this.FanInFileTB.Location = new System.Drawing.Point(24, 64);
			this.FanInFileTB.Name = "FanInFileTB";
			this.FanInFileTB.Size = new System.Drawing.Size(408, 20);
			this.FanInFileTB.TabIndex = 2;
			this.FanInFileTB.Text = "FanInForEachFile.ini";
			// 
			// FanOutFileTB
			// 
			this.FanOutFileTB.Location = new System.Drawing.Point(24, 104);
			this.FanOutFileTB.Name = "FanOutFileTB";
			this.FanOutFileTB.Size = new System.Drawing.Size(408, 20);
			this.FanOutFileTB.TabIndex = 2;
			this.FanOutFileTB.Text = "FanOutForEachFile.ini";
			// 
			// statusBar1
			// 
			this.statusBar1.Location = new System.Drawing.Point(0, 216);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Size = new System.Drawing.Size(472, 22);
			this.statusBar1.TabIndex = 3;
			this.statusBar1.Text = "Ready";
			// 
			// CalculatorForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(472, 238);
			this.Controls.Add(this.statusBar1);
			this.Controls.Add(this.OutputFileTB);
			this.Controls.Add(this.MetrixFileTB);
			this.Controls.Add(this.CalculateBT);
			this.Controls.Add(this.FanInFileTB);
			this.Controls.Add(this.FanOutFileTB);
			this.Name = "CalculatorForm";
			this.Text = "Reusability Index Calculator - Ver 1.0";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run(new CalculatorForm());
		}

		/// <summary>
		/// Runs the whole calculation synchronously. The fan-in and fan-out lists are read before
		/// Process, because Process looks every file up in them.
		/// </summary>
		private void CalculateBT_Click(object sender, System.EventArgs e)
		{
			statusBar1.Text = "Processing";

			CalculateReusability calc = new CalculateReusability();

			// set the File names of Fan In Out Meterics
			calc.setFanInOutFileName(FanInFileTB.Text,FanOutFileTB.Text);

			// go the caluculation
			calc.Process(MetrixFileTB.Text, OutputFileTB.Text, this);

			// Shown even when an input failed to load, because the readers and Process report
			// errors in message boxes and then return normally.
			statusBar1.Text = "Done";
			
		}

		/// <summary>
		/// Process calls this once per file with that file's name, so the bar shows the last file
		/// handled.
		/// </summary>
		public void statusBar(String str)
		{
			// update the status bar to indicate the process status
			statusBar1.Text = str;
		}
		
	} // end class CalculatorForm
} // end namespace ReusabilityIndexCalc
