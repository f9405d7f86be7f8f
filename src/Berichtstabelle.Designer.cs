namespace de.pelmetix.apps.Berichtstabelle_V1
{
    partial class Berichtstabelle
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.openVComFile = new System.Windows.Forms.OpenFileDialog();
            this.saveExport = new System.Windows.Forms.SaveFileDialog();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tbImport = new System.Windows.Forms.TextBox();
            this.bOpen = new System.Windows.Forms.Button();
            this.bImport = new System.Windows.Forms.Button();
            this.pBarInput = new System.Windows.Forms.ProgressBar();
            this.label2 = new System.Windows.Forms.Label();
            this.tbExport = new System.Windows.Forms.TextBox();
            this.bSaveFileDlg = new System.Windows.Forms.Button();
            this.pbExport = new System.Windows.Forms.ProgressBar();
            this.bSave = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // openVComFile
            // 
            this.openVComFile.DefaultExt = "exp";
            this.openVComFile.FileName = "export.exp";
            // 
            // saveExport
            // 
            this.saveExport.DefaultExt = "csv";
            this.saveExport.FileName = "bericht.csv";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(184, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Umsatzdatei aus Vectron Commander";
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(403, 1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(227, 149);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Mapping";
            // 
            // tbImport
            // 
            this.tbImport.Location = new System.Drawing.Point(203, 10);
            this.tbImport.Name = "tbImport";
            this.tbImport.Size = new System.Drawing.Size(163, 20);
            this.tbImport.TabIndex = 2;
            // 
            // bOpen
            // 
            this.bOpen.Location = new System.Drawing.Point(372, 8);
            this.bOpen.Name = "bOpen";
            this.bOpen.Size = new System.Drawing.Size(25, 23);
            this.bOpen.TabIndex = 3;
            this.bOpen.Text = "...";
            this.bOpen.UseVisualStyleBackColor = true;
            this.bOpen.Click += new System.EventHandler(this.bOpen_Click);
            // 
            // bImport
            // 
            this.bImport.Enabled = false;
            this.bImport.Location = new System.Drawing.Point(16, 37);
            this.bImport.Name = "bImport";
            this.bImport.Size = new System.Drawing.Size(381, 23);
            this.bImport.TabIndex = 4;
            this.bImport.Text = "Import";
            this.bImport.UseVisualStyleBackColor = true;
            this.bImport.Click += new System.EventHandler(this.bImport_Click);
            // 
            // pBarInput
            // 
            this.pBarInput.Location = new System.Drawing.Point(16, 66);
            this.pBarInput.Name = "pBarInput";
            this.pBarInput.Size = new System.Drawing.Size(381, 10);
            this.pBarInput.Step = 1;
            this.pBarInput.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 88);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(142, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Exportdatei für Steuerberater";
            // 
            // tbExport
            // 
            this.tbExport.Location = new System.Drawing.Point(203, 85);
            this.tbExport.Name = "tbExport";
            this.tbExport.Size = new System.Drawing.Size(163, 20);
            this.tbExport.TabIndex = 7;
            // 
            // bSaveFileDlg
            // 
            this.bSaveFileDlg.Location = new System.Drawing.Point(372, 83);
            this.bSaveFileDlg.Name = "bSaveFileDlg";
            this.bSaveFileDlg.Size = new System.Drawing.Size(25, 23);
            this.bSaveFileDlg.TabIndex = 8;
            this.bSaveFileDlg.Text = "...";
            this.bSaveFileDlg.UseVisualStyleBackColor = true;
            this.bSaveFileDlg.Click += new System.EventHandler(this.bSaveFileDlg_Click);
            // 
            // pbExport
            // 
            this.pbExport.Location = new System.Drawing.Point(16, 111);
            this.pbExport.Name = "pbExport";
            this.pbExport.Size = new System.Drawing.Size(381, 10);
            this.pbExport.TabIndex = 9;
            // 
            // bSave
            // 
            this.bSave.Enabled = false;
            this.bSave.Location = new System.Drawing.Point(16, 127);
            this.bSave.Name = "bSave";
            this.bSave.Size = new System.Drawing.Size(381, 23);
            this.bSave.TabIndex = 10;
            this.bSave.Text = "Speichern";
            this.bSave.UseVisualStyleBackColor = true;
            this.bSave.Click += new System.EventHandler(this.bSave_Click);
            // 
            // Berichtstabelle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(637, 156);
            this.Controls.Add(this.bSave);
            this.Controls.Add(this.pbExport);
            this.Controls.Add(this.bSaveFileDlg);
            this.Controls.Add(this.tbExport);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.pBarInput);
            this.Controls.Add(this.bImport);
            this.Controls.Add(this.bOpen);
            this.Controls.Add(this.tbImport);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Name = "Berichtstabelle";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Berichtstabelle";
            this.Load += new System.EventHandler(this.Berichtstabelle_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.OpenFileDialog openVComFile;
        private System.Windows.Forms.SaveFileDialog saveExport;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox tbImport;
        private System.Windows.Forms.Button bOpen;
        private System.Windows.Forms.Button bImport;
        private System.Windows.Forms.ProgressBar pBarInput;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbExport;
        private System.Windows.Forms.Button bSaveFileDlg;
        private System.Windows.Forms.ProgressBar pbExport;
        private System.Windows.Forms.Button bSave;
    }
}
