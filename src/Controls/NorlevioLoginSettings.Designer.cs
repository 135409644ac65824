namespace NorleVio.Controls
{
    partial class NorlevioLoginSettings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.NorlevioTableExterne = new System.Windows.Forms.TableLayoutPanel();
            this.NorlevioTableInterne = new System.Windows.Forms.TableLayoutPanel();
            this.NorlevioTableProxy = new System.Windows.Forms.TableLayoutPanel();
            this.TitreLabel = new System.Windows.Forms.Label();
            this.UtilisateurLabel = new System.Windows.Forms.Label();
            this.MotDePasseLabel = new System.Windows.Forms.Label();
            this.UtilisateurTextBox = new System.Windows.Forms.TextBox();
            this.MotDePasseTextBox = new System.Windows.Forms.TextBox();
            this.ModeNoProxyRadioButton = new System.Windows.Forms.RadioButton();
            this.ModeProxyRadioButton = new System.Windows.Forms.RadioButton();
            this.ProxyServerTextBox = new System.Windows.Forms.TextBox();
            this.ProxyPortLabel = new System.Windows.Forms.Label();
            this.ProxyPortTextBox = new System.Windows.Forms.TextBox();
            this.NorlevioTableBoutons = new System.Windows.Forms.TableLayoutPanel();
            this.BoutonAnnuler = new System.Windows.Forms.Button();
            this.BoutonOK = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.TitreLabelDataCenter = new System.Windows.Forms.Label();
            this.RadioButton_ArmoiresChoosed = new System.Windows.Forms.RadioButton();
            this.RadioButton_ArmoiresSuisseChoosed = new System.Windows.Forms.RadioButton();
            this.RadioButton_ArmoiresSanteChoosed = new System.Windows.Forms.RadioButton();
            this.NorlevioTableExterne.SuspendLayout();
            this.NorlevioTableInterne.SuspendLayout();
            this.NorlevioTableProxy.SuspendLayout();
            this.NorlevioTableBoutons.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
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
            // NorlevioTableInterne
            // 
            this.NorlevioTableInterne.BackColor = System.Drawing.Color.FromArgb(247, 248, 250);
            this.NorlevioTableInterne.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.NorlevioTableInterne.ColumnCount = 1;
            this.NorlevioTableInterne.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.NorlevioTableInterne.Controls.Add(this.NorlevioTableProxy, 0, 1);
            this.NorlevioTableInterne.Controls.Add(this.NorlevioTableBoutons, 0, 4);
            this.NorlevioTableInterne.Controls.Add(this.tableLayoutPanel1, 0, 2);
            this.NorlevioTableInterne.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NorlevioTableInterne.Location = new System.Drawing.Point(180, 92);
            this.NorlevioTableInterne.Name = "NorlevioTableInterne";
            this.NorlevioTableInterne.RowCount = 7;
            this.NorlevioTableInterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.NorlevioTableInterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            this.NorlevioTableInterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.NorlevioTableInterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.NorlevioTableInterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.NorlevioTableInterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.NorlevioTableInterne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.NorlevioTableInterne.Size = new System.Drawing.Size(444, 394);
            this.NorlevioTableInterne.TabIndex = 1;
            // 
            // NorlevioTableProxy
            // 
            this.NorlevioTableProxy.BackColor = System.Drawing.Color.Transparent;
            this.NorlevioTableProxy.ColumnCount = 8;
            this.NorlevioTableProxy.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.99999F));
            this.NorlevioTableProxy.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.NorlevioTableProxy.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.NorlevioTableProxy.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.NorlevioTableProxy.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.NorlevioTableProxy.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.NorlevioTableProxy.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.NorlevioTableProxy.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.00001F));
            this.NorlevioTableProxy.Controls.Add(this.TitreLabel, 1, 1);
            this.NorlevioTableProxy.Controls.Add(this.UtilisateurLabel, 1, 5);
            this.NorlevioTableProxy.Controls.Add(this.MotDePasseLabel, 2, 5);
            this.NorlevioTableProxy.Controls.Add(this.UtilisateurTextBox, 1, 6);
            this.NorlevioTableProxy.Controls.Add(this.MotDePasseTextBox, 2, 6);
            this.NorlevioTableProxy.Controls.Add(this.ModeNoProxyRadioButton, 1, 2);
            this.NorlevioTableProxy.Controls.Add(this.ModeProxyRadioButton, 1, 3);
            this.NorlevioTableProxy.Controls.Add(this.ProxyServerTextBox, 1, 4);
            this.NorlevioTableProxy.Controls.Add(this.ProxyPortLabel, 4, 4);
            this.NorlevioTableProxy.Controls.Add(this.ProxyPortTextBox, 5, 4);
            this.NorlevioTableProxy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NorlevioTableProxy.Location = new System.Drawing.Point(0, 13);
            this.NorlevioTableProxy.Margin = new System.Windows.Forms.Padding(0);
            this.NorlevioTableProxy.Name = "NorlevioTableProxy";
            this.NorlevioTableProxy.RowCount = 8;
            this.NorlevioTableProxy.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.NorlevioTableProxy.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.NorlevioTableProxy.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.NorlevioTableProxy.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.NorlevioTableProxy.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.NorlevioTableProxy.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.NorlevioTableProxy.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.NorlevioTableProxy.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.NorlevioTableProxy.Size = new System.Drawing.Size(442, 180);
            this.NorlevioTableProxy.TabIndex = 0;
            // 
            // TitreLabel
            // 
            this.TitreLabel.AutoSize = true;
            this.NorlevioTableProxy.SetColumnSpan(this.TitreLabel, 5);
            this.TitreLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TitreLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TitreLabel.ForeColor = System.Drawing.Color.FromArgb(27, 51, 74);
            this.TitreLabel.Location = new System.Drawing.Point(23, 10);
            this.TitreLabel.Name = "TitreLabel";
            this.TitreLabel.Size = new System.Drawing.Size(314, 20);
            this.TitreLabel.TabIndex = 1;
            this.TitreLabel.Text = "ici la configuration du serveur proxy";
            // 
            // UtilisateurLabel
            // 
            this.UtilisateurLabel.AutoSize = true;
            this.UtilisateurLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.UtilisateurLabel.ForeColor = System.Drawing.Color.FromArgb(27, 51, 74);
            this.UtilisateurLabel.Location = new System.Drawing.Point(23, 120);
            this.UtilisateurLabel.Name = "UtilisateurLabel";
            this.UtilisateurLabel.Size = new System.Drawing.Size(194, 20);
            this.UtilisateurLabel.TabIndex = 7;
            this.UtilisateurLabel.Text = "ici l'utilisateur proxy";
            // 
            // MotDePasseLabel
            // 
            this.MotDePasseLabel.AutoSize = true;
            this.NorlevioTableProxy.SetColumnSpan(this.MotDePasseLabel, 5);
            this.MotDePasseLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MotDePasseLabel.ForeColor = System.Drawing.Color.FromArgb(27, 51, 74);
            this.MotDePasseLabel.Location = new System.Drawing.Point(223, 120);
            this.MotDePasseLabel.Name = "MotDePasseLabel";
            this.MotDePasseLabel.Size = new System.Drawing.Size(194, 20);
            this.MotDePasseLabel.TabIndex = 9;
            this.MotDePasseLabel.Text = "ici le mot de passe utilisateur proxy";
            // 
            // UtilisateurTextBox
            // 
            this.UtilisateurTextBox.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.UtilisateurTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.UtilisateurTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.UtilisateurTextBox.Enabled = false;
            this.UtilisateurTextBox.Location = new System.Drawing.Point(23, 143);
            this.UtilisateurTextBox.Name = "UtilisateurTextBox";
            this.UtilisateurTextBox.Size = new System.Drawing.Size(194, 20);
            this.UtilisateurTextBox.TabIndex = 8;
            // 
            // MotDePasseTextBox
            // 
            this.MotDePasseTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.NorlevioTableProxy.SetColumnSpan(this.MotDePasseTextBox, 5);
            this.MotDePasseTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MotDePasseTextBox.Enabled = false;
            this.MotDePasseTextBox.Location = new System.Drawing.Point(223, 143);
            this.MotDePasseTextBox.Name = "MotDePasseTextBox";
            this.MotDePasseTextBox.Size = new System.Drawing.Size(194, 20);
            this.MotDePasseTextBox.TabIndex = 10;
            this.MotDePasseTextBox.UseSystemPasswordChar = true;
            // 
            // ModeNoProxyRadioButton
            // 
            this.ModeNoProxyRadioButton.AutoSize = true;
            this.ModeNoProxyRadioButton.Checked = true;
            this.NorlevioTableProxy.SetColumnSpan(this.ModeNoProxyRadioButton, 5);
            this.ModeNoProxyRadioButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ModeNoProxyRadioButton.ForeColor = System.Drawing.Color.FromArgb(27, 51, 74);
            this.ModeNoProxyRadioButton.Location = new System.Drawing.Point(23, 33);
            this.ModeNoProxyRadioButton.Name = "ModeNoProxyRadioButton";
            this.ModeNoProxyRadioButton.Size = new System.Drawing.Size(314, 24);
            this.ModeNoProxyRadioButton.TabIndex = 2;
            this.ModeNoProxyRadioButton.TabStop = true;
            this.ModeNoProxyRadioButton.Text = "ici pas de proxy";
            this.ModeNoProxyRadioButton.UseVisualStyleBackColor = true;
            this.ModeNoProxyRadioButton.CheckedChanged += new System.EventHandler(this.ProxyModeRadioButton_CheckedChanged);
            // 
            // ModeProxyRadioButton
            // 
            this.ModeProxyRadioButton.AutoSize = true;
            this.NorlevioTableProxy.SetColumnSpan(this.ModeProxyRadioButton, 5);
            this.ModeProxyRadioButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ModeProxyRadioButton.ForeColor = System.Drawing.Color.FromArgb(27, 51, 74);
            this.ModeProxyRadioButton.Location = new System.Drawing.Point(23, 63);
            this.ModeProxyRadioButton.Name = "ModeProxyRadioButton";
            this.ModeProxyRadioButton.Size = new System.Drawing.Size(314, 24);
            this.ModeProxyRadioButton.TabIndex = 3;
            this.ModeProxyRadioButton.Text = "ici configuration manuelle du proxy";
            this.ModeProxyRadioButton.UseVisualStyleBackColor = true;
            this.ModeProxyRadioButton.CheckedChanged += new System.EventHandler(this.ProxyModeRadioButton_CheckedChanged);
            // 
            // ProxyServerTextBox
            // 
            this.ProxyServerTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.NorlevioTableProxy.SetColumnSpan(this.ProxyServerTextBox, 3);
            this.ProxyServerTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProxyServerTextBox.Enabled = false;
            this.ProxyServerTextBox.Location = new System.Drawing.Point(23, 93);
            this.ProxyServerTextBox.Name = "ProxyServerTextBox";
            this.ProxyServerTextBox.Size = new System.Drawing.Size(254, 20);
            this.ProxyServerTextBox.TabIndex = 4;
            // 
            // ProxyPortLabel
            // 
            this.ProxyPortLabel.AutoSize = true;
            this.ProxyPortLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.ProxyPortLabel.ForeColor = System.Drawing.Color.FromArgb(27, 51, 74);
            this.ProxyPortLabel.Location = new System.Drawing.Point(286, 90);
            this.ProxyPortLabel.Name = "ProxyPortLabel";
            this.ProxyPortLabel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.ProxyPortLabel.Size = new System.Drawing.Size(31, 30);
            this.ProxyPortLabel.TabIndex = 5;
            this.ProxyPortLabel.Text = "ici le port:";
            // 
            // ProxyPortTextBox
            // 
            this.ProxyPortTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.NorlevioTableProxy.SetColumnSpan(this.ProxyPortTextBox, 2);
            this.ProxyPortTextBox.Enabled = false;
            this.ProxyPortTextBox.Location = new System.Drawing.Point(323, 93);
            this.ProxyPortTextBox.Name = "ProxyPortTextBox";
            this.ProxyPortTextBox.Size = new System.Drawing.Size(94, 20);
            this.ProxyPortTextBox.TabIndex = 6;
            // 
            // NorlevioTableBoutons
            // 
            this.NorlevioTableBoutons.ColumnCount = 5;
            this.NorlevioTableBoutons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.NorlevioTableBoutons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.NorlevioTableBoutons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.NorlevioTableBoutons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.NorlevioTableBoutons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.NorlevioTableBoutons.Controls.Add(this.BoutonAnnuler, 3, 0);
            this.NorlevioTableBoutons.Controls.Add(this.BoutonOK, 1, 0);
            this.NorlevioTableBoutons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NorlevioTableBoutons.Location = new System.Drawing.Point(3, 326);
            this.NorlevioTableBoutons.Name = "NorlevioTableBoutons";
            this.NorlevioTableBoutons.RowCount = 1;
            this.NorlevioTableBoutons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.NorlevioTableBoutons.Size = new System.Drawing.Size(436, 29);
            this.NorlevioTableBoutons.TabIndex = 1;
            // 
            // BoutonAnnuler
            // 
            this.BoutonAnnuler.BackColor = System.Drawing.Color.FromArgb(15, 111, 110);
            this.BoutonAnnuler.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BoutonAnnuler.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.BoutonAnnuler.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BoutonAnnuler.ForeColor = System.Drawing.Color.White;
            this.BoutonAnnuler.Location = new System.Drawing.Point(271, 3);
            this.BoutonAnnuler.Name = "BoutonAnnuler";
            this.BoutonAnnuler.Size = new System.Drawing.Size(94, 23);
            this.BoutonAnnuler.TabIndex = 12;
            this.BoutonAnnuler.Text = "ici Annuler";
            this.BoutonAnnuler.UseVisualStyleBackColor = false;
            this.BoutonAnnuler.Click += new System.EventHandler(this.BoutonAnnuler_Click);
            // 
            // BoutonOK
            // 
            this.BoutonOK.BackColor = System.Drawing.Color.FromArgb(15, 111, 110);
            this.BoutonOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BoutonOK.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.BoutonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BoutonOK.ForeColor = System.Drawing.Color.White;
            this.BoutonOK.Location = new System.Drawing.Point(71, 3);
            this.BoutonOK.Name = "BoutonOK";
            this.BoutonOK.Size = new System.Drawing.Size(94, 23);
            this.BoutonOK.TabIndex = 11;
            this.BoutonOK.Text = "ici OK";
            this.BoutonOK.UseVisualStyleBackColor = false;
            this.BoutonOK.Click += new System.EventHandler(this.BoutonOK_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 400F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.TitreLabelDataCenter, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.RadioButton_ArmoiresChoosed, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.RadioButton_ArmoiresSuisseChoosed, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.RadioButton_ArmoiresSanteChoosed, 1, 4);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 196);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(436, 114);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // TitreLabelDataCenter
            // 
            this.TitreLabelDataCenter.AutoSize = true;
            this.TitreLabelDataCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TitreLabelDataCenter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TitreLabelDataCenter.ForeColor = System.Drawing.Color.FromArgb(27, 51, 74);
            this.TitreLabelDataCenter.Location = new System.Drawing.Point(21, 7);
            this.TitreLabelDataCenter.Name = "TitreLabelDataCenter";
            this.TitreLabelDataCenter.Size = new System.Drawing.Size(394, 25);
            this.TitreLabelDataCenter.TabIndex = 1;
            this.TitreLabelDataCenter.Text = "ici configuration des armoires NorleVio";
            // 
            // RadioButton_ArmoiresChoosed
            // 
            this.RadioButton_ArmoiresChoosed.AutoSize = true;
            this.RadioButton_ArmoiresChoosed.Checked = true;
            this.RadioButton_ArmoiresChoosed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RadioButton_ArmoiresChoosed.ForeColor = System.Drawing.Color.FromArgb(27, 51, 74);
            this.RadioButton_ArmoiresChoosed.Location = new System.Drawing.Point(21, 35);
            this.RadioButton_ArmoiresChoosed.Name = "RadioButton_ArmoiresChoosed";
            this.RadioButton_ArmoiresChoosed.Size = new System.Drawing.Size(394, 19);
            this.RadioButton_ArmoiresChoosed.TabIndex = 2;
            this.RadioButton_ArmoiresChoosed.TabStop = true;
            this.RadioButton_ArmoiresChoosed.Text = "ici Armoires";
            this.RadioButton_ArmoiresChoosed.UseVisualStyleBackColor = true;
            // 
            // RadioButton_ArmoiresSuisseChoosed
            // 
            this.RadioButton_ArmoiresSuisseChoosed.AutoSize = true;
            this.RadioButton_ArmoiresSuisseChoosed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RadioButton_ArmoiresSuisseChoosed.ForeColor = System.Drawing.Color.FromArgb(27, 51, 74);
            this.RadioButton_ArmoiresSuisseChoosed.Location = new System.Drawing.Point(21, 60);
            this.RadioButton_ArmoiresSuisseChoosed.Name = "RadioButton_ArmoiresSuisseChoosed";
            this.RadioButton_ArmoiresSuisseChoosed.Size = new System.Drawing.Size(394, 19);
            this.RadioButton_ArmoiresSuisseChoosed.TabIndex = 2;
            this.RadioButton_ArmoiresSuisseChoosed.Text = "ici Armoires Suisse";
            this.RadioButton_ArmoiresSuisseChoosed.UseVisualStyleBackColor = true;
            // 
            // RadioButton_ArmoiresSanteChoosed
            // 
            this.RadioButton_ArmoiresSanteChoosed.AutoSize = true;
            this.RadioButton_ArmoiresSanteChoosed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RadioButton_ArmoiresSanteChoosed.ForeColor = System.Drawing.Color.FromArgb(27, 51, 74);
            this.RadioButton_ArmoiresSanteChoosed.Location = new System.Drawing.Point(21, 85);
            this.RadioButton_ArmoiresSanteChoosed.Name = "RadioButton_ArmoiresSanteChoosed";
            this.RadioButton_ArmoiresSanteChoosed.Size = new System.Drawing.Size(394, 19);
            this.RadioButton_ArmoiresSanteChoosed.TabIndex = 3;
            this.RadioButton_ArmoiresSanteChoosed.Text = "ici Armoires Santé";
            this.RadioButton_ArmoiresSanteChoosed.UseVisualStyleBackColor = true;
            // 
            // NorlevioLoginSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.NorlevioTableExterne);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "NorlevioLoginSettings";
            this.Size = new System.Drawing.Size(805, 579);
            this.ParentChanged += new System.EventHandler(this.NorlevioLoginSettings_ParentChanged);
            this.NorlevioTableExterne.ResumeLayout(false);
            this.NorlevioTableInterne.ResumeLayout(false);
            this.NorlevioTableProxy.ResumeLayout(false);
            this.NorlevioTableProxy.PerformLayout();
            this.NorlevioTableBoutons.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel NorlevioTableExterne;
        private System.Windows.Forms.TableLayoutPanel NorlevioTableProxy;
        private System.Windows.Forms.Label UtilisateurLabel;
        private System.Windows.Forms.Label MotDePasseLabel;
        private System.Windows.Forms.TextBox UtilisateurTextBox;
        private System.Windows.Forms.TextBox MotDePasseTextBox;
        private System.Windows.Forms.RadioButton ModeNoProxyRadioButton;
        private System.Windows.Forms.TextBox ProxyServerTextBox;
        private System.Windows.Forms.Label ProxyPortLabel;
        private System.Windows.Forms.TextBox ProxyPortTextBox;
        private System.Windows.Forms.Button BoutonOK;
        private System.Windows.Forms.Button BoutonAnnuler;
        private System.Windows.Forms.TableLayoutPanel NorlevioTableInterne;
        private System.Windows.Forms.Label TitreLabel;
        private System.Windows.Forms.RadioButton ModeProxyRadioButton;
        private System.Windows.Forms.TableLayoutPanel NorlevioTableBoutons;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label TitreLabelDataCenter;
        private System.Windows.Forms.RadioButton RadioButton_ArmoiresChoosed;
        private System.Windows.Forms.RadioButton RadioButton_ArmoiresSuisseChoosed;
        private System.Windows.Forms.RadioButton RadioButton_ArmoiresSanteChoosed;
    }
}
