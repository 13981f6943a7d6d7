namespace Excel2SQL
{
    partial class MainForm
    {
        /// <summary>
        /// Designer Methode - immer aufrufen
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.mainFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mainClose = new System.Windows.Forms.ToolStripMenuItem();
            this.mainExtras = new System.Windows.Forms.ToolStripMenuItem();
            this.mainLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.mainHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mainUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.mainAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainFile,
            this.mainExtras,
            this.mainHelp});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(584, 24);
            this.menuStrip.TabIndex = 0;
            // 
            // mainFile
            // 
            this.mainFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainClose});
            this.mainFile.Name = "mainFile";
            // 
            // mainClose
            // 
            this.mainClose.Name = "mainClose";
            this.mainClose.Click += new System.EventHandler(this.MainCloseClick);
            // 
            // mainExtras
            // 
            this.mainExtras.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainLanguage});
            this.mainExtras.Name = "mainExtras";
            // 
            // mainLanguage
            // 
            this.mainLanguage.Name = "mainLanguage";
            // 
            // mainHelp
            // 
            this.mainHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainUpdate,
            this.mainAbout});
            this.mainHelp.Name = "mainHelp";
            // 
            // mainUpdate
            // 
            this.mainUpdate.Name = "mainUpdate";
            this.mainUpdate.Click += new System.EventHandler(this.MainUpdateClick);
            // 
            // mainAbout
            // 
            this.mainAbout.Name = "mainAbout";
            this.mainAbout.Click += new System.EventHandler(this.MainAboutClick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 362);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainForm";
            this.Load += new System.EventHandler(this.MainFormLoad);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem mainFile;
        private System.Windows.Forms.ToolStripMenuItem mainClose;
        private System.Windows.Forms.ToolStripMenuItem mainExtras;
        private System.Windows.Forms.ToolStripMenuItem mainLanguage;
        private System.Windows.Forms.ToolStripMenuItem mainHelp;
        private System.Windows.Forms.ToolStripMenuItem mainUpdate;
        private System.Windows.Forms.ToolStripMenuItem mainAbout;
    }
}
