using System;
using System.Windows.Forms;

namespace ClipFilter {
	public delegate void cbEventHandler(object sender, ClipboardEventArgs ev);
	/// <summary>
	/// Carries the new clipboard text to OnClipBoardChanged.
	/// </summary>
	public class ClipboardEventArgs : EventArgs{
		private  string text;
		public string Text{
			get {return text;}
		}
		public ClipboardEventArgs(string str){
			text = str;
		}
	}
	/// <summary>
	/// Watches the clipboard with a Windows Forms timer while the form has a handle, and raises
	/// ClipboardHandler when its text differs from the last text seen.
	/// </summary>
	public class MyClipboardViewer {
		public event cbEventHandler ClipboardHandler;
		private Timer timer = new Timer();
		private string last;
		
		public MyClipboardViewer(Form form){
			timer.Interval = 500;
			timer.Tick += new EventHandler(TimerTick);
			form.HandleCreated += delegate { timer.Start(); };
			form.HandleDestroyed += delegate { timer.Stop(); };
		}
		
		#region private void TimerTick(object, EventArgs)
		private void TimerTick(object sender, EventArgs e){
			if(Clipboard.ContainsText()){
				string text = Clipboard.GetText();
				if(text != last){
					last = text;
					if(ClipboardHandler != null){
						ClipboardHandler(this, new ClipboardEventArgs(text));
					}
				}
			}
		}
		#endregion
	}
}
