/*
 * XML-serializable shapes for the settings file: one Record per command, plus window layout and
 * the command list.
 */
using System.Collections;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ClipFilter {
	public class Record {
		public string Name;
		public string Command;
		public string Arguments;
		public bool IsTrim;
	}
	
	public class SerializeData {
		public bool TopMost;
		public FormWindowState State;
		/// <summary>
		/// -1 means no saved position, which makes load keep the designer bounds.
		/// </summary>
		public int X = -1;
		public int Y = -1;
		public int Width = 480;
		public int Height = 320;
		public int ListWidth = 160;
		[XmlArrayItem(typeof(Record))]
		public ArrayList Items = new ArrayList();
	}
}
