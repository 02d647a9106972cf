/*
 * Allows one running instance: a launch that cannot take the named mutex at once exits, and the
 * holder releases it after the main form closes.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace ClipFilter
{
	internal sealed class Program
	{
		private const string mutex_name = "ClipFilter";
		[STAThread]
		private static void Main(string[] args)
		{
			Mutex mutex = new Mutex(false, mutex_name);
			if(!mutex.WaitOne(0, false)){
				return;
			}
			
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new MainForm());
			
			mutex.ReleaseMutex();
		}
	}
}
