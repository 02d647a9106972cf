/*
 * A modal dialog that edits one command's name, path, arguments and trim flag through four
 * properties that read and write its controls. The caller sets these properties before showing it,
 * Load then records the starting name, and OK closes the dialog only after the name checks pass.
 * Cancel closes it through the button's own DialogResult.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ClipFilter {
	/// <summary>
	/// The dialog of 新規作成 and 設定: name, path, arguments and trim flag of one command.
	/// OK closes it only when the name is not empty and no other command has it.
	/// </summary>
	public class CommandForm : Form {
		/// <summary>
		/// Used only to ask whether another command already has the entered name.
		/// </summary>
		private MainForm owner;
		/// <summary>
		/// The name when the dialog opened: empty for a new command.
		/// </summary>
		private string originalName;
        private IContainer components = null;
        private Label labelName;
        private TextBox textName;
        private Label labelPath;
        private TextBox textPath;
        private Label labelArguments;
        private TextBox textArguments;
        private CheckBox checkTrim;
        private Button buttonOk;
        private Button buttonCancel;

		public CommandForm(MainForm owner, bool isNew) {
			this.owner = owner;
			InitializeComponent();
			this.Text = isNew ? "新規作成" : "設定";
		}

		public string CommandName {
			get {return textName.Text;}
			set {textName.Text = value;}
		}
		public string CommandPath {
			get {return textPath.Text;}
			set {textPath.Text = value;}
		}
		public string Arguments {
			get {return textArguments.Text;}
			set {textArguments.Text = value;}
		}
		public bool IsTrim {
			get {return checkTrim.Checked;}
			set {checkTrim.Checked = value;}
		}

		#region private void CommandFormLoad(object, EventArgs)
		private void CommandFormLoad(object sender, EventArgs e) {
			// The name is recorded at Load, so values set through CommandName before the dialog is
			// shown count as the original. For a new command it stays empty, so any non-empty name
			// goes on to the duplicate check.
			originalName = CommandName;
		}
		#endregion
		#region private void ButtonOkClick(object, EventArgs)
		private void ButtonOkClick(object sender, EventArgs e) {
			if(CommandName.Length == 0){
				MessageBox.Show("名前を入力してください", "エラー");
				return;
			}
			// isDuplicate ignores case. When editing, the command's own name in any case is no
			// clash, so a change of case alone reaches MainForm as a rename.
			if(string.Compare(CommandName, originalName, true) != 0 && owner.isDuplicate(CommandName)){
				MessageBox.Show(string.Format("{0} は既に存在します", CommandName), "エラー");
				return;
			}
			// Setting DialogResult closes the modal dialog. The early returns leave it at None,
			// which keeps the dialog open with the entered values intact.
			this.DialogResult = DialogResult.OK;
		}
		#endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelName = new Label();
            this.textName = new TextBox();
            this.labelPath = new Label();
            this.textPath = new TextBox();
            this.labelArguments = new Label();
            this.textArguments = new TextBox();
            this.checkTrim = new CheckBox();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new Point(12, 15);
            this.labelName.Name = "labelName";
            this.labelName.Text = "名前(&N)";
            // 
            // textName
            // 
            this.textName.Location = new Point(90, 12);
            this.textName.Name = "textName";
            this.textName.Size = new Size(282, 19);
            this.textName.TabIndex = 1;
            // 
            // labelPath
            // 
            this.labelPath.AutoSize = true;
            this.labelPath.Location = new Point(12, 40);
            this.labelPath.Name = "labelPath";
            this.labelPath.Text = "コマンド(&C)";
            // 
            // textPath
            // 
            this.textPath.Location = new Point(90, 37);
            this.textPath.Name = "textPath";
            this.textPath.Size = new Size(282, 19);
            this.textPath.TabIndex = 3;
            // 
            // labelArguments
            // 
            this.labelArguments.AutoSize = true;
            this.labelArguments.Location = new Point(12, 65);
            this.labelArguments.Name = "labelArguments";
            this.labelArguments.Text = "引数(&A)";
            // 
            // textArguments
            // 
            this.textArguments.Location = new Point(90, 62);
            this.textArguments.Name = "textArguments";
            this.textArguments.Size = new Size(282, 19);
            this.textArguments.TabIndex = 5;
            // 
            // checkTrim
            // 
            this.checkTrim.AutoSize = true;
            this.checkTrim.Location = new Point(90, 89);
            this.checkTrim.Name = "checkTrim";
            this.checkTrim.TabIndex = 6;
            this.checkTrim.Text = "出力の最後の改行を削除する(&T)";
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new Point(216, 115);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.TabIndex = 7;
            this.buttonOk.Text = "OK";
            this.buttonOk.Click += new EventHandler(this.ButtonOkClick);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(297, 115);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 8;
            this.buttonCancel.Text = "キャンセル";
            // 
            // CommandForm
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(384, 150);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textName);
            this.Controls.Add(this.labelPath);
            this.Controls.Add(this.textPath);
            this.Controls.Add(this.labelArguments);
            this.Controls.Add(this.textArguments);
            this.Controls.Add(this.checkTrim);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CommandForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new EventHandler(this.CommandFormLoad);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
	}
}
