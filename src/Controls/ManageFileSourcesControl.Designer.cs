namespace NorleVio.Controls
{
    partial class ManageFileSourcesControl
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel addSourcePanel;
        private System.Windows.Forms.ToolTip ToolTips;
        private System.Windows.Forms.TableLayoutPanel addSourcePanelLayout;
        private System.Windows.Forms.Button addSourceBtn;
        private Components.StackPanel sourcesPanel;
        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManageFileSourcesControl));
            this.addSourcePanel = new System.Windows.Forms.Panel();
            this.addSourcePanelLayout = new System.Windows.Forms.TableLayoutPanel();
            this.addSourceBtn = new System.Windows.Forms.Button();
            this.ToolTips = new System.Windows.Forms.ToolTip(this.components);
            this.sourcesPanel = new NorleVio.Components.StackPanel();
            this.addSourcePanel.SuspendLayout();
            this.addSourcePanelLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // addSourcePanel
            // 
            this.addSourcePanel.AllowDrop = true;
            this.addSourcePanel.BackColor = System.Drawing.Color.White;
            this.addSourcePanel.Controls.Add(this.addSourcePanelLayout);
            this.addSourcePanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.addSourcePanel.Location = new System.Drawing.Point(0, 291);
            this.addSourcePanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.addSourcePanel.Name = "addSourcePanel";
            this.addSourcePanel.Size = new System.Drawing.Size(367, 55);
            this.addSourcePanel.TabIndex = 0;
            // 
            // addSourcePanelLayout
            // 
            this.addSourcePanelLayout.ColumnCount = 3;
            this.addSourcePanelLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.addSourcePanelLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.addSourcePanelLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.addSourcePanelLayout.Controls.Add(this.addSourceBtn, 1, 1);
            this.addSourcePanelLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.addSourcePanelLayout.Location = new System.Drawing.Point(0, 0);
            this.addSourcePanelLayout.Name = "addSourcePanelLayout";
            this.addSourcePanelLayout.RowCount = 3;
            this.addSourcePanelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.addSourcePanelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.addSourcePanelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.addSourcePanelLayout.Size = new System.Drawing.Size(367, 55);
            this.addSourcePanelLayout.TabIndex = 1;
            // 
            // addSourceBtn
            // 
            this.addSourceBtn.AutoSize = true;
            this.addSourceBtn.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.addSourceBtn.BackColor = System.Drawing.Color.White;
            this.addSourceBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.addSourceBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.addSourceBtn.FlatAppearance.BorderSize = 0;
            this.addSourceBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.addSourceBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.addSourceBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.addSourceBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.addSourceBtn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(11)))), ((int)(((byte)(121)))), ((int)(((byte)(171)))));
            this.addSourceBtn.Image = ((System.Drawing.Image)(resources.GetObject("addSourceBtn.Image")));
            this.addSourceBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.addSourceBtn.Location = new System.Drawing.Point(141, 14);
            this.addSourceBtn.Margin = new System.Windows.Forms.Padding(0);
            this.addSourceBtn.Name = "addSourceBtn";
            this.addSourceBtn.Size = new System.Drawing.Size(84, 26);
            this.addSourceBtn.TabIndex = 0;
            this.addSourceBtn.Text = "Ajouter...";
            this.addSourceBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ToolTips.SetToolTip(this.addSourceBtn, "Ajouter...");
            this.addSourceBtn.UseVisualStyleBackColor = false;
            this.addSourceBtn.Click += new System.EventHandler(this.OnAddSourceBtnClicked);
            // 
            // sourcesPanel
            // 
            this.sourcesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sourcesPanel.Location = new System.Drawing.Point(0, 0);
            this.sourcesPanel.Name = "sourcesPanel";
            this.sourcesPanel.Size = new System.Drawing.Size(367, 291);
            this.sourcesPanel.TabIndex = 1;
            this.sourcesPanel.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnterSourcesPanel);
            // 
            // ManageFileSourcesControl
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.sourcesPanel);
            this.Controls.Add(this.addSourcePanel);
            this.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Name = "ManageFileSourcesControl";
            this.Size = new System.Drawing.Size(367, 346);
            this.Load += new System.EventHandler(this.OnLoaded);
            this.addSourcePanel.ResumeLayout(false);
            this.addSourcePanelLayout.ResumeLayout(false);
            this.addSourcePanelLayout.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
