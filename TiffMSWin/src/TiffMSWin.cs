using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using RentaTix.TiffMS.Utils;

namespace RentaTix.TiffMS
{
	/// <summary>
	/// Main form.
	/// </summary>
	public class TiffMSWin : Form
	{
		private System.ComponentModel.IContainer components;
		private MenuStrip MainMenu;
		private ToolStripMenuItem MenuItem_File;
		private ToolStripMenuItem MenuItem_File_Exit;
		private ContextMenuStrip PopupMenu;
		private ToolStripMenuItem MenuItem_File_Open;
		private OpenFileDialog SelectFilesDialog;
		private ToolStripSeparator toolStripSeparator1;
		private Panel BottomPanel;
		private Panel MiddlePanel;
		private GroupBox groupBox1;
		private RadioButton RdoMultiToSingle;
		private RadioButton RdoSingleToMulti;
		private TextBox OutputFileNameTextBox;
		private Panel OutputFileNamePanel;
		private Label label1;
		private Button BtnConvert;
		private ListBox FileList;
		private ToolTip toolTip1;
		private Button BtnClearList;
		private Button BtnOpen;
		private ToolStripMenuItem PopupMenu_Remove;
		private ToolStripMenuItem PopupMenu_ClearList;
		private ToolStripMenuItem MenuItem_Help;
		private ToolStripMenuItem MenuItem_Help_About;
		private ToolStripMenuItem Menu_Help_Help;
		private int dragIndex = -1;

