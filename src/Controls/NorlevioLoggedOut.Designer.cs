namespace NorleVio.Controls
{
    partial class NorlevioLoggedOut
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The panels out of the table at that moment are not disposed with it.
            if (disposing)
            {
                this.NorlevioLoginIn.Dispose();
                this.NorlevioLoginSettings.Dispose();
                this.NorlevioLoginArmoire.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.NorlevioTable = new System.Windows.Forms.TableLayoutPanel();
            this.NorlevioLoginIn = new NorlevioLoginIn();
            this.NorlevioLoginSettings = new NorlevioLoginSettings();
            this.NorlevioLoginArmoire = new NorlevioArmoire();
            this.NorlevioTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // NorlevioTable
            // 
            this.NorlevioTable.ColumnCount = 1;
            this.NorlevioTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.NorlevioTable.Controls.Add(this.NorlevioLoginIn, 0, 0);
            this.NorlevioTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NorlevioTable.Location = new System.Drawing.Point(0, 0);
            this.NorlevioTable.Margin = new System.Windows.Forms.Padding(0);
            this.NorlevioTable.Name = "NorlevioTable";
            this.NorlevioTable.RowCount = 1;
            this.NorlevioTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.NorlevioTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 464F));
            this.NorlevioTable.Size = new System.Drawing.Size(652, 464);
            this.NorlevioTable.TabIndex = 1;
            // 
            // NorlevioLoginIn
            // 
            this.NorlevioLoginIn.BackColor = System.Drawing.Color.White;
            this.NorlevioLoginIn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NorlevioLoginIn.Location = new System.Drawing.Point(0, 0);
            this.NorlevioLoginIn.Margin = new System.Windows.Forms.Padding(0);
            this.NorlevioLoginIn.Name = "NorlevioLoginIn";
            this.NorlevioLoginIn.Size = new System.Drawing.Size(652, 464);
            this.NorlevioLoginIn.TabIndex = 0;
            // 
            // NorlevioLoginSettings
            // 
            this.NorlevioLoginSettings.BackColor = System.Drawing.Color.White;
            this.NorlevioLoginSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NorlevioLoginSettings.Location = new System.Drawing.Point(382, 315);
            this.NorlevioLoginSettings.Margin = new System.Windows.Forms.Padding(0);
            this.NorlevioLoginSettings.Name = "NorlevioLoginSettings";
            this.NorlevioLoginSettings.Size = new System.Drawing.Size(805, 579);
            this.NorlevioLoginSettings.TabIndex = 1;
            // 
            // NorlevioLoginArmoire
            // 
            this.NorlevioLoginArmoire.BackColor = System.Drawing.Color.White;
            this.NorlevioLoginArmoire.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NorlevioLoginArmoire.Location = new System.Drawing.Point(382, 315);
            this.NorlevioLoginArmoire.Margin = new System.Windows.Forms.Padding(0);
            this.NorlevioLoginArmoire.Name = "NorlevioLoginArmoire";
            this.NorlevioLoginArmoire.Size = new System.Drawing.Size(805, 579);
            this.NorlevioLoginArmoire.TabIndex = 1;
            // 
            // NorlevioLoggedOut
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.NorlevioTable);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "NorlevioLoggedOut";
            this.Size = new System.Drawing.Size(652, 464);
            this.Load += new System.EventHandler(this.NorlevioLoggedOut_Load);
            this.NorlevioTable.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public NorlevioLoginIn NorlevioLoginIn;
        private NorlevioLoginSettings NorlevioLoginSettings;
        private NorlevioArmoire NorlevioLoginArmoire;
        private System.Windows.Forms.TableLayoutPanel NorlevioTable;
    }
}
