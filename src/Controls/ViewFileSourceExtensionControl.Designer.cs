namespace NorleVio.Controls {
    partial class ViewFileSourceExtensionControl {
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

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.TableLayoutPanelVisu = new System.Windows.Forms.TableLayoutPanel();
            this.PictureBoxExtension = new System.Windows.Forms.PictureBox();
            this.PictureBoxDelExtension = new System.Windows.Forms.PictureBox();
            this.LabelExtension = new System.Windows.Forms.Label();
            this.ToolTips = new System.Windows.Forms.ToolTip(this.components);
            this.TableLayoutPanelVisu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxExtension)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxDelExtension)).BeginInit();
            this.SuspendLayout();
            // 
            // TableLayoutPanelVisu
            // 
            this.TableLayoutPanelVisu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(231)))), ((int)(((byte)(255)))));
            this.TableLayoutPanelVisu.ColumnCount = 3;
            this.TableLayoutPanelVisu.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.TableLayoutPanelVisu.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPanelVisu.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.TableLayoutPanelVisu.Controls.Add(this.PictureBoxExtension, 0, 0);
            this.TableLayoutPanelVisu.Controls.Add(this.PictureBoxDelExtension, 2, 0);
            this.TableLayoutPanelVisu.Controls.Add(this.LabelExtension, 1, 0);
            this.TableLayoutPanelVisu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TableLayoutPanelVisu.Location = new System.Drawing.Point(3, 0);
            this.TableLayoutPanelVisu.Margin = new System.Windows.Forms.Padding(0);
            this.TableLayoutPanelVisu.Name = "TableLayoutPanelVisu";
            this.TableLayoutPanelVisu.RowCount = 1;
            this.TableLayoutPanelVisu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPanelVisu.Size = new System.Drawing.Size(472, 24);
            this.TableLayoutPanelVisu.TabIndex = 0;
            // 
            // PictureBoxExtension
            // 
            this.PictureBoxExtension.Image = global::NorleVio.Resources.extension;
            this.PictureBoxExtension.Location = new System.Drawing.Point(0, 0);
            this.PictureBoxExtension.Margin = new System.Windows.Forms.Padding(0);
            this.PictureBoxExtension.Name = "PictureBoxExtension";
            this.PictureBoxExtension.Size = new System.Drawing.Size(24, 24);
            this.PictureBoxExtension.TabIndex = 0;
            this.PictureBoxExtension.TabStop = false;
            // 
            // PictureBoxDelExtension
            // 
            this.PictureBoxDelExtension.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.PictureBoxDelExtension.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PictureBoxDelExtension.Image = global::NorleVio.Resources.Bouton_Poubelle;
            this.PictureBoxDelExtension.Location = new System.Drawing.Point(448, 0);
            this.PictureBoxDelExtension.Margin = new System.Windows.Forms.Padding(0);
            this.PictureBoxDelExtension.Name = "PictureBoxDelExtension";
            this.PictureBoxDelExtension.Size = new System.Drawing.Size(24, 24);
            this.PictureBoxDelExtension.TabIndex = 1;
            this.PictureBoxDelExtension.TabStop = false;
            this.PictureBoxDelExtension.Click += new System.EventHandler(this.PictureBoxDelExtension_Click);
            // 
            // LabelExtension
            // 
            this.LabelExtension.AutoSize = true;
            this.LabelExtension.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelExtension.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelExtension.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(85)))), ((int)(((byte)(231)))));
            this.LabelExtension.Location = new System.Drawing.Point(27, 3);
            this.LabelExtension.Margin = new System.Windows.Forms.Padding(3);
            this.LabelExtension.Name = "LabelExtension";
            this.LabelExtension.Size = new System.Drawing.Size(418, 18);
            this.LabelExtension.TabIndex = 2;
            this.LabelExtension.Text = "extension";
            this.LabelExtension.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LabelExtension.Click += new System.EventHandler(this.LabelExtension_Click);
            // 
            // ViewFileSourceExtensionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.TableLayoutPanelVisu);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ViewFileSourceExtensionControl";
            this.Padding = new System.Windows.Forms.Padding(3, 0, 10, 0);
            this.Size = new System.Drawing.Size(485, 24);
            this.TableLayoutPanelVisu.ResumeLayout(false);
            this.TableLayoutPanelVisu.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxExtension)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxDelExtension)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel TableLayoutPanelVisu;
        private System.Windows.Forms.PictureBox PictureBoxExtension;
        private System.Windows.Forms.PictureBox PictureBoxDelExtension;
        private System.Windows.Forms.Label LabelExtension;
        private System.Windows.Forms.ToolTip ToolTips;
    }
}
