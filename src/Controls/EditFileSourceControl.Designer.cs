namespace NorleVio.Controls
{
  partial class EditFileSourceControl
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
      this.components = new System.ComponentModel.Container();
      this.rootLayoutBorder = new System.Windows.Forms.Panel();
      this.rootLayout = new System.Windows.Forms.TableLayoutPanel();
      this.panel1 = new System.Windows.Forms.Panel();
      this.destinationLbl = new System.Windows.Forms.Label();
      this.archivePict = new System.Windows.Forms.PictureBox();
      this.archiveLbl = new System.Windows.Forms.Label();
      this.archiveCbx = new System.Windows.Forms.ComboBox();
      this.collectionPict = new System.Windows.Forms.PictureBox();
      this.collectionLbl = new System.Windows.Forms.Label();
      this.collectionCbx = new System.Windows.Forms.ComboBox();
      this.saveBtn = new System.Windows.Forms.Button();
      this.cancelBtn = new System.Windows.Forms.Button();
      this.ToolTips = new System.Windows.Forms.ToolTip(this.components);
      this.editSourceFolderCtrl = new EditFileSourceFolderControl();
      this.editSourceNameCtrl = new EditFileSourceNameControl();
      this.rootLayoutBorder.SuspendLayout();
      this.rootLayout.SuspendLayout();
      this.panel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.archivePict)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.collectionPict)).BeginInit();
      this.SuspendLayout();
      // 
      // rootLayoutBorder
      // 
      this.rootLayoutBorder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.rootLayoutBorder.Controls.Add(this.rootLayout);
      this.rootLayoutBorder.Dock = System.Windows.Forms.DockStyle.Fill;
      this.rootLayoutBorder.Location = new System.Drawing.Point(0, 0);
      this.rootLayoutBorder.Name = "rootLayoutBorder";
      this.rootLayoutBorder.Size = new System.Drawing.Size(435, 283);
      this.rootLayoutBorder.TabIndex = 0;
      // 
      // rootLayout
      // 
      this.rootLayout.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(231)))), ((int)(((byte)(255)))));
      this.rootLayout.ColumnCount = 5;
      this.rootLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
      this.rootLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.rootLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.rootLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.rootLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.rootLayout.Controls.Add(this.panel1, 0, 0);
      this.rootLayout.Controls.Add(this.destinationLbl, 0, 1);
      this.rootLayout.Controls.Add(this.archivePict, 1, 2);
      this.rootLayout.Controls.Add(this.archiveLbl, 2, 2);
      this.rootLayout.Controls.Add(this.archiveCbx, 2, 3);
      this.rootLayout.Controls.Add(this.collectionPict, 1, 4);
      this.rootLayout.Controls.Add(this.collectionLbl, 2, 4);
      this.rootLayout.Controls.Add(this.collectionCbx, 2, 5);
      this.rootLayout.Controls.Add(this.saveBtn, 1, 7);
      this.rootLayout.Controls.Add(this.cancelBtn, 3, 7);
      this.rootLayout.Dock = System.Windows.Forms.DockStyle.Fill;
      this.rootLayout.Location = new System.Drawing.Point(0, 0);
      this.rootLayout.Name = "rootLayout";
      this.rootLayout.RowCount = 8;
      this.rootLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
      this.rootLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.rootLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
      this.rootLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
      this.rootLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
      this.rootLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
      this.rootLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.rootLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.rootLayout.Size = new System.Drawing.Size(433, 281);
      this.rootLayout.TabIndex = 1;
      // 
      // panel1
      // 
      this.rootLayout.SetColumnSpan(this.panel1, 5);
      this.panel1.Controls.Add(this.editSourceFolderCtrl);
      this.panel1.Controls.Add(this.editSourceNameCtrl);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel1.Location = new System.Drawing.Point(3, 3);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(427, 44);
      this.panel1.TabIndex = 16;
      // 
      // destinationLbl
      // 
      this.destinationLbl.AutoSize = true;
      this.rootLayout.SetColumnSpan(this.destinationLbl, 5);
      this.destinationLbl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.destinationLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.destinationLbl.Location = new System.Drawing.Point(3, 50);
      this.destinationLbl.Name = "destinationLbl";
      this.destinationLbl.Size = new System.Drawing.Size(427, 20);
      this.destinationLbl.TabIndex = 0;
      this.destinationLbl.Text = "Destination dans NorleVio";
      this.destinationLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // archivePict
      // 
      this.archivePict.Image = Resources.armoire_mini;
      this.archivePict.Location = new System.Drawing.Point(13, 70);
      this.archivePict.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
      this.archivePict.Name = "archivePict";
      this.archivePict.Size = new System.Drawing.Size(24, 24);
      this.archivePict.TabIndex = 13;
      this.archivePict.TabStop = false;
      // 
      // archiveLbl
      // 
      this.archiveLbl.AutoSize = true;
      this.rootLayout.SetColumnSpan(this.archiveLbl, 3);
      this.archiveLbl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.archiveLbl.Location = new System.Drawing.Point(40, 73);
      this.archiveLbl.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
      this.archiveLbl.Name = "archiveLbl";
      this.archiveLbl.Size = new System.Drawing.Size(393, 19);
      this.archiveLbl.TabIndex = 1;
      this.archiveLbl.Text = "Armoire de dépot";
      this.archiveLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // archiveCbx
      // 
      this.rootLayout.SetColumnSpan(this.archiveCbx, 3);
      this.archiveCbx.Dock = System.Windows.Forms.DockStyle.Fill;
      this.archiveCbx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.archiveCbx.FormattingEnabled = true;
      this.archiveCbx.Location = new System.Drawing.Point(40, 98);
      this.archiveCbx.Margin = new System.Windows.Forms.Padding(0, 3, 10, 3);
      this.archiveCbx.Name = "archiveCbx";
      this.archiveCbx.Size = new System.Drawing.Size(383, 21);
      this.archiveCbx.TabIndex = 2;
      // 
      // collectionPict
      // 
      this.collectionPict.Image = Resources.classeur_mini;
      this.collectionPict.Location = new System.Drawing.Point(13, 120);
      this.collectionPict.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
      this.collectionPict.Name = "collectionPict";
      this.collectionPict.Size = new System.Drawing.Size(24, 24);
      this.collectionPict.TabIndex = 14;
      this.collectionPict.TabStop = false;
      // 
      // collectionLbl
      // 
      this.collectionLbl.AutoSize = true;
      this.rootLayout.SetColumnSpan(this.collectionLbl, 3);
      this.collectionLbl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.collectionLbl.Location = new System.Drawing.Point(40, 123);
      this.collectionLbl.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
      this.collectionLbl.Name = "collectionLbl";
      this.collectionLbl.Size = new System.Drawing.Size(393, 19);
      this.collectionLbl.TabIndex = 3;
      this.collectionLbl.Text = "Classeur de dépot";
      this.collectionLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // collectionCbx
      // 
      this.rootLayout.SetColumnSpan(this.collectionCbx, 3);
      this.collectionCbx.Dock = System.Windows.Forms.DockStyle.Fill;
      this.collectionCbx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.collectionCbx.FormattingEnabled = true;
      this.collectionCbx.Location = new System.Drawing.Point(40, 148);
      this.collectionCbx.Margin = new System.Windows.Forms.Padding(0, 3, 10, 3);
      this.collectionCbx.Name = "collectionCbx";
      this.collectionCbx.Size = new System.Drawing.Size(383, 21);
      this.collectionCbx.TabIndex = 4;
      // 
      // saveBtn
      // 
      this.saveBtn.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.rootLayout.SetColumnSpan(this.saveBtn, 2);
      this.saveBtn.Location = new System.Drawing.Point(78, 223);
      this.saveBtn.Name = "saveBtn";
      this.saveBtn.Size = new System.Drawing.Size(75, 24);
      this.saveBtn.TabIndex = 6;
      this.saveBtn.Text = "Enregistrer";
      this.saveBtn.UseVisualStyleBackColor = true;
      this.saveBtn.Click += new System.EventHandler(this.OnSaveBtnClicked);
      // 
      // cancelBtn
      // 
      this.cancelBtn.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.rootLayout.SetColumnSpan(this.cancelBtn, 2);
      this.cancelBtn.Location = new System.Drawing.Point(289, 223);
      this.cancelBtn.Name = "cancelBtn";
      this.cancelBtn.Size = new System.Drawing.Size(75, 24);
      this.cancelBtn.TabIndex = 7;
      this.cancelBtn.Text = "Annuler";
      this.cancelBtn.UseVisualStyleBackColor = true;
      this.cancelBtn.Click += new System.EventHandler(this.OnCancelBtnClicked);
      // 
      // editSourceFolderCtrl
      // 
      this.editSourceFolderCtrl.AutoSize = true;
      this.editSourceFolderCtrl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.editSourceFolderCtrl.BackColor = System.Drawing.Color.Transparent;
      this.editSourceFolderCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.editSourceFolderCtrl.Location = new System.Drawing.Point(0, 0);
      this.editSourceFolderCtrl.Margin = new System.Windows.Forms.Padding(0);
      this.editSourceFolderCtrl.Name = "editSourceFolderCtrl";
      this.editSourceFolderCtrl.Size = new System.Drawing.Size(427, 44);
      this.editSourceFolderCtrl.SourcePath = "Chemin du répertoire source";
      this.editSourceFolderCtrl.TabIndex = 1;
      this.editSourceFolderCtrl.Visible = false;
      // 
      // editSourceNameCtrl
      // 
      this.editSourceNameCtrl.AutoSize = true;
      this.editSourceNameCtrl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.editSourceNameCtrl.BackColor = System.Drawing.Color.Transparent;
      this.editSourceNameCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.editSourceNameCtrl.Location = new System.Drawing.Point(0, 0);
      this.editSourceNameCtrl.Margin = new System.Windows.Forms.Padding(0);
      this.editSourceNameCtrl.Name = "editSourceNameCtrl";
      this.editSourceNameCtrl.Size = new System.Drawing.Size(427, 44);
      this.editSourceNameCtrl.SourceName = "";
      this.editSourceNameCtrl.SourceType = FileSourceType.Watch;
      this.editSourceNameCtrl.TabIndex = 0;
      this.editSourceNameCtrl.Visible = false;
      // 
      // EditFileSourceControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.Transparent;
      this.Controls.Add(this.rootLayoutBorder);
      this.Margin = new System.Windows.Forms.Padding(0);
      this.Name = "EditFileSourceControl";
      this.Size = new System.Drawing.Size(435, 283);
      this.Load += new System.EventHandler(this.OnLoaded);
      this.rootLayoutBorder.ResumeLayout(false);
      this.rootLayout.ResumeLayout(false);
      this.rootLayout.PerformLayout();
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.archivePict)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.collectionPict)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.Panel rootLayoutBorder;
    private System.Windows.Forms.ToolTip ToolTips;
    private System.Windows.Forms.TableLayoutPanel rootLayout;
    private System.Windows.Forms.Label destinationLbl;
    private System.Windows.Forms.Label archiveLbl;
    private System.Windows.Forms.ComboBox archiveCbx;
    private System.Windows.Forms.Label collectionLbl;
    private System.Windows.Forms.PictureBox archivePict;
    private System.Windows.Forms.PictureBox collectionPict;
    private System.Windows.Forms.ComboBox collectionCbx;
    private System.Windows.Forms.Panel panel1;
    private EditFileSourceFolderControl editSourceFolderCtrl;
    private EditFileSourceNameControl editSourceNameCtrl;
    public System.Windows.Forms.Button saveBtn;
    private System.Windows.Forms.Button cancelBtn;
  }
}
