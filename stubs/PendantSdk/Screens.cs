// Stand-in for the pendant's screen runtime and the robot controller's I/O: a table of digital signals, no device.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABB.Robotics.Controllers.IOSystemDomain;
using ABB.Robotics.DataBinding;
using ABB.Robotics.ScreenMaker.Base;

namespace ABB.Robotics.Controllers.IOSystemDomain
{
	public class DigitalSignal
	{
		private int value;

		public DigitalSignal(string name)
		{
			this.Name = name;
		}

		public event EventHandler ValueChanged;

		public string Name { get; private set; }

		/// <summary>
		/// Each change is printed to standard output as name=value.
		/// </summary>
		public int Value
		{
			get { return this.value; }
			set
			{
				if (this.value == value)
					return;
				this.value = value;
				Console.WriteLine(this.Name + "=" + value);
				this.ValueChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public void Set()
		{
			this.Value = 1;
		}
	}
}

namespace ABB.Robotics.ScreenMaker.Base
{
	public interface IScreenServices
	{
	}

	public static class DataManager
	{
		/// <summary>
		/// The virtual controller's signals by name.
		/// </summary>
		public static readonly Dictionary<string, DigitalSignal> Signals = new Dictionary<string, DigitalSignal>();

		/// <summary>
		/// Path is IOSYSTEM/SIGNALS/name; throws KeyNotFoundException for a signal the controller doesn't have.
		/// </summary>
		public static object GetSignal(object owner, string path)
		{
			return Signals[path.Substring(path.LastIndexOf('/') + 1)];
		}
	}
}

namespace ABB.Robotics.DataBinding
{
	public class SignalObject
	{
		internal readonly DigitalSignal Signal;

		public SignalObject(string name)
		{
			this.Signal = DataManager.Signals[name];
		}

		public int Value
		{
			get { return this.Signal.Value; }
		}
	}
}

namespace ABB.Robotics.ScreenMaker.Windows.Forms
{
	/// <summary>
	/// Hands a SignalObject to a Binding: its Value and ValueChanged let the bound control follow the signal.
	/// </summary>
	public class SingleBindingSource
	{
		private readonly SignalObject source;

		public SingleBindingSource(SignalObject source)
		{
			this.source = source;
		}

		public event EventHandler ValueChanged
		{
			add { this.source.Signal.ValueChanged += value; }
			remove { this.source.Signal.ValueChanged -= value; }
		}

		public int Value
		{
			get { return this.source.Value; }
		}
	}

	public class ScreenForm : Form
	{
		private IScreenServices services;

		/// <summary>
		/// A screen fills the pendant's screen area.
		/// </summary>
		public ScreenForm()
		{
			this.ClientSize = new System.Drawing.Size(640, 390);
		}

		protected internal virtual void OnInstall(IScreenServices services)
		{
			this.services = services;
		}

		public void ShowScreen(Type screen)
		{
			ScreenForm form = (ScreenForm)Activator.CreateInstance(screen);
			form.OnInstall(this.services);
			form.Show();
		}
	}
}
