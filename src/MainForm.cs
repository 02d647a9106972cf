/*
 * Keeps a list of named external commands and runs the selected one as a filter over the clipboard
 * text: the text goes to the process's standard input, and its output replaces the clipboard. Each
 * command's data lives in three hashtables keyed by the name shown in the list box, and the list
 * box order is the saved order. Load reads the window layout and commands from an XML file beside
 * the executable. Serialize writes them back after each change and on closing, while a
 * MyClipboardViewer keeps the read-only text box showing the current clipboard text.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace ClipFilter {
	public class MainForm : Form {
		/// <summary>
		/// Settings file name; load and Serialize both combine it with the executable's directory.
		/// </summary>
		private const string xml_data = "ClipFilter.xml";
		private MyClipboardViewer viewer;
        private IContainer components;
        private ToolStripMenuItem FrontToolStripMenuItem;
        private ToolStripMenuItem OptionToolStripMenuItem;
        private ToolStripStatusLabel toolStripStatusLabel;
        private StatusStrip statusStrip;
        private ToolStripMenuItem DuplicateToolStripMenuItem;
        private ToolStripMenuItem DownToolStripMenuItem;
        private ToolStripMenuItem UpToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem EditToolStripMenuItem;
        private ToolStripMenuItem DeleteToolStripMenuItem;
        private ToolStripMenuItem ExecuteToolStripMenuItem;
        private ToolStripMenuItem NewToolStripMenuItem;
        private ToolStripMenuItem CommandToolStripMenuItem;
        private ToolStripMenuItem ExitToolStripMenuItem;
        private TextBox textClipboard;
        private ListBox listCommands;
        private SplitContainer splitContainer1;
        private ToolStripMenuItem FileToolStripMenuItem;
        private MenuStrip menuStrip1;
        
		/// <summary>
		/// Parallel tables keyed by command name: executable path, argument string, and whether to
		/// drop the trailing newline from output. Every add, rename, duplicate and delete updates
		/// all three together with the list box, because Serialize casts each istrims entry to bool
		/// for every listed name.
		/// </summary>
		public Hashtable commands = new Hashtable();
		public Hashtable arguments = new Hashtable();
		public Hashtable istrims = new Hashtable();
		/// <summary>
		/// Static buffers that the async handlers fill with the child process's lines; they are
		/// cleared before each run.
		/// </summary>
		private static StringBuilder stdout = new StringBuilder();
		private static StringBuilder stderr = new StringBuilder();
		
		public MainForm() {
			// The viewer starts its timer when this form's handle is created, so polling begins
			// once the form is shown and stops when the handle is destroyed.
			viewer = new MyClipboardViewer(this);
			viewer.ClipboardHandler += new cbEventHandler(OnClipBoardChanged);

			InitializeComponent();
		}

		#region private void MainFormLoad(object, EventArgs)
		private void MainFormLoad(object sender, EventArgs e) {
			// Fills the box at once instead of waiting for the viewer's first tick.
			if (Clipboard.ContainsText()) {
				textClipboard.Text = Clipboard.GetText();
			}
			
			string path = Path.Combine( Path.GetDirectoryName(Application.ExecutablePath), xml_data);
			if(File.Exists(path)){
				XmlSerializer xs = new XmlSerializer(typeof(SerializeData));
				XmlReaderSettings settings = new XmlReaderSettings();
				// Prohibiting DTDs and clearing the resolver keeps the settings file from pulling
				// in external entities.
				settings.DtdProcessing = DtdProcessing.Prohibit;
				settings.XmlResolver = null;
				using(FileStream fs = new FileStream(path, FileMode.Open)){
					SerializeData sd = (SerializeData)xs.Deserialize(XmlReader.Create(fs, settings));
					// X and Y stay -1 when the window was saved maximized, so the designer bounds
					// are kept and only the state is restored.
					if(sd.X >= 0 && sd.Y >= 0){
						SetBounds(sd.X, sd.Y, sd.Width, sd.Height);
					}
					
					TopMost = sd.TopMost;
					WindowState = sd.State;
					splitContainer1.SplitterDistance = sd.ListWidth;
					
					// Hashtable.Add throws on a repeated key, so names in the file must be unique.
					foreach(Record record in sd.Items){
						listCommands.Items.Add(record.Name);
						commands.Add(record.Name, record.Command);
						arguments.Add(record.Name, record.Arguments);
						istrims.Add(record.Name, record.IsTrim);
					}
				}
			}
			// Syncs the check mark with the restored TopMost; from then on CheckOnClick and the
			// click handler flip both together.
			FrontToolStripMenuItem.Checked = TopMost;
		}
		#endregion
		
		#region private void MainFormFormClosing(object, FormClosingEventArgs)
		private void MainFormFormClosing(object sender, FormClosingEventArgs e) {
			Serialize();
		}
		#endregion
		#region  private void OnClipBoardChanged(object, ClipboardEventArgs)
		private void OnClipBoardChanged(object sender, ClipboardEventArgs args) {
			textClipboard.Text = args.Text;
		}
		#endregion

		public bool isDuplicate(string name) {
			if (listCommands.FindStringExact(name) != -1) {
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// When the form is minimized, the bounds from before are saved, in Normal state.
		/// </summary>
		public void Serialize(){
			// Starts from the SerializeData defaults (X and Y -1, 480 by 320, list width 160) and
			// overwrites only what the current window state allows.
			SerializeData sd = new SerializeData();
			
			if (WindowState == FormWindowState.Normal) {
				sd.X = this.Location.X;
				sd.Y = this.Location.Y;
				sd.Width = this.Size.Width;
				sd.Height = this.Size.Height;
				sd.ListWidth = listCommands.Size.Width;
				sd.TopMost = this.TopMost;
				sd.State = WindowState;
			} else if (WindowState == FormWindowState.Maximized) {
				sd.ListWidth = listCommands.Size.Width;
				sd.TopMost = this.TopMost;
				sd.State = WindowState;
			} else if (WindowState == FormWindowState.Minimized) {
				sd.X = this.RestoreBounds.X;
				sd.Y = this.RestoreBounds.Y;
				sd.Width = this.RestoreBounds.Width;
				sd.Height = this.RestoreBounds.Height;
				sd.ListWidth = listCommands.Size.Width;
				sd.TopMost = this.TopMost;
			}
			
			// Records are written in list-box order, which is how Up and Down reorderings persist.
			for(int i = 0; i < listCommands.Items.Count; i++){
				Record record = new Record();
				record.Name = listCommands.Items[i].ToString();
				record.Command = (string)commands[record.Name];
				record.Arguments = (string)arguments[record.Name];
				record.IsTrim = (bool)istrims[record.Name];
				sd.Items.Add(record);
			}
			
			XmlSerializer xs = new XmlSerializer(typeof(SerializeData));
			// FileMode.Create replaces the whole file on each save.
			using(FileStream fs = new FileStream(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), xml_data), FileMode.Create)){
				xs.Serialize(fs, sd);
			}
		}
		
		/// <summary>
		/// Shows the selected command line in the status bar, quoting a path with a space.
		/// Ampersands are doubled because a single one is taken as a mnemonic prefix. For example,
		/// path C:\My Tools\f.exe with arguments "a &amp; b" becomes "\"C:\My Tools\f.exe\" a
		/// &amp;&amp; b", which displays a single &amp;.
		/// </summary>
		public void ViewCommandLine(){
			if(listCommands.SelectedIndex >= 0){
				string name = listCommands.SelectedItem.ToString();
				string path = (string)commands[name];
				if (path.Contains(" ")) {
					path = "\"" + path + "\"";
				}
				toolStripStatusLabel.Text = string.Format("{0} {1}", path, arguments[name]).Replace("&", "&&");
			}
		}

		/// <summary>
		/// Called for each line read; a null Data marks the end of the stream and is skipped.
		/// </summary>
		private static void StandardOutputHandler(object obj, DataReceivedEventArgs args){
			if (args.Data != null){
				stdout.AppendLine(args.Data);
			}
		}

		private static void StandardErrorHandler(object obj, DataReceivedEventArgs args){
			if (args.Data != null){
				stderr.AppendLine(args.Data);
			}
		}

		#region private void ExitToolStripMenuItemClick(object, EventArgs)
		private void ExitToolStripMenuItemClick(object sender, EventArgs e) {
			this.Close();
		}
		#endregion
		#region private void NewToolStripMenuItemClick(object, EventArgs)
		private void NewToolStripMenuItemClick(object sender, EventArgs e) {
			using(CommandForm newCommand = new CommandForm(this, true)){
				newCommand.ShowDialog();
				if(newCommand.DialogResult == DialogResult.OK){
					listCommands.Items.Add(newCommand.CommandName);
					commands.Add(newCommand.CommandName, newCommand.CommandPath);
					arguments.Add(newCommand.CommandName, newCommand.Arguments);
					istrims.Add(newCommand.CommandName, newCommand.IsTrim);
					// Refreshes menu states and the status line for whatever is still selected;
					// the new item is appended but not selected.
					ListCommandsSelectedIndexChanged(sender, e);
					Serialize();
					ViewCommandLine();
				}
			}
		}
		#endregion
		#region private void EditToolStripMenuItemClick(object, EventArgs)
		private void EditToolStripMenuItemClick(object sender, EventArgs e) {
			if(listCommands.SelectedIndex < 0){
				return;
			}
			
			string name = listCommands.SelectedItem.ToString();
			using(CommandForm editCommand = new CommandForm(this, false)){
				editCommand.CommandName = name;
				editCommand.CommandPath = (string)commands[name];
				editCommand.Arguments = (string)arguments[name];
				editCommand.IsTrim = (bool)istrims[name];
				editCommand.ShowDialog();
				if(editCommand.DialogResult == DialogResult.OK){
					// The case-sensitive compare treats a changed name as a rename: old keys are
					// removed, new ones added, and the list item is replaced in place so its
					// position is kept.
					if(string.Compare(editCommand.CommandName, name, false) == 0){
						commands[name] = editCommand.CommandPath;
						arguments[name] = editCommand.Arguments;
						istrims[name] = editCommand.IsTrim;
					} else {
						commands.Remove(name);
						arguments.Remove(name);
						istrims.Remove(name);
						commands.Add(editCommand.CommandName, editCommand.CommandPath);
						arguments.Add(editCommand.CommandName, editCommand.Arguments);
						istrims.Add(editCommand.CommandName, editCommand.IsTrim);
						listCommands.Items[listCommands.SelectedIndex] = editCommand.CommandName;
					}
					Serialize();
				}
			}
		}
		#endregion
		#region private void ExecuteToolStripMenuItemClick(object, EventArgs)
		/// <summary>
		/// Needs a selection and text on the clipboard. It runs the command with all three streams
		/// redirected, writes the clipboard text as input, and puts the output (or errors, or an
		/// exception message) back on the clipboard, where the viewer then displays it.
		/// </summary>
		private void ExecuteToolStripMenuItemClick(object sender, EventArgs e) {
			if(listCommands.SelectedIndex < 0){
				return;
			}
			
			string name = listCommands.SelectedItem.ToString();
			if(Clipboard.ContainsText()){
				stdout.Clear();
				stderr.Clear();
				
				try{
					using(Process proc = new Process()){
						proc.StartInfo.Arguments = (string)arguments[name];
						proc.StartInfo.ErrorDialog = true;
						proc.StartInfo.ErrorDialogParentHandle = this.Handle;
						proc.StartInfo.FileName = (string)commands[name];
						proc.StartInfo.CreateNoWindow = true;
						// Redirecting streams requires UseShellExecute to be false.
						proc.StartInfo.UseShellExecute = false;
						proc.StartInfo.RedirectStandardError = true;
						proc.StartInfo.RedirectStandardInput = true;
						proc.StartInfo.RedirectStandardOutput = true;
						// 一行ずつ, 標準出力, 標準エラーへを読み取るイベントハンドラの割り当て
						proc.OutputDataReceived  += new DataReceivedEventHandler(StandardOutputHandler);
						proc.ErrorDataReceived += new DataReceivedEventHandler(StandardErrorHandler);
						proc.Start();
						// ストリームの読み込みを開始
						proc.BeginOutputReadLine();
						proc.BeginErrorReadLine();
						// Disposing the writer closes standard input, so the child sees end of
						// input.
						using(StreamWriter sw = proc.StandardInput){
							sw.Write(Clipboard.GetText());
						}
						// The parameterless WaitForExit also waits for the redirected async
						// streams to drain, so the buffers are complete afterwards.
						proc.WaitForExit();
					}
					
					string str_stdout = stdout.ToString();
					string str_stderr = stderr.ToString();
					// Any standard output wins, even if the process also wrote errors; standard
					// error is used only when output is empty.
					if(str_stdout.Length > 0){
						if((bool)istrims[name]){
							// Every line was added with AppendLine, so the text always ends in one
							// newline; trimming removes exactly that. For example, "abc\r\n"
							// becomes "abc".
							Clipboard.SetText(str_stdout.Remove(str_stdout.Length - Environment.NewLine.Length));
						} else {
							Clipboard.SetText(str_stdout);
						}
						toolStripStatusLabel.Text = "正常終了しました";
					} else {
						Clipboard.SetText(str_stderr);
						toolStripStatusLabel.Text = "エラー終了しました";
					}
					
				} catch(Exception ex){
					// Failures such as a missing executable are reported through the clipboard as
					// well as the status bar.
					Clipboard.SetText(ex.Message);
					toolStripStatusLabel.Text = "例外が発生しました";
				}
			} else {
				toolStripStatusLabel.Text = "クリップボードにテキストデータは存在しません";
			}
		}
		#endregion
		#region private void DuplicateToolStripMenuItemClick(object, EventArgs)
		/// <summary>
		/// Copies the selected command under a name made unique by appending "#". For example,
		/// "sort" becomes "sort#", or "sort##" if "sort#" exists. The copy goes to the end while
		/// the selection stays on the original, so the lookups below still read the source entry.
		/// </summary>
		private void DuplicateToolStripMenuItemClick(object sender, EventArgs e) {
			int index = listCommands.SelectedIndex;
			if (index >= 0) {
				string name = listCommands.SelectedItem.ToString() + "#";
				while (isDuplicate(name)) {
					name += "#";
				}
				listCommands.Items.Add(name);
				commands.Add(name, commands[listCommands.SelectedItem.ToString()]);
				arguments.Add(name, arguments[listCommands.SelectedItem.ToString()]);
				istrims.Add(name, istrims[listCommands.SelectedItem.ToString()]);
				Serialize();
			}
		}
		#endregion
		#region private void DeleteToolStripMenuItemClick(object, EventArgs)
		private void DeleteToolStripMenuItemClick(object sender, EventArgs e) {
			if(listCommands.SelectedIndex < 0){
				return;
			}
			
			if(MessageBox.Show(string.Format("{0} を削除しますか？", listCommands.SelectedItem.ToString()), "確認", MessageBoxButtons.YesNo) == DialogResult.Yes){
				// Keys are removed before the list item, because they are read through
				// SelectedItem.
				commands.Remove(listCommands.SelectedItem.ToString());
				arguments.Remove(listCommands.SelectedItem.ToString());
				istrims.Remove(listCommands.SelectedItem.ToString());
				listCommands.Items.RemoveAt(listCommands.SelectedIndex);
				Serialize();
				ViewCommandLine();
			}
		}
		#endregion
		#region private void UpToolStripMenuItemClick(object, EventArgs)
		/// <summary>
		/// Moves the selected item one place up by removing it and reinserting it, then reselects
		/// it so the selection follows; the first item does not move.
		/// </summary>
		private void UpToolStripMenuItemClick(object sender, EventArgs e) {
			int index = listCommands.SelectedIndex;
			if(index > 0){
				object obj = listCommands.SelectedItem;
				listCommands.Items.Remove(obj);
				listCommands.Items.Insert(index - 1, obj);
				listCommands.SelectedItem = obj;
				Serialize();
			}
		}
		#endregion
		#region private void DownToolStripMenuItemClick(object, EventArgs)
		private void DownToolStripMenuItemClick(object sender, EventArgs e) {
			int index = listCommands.SelectedIndex;
			int end = listCommands.Items.Count;
			// The last item does not move down.
			if(index < end - 1){
				object obj = listCommands.SelectedItem;
				listCommands.Items.Remove(obj);
				listCommands.Items.Insert(index + 1, obj);
				listCommands.SelectedItem = obj;
				Serialize();
			}
		}
		#endregion
		#region private void ListCommandsDoubleClick(object, EventArgs)
		private void ListCommandsDoubleClick(object sender, EventArgs e) {
			ExecuteToolStripMenuItemClick(sender, e);
		}
		#endregion
		#region private void ListCommandsSelectedIndexChanged(object, EventArgs)
		private void ListCommandsSelectedIndexChanged(object sender, EventArgs e) {
			// Edit, Execute, Duplicate and Delete need a selection; Up is off for the first item
			// and Down for the last.
			if(listCommands.Items.Count == 0 || listCommands.SelectedIndex < 0){
				EditToolStripMenuItem.Enabled = false;
				ExecuteToolStripMenuItem.Enabled = false;
				DuplicateToolStripMenuItem.Enabled = false;
				DeleteToolStripMenuItem.Enabled = false;
			} else {
				EditToolStripMenuItem.Enabled = true;
				ExecuteToolStripMenuItem.Enabled = true;
				DuplicateToolStripMenuItem.Enabled = true;
				DeleteToolStripMenuItem.Enabled = true;
			}
			if(listCommands.SelectedIndex >= 0){
				if (listCommands.Items.Count <= 1 || listCommands.SelectedIndex == 0) {
					UpToolStripMenuItem.Enabled = false;
				} else {
					UpToolStripMenuItem.Enabled = true;
				}
				if(listCommands.Items.Count  > 1 && listCommands.SelectedIndex < listCommands.Items.Count - 1){
					DownToolStripMenuItem.Enabled = true;
				} else {
					DownToolStripMenuItem.Enabled = false;
				}
			} else {
				UpToolStripMenuItem.Enabled = false;
				DownToolStripMenuItem.Enabled = false;
			}
			ViewCommandLine();
		}
		#endregion
		#region private void FrontToolStripMenuItemClick(object, EventArgs)
		private void FrontToolStripMenuItemClick(object sender, EventArgs e) {
			// Only TopMost is toggled here; CheckOnClick already flips the menu check mark.
			this.TopMost = !this.TopMost;
		}
		#endregion

        /// <summary>
        /// Releases the designer components along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the menu, a split container with the command list on the left and the read-only
        /// clipboard text on the right, and the status bar. Menu items that need a selection start
        /// disabled until ListCommandsSelectedIndexChanged enables them.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
            this.menuStrip1 = new MenuStrip();
            this.FileToolStripMenuItem = new ToolStripMenuItem();
            this.ExitToolStripMenuItem = new ToolStripMenuItem();
            this.CommandToolStripMenuItem = new ToolStripMenuItem();
            this.NewToolStripMenuItem = new ToolStripMenuItem();
            this.EditToolStripMenuItem = new ToolStripMenuItem();
            this.ExecuteToolStripMenuItem = new ToolStripMenuItem();
            this.DuplicateToolStripMenuItem = new ToolStripMenuItem();
            this.DeleteToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.UpToolStripMenuItem = new ToolStripMenuItem();
            this.DownToolStripMenuItem = new ToolStripMenuItem();
            this.OptionToolStripMenuItem = new ToolStripMenuItem();
            this.FrontToolStripMenuItem = new ToolStripMenuItem();
            this.splitContainer1 = new SplitContainer();
            this.listCommands = new ListBox();
            this.textClipboard = new TextBox();
            this.statusStrip = new StatusStrip();
            this.toolStripStatusLabel = new ToolStripStatusLabel();
            this.menuStrip1.SuspendLayout();
            ((ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.FileToolStripMenuItem,
            this.CommandToolStripMenuItem,
            this.OptionToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(464, 26);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // FileToolStripMenuItem
            // 
            this.FileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.ExitToolStripMenuItem});
            this.FileToolStripMenuItem.Name = "FileToolStripMenuItem";
            this.FileToolStripMenuItem.Size = new Size(85, 22);
            this.FileToolStripMenuItem.Text = "ファイル(&F)";
            // 
            // ExitToolStripMenuItem
            // 
            this.ExitToolStripMenuItem.Name = "ExitToolStripMenuItem";
            this.ExitToolStripMenuItem.Size = new Size(118, 22);
            this.ExitToolStripMenuItem.Text = "終了(&X)";
            this.ExitToolStripMenuItem.Click += new EventHandler(this.ExitToolStripMenuItemClick);
            // 
            // CommandToolStripMenuItem
            // 
            this.CommandToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.NewToolStripMenuItem,
            this.EditToolStripMenuItem,
            this.ExecuteToolStripMenuItem,
            this.DuplicateToolStripMenuItem,
            this.DeleteToolStripMenuItem,
            this.toolStripMenuItem1,
            this.UpToolStripMenuItem,
            this.DownToolStripMenuItem});
            this.CommandToolStripMenuItem.Name = "CommandToolStripMenuItem";
            this.CommandToolStripMenuItem.Size = new Size(86, 22);
            this.CommandToolStripMenuItem.Text = "コマンド(&C)";
            // 
            // NewToolStripMenuItem
            // 
            this.NewToolStripMenuItem.Name = "NewToolStripMenuItem";
            this.NewToolStripMenuItem.ShortcutKeys = (Keys.N | Keys.Control);
            this.NewToolStripMenuItem.Size = new Size(218, 22);
            this.NewToolStripMenuItem.Text = "新規作成(&N)...";
            this.NewToolStripMenuItem.Click += new EventHandler(this.NewToolStripMenuItemClick);
            // 
            // EditToolStripMenuItem
            // 
            this.EditToolStripMenuItem.Enabled = false;
            this.EditToolStripMenuItem.Name = "EditToolStripMenuItem";
            this.EditToolStripMenuItem.ShortcutKeys = (Keys.E | Keys.Control);
            this.EditToolStripMenuItem.Size = new Size(218, 22);
            this.EditToolStripMenuItem.Text = "設定(&S)...";
            this.EditToolStripMenuItem.Click += new EventHandler(this.EditToolStripMenuItemClick);
            // 
            // ExecuteToolStripMenuItem
            // 
            this.ExecuteToolStripMenuItem.Enabled = false;
            this.ExecuteToolStripMenuItem.Name = "ExecuteToolStripMenuItem";
            this.ExecuteToolStripMenuItem.ShortcutKeys = (Keys.X | Keys.Control);
            this.ExecuteToolStripMenuItem.Size = new Size(218, 22);
            this.ExecuteToolStripMenuItem.Text = "実行(&E)";
            this.ExecuteToolStripMenuItem.Click += new EventHandler(this.ExecuteToolStripMenuItemClick);
            // 
            // DuplicateToolStripMenuItem
            // 
            this.DuplicateToolStripMenuItem.Enabled = false;
            this.DuplicateToolStripMenuItem.Name = "DuplicateToolStripMenuItem";
            this.DuplicateToolStripMenuItem.ShortcutKeys = (Keys.D | Keys.Control);
            this.DuplicateToolStripMenuItem.Size = new Size(218, 22);
            this.DuplicateToolStripMenuItem.Text = "複製(&P)";
            this.DuplicateToolStripMenuItem.Click += new EventHandler(this.DuplicateToolStripMenuItemClick);
            // 
            // DeleteToolStripMenuItem
            // 
            this.DeleteToolStripMenuItem.Enabled = false;
            this.DeleteToolStripMenuItem.Name = "DeleteToolStripMenuItem";
            this.DeleteToolStripMenuItem.ShortcutKeys = Keys.Delete;
            this.DeleteToolStripMenuItem.Size = new Size(218, 22);
            this.DeleteToolStripMenuItem.Text = "削除(&D)";
            this.DeleteToolStripMenuItem.Click += new EventHandler(this.DeleteToolStripMenuItemClick);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(215, 6);
            // 
            // UpToolStripMenuItem
            // 
            this.UpToolStripMenuItem.Enabled = false;
            this.UpToolStripMenuItem.Name = "UpToolStripMenuItem";
            this.UpToolStripMenuItem.ShortcutKeys = (Keys.Up | Keys.Control);
            this.UpToolStripMenuItem.Size = new Size(218, 22);
            this.UpToolStripMenuItem.Text = "上へ移動(&U)";
            this.UpToolStripMenuItem.Click += new EventHandler(this.UpToolStripMenuItemClick);
            // 
            // DownToolStripMenuItem
            // 
            this.DownToolStripMenuItem.Enabled = false;
            this.DownToolStripMenuItem.Name = "DownToolStripMenuItem";
            this.DownToolStripMenuItem.ShortcutKeys = (Keys.Down | Keys.Control);
            this.DownToolStripMenuItem.Size = new Size(218, 22);
            this.DownToolStripMenuItem.Text = "下へ移動(&W)";
            this.DownToolStripMenuItem.Click += new EventHandler(this.DownToolStripMenuItemClick);
            // 
            // OptionToolStripMenuItem
            // 
            this.OptionToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.FrontToolStripMenuItem});
            this.OptionToolStripMenuItem.Name = "OptionToolStripMenuItem";
            this.OptionToolStripMenuItem.Size = new Size(99, 22);
            this.OptionToolStripMenuItem.Text = "オプション(&O)";
            // 
            // FrontToolStripMenuItem
            // 
            this.FrontToolStripMenuItem.CheckOnClick = true;
            this.FrontToolStripMenuItem.Name = "FrontToolStripMenuItem";
            this.FrontToolStripMenuItem.Size = new Size(153, 22);
            this.FrontToolStripMenuItem.Text = "前面に表示(&F)";
            this.FrontToolStripMenuItem.Click += new EventHandler(this.FrontToolStripMenuItemClick);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 26);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.listCommands);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.textClipboard);
            this.splitContainer1.Size = new Size(464, 235);
            this.splitContainer1.SplitterDistance = 160;
            this.splitContainer1.TabIndex = 2;
            // 
            // listCommands
            // 
            this.listCommands.Dock = DockStyle.Fill;
            this.listCommands.FormattingEnabled = true;
            this.listCommands.ItemHeight = 12;
            this.listCommands.Location = new Point(0, 0);
            this.listCommands.Name = "listCommands";
            this.listCommands.Size = new Size(160, 235);
            this.listCommands.TabIndex = 0;
            this.listCommands.SelectedIndexChanged += new EventHandler(this.ListCommandsSelectedIndexChanged);
            this.listCommands.DoubleClick += new EventHandler(this.ListCommandsDoubleClick);
            // 
            // textClipboard
            // 
            this.textClipboard.Dock = DockStyle.Fill;
            this.textClipboard.Location = new Point(0, 0);
            this.textClipboard.Multiline = true;
            this.textClipboard.Name = "textClipboard";
            this.textClipboard.ReadOnly = true;
            this.textClipboard.ScrollBars = ScrollBars.Both;
            this.textClipboard.Size = new Size(300, 235);
            this.textClipboard.TabIndex = 0;
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new ToolStripItem[] {
            this.toolStripStatusLabel});
            this.statusStrip.Location = new Point(0, 261);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new Size(464, 22);
            this.statusStrip.TabIndex = 3;
            this.statusStrip.Text = "statusStrip1";
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new Size(449, 17);
            this.toolStripStatusLabel.Spring = true;
            this.toolStripStatusLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(464, 283);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.statusStrip);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.Text = "ClipFilter";
            this.FormClosing += new FormClosingEventHandler(this.MainFormFormClosing);
            this.Load += new EventHandler(this.MainFormLoad);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
	}
}
