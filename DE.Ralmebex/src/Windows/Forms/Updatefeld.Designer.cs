namespace DE.Ralmebex.Windows.Forms
{
	partial class Updatefeld
	{
		/// <summary>
		/// Designer Methode - immer aufrufen
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.extendedInformation = new System.Windows.Forms.Label();
			this.information = new System.Windows.Forms.Label();
			this.icon = new System.Windows.Forms.PictureBox();
			this.ok = new System.Windows.Forms.Button();
			this.download = new System.Windows.Forms.Button();
			this.abort = new System.Windows.Forms.Button();
			this.whatIsNew = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.icon)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.Window;
			this.panel1.Controls.Add(this.extendedInformation);
			this.panel1.Controls.Add(this.information);
			this.panel1.Controls.Add(this.icon);
			this.panel1.Location = new System.Drawing.Point(1, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(377, 72);
			this.panel1.TabIndex = 0;
			// 
			// extendedInformation
			// 
			this.extendedInformation.Location = new System.Drawing.Point(64, 37);
			this.extendedInformation.Name = "extendedInformation";
			this.extendedInformation.Size = new System.Drawing.Size(301, 23);
			this.extendedInformation.TabIndex = 2;
			this.extendedInformation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// information
			// 
			this.information.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.information.ForeColor = System.Drawing.Color.Navy;
			this.information.Location = new System.Drawing.Point(63, 9);
			this.information.Name = "information";
			this.information.Size = new System.Drawing.Size(302, 24);
			this.information.TabIndex = 1;
			this.information.Text = "Die neue Version 1.0 wurde veröffentlicht.";
			this.information.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// icon
			// 
			this.icon.Location = new System.Drawing.Point(16, 12);
			this.icon.Name = "icon";
			this.icon.Size = new System.Drawing.Size(41, 39);
			this.icon.TabIndex = 0;
			this.icon.TabStop = false;
			// 
			// ok
			// 
			this.ok.Location = new System.Drawing.Point(284, 78);
			this.ok.Name = "ok";
			this.ok.Size = new System.Drawing.Size(82, 23);
			this.ok.TabIndex = 4;
			this.ok.Text = "OK";
			this.ok.UseVisualStyleBackColor = true;
			this.ok.Click += new System.EventHandler(this.OkClick);
			// 
			// download
			// 
			this.download.Location = new System.Drawing.Point(61, 78);
			this.download.Name = "download";
			this.download.Size = new System.Drawing.Size(82, 23);
			this.download.TabIndex = 1;
			this.download.Text = "Herunterladen";
			this.download.UseVisualStyleBackColor = true;
			this.download.Click += new System.EventHandler(this.DownloadClick);
			// 
			// abort
			// 
			this.abort.Location = new System.Drawing.Point(149, 78);
			this.abort.Name = "abort";
			this.abort.Size = new System.Drawing.Size(82, 23);
			this.abort.TabIndex = 2;
			this.abort.Text = "Abbrechen";
			this.abort.UseVisualStyleBackColor = true;
			this.abort.Click += new System.EventHandler(this.AbortClick);
			// 
			// whatIsNew
			// 
			this.whatIsNew.Location = new System.Drawing.Point(237, 78);
			this.whatIsNew.Name = "whatIsNew";
			this.whatIsNew.Size = new System.Drawing.Size(82, 23);
			this.whatIsNew.TabIndex = 3;
			this.whatIsNew.Text = "Was ist neu?";
			this.whatIsNew.UseVisualStyleBackColor = true;
			this.whatIsNew.Click += new System.EventHandler(this.WhatIsNewClick);
			// 
			// Updatefeld
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(378, 108);
			this.Controls.Add(this.ok);
			this.Controls.Add(this.whatIsNew);
			this.Controls.Add(this.abort);
			this.Controls.Add(this.download);
			this.Controls.Add(this.panel1);
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(394, 146);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(394, 146);
			this.Name = "Updatefeld";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "Information";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.UpdatefeldFormClosed);
			this.Load += new System.EventHandler(this.UpdatefeldLoad);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.icon)).EndInit();
			this.ResumeLayout(false);
		}
		private System.Windows.Forms.Button ok;
		private System.Windows.Forms.Button whatIsNew;
		private System.Windows.Forms.Button abort;
		private System.Windows.Forms.Button download;
		private System.Windows.Forms.PictureBox icon;
		private System.Windows.Forms.Label information;
		private System.Windows.Forms.Label extendedInformation;
		private System.Windows.Forms.Panel panel1;
	}
}
