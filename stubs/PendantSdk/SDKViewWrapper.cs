// Stand-in for the pendant SDK's view wrapper: loads a screen from an assembly beside its own and shows it.
using System;
using System.IO;
using System.Reflection;
using ABB.Robotics.ScreenMaker.Base;
using ABB.Robotics.ScreenMaker.Windows.Forms;

namespace ABB.Robotics.Tps.SDK.Base
{
	public class SDKViewWrapper
	{
		private readonly string assemblyFile;
		private readonly string typeName;
		private ScreenForm screen;

		public SDKViewWrapper(string assemblyFile, string typeName)
		{
			this.assemblyFile = assemblyFile;
			this.typeName = typeName;
		}

		public bool Install(object tafSite, object initData)
		{
			string folder = Path.GetDirectoryName(typeof(SDKViewWrapper).Assembly.Location);
			Assembly assembly = Assembly.LoadFrom(Path.Combine(folder, this.assemblyFile));
			this.screen = (ScreenForm)Activator.CreateInstance(assembly.GetType(this.typeName, true));
			this.screen.OnInstall(tafSite as IScreenServices);
			return true;
		}

		public void Activate()
		{
			this.screen.Show();
		}

		public void Deactivate()
		{
			this.screen.Hide();
		}

		public void Uninstall()
		{
			this.screen.Close();
		}

		public void InitNewContext(object o)
		{
		}
	}
}
