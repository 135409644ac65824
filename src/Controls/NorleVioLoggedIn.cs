/*
 * Hosts the signed-in screen, swapping a transfers view, a watched-sources list and a source
 * editor into one table cell and driving six toolbar buttons whose images and tooltips depend on
 * the view shown. UserLogIn checks the credentials on a thread-pool thread and, when they pass,
 * loads the archive and source managers and refills both lists on the UI thread. A 500 ms timer
 * polls the transfers manager to redraw a pending-count badge on the upload button and the
 * play/pause image. The wait cursor is the shared busy flag: it is set during log-in, batch
 * deletes and closing, and the click handlers check it first.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NorleVio.Helpers;
using NorleVio.Infrastructure;
using NorleVio.Infrastructure.Logging;

namespace NorleVio.Controls
{
	/// <summary>
	/// Panel shown after sign-in. Only one of NorlevioTransferts, NorlevioSources and
	/// NorlevioSourceEdit sits in row 0 of NorlevioTable at a time. Views are swapped by moving
	/// controls in and out of that cell, and "Parent != null" tells which view is showing. A wait
	/// cursor on the panel marks it busy, and most button handlers ignore clicks while it is set.
	/// </summary>
	public class NorlevioLoggedIn : UserControl
	{
		private IContainer components = null;

		private TableLayoutPanel NorlevioTable;

		private TableLayoutPanel NorlevioBoutons;

		private TableLayoutPanel NorlevioBasPage;

		private Button BoutonDroitLogOut;

		private Button BoutonGaucheTrash;

		private Button BoutonGauche1;

		private Button BoutonGauche2;

		private Button BoutonDroitSettings;

		private Button BoutonDroitUpload;

		private NorlevioTransferts NorlevioTransferts;

		private NorlevioSources NorlevioSources;

		private NorlevioSourceEdit NorlevioSourceEdit;

		private ToolTip BoutonsToolTip;

		private System.Windows.Forms.Timer BoutonsRefreshTimer;

		private Label labelLoginLoggedIn;

		private Label labelRecoverSourcesFromServer;

		/// <summary>
		/// Last pending count drawn on the upload badge. It starts at -1, which differs from any
		/// count of zero or more, so the first timer tick always draws the button.
		/// </summary>
		private int _pendingTransfersCount = -1;

		public NorlevioLoggedIn()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Each list is emptied before it is reloaded, so repeated calls start from the managers'
		/// current content. UserLogIn marshals this onto the UI thread.
		/// </summary>
		private void LoadManagersContent()
		{
			using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
			{
				NorlevioSources.UnLoadSources();
				NorlevioSources.LoadSources();
				NorlevioTransferts.UnLoadTransfers();
				NorlevioTransferts.LoadTransfers();
			}
		}

		/// <summary>
		/// Also unloads the archives manager, which UserLogIn loads only after a successful log-in.
		/// </summary>
		public void UnLoadManagersContent()
		{
			using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
			{
				NorlevioSources.UnLoadSources();
				NorlevioTransferts.UnLoadTransfers();
				AppComponents.ArchivesMgr.Unload();
			}
		}

		/// <summary>
		/// One-shot hook: UserLogIn raises it once after a successful log-in and then clears it, so
		/// a subscriber must attach again before the next log-in.
		/// </summary>
		public event EventHandler<EventArgs> QueryTransfertsLoad;

		public void UserLogIn()
		{
			using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
			{
				labelLoginLoggedIn.Text = AppComponents.ConfigMgr.CurrentUser;
				// The panel stays busy until the work item below ends, whether or not the
				// credentials are accepted.
				SetCursorWait(this, null);
				ThreadPool.QueueUserWorkItem(delegate
				{
					// Blocks the pool thread on the server call. A result of zero or more counts
					// as accepted, and anything negative skips the whole load.
					if (AppComponents.Server.ListUserArchives(AppComponents.ConfigMgr.CurrentUser, AppComponents.ConfigMgr.CurrentUserPassword).Result >= 0)
					{
						AppComponents.ConfigMgr.UserLoggedIn = true;
						AppComponents.ArchivesMgr.Load(AppComponents.ConfigMgr.CurrentUser, AppComponents.ConfigMgr.CurrentUserPassword);
						AppComponents.FileSourcesMgr.RetrieveOnlyCurrentUserSources(FileSourceType.Watch);
						Invoke((Action)LoadManagersContent);
						if (QueryTransfertsLoad != null)
						{
							// The handler is copied and the event cleared before it is raised, so
							// it fires at most once. It runs on the pool thread with null sender
							// and args.
							EventHandler<EventArgs> queryTransfertsLoad = QueryTransfertsLoad;
							QueryTransfertsLoad = null;
							queryTransfertsLoad(null, null);
						}
					}
					SetCursorDefault(this, null);
				});
			}
		}

		private void BoutonDroitSettings_Click(object sender, EventArgs e)
		{
			using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
			{
				if (base.Cursor == Cursors.WaitCursor)
				{
					return;
				}
				// From the editor, the edit is dropped and the sources list is put back. The check
				// below then finds the transfers view absent, so the click ends on the sources
				// list.
				if (NorlevioSourceEdit.Parent != null)
				{
					NorlevioSourceEdit.editionFileSource = null;
					eventQuitEditMethod(sender, e);
				}
				if (NorlevioTransferts.Parent != null)
				{
					// Sources view: left button 1 becomes a delete button and button 2 an add
					// button, and the separate trash button is hidden.
					BoutonDroitSettings.Image = Resources.bouton_droit_settings_select;
					BoutonDroitUpload.Image = Resources.bouton_droit_upload;
					BoutonGauche1.Image = Resources.bouton_gauche_trash;
					BoutonGauche2.Image = Resources.bouton_gauche__;
					BoutonGaucheTrash.Visible = false;
					// The sources view takes over the exact cell and spans the transfers view
					// held, so the layout stays the same.
					int row = NorlevioTable.GetRow(NorlevioTransferts);
					int column = NorlevioTable.GetColumn(NorlevioTransferts);
					int columnSpan = NorlevioTable.GetColumnSpan(NorlevioTransferts);
					int rowSpan = NorlevioTable.GetRowSpan(NorlevioTransferts);
					NorlevioTable.Controls.Remove(NorlevioTransferts);
					NorlevioTable.Controls.Add(NorlevioSources, column, row);
					NorlevioTable.SetColumnSpan(NorlevioSources, columnSpan);
					NorlevioTable.SetRowSpan(NorlevioSources, rowSpan);
					ReHashTextSources();
					updateUploadNbBullet();
				}
			}
		}

		private void BoutonDroitUpload_Click(object sender, EventArgs e)
		{
			if (base.Cursor == Cursors.WaitCursor)
			{
				return;
			}
			// Leaving the editor puts the sources list back first, so the check below then moves
			// on to the transfers view in the same click.
			if (NorlevioSourceEdit.Parent != null)
			{
				NorlevioSourceEdit.editionFileSource = null;
				eventQuitEditMethod(sender, e);
			}
			if (NorlevioSources.Parent != null)
			{
				BoutonDroitSettings.Image = Resources.bouton_droit_settings;
				BoutonDroitUpload.Image = Resources.bouton_droit_upload_select;
				// Left button 1 becomes play or pause to match the transfers manager's current
				// state.
				if (AppComponents.TransfersMgr.IsRunning)
				{
					BoutonGauche1.Image = Resources.bouton_gauche_pause;
				}
				else
				{
					BoutonGauche1.Image = Resources.bouton_gauche_play;
				}
				BoutonGauche2.Image = Resources.bouton_gauche_csv;
				BoutonGaucheTrash.Visible = true;
				int row = NorlevioTable.GetRow(NorlevioSources);
				int column = NorlevioTable.GetColumn(NorlevioSources);
				int columnSpan = NorlevioTable.GetColumnSpan(NorlevioSources);
				int rowSpan = NorlevioTable.GetRowSpan(NorlevioSources);
				NorlevioTable.Controls.Remove(NorlevioSources);
				NorlevioTable.Controls.Add(NorlevioTransferts, column, row);
				NorlevioTable.SetColumnSpan(NorlevioTransferts, columnSpan);
				NorlevioTable.SetRowSpan(NorlevioTransferts, rowSpan);
				ReHashTextTransferts();
				updateUploadNbBullet();
			}
		}

		public event EventHandler<EventArgs> eventSwitchOut;

		private void BoutonDroitLogOut_Click(object sender, EventArgs e)
		{
			using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
			{
				if (base.Cursor == Cursors.WaitCursor)
				{
					return;
				}
				if (eventSwitchOut != null)
				{
					eventSwitchOut(this, null);
				}
			}
		}

		public event EventHandler eventClosingRequested;

		private void NorlevioLoggedIn_Load(object sender, EventArgs e)
		{
			NorlevioSourceEdit.BorderStyle = BorderStyle.FixedSingle;
			// Both the editor's confirm and cancel events lead back to the sources list through
			// eventQuitEditMethod.
			NorlevioSourceEdit.eventValidEdit += eventValidEditMethod;
			NorlevioSourceEdit.eventQuitEdit += eventQuitEditMethod;
			// Assignments with "=" replace any handlers already on these events, so each forwards
			// to one target only.
			eventEditSourceSelection = NorlevioSources.OnEditSelectedSource;
			NorlevioSources.AskEditSource += OnAskEditSource;
			NorlevioSources.AskAddSource += OnAskAddSource;
			eventDeleteTransfersSelection = NorlevioTransferts.OnDeleteSelectedTransfers;
			NorlevioTransferts.BatchDeleteStarted += SetCursorWait;
			NorlevioTransferts.BatchDeleteEnded += SetCursorDefault;
			// Once closing is requested the panel counts as busy, so the guarded buttons ignore
			// further clicks.
			eventClosingRequested += SetCursorWait;
			eventDeleteSourceSelection = NorlevioSources.OnDeleteSelectedSource;
		}

		/// <summary>
		/// Can be called from worker threads (the log-in work item, batch-delete events). Off the
		/// UI thread it re-enters itself through Invoke and waits, so the cursor changes only on
		/// the UI thread.
		/// </summary>
		private void SetCursorWait(object sender, EventArgs e)
		{
			if (InvokeRequired)
			{
				Invoke(new EventHandler(SetCursorWait), sender, e);
			}
			else
			{
				base.Cursor = Cursors.WaitCursor;
			}
		}

		private void SetCursorDefault(object sender, EventArgs e)
		{
			if (InvokeRequired)
			{
				Invoke(new EventHandler(SetCursorDefault), sender, e);
			}
			else
			{
				base.Cursor = Cursors.Default;
			}
		}

		public void onClosingRequested(object sender, EventArgs e)
		{
			using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
			{
				if (eventClosingRequested != null)
				{
					eventClosingRequested(this, null);
				}
			}
		}

		public void eventValidEditMethod(object sender, EventArgs e)
		{
			// The edited source is passed on even when null, which is how an add (opened with a
			// null source) differs from an edit.
			NorlevioSources.AddSourceRow(NorlevioSourceEdit.editionFileSource);
			eventQuitEditMethod(sender, e);
		}

		public void eventQuitEditMethod(object sender, EventArgs e)
		{
			// Does nothing unless the editor is showing. It restores the sources list into the
			// editor's cell and shows again the two left buttons that SwitchToSourceEdit hid.
			if (NorlevioSourceEdit.Parent != null)
			{
				int row = NorlevioTable.GetRow(NorlevioSourceEdit);
				int column = NorlevioTable.GetColumn(NorlevioSourceEdit);
				int columnSpan = NorlevioTable.GetColumnSpan(NorlevioSourceEdit);
				int rowSpan = NorlevioTable.GetRowSpan(NorlevioSourceEdit);
				NorlevioTable.Controls.Remove(NorlevioSourceEdit);
				NorlevioTable.Controls.Add(NorlevioSources, column, row);
				NorlevioTable.SetColumnSpan(NorlevioSources, columnSpan);
				NorlevioTable.SetRowSpan(NorlevioSources, rowSpan);
				BoutonGauche1.Visible = true;
				BoutonGauche2.Visible = true;
			}
		}

		public event EventHandler<EventArgs> eventDeleteTransfersSelection;

		public event EventHandler< EventArgs> eventDeleteSourceSelection;

		private void BoutonGaucheTrash_Click(object sender, EventArgs e)
		{
			using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
			{
				// Deletes only in the transfers view; in the sources view this button is hidden.
				if (!(base.Cursor == Cursors.WaitCursor))
				{
					if (NorlevioTransferts.Parent != null && eventDeleteTransfersSelection != null)
					{
						eventDeleteTransfersSelection(this, null);
					}
				}
			}
		}

		public event EventHandler<EventArgs> eventEditSourceSelection;

		private void BoutonGauche1_Click(object sender, EventArgs e)
		{
			using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
			{
				// In the transfers view, this button starts or stops the transfers and
				// file-sources managers together. The toggle runs before the busy check, which
				// guards only the delete below.
				if (NorlevioTransferts.Parent != null)
				{
					if (AppComponents.TransfersMgr.IsRunning)
					{
						AppComponents.TransfersMgr.StopRunning();
						AppComponents.FileSourcesMgr.StopRunning();
					}
					else
					{
						AppComponents.TransfersMgr.StartRunning();
						AppComponents.FileSourcesMgr.StartRunning();
					}
				}
				if (base.Cursor == Cursors.WaitCursor)
				{
					return;
				}
				// In the sources view the same button raises the delete-source event, wired to
				// NorlevioSources in the Load handler.
				if (NorlevioSources.Parent != null && eventDeleteSourceSelection != null)
				{
					eventDeleteSourceSelection(this, null);
				}
			}
		}

		private void OnRefreshBoutonsTimerTick(object sender, EventArgs e)
		{
			// Skips the tick in the designer so the global managers are not touched there.
			if (FormsHelper.DesignModeIsActive())
			{
				return;
			}
			using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
			{
				// The badge image is rebuilt only when the count changes. The play/pause state is
				// refreshed on every tick.
				if (_pendingTransfersCount != AppComponents.TransfersMgr.PendingTransfersCount)
				{
					_pendingTransfersCount = AppComponents.TransfersMgr.PendingTransfersCount;
					updateUploadNbBullet();
				}
				updatePlayPauseButton();
			}
		}

		private void updatePlayPauseButton()
		{
			using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
			{
				// Applies only in the transfers view, since in the sources view this button is a
				// delete button.
				if (NorlevioTransferts.Parent != null)
				{
					if (AppComponents.TransfersMgr.IsRunning)
					{
						BoutonGauche1.Image = Resources.bouton_gauche_pause;
						BoutonsToolTip.SetToolTip(BoutonGauche1, AppComponents.I18N.GetString("NorleVio_Transferts_Pause"));
					}
					else
					{
						BoutonGauche1.Image = Resources.bouton_gauche_play;
						BoutonsToolTip.SetToolTip(BoutonGauche1, AppComponents.I18N.GetString("NorleVio_Transferts_Play"));
					}
				}
			}
		}

		private void updateUploadNbBullet()
		{
			using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
			{
				// The base image depends on the view: selected while transfers are shown, plain
				// otherwise. With 3 pending in the transfers view, the button shows the selected
				// image with a "3" badge.
				Bitmap bitmap = Resources.bouton_droit_upload;
				if (NorlevioTransferts.Parent != null)
				{
					bitmap.Dispose();
					bitmap = Resources.bouton_droit_upload_select;
				}
				// A count of zero or less shows the plain button image with no badge. The image
				// replaced is disposed.
				Image oldImage = BoutonDroitUpload.Image;
				if (_pendingTransfersCount > 0)
				{
					BoutonDroitUpload.Image = CreateTransfersCounterImage(bitmap, _pendingTransfersCount);
				}
				else
				{
					BoutonDroitUpload.Image = bitmap;
				}
				oldImage?.Dispose();
			}
		}

		/// <summary>
		/// Draws straight onto the image it is given and returns that same object, so the caller's
		/// bitmap carries the badge.
		/// </summary>
		private Image CreateTransfersCounterImage(Image img, int? nbrTransfers)
		{
			using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
			{
				using (Graphics graphics = Graphics.FromImage(img))
				{
					Point point = new Point(20, 20);
					Size size = new Size(20, 20);
					string text = nbrTransfers.Value.ToString(CultureInfo.InvariantCulture);
					Font font = BoutonDroitUpload.Font;
					SizeF sizeF = graphics.MeasureString(text, font);
					using (SolidBrush brush = new SolidBrush(BoutonDroitUpload.BackColor))
					using (SolidBrush brush2 = new SolidBrush(BoutonDroitUpload.ForeColor))
					using (Bitmap count = Resources.bouton_droit_upload_count)
					using (Bitmap overlay = new Bitmap(count, img.Size))
					{
						// Centres the text in a 20x20 box at (21,21). For text measuring 9x14: x =
						// (int)(21 + 5.5) = 26 and y = (int)(21 + 3) = 24.
						int x = (int)(point.X + 1f + (size.Width - sizeF.Width) / 2f);
						int y = (int)(point.Y + 1f + (size.Height - sizeF.Height) / 2f);
						Point point2 = new Point(x, y);
						// The counter overlay is scaled to the image and drawn before the text, so the
						// digits end up on top, in the button's foreground colour.
						graphics.DrawImage(overlay, new Rectangle(new Point(0, 0), img.Size));
						graphics.DrawString(text, font, brush2, point2);
					}
				}
				return img;
			}
		}

		private void OnAskEditSource(object sender, SourcesListChangedEventArgs e)
		{
			using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
			{
				NorlevioSourceEdit.editionFileSource = e.fileSource;
				SwitchToSourceEdit();
			}
		}

		private void OnAskAddSource(object sender, SourcesListChangedEventArgs e)
		{
			using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
			{
				NorlevioSourceEdit.editionFileSource = null;
				SwitchToSourceEdit();
			}
		}

		/// <summary>
		/// Moves the editor into the cell the sources list held, with the same spans. Its callers
		/// reach it from the sources list, and eventQuitEditMethod reverses it.
		/// </summary>
		private void SwitchToSourceEdit()
		{
			using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
			{
				int row = NorlevioTable.GetRow(NorlevioSources);
				int column = NorlevioTable.GetColumn(NorlevioSources);
				int columnSpan = NorlevioTable.GetColumnSpan(NorlevioSources);
				int rowSpan = NorlevioTable.GetRowSpan(NorlevioSources);
				NorlevioTable.Controls.Remove(NorlevioSources);
				NorlevioTable.Controls.Add(NorlevioSourceEdit, column, row);
				NorlevioTable.SetColumnSpan(NorlevioSourceEdit, columnSpan);
				NorlevioTable.SetRowSpan(NorlevioSourceEdit, rowSpan);
				BoutonGauche1.Visible = false;
				BoutonGauche2.Visible = false;
			}
		}

		private void BoutonGauche2_Click(object sender, EventArgs e)
		{
			using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
			{
				if (base.Cursor == Cursors.WaitCursor)
				{
					return;
				}
				if (NorlevioSources.Parent != null)
				{
					// A null edition source opens the editor for a new source rather than an
					// existing one.
					NorlevioSourceEdit.editionFileSource = null;
					SwitchToSourceEdit();
				}
				else if (NorlevioTransferts.Parent != null)
				{
					// Creates the CSV folder if needed, so Explorer is always given a folder that
					// exists.
					Directory.CreateDirectory(AppComponents.ConfigMgr.CsvDirPath);
					// Explorer gets the path with the system's separators only (backslashes on Windows).
					Process.Start("explorer.exe", AppComponents.ConfigMgr.CsvDirPath.Replace('/', Path.DirectorySeparatorChar));
				}
			}
		}

		private void NorlevioLoggedIn_ParentChanged(object sender, EventArgs e)
		{
			// Every time the panel is placed in a parent it leaves any edit in progress and
			// switches to the transfers view. If the panel is busy, the upload click returns early
			// and the view is left unchanged.
			if (Parent != null)
			{
				eventQuitEditMethod(null, null);
				BoutonDroitUpload_Click(null, null);
			}
		}

		public void ReHashTextSources()
		{
			using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
			{
				BoutonsToolTip.SetToolTip(BoutonGaucheTrash, AppComponents.I18N.GetString("NorleVio_Supprimer_Chemin_Surveillance"));
				// In the sources view, left button 1 also deletes, so it takes the same tooltip as
				// the trash button.
				BoutonsToolTip.SetToolTip(BoutonGauche1, AppComponents.I18N.GetString("NorleVio_Supprimer_Chemin_Surveillance"));
				BoutonsToolTip.SetToolTip(BoutonGauche2, AppComponents.I18N.GetString("NorleVio_Ajouter_Repertoire"));
			}
		}

		public void ReHashTextTransferts()
		{
			BoutonsToolTip.SetToolTip(BoutonGaucheTrash, AppComponents.I18N.GetString("NorleVio_Transferts_Del"));
			if (AppComponents.TransfersMgr.IsRunning)
			{
				BoutonsToolTip.SetToolTip(BoutonGauche1, AppComponents.I18N.GetString("NorleVio_Transferts_Pause"));
			}
			else
			{
				BoutonsToolTip.SetToolTip(BoutonGauche1, AppComponents.I18N.GetString("NorleVio_Transferts_Play"));
			}
			BoutonsToolTip.SetToolTip(BoutonGauche2, AppComponents.I18N.GetString("NorleVio_Transferts_CSV"));
		}

		public void ReHashText()
		{
			using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
			{
				NorlevioTransferts.ReHashText();
				NorlevioSourceEdit.ReHashText();
				NorlevioSources.ReHashText();
				BoutonsToolTip.SetToolTip(BoutonDroitLogOut, AppComponents.I18N.GetString("NorleVio_Boutons_ToolTip_LogOut"));
				BoutonsToolTip.SetToolTip(BoutonDroitSettings, AppComponents.I18N.GetString("NorleVio_Boutons_ToolTip_Repertoires"));
				BoutonsToolTip.SetToolTip(BoutonDroitUpload, AppComponents.I18N.GetString("NorleVio_Boutons_ToolTip_Transferts"));
				// Only the left buttons of the visible view are retitled. With the editor showing,
				// neither set is refreshed until the next view switch does it.
				if (NorlevioSources.Parent != null)
				{
					ReHashTextSources();
				}
				else if (NorlevioTransferts.Parent != null)
				{
					ReHashTextTransferts();
				}
			}
		}

		private void labelRecoverSourcesFromServer_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Disposes the container-owned components (tooltip and timer) before the base control is
		/// disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout: a one-column table with the swappable view in row 0 (100%), a 54 px
		/// button bar in row 1 and a 20 px footer in row 2. Only the transfers view is added at
		/// first, so it is the starting view. NorlevioSources and NorlevioSourceEdit are created
		/// but stay outside the table until a switch moves them in. The bar has 13 columns; buttons
		/// sit at odd columns (1, 3, 5 on the left, 7, 9, 11 on the right), and the 100% column
		/// between them pushes the two groups apart. The refresh timer starts enabled at 500 ms.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.NorlevioTable = new System.Windows.Forms.TableLayoutPanel();
			this.NorlevioBoutons = new System.Windows.Forms.TableLayoutPanel();
			this.BoutonDroitLogOut = new System.Windows.Forms.Button();
			this.BoutonGaucheTrash = new System.Windows.Forms.Button();
			this.BoutonGauche1 = new System.Windows.Forms.Button();
			this.BoutonGauche2 = new System.Windows.Forms.Button();
			this.BoutonDroitSettings = new System.Windows.Forms.Button();
			this.BoutonDroitUpload = new System.Windows.Forms.Button();
			this.NorlevioBasPage = new System.Windows.Forms.TableLayoutPanel();
			this.labelLoginLoggedIn = new System.Windows.Forms.Label();
			this.labelRecoverSourcesFromServer = new System.Windows.Forms.Label();
			this.BoutonsToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.BoutonsRefreshTimer = new System.Windows.Forms.Timer(this.components);
			this.NorlevioTransferts = new NorlevioTransferts();
			this.NorlevioSources = new NorlevioSources();
			this.NorlevioSourceEdit = new NorlevioSourceEdit();
			this.NorlevioTable.SuspendLayout();
			this.NorlevioBoutons.SuspendLayout();
			this.NorlevioBasPage.SuspendLayout();
			base.SuspendLayout();
			this.NorlevioTable.BackColor = System.Drawing.Color.White;
			this.NorlevioTable.ColumnCount = 1;
			this.NorlevioTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
			this.NorlevioTable.Controls.Add(this.NorlevioBoutons, 0, 1);
			this.NorlevioTable.Controls.Add(this.NorlevioTransferts, 0, 0);
			this.NorlevioTable.Controls.Add(this.NorlevioBasPage, 0, 2);
			this.NorlevioTable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.NorlevioTable.Location = new System.Drawing.Point(0, 0);
			this.NorlevioTable.Margin = new System.Windows.Forms.Padding(0);
			this.NorlevioTable.Name = "NorlevioTable";
			this.NorlevioTable.RowCount = 3;
			this.NorlevioTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
			this.NorlevioTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 54f));
			this.NorlevioTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
			this.NorlevioTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
			this.NorlevioTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
			this.NorlevioTable.Size = new System.Drawing.Size(792, 464);
			this.NorlevioTable.TabIndex = 0;
			this.NorlevioBoutons.BackColor = System.Drawing.Color.FromArgb(15, 111, 110);
			this.NorlevioBoutons.ColumnCount = 13;
			this.NorlevioBoutons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10f));
			this.NorlevioBoutons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 44f));
			this.NorlevioBoutons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0f));
			this.NorlevioBoutons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 44f));
			this.NorlevioBoutons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0f));
			this.NorlevioBoutons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 44f));
			this.NorlevioBoutons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
			this.NorlevioBoutons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 44f));
			this.NorlevioBoutons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0f));
			this.NorlevioBoutons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 44f));
			this.NorlevioBoutons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0f));
			this.NorlevioBoutons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 44f));
			this.NorlevioBoutons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10f));
			this.NorlevioBoutons.Controls.Add(this.BoutonDroitLogOut, 11, 0);
			this.NorlevioBoutons.Controls.Add(this.BoutonGaucheTrash, 5, 0);
			this.NorlevioBoutons.Controls.Add(this.BoutonGauche1, 3, 0);
			this.NorlevioBoutons.Controls.Add(this.BoutonGauche2, 1, 0);
			this.NorlevioBoutons.Controls.Add(this.BoutonDroitSettings, 9, 0);
			this.NorlevioBoutons.Controls.Add(this.BoutonDroitUpload, 7, 0);
			this.NorlevioBoutons.Dock = System.Windows.Forms.DockStyle.Fill;
			this.NorlevioBoutons.Location = new System.Drawing.Point(3, 393);
			this.NorlevioBoutons.Name = "NorlevioBoutons";
			this.NorlevioBoutons.RowCount = 1;
			this.NorlevioBoutons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
			this.NorlevioBoutons.Size = new System.Drawing.Size(786, 48);
			this.NorlevioBoutons.TabIndex = 2;
			this.BoutonDroitLogOut.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.BoutonDroitLogOut.Dock = System.Windows.Forms.DockStyle.Fill;
			this.BoutonDroitLogOut.FlatAppearance.BorderSize = 0;
			this.BoutonDroitLogOut.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BoutonDroitLogOut.ForeColor = System.Drawing.Color.Transparent;
			this.BoutonDroitLogOut.Image = Resources.bouton_droit_switch;
			this.BoutonDroitLogOut.Location = new System.Drawing.Point(734, 4);
			this.BoutonDroitLogOut.Margin = new System.Windows.Forms.Padding(2, 4, 1, 3);
			this.BoutonDroitLogOut.Name = "BoutonDroitLogOut";
			this.BoutonDroitLogOut.Size = new System.Drawing.Size(41, 41);
			this.BoutonDroitLogOut.TabIndex = 6;
			this.BoutonDroitLogOut.TabStop = false;
			this.BoutonDroitLogOut.UseVisualStyleBackColor = true;
			this.BoutonDroitLogOut.Click += new System.EventHandler(BoutonDroitLogOut_Click);
			this.BoutonGaucheTrash.Dock = System.Windows.Forms.DockStyle.Fill;
			this.BoutonGaucheTrash.FlatAppearance.BorderSize = 0;
			this.BoutonGaucheTrash.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BoutonGaucheTrash.Image = Resources.bouton_gauche_trash;
			this.BoutonGaucheTrash.Location = new System.Drawing.Point(100, 4);
			this.BoutonGaucheTrash.Margin = new System.Windows.Forms.Padding(2, 4, 1, 3);
			this.BoutonGaucheTrash.Name = "BoutonGaucheTrash";
			this.BoutonGaucheTrash.Size = new System.Drawing.Size(41, 41);
			this.BoutonGaucheTrash.TabIndex = 1;
			this.BoutonGaucheTrash.TabStop = false;
			this.BoutonGaucheTrash.UseVisualStyleBackColor = true;
			this.BoutonGaucheTrash.Click += new System.EventHandler(BoutonGaucheTrash_Click);
			this.BoutonGauche1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.BoutonGauche1.FlatAppearance.BorderSize = 0;
			this.BoutonGauche1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BoutonGauche1.Image = Resources.bouton_gauche_pause;
			this.BoutonGauche1.Location = new System.Drawing.Point(56, 4);
			this.BoutonGauche1.Margin = new System.Windows.Forms.Padding(2, 4, 1, 3);
			this.BoutonGauche1.Name = "BoutonGauche1";
			this.BoutonGauche1.Size = new System.Drawing.Size(41, 41);
			this.BoutonGauche1.TabIndex = 2;
			this.BoutonGauche1.TabStop = false;
			this.BoutonGauche1.UseVisualStyleBackColor = true;
			this.BoutonGauche1.Click += new System.EventHandler(BoutonGauche1_Click);
			this.BoutonGauche2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.BoutonGauche2.FlatAppearance.BorderSize = 0;
			this.BoutonGauche2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BoutonGauche2.Image = Resources.bouton_gauche_csv;
			this.BoutonGauche2.Location = new System.Drawing.Point(12, 4);
			this.BoutonGauche2.Margin = new System.Windows.Forms.Padding(2, 4, 1, 3);
			this.BoutonGauche2.Name = "BoutonGauche2";
			this.BoutonGauche2.Size = new System.Drawing.Size(41, 41);
			this.BoutonGauche2.TabIndex = 3;
			this.BoutonGauche2.TabStop = false;
			this.BoutonGauche2.UseVisualStyleBackColor = true;
			this.BoutonGauche2.Click += new System.EventHandler(BoutonGauche2_Click);
			this.BoutonDroitSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.BoutonDroitSettings.FlatAppearance.BorderSize = 0;
			this.BoutonDroitSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BoutonDroitSettings.Image = Resources.bouton_droit_settings;
			this.BoutonDroitSettings.Location = new System.Drawing.Point(690, 4);
			this.BoutonDroitSettings.Margin = new System.Windows.Forms.Padding(2, 4, 1, 3);
			this.BoutonDroitSettings.Name = "BoutonDroitSettings";
			this.BoutonDroitSettings.Size = new System.Drawing.Size(41, 41);
			this.BoutonDroitSettings.TabIndex = 5;
			this.BoutonDroitSettings.TabStop = false;
			this.BoutonDroitSettings.UseVisualStyleBackColor = true;
			this.BoutonDroitSettings.Click += new System.EventHandler(BoutonDroitSettings_Click);
			this.BoutonDroitUpload.Dock = System.Windows.Forms.DockStyle.Fill;
			this.BoutonDroitUpload.FlatAppearance.BorderSize = 0;
			this.BoutonDroitUpload.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BoutonDroitUpload.Font = new System.Drawing.Font("Arial Black", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.BoutonDroitUpload.ForeColor = System.Drawing.Color.FromArgb(100, 255, 255, 255);
			this.BoutonDroitUpload.Image = Resources.bouton_droit_upload_select;
			this.BoutonDroitUpload.Location = new System.Drawing.Point(646, 4);
			this.BoutonDroitUpload.Margin = new System.Windows.Forms.Padding(2, 4, 1, 3);
			this.BoutonDroitUpload.Name = "BoutonDroitUpload";
			this.BoutonDroitUpload.Size = new System.Drawing.Size(41, 41);
			this.BoutonDroitUpload.TabIndex = 4;
			this.BoutonDroitUpload.TabStop = false;
			this.BoutonDroitUpload.UseVisualStyleBackColor = true;
			this.BoutonDroitUpload.Click += new System.EventHandler(BoutonDroitUpload_Click);
			this.NorlevioBasPage.BackColor = System.Drawing.Color.Transparent;
			this.NorlevioBasPage.ColumnCount = 2;
			this.NorlevioBasPage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
			this.NorlevioBasPage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
			this.NorlevioBasPage.Controls.Add(this.labelLoginLoggedIn, 1, 0);
			this.NorlevioBasPage.Controls.Add(this.labelRecoverSourcesFromServer, 0, 0);
			this.NorlevioBasPage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.NorlevioBasPage.Location = new System.Drawing.Point(3, 447);
			this.NorlevioBasPage.Name = "NorlevioBasPage";
			this.NorlevioBasPage.RowCount = 1;
			this.NorlevioBasPage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
			this.NorlevioBasPage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 14f));
			this.NorlevioBasPage.Size = new System.Drawing.Size(786, 14);
			this.NorlevioBasPage.TabIndex = 2;
			this.labelLoginLoggedIn.AutoSize = true;
			this.labelLoginLoggedIn.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelLoginLoggedIn.Location = new System.Drawing.Point(396, 0);
			this.labelLoginLoggedIn.Name = "labelLoginLoggedIn";
			this.labelLoginLoggedIn.Size = new System.Drawing.Size(387, 14);
			this.labelLoginLoggedIn.TabIndex = 4;
			this.labelLoginLoggedIn.Text = "login de l'utilisateur logué";
			this.labelLoginLoggedIn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.labelRecoverSourcesFromServer.AutoSize = true;
			this.labelRecoverSourcesFromServer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelRecoverSourcesFromServer.Location = new System.Drawing.Point(3, 0);
			this.labelRecoverSourcesFromServer.Name = "labelRecoverSourcesFromServer";
			this.labelRecoverSourcesFromServer.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.labelRecoverSourcesFromServer.Size = new System.Drawing.Size(387, 14);
			this.labelRecoverSourcesFromServer.TabIndex = 4;
			this.labelRecoverSourcesFromServer.Text = "cliquer ici";
			this.labelRecoverSourcesFromServer.ForeColor = System.Drawing.Color.Transparent;
			this.labelRecoverSourcesFromServer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.labelRecoverSourcesFromServer.Click += new System.EventHandler(labelRecoverSourcesFromServer_Click);
			this.BoutonsRefreshTimer.Enabled = true;
			this.BoutonsRefreshTimer.Interval = 500;
			this.BoutonsRefreshTimer.Tick += new System.EventHandler(OnRefreshBoutonsTimerTick);
			this.NorlevioTransferts.BackColor = System.Drawing.Color.White;
			this.NorlevioTransferts.Dock = System.Windows.Forms.DockStyle.Fill;
			this.NorlevioTransferts.Location = new System.Drawing.Point(3, 3);
			this.NorlevioTransferts.Name = "NorlevioTransferts";
			this.NorlevioTransferts.Size = new System.Drawing.Size(786, 384);
			this.NorlevioTransferts.TabIndex = 3;
			this.NorlevioSources.BackColor = System.Drawing.Color.White;
			this.NorlevioSources.Dock = System.Windows.Forms.DockStyle.Fill;
			this.NorlevioSources.Location = new System.Drawing.Point(3, 3);
			this.NorlevioSources.Name = "NorlevioSources";
			this.NorlevioSources.Size = new System.Drawing.Size(949, 333);
			this.NorlevioSources.TabIndex = 3;
			this.NorlevioSourceEdit.BackColor = System.Drawing.Color.White;
			this.NorlevioSourceEdit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.NorlevioSourceEdit.Location = new System.Drawing.Point(3, 3);
			this.NorlevioSourceEdit.Name = "NorlevioSourceEdit";
			this.NorlevioSourceEdit.Size = new System.Drawing.Size(949, 333);
			this.NorlevioSourceEdit.TabIndex = 3;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(247, 248, 250);
			base.Controls.Add(this.NorlevioTable);
			base.Name = "NorlevioLoggedIn";
			base.Size = new System.Drawing.Size(792, 464);
			base.Load += new System.EventHandler(NorlevioLoggedIn_Load);
			base.ParentChanged += new System.EventHandler(NorlevioLoggedIn_ParentChanged);
			this.NorlevioTable.ResumeLayout(false);
			this.NorlevioBoutons.ResumeLayout(false);
			this.NorlevioBasPage.ResumeLayout(false);
			this.NorlevioBasPage.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
