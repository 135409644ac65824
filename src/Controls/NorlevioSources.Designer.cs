
namespace NorleVio.Controls
{
	partial class NorlevioSources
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
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			this.OpenContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.DelMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.OpenSrcMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SourcesFoldersTimer = new System.Windows.Forms.Timer(this.components);
			this.NorlevioDataGridView = new NorleVio.Components.ImageDataGridView();
			this.ColumnChemin = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnEspace = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.AddContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.AddMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.OpenContextMenu.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.NorlevioDataGridView)).BeginInit();
			this.AddContextMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// OpenContextMenu
			// 
			this.OpenContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.OpenSrcMenuItem,
			this.toolStripSeparator1,
			this.DelMenuItem});
			this.OpenContextMenu.Name = "OpenContextMenu";
			this.OpenContextMenu.Size = new System.Drawing.Size(158, 98);
			// 
			// DelMenuItem
			// 
			this.DelMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.DelMenuItem.Name = "DelMenuItem";
			this.DelMenuItem.Size = new System.Drawing.Size(157, 22);
			this.DelMenuItem.Text = "Effacer";
			this.DelMenuItem.Click += new System.EventHandler(this.DelMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(154, 6);
			// 
			// OpenSrcMenuItem
			// 
			this.OpenSrcMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.OpenSrcMenuItem.Name = "OpenSrcMenuItem";
			this.OpenSrcMenuItem.Size = new System.Drawing.Size(157, 22);
			this.OpenSrcMenuItem.Text = "Open Source";
			this.OpenSrcMenuItem.Click += new System.EventHandler(this.OpenSrcMenuItem_Click);
			// 
			// SourcesFoldersTimer
			// 
			this.SourcesFoldersTimer.Enabled = true;
			this.SourcesFoldersTimer.Interval = 500;
			this.SourcesFoldersTimer.Tick += new System.EventHandler(this.SourcesFoldersTimer_Tick);
			// 
			// NorlevioDataGridView
			// 
			this.NorlevioDataGridView.AllowUserToAddRows = false;
			this.NorlevioDataGridView.AllowUserToDeleteRows = false;
			this.NorlevioDataGridView.AllowUserToResizeRows = false;
			this.NorlevioDataGridView.BackgroundColor = System.Drawing.Color.FromArgb(247, 248, 250);
			this.NorlevioDataGridView.BackgroundPicture = Resources.fond_datagrid;
			this.NorlevioDataGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.NorlevioDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.NorlevioDataGridView.ColumnHeadersHeight = 18;
			this.NorlevioDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.ColumnChemin,
			this.ColumnEspace});
			this.NorlevioDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.NorlevioDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.NorlevioDataGridView.GridColor = System.Drawing.Color.FromArgb(247, 248, 250);
			this.NorlevioDataGridView.Location = new System.Drawing.Point(0, 0);
			this.NorlevioDataGridView.Margin = new System.Windows.Forms.Padding(0);
			this.NorlevioDataGridView.MultiSelect = false;
			this.NorlevioDataGridView.Name = "NorlevioDataGridView";
			this.NorlevioDataGridView.RowHeadersVisible = false;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(39, 81, 116);
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(102, 181, 170);
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
			this.NorlevioDataGridView.RowsDefaultCellStyle = dataGridViewCellStyle2;
			this.NorlevioDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.NorlevioDataGridView.Size = new System.Drawing.Size(607, 369);
			this.NorlevioDataGridView.TabIndex = 2;
			this.NorlevioDataGridView.transferts = false;
			this.NorlevioDataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.NorlevioDataGridView_CellDoubleClick);
			this.NorlevioDataGridView.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.NorlevioDataGridView_CellMouseClick);
			this.NorlevioDataGridView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.NorlevioDataGridView_MouseClick);
			// 
			// ColumnChemin
			// 
			this.ColumnChemin.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.ColumnChemin.DataPropertyName = "Chemin";
			this.ColumnChemin.HeaderText = "ici le chemin local";
			this.ColumnChemin.Name = "ColumnChemin";
			this.ColumnChemin.ReadOnly = true;
			this.ColumnChemin.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.ColumnChemin.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// ColumnEspace
			// 
			this.ColumnEspace.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.ColumnEspace.DataPropertyName = "Espace";
			this.ColumnEspace.HeaderText = "ici l'espace norlevio";
			this.ColumnEspace.Name = "ColumnEspace";
			this.ColumnEspace.ReadOnly = true;
			this.ColumnEspace.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.ColumnEspace.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// AddContextMenu
			// 
			this.AddContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.AddMenuItem});
			this.AddContextMenu.Name = "AddContextMenu";
			this.AddContextMenu.Size = new System.Drawing.Size(142, 26);
			// 
			// AddMenuItem
			// 
			this.AddMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.AddMenuItem.Name = "AddMenuItem";
			this.AddMenuItem.Size = new System.Drawing.Size(141, 22);
			this.AddMenuItem.Text = "AddMenuItem";
			this.AddMenuItem.Click += new System.EventHandler(this.AddMenuItem_Click);
			// 
			// NorlevioSources
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.NorlevioDataGridView);
			this.Name = "NorlevioSources";
			this.Size = new System.Drawing.Size(607, 369);
			this.Load += new System.EventHandler(this.NorlevioSources_Load);
			this.OpenContextMenu.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.NorlevioDataGridView)).EndInit();
			this.AddContextMenu.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private NorleVio.Components.ImageDataGridView NorlevioDataGridView;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnChemin;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnEspace;
		private System.Windows.Forms.Timer SourcesFoldersTimer;
		private System.Windows.Forms.ContextMenuStrip OpenContextMenu;
		private System.Windows.Forms.ToolStripMenuItem OpenSrcMenuItem;
		private System.Windows.Forms.ToolStripMenuItem DelMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ContextMenuStrip AddContextMenu;
		private System.Windows.Forms.ToolStripMenuItem AddMenuItem;
	}
}
