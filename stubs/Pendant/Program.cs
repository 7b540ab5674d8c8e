// Stand-in host for the pendant: gives the virtual controller the station's signals and runs the view as the pendant does.
using System;
using System.Threading;
using System.Windows.Forms;
using ABB.Robotics.Controllers.IOSystemDomain;
using ABB.Robotics.ScreenMaker.Base;
using ABB.Robotics.SDK.Views;

namespace Pendant
{
	public static class Program
	{
		public static void AddSignals()
		{
			foreach (string name in new[] { "doOpenGate", "doCloseGate", "doCycleOn", "diGateOpened", "diGateClosed" })
				DataManager.Signals[name] = new DigitalSignal(name);
		}

		/// <summary>
		/// Each line name=value on standard input sets that controller signal on the window's thread.
		/// </summary>
		[STAThread]
		public static void Main()
		{
			AddSignals();
			MainScreen view = new MainScreen();
			view.Install(null, null);
			view.Activate();
			Form screen = Application.OpenForms[0];
			new Thread(() =>
			{
				string line;
				while ((line = Console.ReadLine()) != null)
					screen.Invoke((MethodInvoker)(() => SetSignal(line)));
			}) { IsBackground = true }.Start();
			Application.Run(screen);
			view.Deactivate();
			view.Uninstall();
		}

		private static void SetSignal(string line)
		{
			try
			{
				string[] parts = line.Split('=');
				DataManager.Signals[parts[0]].Value = int.Parse(parts[1]);
			}
			catch (Exception exception)
			{
				Console.Error.WriteLine(line + ": " + exception.Message);
			}
		}
	}
}
