namespace NorleVio.Controls
{
    partial class NorlevioArmoire
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.NorlevioTableInterne = new System.Windows.Forms.TableLayoutPanel();
            this.TitreLabel = new System.Windows.Forms.Label();
            this.RadioButton_ArmoiresChoosed = new System.Windows.Forms.RadioButton();
            this.RadioButton_ArmoiresSuisseChoosed = new System.Windows.Forms.RadioButton();
            this.RadioButton_ArmoiresSanteChoosed = new System.Windows.Forms.RadioButton();
            this.BoutonOK = new System.Windows.Forms.Button();
            this.BoutonAnnuler = new System.Windows.Forms.Button();
            this.NorlevioTableExterne = new System.Windows.Forms.TableLayoutPanel();
            this.NorlevioTableInterne.SuspendLayout();
            this.NorlevioTableExterne.SuspendLayout();
            this.SuspendLayout();
            // 
            // NorlevioTableInterne
            // 
            this.NorlevioTableInterne.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(250)))));
            this.NorlevioTableInterne.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.NorlevioTableInterne.ColumnCount = 7;
            this.NorlevioTableInterne.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.99999F));
            this.NorlevioTableInterne.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.NorlevioTableInterne.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.NorlevioTableInterne.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.NorlevioTableInterne.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.NorlevioTableInterne.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.NorlevioTableInterne.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.00001F));
            this.NorlevioTableInterne.Controls.Add(this.TitreLabel, 1, 1);
            this.NorlevioTableInterne.Controls.Add(this.RadioButton_ArmoiresChoosed, 1, 3);
            this.NorlevioTableInterne.Controls.Add(this.RadioButton_ArmoiresSuisseChoosed, 1, 5);
            this.NorlevioTableInterne.Controls.Add(this.RadioButton_ArmoiresSanteChoosed, 1, 7);
            this.NorlevioTableInterne.Controls.Add(this.BoutonOK, 2, 14);
            this.NorlevioTableInterne.Controls.Add(this.BoutonAnnuler, 4, 14);
            this.NorlevioTableInterne.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NorlevioTableInterne.Location = new System.Drawing.Point(177, 89);
            this.NorlevioTableInterne.Margin = new System.Windows.Forms.Padding(0);
            this.NorlevioTableInterne.Name = "NorlevioTableInterne";
            this.NorlevioTableInterne.RowCount = 16;
            this.NorlevioTableInterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.NorlevioTableInterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.NorlevioTableInterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.NorlevioTableInterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.NorlevioTableInterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.NorlevioTableInterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.NorlevioTableInterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.NorlevioTableInterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.NorlevioTableInterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.NorlevioTableInterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.NorlevioTableInterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.NorlevioTableInterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.NorlevioTableInterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.NorlevioTableInterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.NorlevioTableInterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.NorlevioTableInterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.NorlevioTableInterne.Size = new System.Drawing.Size(450, 400);
            this.NorlevioTableInterne.TabIndex = 0;
            // 
            // TitreLabel
            // 
            this.TitreLabel.AutoSize = true;
            this.NorlevioTableInterne.SetColumnSpan(this.TitreLabel, 5);
            this.TitreLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TitreLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TitreLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(51)))), ((int)(((byte)(74)))));
            this.TitreLabel.Location = new System.Drawing.Point(36, 29);
            this.TitreLabel.Name = "TitreLabel";
            this.TitreLabel.Size = new System.Drawing.Size(374, 20);
            this.TitreLabel.TabIndex = 1;
            this.TitreLabel.Text = "ici configuration des armoires NorleVio";
            // 
            // RadioButton_ArmoiresChoosed
            // 
            this.RadioButton_ArmoiresChoosed.AutoSize = true;
            this.RadioButton_ArmoiresChoosed.Checked = true;
            this.NorlevioTableInterne.SetColumnSpan(this.RadioButton_ArmoiresChoosed, 5);
            this.RadioButton_ArmoiresChoosed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RadioButton_ArmoiresChoosed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(51)))), ((int)(((byte)(74)))));
            this.RadioButton_ArmoiresChoosed.Location = new System.Drawing.Point(36, 72);
            this.RadioButton_ArmoiresChoosed.Name = "RadioButton_ArmoiresChoosed";
            this.RadioButton_ArmoiresChoosed.Size = new System.Drawing.Size(374, 24);
            this.RadioButton_ArmoiresChoosed.TabIndex = 2;
            this.RadioButton_ArmoiresChoosed.TabStop = true;
            this.RadioButton_ArmoiresChoosed.Text = "ici Armoires";
            this.RadioButton_ArmoiresChoosed.UseVisualStyleBackColor = true;
            this.RadioButton_ArmoiresChoosed.CheckedChanged += new System.EventHandler(this.ArmoireChoiceRadioButton_Changed);
            // 
            // RadioButton_ArmoiresSuisseChoosed
            // 
            this.RadioButton_ArmoiresSuisseChoosed.AutoSize = true;
            this.NorlevioTableInterne.SetColumnSpan(this.RadioButton_ArmoiresSuisseChoosed, 5);
            this.RadioButton_ArmoiresSuisseChoosed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RadioButton_ArmoiresSuisseChoosed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(51)))), ((int)(((byte)(74)))));
            this.RadioButton_ArmoiresSuisseChoosed.Location = new System.Drawing.Point(36, 122);
            this.RadioButton_ArmoiresSuisseChoosed.Name = "RadioButton_ArmoiresSuisseChoosed";
            this.RadioButton_ArmoiresSuisseChoosed.Size = new System.Drawing.Size(374, 24);
            this.RadioButton_ArmoiresSuisseChoosed.TabIndex = 3;
            this.RadioButton_ArmoiresSuisseChoosed.Text = "ici Armoires Suisse";
            this.RadioButton_ArmoiresSuisseChoosed.UseVisualStyleBackColor = true;
            this.RadioButton_ArmoiresSuisseChoosed.CheckedChanged += new System.EventHandler(this.ArmoireChoiceRadioButton_Changed);
            // 
            // RadioButton_ArmoiresSanteChoosed
            // 
            this.RadioButton_ArmoiresSanteChoosed.AutoSize = true;
            this.NorlevioTableInterne.SetColumnSpan(this.RadioButton_ArmoiresSanteChoosed, 5);
            this.RadioButton_ArmoiresSanteChoosed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RadioButton_ArmoiresSanteChoosed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(51)))), ((int)(((byte)(74)))));
            this.RadioButton_ArmoiresSanteChoosed.Location = new System.Drawing.Point(36, 172);
            this.RadioButton_ArmoiresSanteChoosed.Name = "RadioButton_ArmoiresSanteChoosed";
            this.RadioButton_ArmoiresSanteChoosed.Size = new System.Drawing.Size(374, 24);
            this.RadioButton_ArmoiresSanteChoosed.TabIndex = 3;
            this.RadioButton_ArmoiresSanteChoosed.Text = "ici Armoires Santé";
            this.RadioButton_ArmoiresSanteChoosed.UseVisualStyleBackColor = true;
            this.RadioButton_ArmoiresSanteChoosed.CheckedChanged += new System.EventHandler(this.ArmoireChoiceRadioButton_Changed);
            // 
            // BoutonOK
            // 
            this.BoutonOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(111)))), ((int)(((byte)(110)))));
            this.BoutonOK.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.BoutonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BoutonOK.ForeColor = System.Drawing.Color.White;
            this.BoutonOK.Location = new System.Drawing.Point(236, 342);
            this.BoutonOK.Name = "BoutonOK";
            this.BoutonOK.Size = new System.Drawing.Size(74, 23);
            this.BoutonOK.TabIndex = 11;
            this.BoutonOK.Text = "ici OK";
            this.BoutonOK.UseVisualStyleBackColor = false;
            this.BoutonOK.Click += new System.EventHandler(this.BoutonOK_Click);
            // 
            // BoutonAnnuler
            // 
            this.BoutonAnnuler.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(111)))), ((int)(((byte)(110)))));
            this.NorlevioTableInterne.SetColumnSpan(this.BoutonAnnuler, 2);
            this.BoutonAnnuler.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.BoutonAnnuler.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BoutonAnnuler.ForeColor = System.Drawing.Color.White;
            this.BoutonAnnuler.Location = new System.Drawing.Point(336, 342);
            this.BoutonAnnuler.Name = "BoutonAnnuler";
            this.BoutonAnnuler.Size = new System.Drawing.Size(74, 23);
            this.BoutonAnnuler.TabIndex = 12;
            this.BoutonAnnuler.Text = "ici Annuler";
            this.BoutonAnnuler.UseVisualStyleBackColor = false;
            this.BoutonAnnuler.Click += new System.EventHandler(this.BoutonAnnuler_Click);
            // 
            // NorlevioTableExterne
            // 
            this.NorlevioTableExterne.ColumnCount = 3;
            this.NorlevioTableExterne.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.NorlevioTableExterne.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 450F));
            this.NorlevioTableExterne.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.NorlevioTableExterne.Controls.Add(this.NorlevioTableInterne, 1, 1);
            this.NorlevioTableExterne.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NorlevioTableExterne.Location = new System.Drawing.Point(0, 0);
            this.NorlevioTableExterne.Margin = new System.Windows.Forms.Padding(0);
            this.NorlevioTableExterne.Name = "NorlevioTableExterne";
            this.NorlevioTableExterne.RowCount = 3;
            this.NorlevioTableExterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.NorlevioTableExterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 400F));
            this.NorlevioTableExterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.NorlevioTableExterne.Size = new System.Drawing.Size(805, 579);
            this.NorlevioTableExterne.TabIndex = 1;
            // 
            // NorlevioArmoire
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.NorlevioTableExterne);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "NorlevioArmoire";
            this.Size = new System.Drawing.Size(805, 579);
            this.ParentChanged += new System.EventHandler(this.NorlevioLoginArmoire_ParentChanged);
            this.NorlevioTableInterne.ResumeLayout(false);
            this.NorlevioTableInterne.PerformLayout();
            this.NorlevioTableExterne.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel NorlevioTableInterne;
        private System.Windows.Forms.Label TitreLabel;
        private System.Windows.Forms.RadioButton RadioButton_ArmoiresChoosed;
        private System.Windows.Forms.RadioButton RadioButton_ArmoiresSuisseChoosed;
        private System.Windows.Forms.RadioButton RadioButton_ArmoiresSanteChoosed;
        private System.Windows.Forms.Button BoutonOK;
        private System.Windows.Forms.Button BoutonAnnuler;
        private System.Windows.Forms.TableLayoutPanel NorlevioTableExterne;
    }
}
