namespace NorleVio.Controls
{
  partial class NorlevioSourceEdit
  {
    /// <summary> 
    /// Variable nécessaire au concepteur.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.TableLayoutPanel NorlevioTableInterne;
    private System.Windows.Forms.Label CheminLabel;
    private System.Windows.Forms.Label EspaceLabel;
    private System.Windows.Forms.Label ArmoireLabel;
    private System.Windows.Forms.Label ClasseurLabel;
    private System.Windows.Forms.Button BoutonOK;
    private System.Windows.Forms.Button BoutonAnnuler;
    private System.Windows.Forms.TableLayoutPanel NorlevioTableExterne;
    private NorleVio.Components.TextBoxChemin CheminTextBox;
    private NorleVio.Components.LongLabel ErrorLabel;
    private NorleVio.Components.ComboBoxWithBorder ArmoireComboBox;
    private NorleVio.Components.ComboBoxWithBorder ClasseurComboBox;
    private System.Windows.Forms.Timer CheminTextBoxTimer;
    private System.Windows.Forms.Button BoutonJeSuisSur;
    private System.Windows.Forms.Button BoutonOups;
    private System.Windows.Forms.Label ForceLabel;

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
            this.NorlevioTableInterne = new System.Windows.Forms.TableLayoutPanel();
            this.ClasseurComboBox = new NorleVio.Components.ComboBoxWithBorder();
            this.CheminLabel = new System.Windows.Forms.Label();
            this.EspaceLabel = new System.Windows.Forms.Label();
            this.ArmoireLabel = new System.Windows.Forms.Label();
            this.ClasseurLabel = new System.Windows.Forms.Label();
            this.CheminTextBox = new NorleVio.Components.TextBoxChemin();
            this.ArmoireComboBox = new NorleVio.Components.ComboBoxWithBorder();
            this.BoutonOK = new System.Windows.Forms.Button();
            this.BoutonAnnuler = new System.Windows.Forms.Button();
            this.ErrorLabel = new NorleVio.Components.LongLabel();
            this.ForceLabel = new System.Windows.Forms.Label();
            this.NorlevioTableExterne = new System.Windows.Forms.TableLayoutPanel();
            this.CheminTextBoxTimer = new System.Windows.Forms.Timer(this.components);
            this.BoutonJeSuisSur = new System.Windows.Forms.Button();
            this.BoutonOups = new System.Windows.Forms.Button();
            this.NorlevioTableInterne.SuspendLayout();
            this.NorlevioTableExterne.SuspendLayout();
            this.SuspendLayout();
            // 
            // NorlevioTableInterne
            // 
            this.NorlevioTableInterne.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(250)))));
            this.NorlevioTableInterne.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.NorlevioTableInterne.ColumnCount = 7;
            this.NorlevioTableInterne.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26.15314F));
            this.NorlevioTableInterne.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.63553F));
            this.NorlevioTableInterne.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.NorlevioTableInterne.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23.27106F));
            this.NorlevioTableInterne.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.NorlevioTableInterne.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.98162F));
            this.NorlevioTableInterne.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26.95865F));
            this.NorlevioTableInterne.Controls.Add(this.ClasseurComboBox, 1, 12);
            this.NorlevioTableInterne.Controls.Add(this.CheminLabel, 1, 1);
            this.NorlevioTableInterne.Controls.Add(this.EspaceLabel, 1, 6);
            this.NorlevioTableInterne.Controls.Add(this.ArmoireLabel, 1, 8);
            this.NorlevioTableInterne.Controls.Add(this.ClasseurLabel, 1, 11);
            this.NorlevioTableInterne.Controls.Add(this.CheminTextBox, 1, 2);
            this.NorlevioTableInterne.Controls.Add(this.ArmoireComboBox, 1, 9);
            this.NorlevioTableInterne.Controls.Add(this.BoutonOK, 2, 16);
            this.NorlevioTableInterne.Controls.Add(this.BoutonAnnuler, 4, 16);
            this.NorlevioTableInterne.Controls.Add(this.ErrorLabel, 1, 4);
            this.NorlevioTableInterne.Controls.Add(this.ForceLabel, 1, 14);
            this.NorlevioTableInterne.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NorlevioTableInterne.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(51)))), ((int)(((byte)(74)))));
            this.NorlevioTableInterne.Location = new System.Drawing.Point(437, 69);
            this.NorlevioTableInterne.Name = "NorlevioTableInterne";
            this.NorlevioTableInterne.RowCount = 18;
            this.NorlevioTableInterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.NorlevioTableInterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.NorlevioTableInterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.NorlevioTableInterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.NorlevioTableInterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.NorlevioTableInterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.NorlevioTableInterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.NorlevioTableInterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.NorlevioTableInterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.NorlevioTableInterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.NorlevioTableInterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.NorlevioTableInterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.NorlevioTableInterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.NorlevioTableInterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.NorlevioTableInterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.NorlevioTableInterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.NorlevioTableInterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.NorlevioTableInterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.NorlevioTableInterne.Size = new System.Drawing.Size(294, 394);
            this.NorlevioTableInterne.TabIndex = 0;
            // 
            // ClasseurComboBox
            // 
            this.ClasseurComboBox.BorderColor = System.Drawing.Color.Black;
            this.ClasseurComboBox.BorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.NorlevioTableInterne.SetColumnSpan(this.ClasseurComboBox, 5);
            this.ClasseurComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ClasseurComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ClasseurComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ClasseurComboBox.FormattingEnabled = true;
            this.ClasseurComboBox.Location = new System.Drawing.Point(37, 241);
            this.ClasseurComboBox.Name = "ClasseurComboBox";
            this.ClasseurComboBox.Size = new System.Drawing.Size(214, 21);
            this.ClasseurComboBox.TabIndex = 7;
            // 
            // CheminLabel
            // 
            this.CheminLabel.AutoSize = true;
            this.NorlevioTableInterne.SetColumnSpan(this.CheminLabel, 5);
            this.CheminLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CheminLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(51)))), ((int)(((byte)(74)))));
            this.CheminLabel.Location = new System.Drawing.Point(37, 43);
            this.CheminLabel.Name = "CheminLabel";
            this.CheminLabel.Size = new System.Drawing.Size(136, 13);
            this.CheminLabel.TabIndex = 1;
            this.CheminLabel.Text = "ici le répertoire Source";
            // 
            // EspaceLabel
            // 
            this.EspaceLabel.AutoSize = true;
            this.NorlevioTableInterne.SetColumnSpan(this.EspaceLabel, 5);
            this.EspaceLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EspaceLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(51)))), ((int)(((byte)(74)))));
            this.EspaceLabel.Location = new System.Drawing.Point(37, 128);
            this.EspaceLabel.Name = "EspaceLabel";
            this.EspaceLabel.Size = new System.Drawing.Size(154, 13);
            this.EspaceLabel.TabIndex = 3;
            this.EspaceLabel.Text = "ici la destination Norlevio";
            // 
            // ArmoireLabel
            // 
            this.ArmoireLabel.AutoSize = true;
            this.NorlevioTableInterne.SetColumnSpan(this.ArmoireLabel, 5);
            this.ArmoireLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(51)))), ((int)(((byte)(74)))));
            this.ArmoireLabel.Location = new System.Drawing.Point(37, 158);
            this.ArmoireLabel.Name = "ArmoireLabel";
            this.ArmoireLabel.Size = new System.Drawing.Size(103, 13);
            this.ArmoireLabel.TabIndex = 4;
            this.ArmoireLabel.Text = "ici l\'armoire de dépôt";
            // 
            // ClasseurLabel
            // 
            this.ClasseurLabel.AutoSize = true;
            this.NorlevioTableInterne.SetColumnSpan(this.ClasseurLabel, 5);
            this.ClasseurLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(51)))), ((int)(((byte)(74)))));
            this.ClasseurLabel.Location = new System.Drawing.Point(37, 218);
            this.ClasseurLabel.Name = "ClasseurLabel";
            this.ClasseurLabel.Size = new System.Drawing.Size(115, 13);
            this.ClasseurLabel.TabIndex = 6;
            this.ClasseurLabel.Text = "ici le classeur de dépôt";
            // 
            // CheminTextBox
            // 
            this.CheminTextBox.BackColor = System.Drawing.Color.White;
            this.CheminTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.NorlevioTableInterne.SetColumnSpan(this.CheminTextBox, 5);
            this.CheminTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CheminTextBox.ForeColor = System.Drawing.SystemColors.ControlText;
            this.CheminTextBox.Location = new System.Drawing.Point(37, 66);
            this.CheminTextBox.Name = "CheminTextBox";
            this.CheminTextBox.Size = new System.Drawing.Size(214, 20);
            this.CheminTextBox.TabIndex = 2;
            this.CheminTextBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.CheminTextBox_MouseClick);
            this.CheminTextBox.TextChanged += new System.EventHandler(this.CheminTextBox_TextChanged);
            this.CheminTextBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CheminTextBox_MouseMove);
            // 
            // ArmoireComboBox
            // 
            this.ArmoireComboBox.BorderColor = System.Drawing.Color.Black;
            this.ArmoireComboBox.BorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.NorlevioTableInterne.SetColumnSpan(this.ArmoireComboBox, 5);
            this.ArmoireComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ArmoireComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ArmoireComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ArmoireComboBox.FormattingEnabled = true;
            this.ArmoireComboBox.Location = new System.Drawing.Point(37, 181);
            this.ArmoireComboBox.Name = "ArmoireComboBox";
            this.ArmoireComboBox.Size = new System.Drawing.Size(214, 21);
            this.ArmoireComboBox.TabIndex = 5;
            // 
            // BoutonOK
            // 
            this.BoutonOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(111)))), ((int)(((byte)(110)))));
            this.BoutonOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BoutonOK.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.BoutonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BoutonOK.ForeColor = System.Drawing.Color.White;
            this.BoutonOK.Location = new System.Drawing.Point(52, 321);
            this.BoutonOK.Name = "BoutonOK";
            this.BoutonOK.Size = new System.Drawing.Size(74, 24);
            this.BoutonOK.TabIndex = 8;
            this.BoutonOK.Text = "ici le bouton OK";
            this.BoutonOK.UseVisualStyleBackColor = false;
            this.BoutonOK.Click += new System.EventHandler(this.BoutonOK_Click);
            // 
            // BoutonAnnuler
            // 
            this.BoutonAnnuler.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(111)))), ((int)(((byte)(110)))));
            this.BoutonAnnuler.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BoutonAnnuler.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.BoutonAnnuler.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BoutonAnnuler.ForeColor = System.Drawing.Color.White;
            this.BoutonAnnuler.Location = new System.Drawing.Point(162, 321);
            this.BoutonAnnuler.Name = "BoutonAnnuler";
            this.BoutonAnnuler.Size = new System.Drawing.Size(74, 24);
            this.BoutonAnnuler.TabIndex = 9;
            this.BoutonAnnuler.Text = "ici le bouton Annuler";
            this.BoutonAnnuler.UseVisualStyleBackColor = false;
            this.BoutonAnnuler.Click += new System.EventHandler(this.BoutonAnnuler_Click);
            // 
            // ErrorLabel
            // 
            this.ErrorLabel.AutoSize = true;
            this.NorlevioTableInterne.SetColumnSpan(this.ErrorLabel, 5);
            this.ErrorLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ErrorLabel.ForeColor = System.Drawing.Color.Red;
            this.ErrorLabel.Location = new System.Drawing.Point(37, 93);
            this.ErrorLabel.Name = "ErrorLabel";
            this.ErrorLabel.Size = new System.Drawing.Size(214, 30);
            this.ErrorLabel.TabIndex = 12;
            this.ErrorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ForceLabel
            // 
            this.ForceLabel.AutoSize = true;
            this.NorlevioTableInterne.SetColumnSpan(this.ForceLabel, 5);
            this.ForceLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ForceLabel.ForeColor = System.Drawing.Color.Red;
            this.ForceLabel.Location = new System.Drawing.Point(37, 278);
            this.ForceLabel.Name = "ForceLabel";
            this.ForceLabel.Size = new System.Drawing.Size(214, 30);
            this.ForceLabel.TabIndex = 13;
            this.ForceLabel.Text = "ici êtes vous sûr de vouloir dissocier ce répertoire de sa source ?";
            this.ForceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ForceLabel.Visible = false;
            // 
            // NorlevioTableExterne
            // 
            this.NorlevioTableExterne.ColumnCount = 3;
            this.NorlevioTableExterne.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.NorlevioTableExterne.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 300F));
            this.NorlevioTableExterne.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.NorlevioTableExterne.Controls.Add(this.NorlevioTableInterne, 1, 1);
            this.NorlevioTableExterne.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NorlevioTableExterne.Location = new System.Drawing.Point(0, 0);
            this.NorlevioTableExterne.Name = "NorlevioTableExterne";
            this.NorlevioTableExterne.RowCount = 3;
            this.NorlevioTableExterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.NorlevioTableExterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 400F));
            this.NorlevioTableExterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.NorlevioTableExterne.Size = new System.Drawing.Size(1169, 533);
            this.NorlevioTableExterne.TabIndex = 1;
            // 
            // CheminTextBoxTimer
            // 
            this.CheminTextBoxTimer.Enabled = true;
            this.CheminTextBoxTimer.Interval = 500;
            this.CheminTextBoxTimer.Tick += new System.EventHandler(this.CheminTextBox_TimerTick);
            // 
            // BoutonJeSuisSur
            // 
            this.BoutonJeSuisSur.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(111)))), ((int)(((byte)(110)))));
            this.BoutonJeSuisSur.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BoutonJeSuisSur.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.BoutonJeSuisSur.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BoutonJeSuisSur.ForeColor = System.Drawing.Color.White;
            this.BoutonJeSuisSur.Location = new System.Drawing.Point(52, 286);
            this.BoutonJeSuisSur.Name = "BoutonJeSuisSur";
            this.BoutonJeSuisSur.Size = new System.Drawing.Size(74, 24);
            this.BoutonJeSuisSur.TabIndex = 13;
            this.BoutonJeSuisSur.Text = "ici Je suis sûr";
            this.BoutonJeSuisSur.UseVisualStyleBackColor = false;
            this.BoutonJeSuisSur.Click += new System.EventHandler(this.BoutonJeSuisSur_Click);
            // 
            // BoutonOups
            // 
            this.BoutonOups.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(111)))), ((int)(((byte)(110)))));
            this.BoutonOups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BoutonOups.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.BoutonOups.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BoutonOups.ForeColor = System.Drawing.Color.White;
            this.BoutonOups.Location = new System.Drawing.Point(163, 286);
            this.BoutonOups.Name = "BoutonOups";
            this.BoutonOups.Size = new System.Drawing.Size(74, 24);
            this.BoutonOups.TabIndex = 14;
            this.BoutonOups.Text = "ici Oups";
            this.BoutonOups.UseVisualStyleBackColor = false;
            this.BoutonOups.Click += new System.EventHandler(this.BoutonOups_Click);
            // 
            // NorlevioSourceEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.NorlevioTableExterne);
            this.Name = "NorlevioSourceEdit";
            this.Size = new System.Drawing.Size(1169, 533);
            this.Load += new System.EventHandler(this.NorlevioSourceEdit_Load);
            this.ParentChanged += new System.EventHandler(this.NorlevioSourceEdit_ParentChanged);
            this.NorlevioTableInterne.ResumeLayout(false);
            this.NorlevioTableInterne.PerformLayout();
            this.NorlevioTableExterne.ResumeLayout(false);
            this.ResumeLayout(false);

    }

        #endregion
    }
}
