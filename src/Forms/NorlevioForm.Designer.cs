namespace NorleVio.Forms {
    partial class NorlevioForm {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NorlevioForm));
            this.NorlevioTable = new System.Windows.Forms.TableLayoutPanel();
            this.Logo = new System.Windows.Forms.PictureBox();
            this.NorlevioLoggedIn = new NorleVio.Controls.NorlevioLoggedIn();
            this.IconRefreshTimer = new System.Windows.Forms.Timer(this.components);
            this.NorlevioLoggedOut = new NorleVio.Controls.NorlevioLoggedOut();
            this.NorlevioTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Logo)).BeginInit();
            this.SuspendLayout();
            // 
            // NorlevioTable
            // 
            this.NorlevioTable.ColumnCount = 1;
            this.NorlevioTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.NorlevioTable.Controls.Add(this.Logo, 0, 0);
            this.NorlevioTable.Controls.Add(this.NorlevioLoggedIn, 0, 1);
            this.NorlevioTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NorlevioTable.Location = new System.Drawing.Point(0, 0);
            this.NorlevioTable.Margin = new System.Windows.Forms.Padding(0);
            this.NorlevioTable.Name = "NorlevioTable";
            this.NorlevioTable.RowCount = 2;
            this.NorlevioTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.NorlevioTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.NorlevioTable.Size = new System.Drawing.Size(492, 623);
            this.NorlevioTable.TabIndex = 0;
            // 
            // Logo
            // 
            this.Logo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(111)))), ((int)(((byte)(110)))));
            this.Logo.ImageLocation = "main_logo.png";
            this.Logo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.NorlevioTable.SetColumnSpan(this.Logo, 2);
            this.Logo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Logo.Location = new System.Drawing.Point(6, 6);
            this.Logo.Margin = new System.Windows.Forms.Padding(6);
            this.Logo.Name = "Logo";
            this.Logo.Size = new System.Drawing.Size(480, 88);
            this.Logo.TabIndex = 0;
            this.Logo.TabStop = false;
            // 
            // NorlevioLoggedIn
            // 
            this.NorlevioLoggedIn.BackColor = System.Drawing.Color.Transparent;
            this.NorlevioLoggedIn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NorlevioLoggedIn.Location = new System.Drawing.Point(0, 100);
            this.NorlevioLoggedIn.Margin = new System.Windows.Forms.Padding(0);
            this.NorlevioLoggedIn.Name = "NorlevioLoggedIn";
            this.NorlevioLoggedIn.Padding = new System.Windows.Forms.Padding(3);
            this.NorlevioLoggedIn.Size = new System.Drawing.Size(492, 523);
            this.NorlevioLoggedIn.TabIndex = 1;
            // 
            // IconRefreshTimer
            // 
            this.IconRefreshTimer.Enabled = true;
            this.IconRefreshTimer.Interval = 500;
            this.IconRefreshTimer.Tick += new System.EventHandler(this.IconRefreshTimer_Tick);
            // 
            // NorlevioLoggedOut
            // 
            this.NorlevioLoggedOut.BackColor = System.Drawing.Color.Transparent;
            this.NorlevioLoggedOut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NorlevioLoggedOut.Location = new System.Drawing.Point(3, 103);
            this.NorlevioLoggedOut.Margin = new System.Windows.Forms.Padding(6);
            this.NorlevioLoggedOut.Name = "NorlevioLoggedOut";
            this.NorlevioLoggedOut.Size = new System.Drawing.Size(588, 14);
            this.NorlevioLoggedOut.TabIndex = 2;
            // 
            // NorlevioForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(492, 623);
            this.Controls.Add(this.NorlevioTable);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(500, 650);
            this.Name = "NorlevioForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnClosing);
            this.Load += new System.EventHandler(this.NorlevioForm_Load);
            this.NorlevioTable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Logo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel NorlevioTable;
        private Controls.NorlevioLoggedOut NorlevioLoggedOut;
        private System.Windows.Forms.PictureBox Logo;
        private Controls.NorlevioLoggedIn NorlevioLoggedIn;
        private System.Windows.Forms.Timer IconRefreshTimer;
    }
}
