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
}
