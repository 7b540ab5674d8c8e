// Stand-in for the station simulation's component types: only what a code-behind calls or overrides.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ABB.Robotics.RobotStudio.Stations
{
	public abstract class SmartComponentCodeBehind
	{
		public abstract void OnPropertyValueChanged(SmartComponent component, DynamicProperty changedProperty, object oldValue);
		public abstract void OnIOSignalValueChanged(SmartComponent component, IOSignal changedSignal);
		public abstract void OnSimulationStep(SmartComponent component, double simulationTime, double previousTime);
		public abstract void OnSimulationStart(SmartComponent component);
	}

	public class SmartComponent
	{
		public readonly Dictionary<string, DynamicProperty> Properties = new Dictionary<string, DynamicProperty>();
		public readonly Dictionary<string, IOSignal> IOSignals = new Dictionary<string, IOSignal>();
		internal SmartComponentCodeBehind CodeBehind;
		internal double SimulationTime;
	}

	/// <summary>
	/// A value set is converted to the property's declared type.
	/// </summary>
	public class DynamicProperty
	{
		internal SmartComponent Component;
		internal Type ValueType;
		private object value;

		public string Name { get; internal set; }

		public object Value
		{
			get { return this.value; }
			set
			{
				object oldValue = this.value;
				this.value = Convert.ChangeType(value, this.ValueType, CultureInfo.InvariantCulture);
				this.Component.CodeBehind?.OnPropertyValueChanged(this.Component, this, oldValue);
			}
		}
	}

	/// <summary>
	/// A digital signal, boxed int 0 or 1; each change is printed as "time name=value".
	/// </summary>
	public class IOSignal
	{
		internal SmartComponent Component;
		internal bool Pulsed;
		private object value = 0;

		public string Name { get; internal set; }

		public object Value
		{
			get { return this.value; }
			set
			{
				if (Equals(value, this.value))
					return;
				this.value = value;
				Console.WriteLine(this.Component.SimulationTime.ToString("0.00", CultureInfo.InvariantCulture) + " " + this.Name + "=" + value);
				this.Component.CodeBehind.OnIOSignalValueChanged(this.Component, this);
			}
		}

		/// <summary>
		/// Sets the signal to 1; the next simulation step sets it back to 0.
		/// </summary>
		public void Pulse()
		{
			this.Value = 1;
			this.Pulsed = true;
		}
	}
}
