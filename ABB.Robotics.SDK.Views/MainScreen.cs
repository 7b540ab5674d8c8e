/*
 * Exposes a view's install, activation and context calls, each hiding its base method with a
 * one-line forwarder.
 */
using ABB.Robotics.Tps.SDK.Base;

namespace ABB.Robotics.SDK.Views
{
	public class MainScreen : SDKViewWrapper
	{
		public MainScreen() : base("TpsViewStation_Control.dll", "Station_Control.MainScreen") { }

		/// <summary>
		/// Hiding, not overriding: calls made through an SDKViewWrapper reference skip these
		/// methods and reach the base directly.
		/// </summary>
		public new void Uninstall()
		{
			base.Uninstall();
		}

		public new bool Install(object tafSite, object initData)
		{
			return base.Install(tafSite, initData);
		}

		public new void Deactivate()
		{
			base.Deactivate();
		}

		public new void Activate()
		{
			base.Activate();
		}

		public new void InitNewContext(object o)
		{
			base.InitNewContext(o);
		}
	}
}