		/// <summary>
		/// Constructor.
		/// </summary>
		public TiffMSWin()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run(new TiffMSWin());
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">True if managed resources should be disposed.</param>
		protected override void Dispose(bool disposing)
		{
			// components owns the popup menu and the tooltip created in InitializeComponent.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TiffMSWin));
			this.MainMenu = new MenuStrip();
			this.MenuItem_File = new ToolStripMenuItem();
			this.MenuItem_File_Open = new ToolStripMenuItem();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.MenuItem_File_Exit = new ToolStripMenuItem();
			this.MenuItem_Help = new ToolStripMenuItem();
			this.MenuItem_Help_About = new ToolStripMenuItem();
			this.PopupMenu = new ContextMenuStrip(this.components);
			this.PopupMenu_Remove = new ToolStripMenuItem();
			this.PopupMenu_ClearList = new ToolStripMenuItem();
			this.SelectFilesDialog = new OpenFileDialog();
			this.BottomPanel = new Panel();
			this.BtnOpen = new Button();
			this.BtnClearList = new Button();
			this.BtnConvert = new Button();
			this.MiddlePanel = new Panel();
			this.OutputFileNameTextBox = new TextBox();
			this.OutputFileNamePanel = new Panel();
			this.label1 = new Label();
			this.groupBox1 = new GroupBox();
			this.RdoSingleToMulti = new RadioButton();
			this.RdoMultiToSingle = new RadioButton();
			this.FileList = new ListBox();
			this.toolTip1 = new ToolTip(this.components);
			this.Menu_Help_Help = new ToolStripMenuItem();
			this.MainMenu.SuspendLayout();
			this.PopupMenu.SuspendLayout();
			this.BottomPanel.SuspendLayout();
			this.MiddlePanel.SuspendLayout();
			this.OutputFileNamePanel.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			//
			// MainMenu
			//
			this.MainMenu.BackgroundImageLayout = ImageLayout.None;
			this.MainMenu.Items.AddRange(new ToolStripItem[] {
				this.MenuItem_File,
				this.MenuItem_Help});
			this.MainMenu.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
			this.MainMenu.Location = new Point(0, 0);
			this.MainMenu.Name = "MainMenu";
			this.MainMenu.RenderMode = ToolStripRenderMode.Professional;
			this.MainMenu.Size = new Size(593, 24);
			this.MainMenu.TabIndex = 0;
			//
			// MenuItem_File
			//
			this.MenuItem_File.DropDownItems.AddRange(new ToolStripItem[] {
				this.MenuItem_File_Open,
				this.toolStripSeparator1,
				this.MenuItem_File_Exit});
			this.MenuItem_File.Name = "MenuItem_File";
			this.MenuItem_File.Size = new Size(35, 20);
			this.MenuItem_File.Text = "&File";
			//
			// MenuItem_File_Open
			//
			this.MenuItem_File_Open.Name = "MenuItem_File_Open";
			this.MenuItem_File_Open.ShortcutKeys = Keys.Control | Keys.O;
			this.MenuItem_File_Open.Size = new Size(151, 22);
			this.MenuItem_File_Open.Text = "&Open";
			this.MenuItem_File_Open.Click += new EventHandler(this.MenuItem_File_Open_Click);
			//
			// toolStripSeparator1
			//
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new Size(148, 6);
			//
			// MenuItem_File_Exit
			//
			this.MenuItem_File_Exit.Name = "MenuItem_File_Exit";
			this.MenuItem_File_Exit.ShortcutKeys = Keys.Alt | Keys.F4;
			this.MenuItem_File_Exit.Size = new Size(151, 22);
			this.MenuItem_File_Exit.Text = "E&xit";
			this.MenuItem_File_Exit.Click += new EventHandler(this.MenuItem_File_Exit_Click);
			//
			// MenuItem_Help
			//
			this.MenuItem_Help.DropDownItems.AddRange(new ToolStripItem[] {
				this.Menu_Help_Help,
				this.MenuItem_Help_About});
			this.MenuItem_Help.Name = "MenuItem_Help";
			this.MenuItem_Help.Size = new Size(40, 20);
			this.MenuItem_Help.Text = "&Help";
			//
			// MenuItem_Help_About
			//
			this.MenuItem_Help_About.Name = "MenuItem_Help_About";
			this.MenuItem_Help_About.ShortcutKeyDisplayString = "";
			this.MenuItem_Help_About.ShortcutKeys = Keys.F1;
			this.MenuItem_Help_About.Size = new Size(152, 22);
			this.MenuItem_Help_About.Text = "&About";
			this.MenuItem_Help_About.Click += new EventHandler(this.MenuItem_Help_About_Click);
			//
			// PopupMenu
			//
			this.PopupMenu.Items.AddRange(new ToolStripItem[] {
				this.PopupMenu_Remove,
				this.PopupMenu_ClearList});
			this.PopupMenu.Name = "contextMenuStrip1";
			this.PopupMenu.Size = new Size(130, 48);
			//
			// PopupMenu_Remove
			//
			this.PopupMenu_Remove.Name = "PopupMenu_Remove";
			this.PopupMenu_Remove.Size = new Size(129, 22);
			this.PopupMenu_Remove.Text = "Remove";
			this.PopupMenu_Remove.Click += new EventHandler(this.PopupMenu_Remove_Click);
			//
			// PopupMenu_ClearList
			//
			this.PopupMenu_ClearList.Name = "PopupMenu_ClearList";
			this.PopupMenu_ClearList.Size = new Size(129, 22);
			this.PopupMenu_ClearList.Text = "Clear List";
			this.PopupMenu_ClearList.Click += new EventHandler(this.PopupMenu_ClearList_Click);
			//
			// SelectFilesDialog
			//
			this.SelectFilesDialog.Filter = "TIFF Files|*.tif*|All Files|*.*";
			this.SelectFilesDialog.Multiselect = true;
			//
			// BottomPanel
			//
			this.BottomPanel.Controls.Add(this.BtnOpen);
			this.BottomPanel.Controls.Add(this.BtnClearList);
			this.BottomPanel.Controls.Add(this.BtnConvert);
			this.BottomPanel.Dock = DockStyle.Bottom;
			this.BottomPanel.Location = new Point(0, 370);
			this.BottomPanel.Name = "BottomPanel";
			this.BottomPanel.Size = new Size(593, 38);
			this.BottomPanel.TabIndex = 1;
			//
			// BtnOpen
			//
			this.BtnOpen.Anchor = AnchorStyles.None;
			this.BtnOpen.FlatStyle = FlatStyle.System;
			this.BtnOpen.Location = new Point(147, 7);
			this.BtnOpen.Name = "BtnOpen";
			this.BtnOpen.Size = new Size(75, 23);
			this.BtnOpen.TabIndex = 0;
			this.BtnOpen.Text = "&Open";
			this.toolTip1.SetToolTip(this.BtnOpen, "Open file dialog to select files.");
			this.BtnOpen.UseVisualStyleBackColor = true;
			this.BtnOpen.Click += new EventHandler(this.BtnOpen_Click);
			//
			// BtnClearList
			//
			this.BtnClearList.Anchor = AnchorStyles.None;
			this.BtnClearList.FlatStyle = FlatStyle.System;
			this.BtnClearList.Location = new Point(349, 7);
			this.BtnClearList.Name = "BtnClearList";
			this.BtnClearList.Size = new Size(113, 23);
			this.BtnClearList.TabIndex = 2;
			this.BtnClearList.Text = "Clear &List";
			this.toolTip1.SetToolTip(this.BtnClearList, "Removes all items from the list.");
			this.BtnClearList.UseVisualStyleBackColor = true;
			this.BtnClearList.Click += new EventHandler(this.BtnClearList_Click);
			//
			// BtnConvert
			//
			this.BtnConvert.Anchor = AnchorStyles.None;
			this.BtnConvert.FlatStyle = FlatStyle.System;
			this.BtnConvert.Location = new Point(228, 7);
			this.BtnConvert.Name = "BtnConvert";
			this.BtnConvert.Size = new Size(115, 23);
			this.BtnConvert.TabIndex = 1;
			this.BtnConvert.Text = "&Convert";
			this.toolTip1.SetToolTip(this.BtnConvert, "Start the conversion process.");
			this.BtnConvert.UseVisualStyleBackColor = true;
			this.BtnConvert.Click += new EventHandler(this.BtnConvert_Click);
			//
			// MiddlePanel
			//
			this.MiddlePanel.Controls.Add(this.OutputFileNameTextBox);
			this.MiddlePanel.Controls.Add(this.OutputFileNamePanel);
			this.MiddlePanel.Controls.Add(this.groupBox1);
			this.MiddlePanel.Dock = DockStyle.Bottom;
			this.MiddlePanel.Location = new Point(0, 334);
			this.MiddlePanel.Name = "MiddlePanel";
			this.MiddlePanel.Size = new Size(593, 36);
			this.MiddlePanel.TabIndex = 2;
			//
			// OutputFileNameTextBox
			//
			this.OutputFileNameTextBox.Enabled = false;
			this.OutputFileNameTextBox.Location = new Point(414, 10);
			this.OutputFileNameTextBox.Name = "OutputFileNameTextBox";
			this.OutputFileNameTextBox.Size = new Size(171, 20);
			this.OutputFileNameTextBox.TabIndex = 0;
			//
			// OutputFileNamePanel
			//
			this.OutputFileNamePanel.Controls.Add(this.label1);
			this.OutputFileNamePanel.Dock = DockStyle.Left;
			this.OutputFileNamePanel.Location = new Point(315, 0);
			this.OutputFileNamePanel.Name = "OutputFileNamePanel";
			this.OutputFileNamePanel.Size = new Size(93, 36);
			this.OutputFileNamePanel.TabIndex = 1;
			//
			// label1
			//
			this.label1.AutoSize = true;
			this.label1.FlatStyle = FlatStyle.System;
			this.label1.Location = new Point(6, 12);
			this.label1.Name = "label1";
			this.label1.Size = new Size(84, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Output file name";
			this.label1.TextAlign = ContentAlignment.MiddleLeft;
			this.toolTip1.SetToolTip(this.label1, "Specify the ouput file name when converting multiple TIFF files into a single multi-frame TIFF file.");
			//
			// groupBox1
			//
			this.groupBox1.Controls.Add(this.RdoSingleToMulti);
			this.groupBox1.Controls.Add(this.RdoMultiToSingle);
			this.groupBox1.Dock = DockStyle.Left;
			this.groupBox1.Location = new Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(315, 36);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			//
			// RdoSingleToMulti
			//
			this.RdoSingleToMulti.AutoSize = true;
			this.RdoSingleToMulti.Location = new Point(157, 10);
			this.RdoSingleToMulti.Name = "RdoSingleToMulti";
			this.RdoSingleToMulti.Size = new Size(148, 17);
			this.RdoSingleToMulti.TabIndex = 1;
			this.RdoSingleToMulti.Text = "Single frame to multi-frame";
			this.toolTip1.SetToolTip(this.RdoSingleToMulti, "Convert multiple single/multi frame TIFF files into a single multi-frame TIFF file.");
			this.RdoSingleToMulti.UseVisualStyleBackColor = true;
			this.RdoSingleToMulti.CheckedChanged += new EventHandler(this.Rdo_CheckedChanged);
			//
			// RdoMultiToSingle
			//
			this.RdoMultiToSingle.AutoSize = true;
			this.RdoMultiToSingle.Checked = true;
			this.RdoMultiToSingle.Location = new Point(6, 10);
			this.RdoMultiToSingle.Name = "RdoMultiToSingle";
			this.RdoMultiToSingle.Size = new Size(145, 17);
			this.RdoMultiToSingle.TabIndex = 0;
			this.RdoMultiToSingle.TabStop = true;
			this.RdoMultiToSingle.Text = "Muti-frame to single frame";
			this.toolTip1.SetToolTip(this.RdoMultiToSingle, "Convert multi-frame TIFF files into individual single frame TIFF files.");
			this.RdoMultiToSingle.UseVisualStyleBackColor = true;
			this.RdoMultiToSingle.CheckedChanged += new EventHandler(this.Rdo_CheckedChanged);
			//
			// FileList
			//
			this.FileList.AllowDrop = true;
			this.FileList.Dock = DockStyle.Fill;
			this.FileList.FormattingEnabled = true;
			this.FileList.Location = new Point(0, 24);
			this.FileList.Name = "FileList";
			this.FileList.Size = new Size(593, 303);
			this.FileList.TabIndex = 0;
			this.toolTip1.SetToolTip(this.FileList, "Drag TIFF Files in here");
			this.FileList.DragEnter += new DragEventHandler(this.FileList_DragEnter);
			this.FileList.DragDrop += new DragEventHandler(this.FileList_DragDrop);
			this.FileList.MouseDown += new MouseEventHandler(this.FileList_MouseDown);
			this.FileList.DragOver += new DragEventHandler(this.FileList_DragOver);
			//
			// Menu_Help_Help
			//
			this.Menu_Help_Help.Name = "Menu_Help_Help";
			this.Menu_Help_Help.ShortcutKeys = Keys.Control | Keys.F1;
			this.Menu_Help_Help.Size = new Size(152, 22);
			this.Menu_Help_Help.Text = "&Help";
			this.Menu_Help_Help.Click += new EventHandler(this.Menu_Help_Help_Click);
			//
			// TiffMSWin
			//
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(593, 408);
			this.Controls.Add(this.FileList);
			this.Controls.Add(this.MiddlePanel);
			this.Controls.Add(this.MainMenu);
			this.Controls.Add(this.BottomPanel);
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.MainMenuStrip = this.MainMenu;
			this.Name = "TiffMSWin";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Tiff Merge Split Utility";
			this.MainMenu.ResumeLayout(false);
			this.MainMenu.PerformLayout();
			this.PopupMenu.ResumeLayout(false);
			this.BottomPanel.ResumeLayout(false);
			this.MiddlePanel.ResumeLayout(false);
			this.MiddlePanel.PerformLayout();
			this.OutputFileNamePanel.ResumeLayout(false);
			this.OutputFileNamePanel.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Handler for the 'File' -> 'Exit' menu.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">Event arguments, if any.</param>
		private void MenuItem_File_Exit_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Handler for the 'Open' menu item.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">Event arguments, if any.</param>
		private void MenuItem_File_Open_Click(object sender, EventArgs e)
		{
			// Names are appended in the dialog's order. Duplicates already in the list are kept.
			if (DialogResult.OK == SelectFilesDialog.ShowDialog(this))
			{
				foreach (string fileName in SelectFilesDialog.FileNames)
				{
					FileList.Items.Add(fileName);
				}
			}
		}

		/// <summary>
		/// Event handler for the 'DragEnter' event.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">Event arguments, if any.</param>
		private void FileList_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect = DragDropEffects.All;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		/// <summary>
		/// Event handler for the 'DragDrop' event.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">Event arguments, if any.</param>
		private void FileList_DragDrop(object sender, DragEventArgs e)
		{
			// Check for reordering within the FileList box. Another application may drop
			// text as well, so only a drag begun in the FileList box (dragIndex set) moves an item.
			string indexOrder = e.Data.GetData(DataFormats.StringFormat, false) as string;

			// If there is no order data, it means this is an external file.
			string[] fileNames = (string[])e.Data.GetData(DataFormats.FileDrop, false);

			// File drops are checked before the reorder text, so a drop from outside the form is
			// always handled as an add, never as a move.
			if (null != fileNames)
			{
				// Add TIFF Files.
				foreach (string fileName in fileNames)
				{
					// ToUpper makes the test case-insensitive, so "scan.Tif" and "a.TIFF" pass,
					// while "a.tif.bak" is skipped because its extension is ".bak". Files dropped
					// with other extensions are dropped silently; the open dialog does not filter
					// them this way.
					string fileType = Path.GetExtension(fileName).ToUpper();
					if ((fileType == ".TIF") || (fileType == ".TIFF"))
					{
						FileList.Items.Add(fileName);
					}
				}
			}
			else if (null != indexOrder)
			{
				// Get the index that the file is being dropped into.
				int newIndex = FileList.IndexFromPoint(FileList.PointToClient(new Point(e.X, e.Y)));

				// Insert the item into the new position and remove it from its original position,
				// one further down when the insert came before it.
				if ((newIndex >= 0) && (dragIndex >= 0))
				{
					// The inserted value is the string handed to DoDragDrop in FileList_MouseDown,
					// i.e. the list's text when the drag began.
					FileList.Items.Insert(newIndex, e.Data.GetData(DataFormats.Text));
					FileList.Items.RemoveAt(newIndex <= dragIndex ? dragIndex + 1 : dragIndex);
				}
			}
		}

		/// <summary>
		/// Event handler for the 'DragMouseDown' event. Handle both left and right clicks.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">Event arguments, if any.</param>
		private void FileList_MouseDown(object sender, MouseEventArgs e)
		{
			// Every left press starts a drag. DoDragDrop returns only after a drop or a cancel, so
			// a plain click also passes through the drop handling.
			if (MouseButtons.Left == e.Button)
			{
				// Simulate a drag/drop starting operation when left button is clicked.
				dragIndex = FileList.SelectedIndex;
				FileList.DoDragDrop(FileList.Text, DragDropEffects.All);
				dragIndex = -1;
			}
			else if (MouseButtons.Right == e.Button)
			{
				// Show popup menu when right button is clicked.
				PopupMenu.Show(FileList, new Point(e.X, e.Y));
			}
		}

		/// <summary>
		/// Event handler for the 'DragOver' handler.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">Event arguments, if any.</param>
		private void FileList_DragOver(object sender, DragEventArgs e)
		{
			// This runs for any data format and overrides the None set in DragEnter, so internal
			// reorder drags carrying plain text can still reach DragDrop.
			e.Effect = DragDropEffects.Move;
		}

		/// <summary>
		/// Event handler for the 'Convert' button.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">Event arguments, if any.</param>
		private void BtnConvert_Click(object sender, EventArgs e)
		{
			// Prepare a list of file names.
			List<string> fileNames = new List<string>();
			// Items only ever hold strings (dialog names, dropped paths, dragged text), so the
			// cast yields the path.
			foreach (object fileName in FileList.Items)
			{
				fileNames.Add(fileName as string);
			}

			// With an empty list nothing runs and no message is shown, and the cursor is left
			// unchanged.
			if (fileNames.Count == 0)
			{
				return;
			}

			// Show busy cursor.
			this.Cursor = Cursors.WaitCursor;

			// The first exception ends the whole batch and any remaining files are not processed.
			// The finally block restores the cursor on every path.
			try
			{
				MSUtils utils = new MSUtils();

				// Merge mode passes the output name exactly as typed, including an empty string.
				if (RdoMultiToSingle.Checked)
				{
					// Split each multi-frame TIFF file into single frame TIFF files.
					foreach (string sourceFileName in fileNames)
					{
						// The second argument is the name without folder or extension, e.g.
						// "C:\scans\doc.tif" gives "doc".
						utils.ConvertToSinglePageTiffs(sourceFileName, Path.GetFileNameWithoutExtension(sourceFileName));
					}
				}
				else
				{
					// Convert multiple single/multi-frame TIFF files in a single
					// multi-frame TIFF file.
					utils.ConvertToMultiPageTiff(fileNames, OutputFileNameTextBox.Text);
				}

				MessageBox.Show("The selected files has been successfully processed.", "Success",
					MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (Exception ex)
			{
				// Show the exception message.		
				MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				// Turn back cursor to default.
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Event handler for the 'Rdo_CheckedChanged'.
		/// Enables/disables output file name box.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">Event arguments, if any.</param>
		private void Rdo_CheckedChanged(object sender, EventArgs e)
		{
			// Both radio buttons share this handler, so it fires for the one being cleared and the
			// one being set. The result depends only on RdoMultiToSingle, so the order of the two
			// calls doesn't matter. The text box starts disabled to match the initial check.
			if (RdoMultiToSingle.Checked)
			{
				// Disables the output file name box if the source files
				// are multi frame and the result is multiple single frame
				// TIFF files.
				OutputFileNameTextBox.Enabled = false;
			}
			else
			{
				// Enables the output file name box if the source files
				// are multiple single/multi frame TIFF files and the 
				// result, a multi frame TIFF file will be saved in a
				// user specified file name.
				OutputFileNameTextBox.Enabled = true;
			}
		}

		/// <summary>
		/// Event handler for the 'Clear List' button.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">Event arguments, if any.</param>
		private void BtnClearList_Click(object sender, EventArgs e)
		{
			FileList.Items.Clear();
		}

		/// <summary>
		/// Event handler for the 'Open' button.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">Event arguments, if any.</param>
		private void BtnOpen_Click(object sender, EventArgs e)
		{
			// Reuses the menu handler so the button and menu behave the same.
			MenuItem_File_Open_Click(sender, e);
		}

		/// <summary>
		/// Event handler for the popup menu 'Clear List' button.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">Event arguments, if any.</param>
		private void PopupMenu_ClearList_Click(object sender, EventArgs e)
		{
			// Reuses the button handler so both clear paths stay the same.
			BtnClearList_Click(sender, e);
		}

		/// <summary>
		/// Event handler for the popup menu 'Remove' button.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">Event arguments, if any.</param>
		private void PopupMenu_Remove_Click(object sender, EventArgs e)
		{
			if (0 < FileList.SelectedIndices.Count)
			{
				// From the last selected item back, so removals don't shift the indices still to come.
				for (int i = FileList.SelectedIndices.Count - 1; i >= 0; i--)
				{
					FileList.Items.RemoveAt(FileList.SelectedIndices[i]);
				}
			}
		}

		/// <summary>
		/// Event handler for the 'Help' -> 'About' menu item.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">Event arguments, if any.</param>
		private void MenuItem_Help_About_Click(object sender, EventArgs e)
		{
			using (FormAbout dlg = new FormAbout())
			{
				dlg.ShowDialog(this);
			}
		}

		/// <summary>
		/// Show help.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">Event arguments, if any.</param>
		private void Menu_Help_Help_Click(object sender, EventArgs e)
		{
			// Show the help file. Mono on Linux does not hand a document to its viewer, so
			// xdg-open does it there.
			if (Environment.OSVersion.Platform == PlatformID.Unix)
			{
				System.Diagnostics.Process.Start("xdg-open", "Readme.rtf");
			}
			else
			{
				System.Diagnostics.Process.Start("Readme.rtf");
			}
		}
	}
}
