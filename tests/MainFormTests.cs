/*
 * Tests that start MainForm on a real window, drive it through its menu items, list box and
 * dialogs, and check both the controls and the saved settings file. Each test writes
 * ClipFilter.xml, shows the form, and reads the file back with XmlSerializer after the form saves.
 * Modal dialogs and message boxes block inside the click that opens them, so a timer registered by
 * Answer before the click finds the new form and acts on it. Tests run one at a time because they
 * share the file, the clipboard and the open-forms list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ClipFilter.Tests {
	/// <summary>
	/// Drives MainForm through its menu, list and dialogs, with ClipFilter.xml beside the test host.
	/// </summary>
	public class MainFormTests : IDisposable {
		/// <summary>
		/// The constructor and Dispose both delete this file, so every test starts with no saved
		/// settings unless it writes its own.
		/// </summary>
		static readonly string Xml = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "ClipFilter.xml");
		MainForm form;

		public MainFormTests() { File.Delete(Xml); }

		public void Dispose() {
			if (form != null) form.Dispose();
			File.Delete(Xml);
		}

		static Record Rec(string name, string command = "cat", string arguments = "", bool trim = false) {
			return new Record { Name = name, Command = command, Arguments = arguments, IsTrim = trim };
		}

		static void Write(SerializeData sd) {
			using (var fs = File.Create(Xml)) new XmlSerializer(typeof(SerializeData)).Serialize(fs, sd);
		}

		static SerializeData Saved() {
			using (var fs = File.OpenRead(Xml)) return (SerializeData)new XmlSerializer(typeof(SerializeData)).Deserialize(fs);
		}

		/// <summary>
		/// Gives a record's four fields in a fixed order so that whole records can be compared with
		/// one Assert.Equal.
		/// </summary>
		static object[] Fields(object item) {
			var r = (Record)item;
			return new object[] { r.Name, r.Command, r.Arguments, r.IsTrim };
		}

		static string[] SavedNames() { return Saved().Items.Cast<Record>().Select(r => r.Name).ToArray(); }

		/// <summary>
		/// The file is written before Show, so the form finds these records when it starts.
		/// </summary>
		void Open(params Record[] records) {
			var sd = new SerializeData();
			sd.Items.AddRange(records);
			Write(sd);
			Show();
		}

		void Show() {
			form = new MainForm();
			form.Show();
			// Pumps pending messages so that the load and first layout have run before the test
			// inspects the form.
			Application.DoEvents();
		}

		/// <summary>Pumps the window's events until done holds, for up to five seconds.</summary>
		static void WaitFor(Func<bool> done) {
			// On timeout it returns quietly, and the assertion that follows reports the failure.
			for (var end = DateTime.Now.AddSeconds(5); !done() && DateTime.Now < end; ) {
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		ListBox List { get { return Find<ListBox>(form); } }
		string[] Names { get { return List.Items.Cast<object>().Select(o => o.ToString()).ToArray(); } }
		string Status { get { return Find<StatusStrip>(form).Items[0].Text; } }

		static T Find<T>(Control parent) where T : Control {
			foreach (Control c in parent.Controls) {
				// Depth-first search that returns the first match in Controls order, or null when
				// none is found.
				var found = c as T ?? Find<T>(c);
				if (found != null) return found;
			}
			return null;
		}

		ToolStripMenuItem Item(string text) {
			// Searches only the second level of the menu and matches by prefix, so a caption with
			// a mnemonic suffix is still found. First throws if nothing matches.
			return form.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>())
				.First(i => i.Text.StartsWith(text));
		}

		/// <summary>Answers the next form that opens (a dialog or a MessageBox) from a timer.</summary>
		static System.Windows.Forms.Timer Answer(Action<Form> answer) {
			// The count is taken before the click, so the new form sits at index open. The timer
			// ticks on the UI thread while the modal loop pumps messages.
			int open = Application.OpenForms.Count;
			var timer = new System.Windows.Forms.Timer { Interval = 50 };
			timer.Tick += delegate {
				if (Application.OpenForms.Count > open) {
					// The timer is disposed before answering so that it acts on exactly one form.
					timer.Dispose();
					answer(Application.OpenForms[open]);
				}
			};
			timer.Start();
			return timer;
		}

		/// <summary>Fills the command dialog and presses OK; returns whether it refused with a message and stayed open (then cancels it).</summary>
		static bool Fill(CommandForm dialog, string name, string path = "cat", string arguments = "", bool trim = false) {
			dialog.CommandName = name;
			dialog.CommandPath = path;
			dialog.Arguments = arguments;
			dialog.IsTrim = trim;
			bool message = false;
			// This catches the error box from ButtonOkClick. The using disposes the timer when no
			// box appeared, so it cannot grab a later form.
			using (Answer(box => { message = true; box.Close(); }))
				dialog.AcceptButton.PerformClick();
			// The result counts as a refusal only when a box appeared and the dialog still had no
			// result.
			bool refused = message && dialog.DialogResult == DialogResult.None;
			// Cancelling closes a dialog that refused, so the menu click that opened it can
			// return.
			if (dialog.DialogResult == DialogResult.None) dialog.CancelButton.PerformClick();
			return refused;
		}

		[Fact]
		public void StartsOnceWhileTheMutexIsHeld() {
			var main = typeof(MainForm).Assembly.EntryPoint;
			var shown = new List<Form>();
			Answer(f => { shown.Add(f); f.Close(); });
			var held = new ManualResetEvent(false);
			var release = new ManualResetEvent(false);
			// The mutex is taken on its own thread, because it must be released by the thread that
			// owns it. The held event makes the first call to Main wait until the mutex is taken.
			var holder = new Thread(() => {
				var mutex = new Mutex(false, "ClipFilter");
				mutex.WaitOne();
				held.Set();
				release.WaitOne();
				mutex.ReleaseMutex();
			});
			holder.Start();
			held.WaitOne();
			main.Invoke(null, new object[] { new string[0] });
			// While the mutex is held, the entry point opens no form. After release, exactly one
			// MainForm opens.
			Assert.Empty(shown);
			release.Set();
			holder.Join();
			main.Invoke(null, new object[] { new string[0] });
			Assert.IsType<MainForm>(Assert.Single(shown));
		}

		[Fact]
		public void TextBoxFollowsTheClipboard() {
			Clipboard.SetText("first");
			Show();
			var text = Find<TextBox>(form);
			Assert.Equal("first", text.Text);
			Clipboard.SetText("second");
			// The text box changes without any action from the test; WaitFor only pumps messages
			// until it does.
			WaitFor(() => text.Text == "second");
			Assert.Equal("second", text.Text);
		}

		[Fact]
		public void SettingsComeBackAsSaved() {
			var sd = new SerializeData { X = 30, Y = 40, Width = 500, Height = 350, ListWidth = 200, TopMost = true };
			sd.Items.Add(Rec("b", "/bin/b", "-x", true));
			sd.Items.Add(Rec("a"));
			Write(sd);
			var bounds = new System.Drawing.Rectangle(30, 40, 500, 350);
			Show();
			// The list keeps the saved order, b before a, rather than sorting.
			Assert.Equal(new[] { "b", "a" }, Names);
			// The window manager may report the window at 0,0 for a moment before it stands where it was put.
			WaitFor(() => form.Bounds == bounds);
			Assert.Equal(bounds, form.Bounds);
			Assert.Equal(200, List.Width);
			Assert.True(form.TopMost);
			Assert.True(Item("前面に表示").Checked);
			form.Close();
			var saved = Saved();
			Assert.Equal(new[] { 30, 40, 500, 350, 200 }, new[] { saved.X, saved.Y, saved.Width, saved.Height, saved.ListWidth });
			Assert.True(saved.TopMost);
			Assert.Equal(new object[] { "b", "/bin/b", "-x", true }, Fields(saved.Items[0]));

			// Closed while minimized, the place, size and list width from before stay saved.
			Show();
			WaitFor(() => form.Bounds == bounds);
			form.WindowState = FormWindowState.Minimized;
			WaitFor(() => form.WindowState == FormWindowState.Minimized);
			Assert.Equal(FormWindowState.Minimized, form.WindowState);
			form.Close();
			saved = Saved();
			Assert.Equal(new[] { 30, 40, 500, 350, 200 }, new[] { saved.X, saved.Y, saved.Width, saved.Height, saved.ListWidth });
			Assert.True(saved.TopMost);

			// X and Y of -1 keep the default place and size.
			Write(new SerializeData { Width = 700 });
			Show();
			Assert.NotEqual(700, form.Width);
		}

		[Fact]
		public void NewCommandIsAddedAtTheEndAndSaved() {
			Open(Rec("sort"));
			// The answer is registered before the click, because the dialog opens modally inside
			// it.
			Answer(f => Fill((CommandForm)f, "up", "tr", "a-z A-Z", true));
			Item("新規作成").PerformClick();
			Assert.Equal(new[] { "sort", "up" }, Names);
			Assert.Equal(new object[] { "up", "tr", "a-z A-Z", true }, Fields(Saved().Items[1]));
		}

		[Fact]
		public void NewCommandWithEmptyOrTakenNameIsRefused() {
			Open(Rec("sort"));
			bool empty = false, taken = false;
			Answer(f => empty = Fill((CommandForm)f, ""));
			Item("新規作成").PerformClick();
			// SORT counts as taken although only its case differs from sort.
			Answer(f => taken = Fill((CommandForm)f, "SORT"));
			Item("新規作成").PerformClick();
			Assert.True(empty);
			Assert.True(taken);
			Assert.Equal(new[] { "sort" }, Names);
		}

		[Fact]
		public void EditUpdatesOrRenamesInPlace() {
			Open(Rec("a"), Rec("b"), Rec("c"));
			List.SelectedIndex = 1;
			string prefilled = null;
			// Keeping the name b passes the duplicate check because it equals the original. The
			// later change to B is accepted as a rename and stays at index 1.
			Answer(f => { prefilled = ((CommandForm)f).CommandName; Fill((CommandForm)f, "b", "tr", "a-z A-Z", true); });
			Item("設定").PerformClick();
			Assert.Equal("b", prefilled);
			Assert.Equal(new object[] { "b", "tr", "a-z A-Z", true }, Fields(Saved().Items[1]));

			Answer(f => Fill((CommandForm)f, "B", "tr", "a-z A-Z", true));
			Item("設定").PerformClick();
			Assert.Equal(new[] { "a", "B", "c" }, Names);
			Assert.Equal(new object[] { "B", "tr", "a-z A-Z", true }, Fields(Saved().Items[1]));
		}

		[Fact]
		public void EditToAnotherCommandsNameIsRefused() {
			Open(Rec("a"), Rec("b"));
			List.SelectedIndex = 1;
			bool refused = false;
			// A clashes with the other command a, regardless of case.
			Answer(f => refused = Fill((CommandForm)f, "A"));
			Item("設定").PerformClick();
			Assert.True(refused);
			Assert.Equal(new[] { "a", "b" }, Names);
		}

		[Theory]
		[InlineData("trim", "HELLO", "正常終了しました")]
		[InlineData("keep", "HELLO\n", "正常終了しました")]
		[InlineData("stderr", "hello\n", "エラー終了しました")]
		[InlineData("missing", null, "例外が発生しました")]
		public void ExecutePipesTheClipboard(string name, string expected, string status) {
			// The same tr command gives HELLO with trim and HELLO plus a newline without it. The
			// sh command writes its input to standard error, and a missing program must change the
			// clipboard away from hello.
			Open(Rec("trim", "tr", "a-z A-Z", true), Rec("keep", "tr", "a-z A-Z"),
				Rec("stderr", "sh", "-c \"cat >&2\"", true), Rec("missing", "/nonexistent/command"));
			Clipboard.SetText("hello");
			List.SelectedItem = name;
			Item("実行").PerformClick();
			Assert.Equal(status, Status);
			if (expected != null) Assert.Equal(expected, Clipboard.GetText());
			else Assert.NotEqual("hello", Clipboard.GetText());
		}

		[Fact]
		public void ExecuteWithNoTextOnTheClipboard() {
			Open(Rec("cat"));
			Clipboard.Clear();
			List.SelectedIndex = 0;
			Item("実行").PerformClick();
			Assert.Equal("クリップボードにテキストデータは存在しません", Status);
		}

		[Fact]
		public void DuplicateAddsHashesUntilUnique() {
			Open(Rec("grep", "grep", "-i x", true));
			List.SelectedIndex = 0;
			Item("複製").PerformClick();
			Item("複製").PerformClick();
			// A second duplicate of grep gets two hashes because grep# is already taken. The copy
			// keeps command, arguments and trim.
			Assert.Equal(new[] { "grep", "grep#", "grep##" }, SavedNames());
			Assert.Equal(new object[] { "grep##", "grep", "-i x", true }, Fields(Saved().Items[2]));
		}

		[Fact]
		public void DeleteAfterConfirmation() {
			Open(Rec("a"), Rec("b"));
			List.SelectedIndex = 0;
			// Setting DialogResult answers the confirmation. No leaves the list unchanged, and Yes
			// removes the selected item and saves.
			Answer(box => box.DialogResult = DialogResult.No);
			Item("削除").PerformClick();
			Assert.Equal(new[] { "a", "b" }, Names);
			Answer(box => box.DialogResult = DialogResult.Yes);
			Item("削除").PerformClick();
			Assert.Equal(new[] { "b" }, Names);
			Assert.Equal(new[] { "b" }, SavedNames());
		}

		[Fact]
		public void ReorderMovesTheSelection() {
			Open(Rec("a"), Rec("b"), Rec("c"));
			List.SelectedIndex = 2;
			Item("上へ移動").PerformClick();
			Assert.Equal(new[] { "a", "c", "b" }, SavedNames());
			// The selection follows the moved item: c goes to index 1, then back to index 2.
			Assert.Equal("c", List.SelectedItem);
			Item("下へ移動").PerformClick();
			Assert.Equal(new[] { "a", "b", "c" }, SavedNames());
			Assert.Equal(2, List.SelectedIndex);
		}

		[Fact]
		public void AlwaysOnTopFollowsTheCheckMark() {
			Open();
			Item("前面に表示").PerformClick();
			Assert.True(Item("前面に表示").Checked);
			Assert.True(form.TopMost);
			form.Close();
			Assert.True(Saved().TopMost);
		}

		[Fact]
		public void SelectionShowsTheCommandLineAndEnablesItems() {
			Open(Rec("a", "/opt/my tool", "x & y"), Rec("b"), Rec("c"));
			Func<string, bool> on = text => Item(text).Enabled;
			// With no selection all six items are disabled. The first item disables moving up and
			// the last disables moving down.
			Assert.False(on("設定") || on("実行") || on("複製") || on("削除") || on("上へ移動") || on("下へ移動"));
			List.SelectedIndex = 0;
			// A path containing a space is quoted, and each ampersand is doubled, since in tool
			// strip text a single ampersand marks a mnemonic.
			Assert.Equal("\"/opt/my tool\" x && y", Status);
			Assert.True(on("設定") && on("実行") && on("複製") && on("削除") && on("下へ移動"));
			Assert.False(on("上へ移動"));
			List.SelectedIndex = 2;
			Assert.True(on("上へ移動"));
			Assert.False(on("下へ移動"));
		}

		[Fact]
		public void ExitClosesAndSaves() {
			Open(Rec("a"));
			Item("終了").PerformClick();
			// Exit hides the form and writes the file before the test reads it back.
			Assert.False(form.Visible);
			Assert.Equal(new[] { "a" }, SavedNames());
		}
	}
}
