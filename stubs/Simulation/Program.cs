// Stand-in host for the station simulation: loads a smart component from its definition file and steps it in real time.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Xml.Linq;
using ABB.Robotics.RobotStudio.Stations;

namespace Simulation
{
	public static class Program
	{
		/// <summary>
		/// Usage: Simulation.exe Component.xml. Each line name=value on standard input sets that property or
		/// signal at the next step, and restart starts the simulation again; the run ends when standard input ends.
		/// </summary>
		public static void Main(string[] args)
		{
			string file = Path.GetFullPath(args[0]);
			XElement definition = XElement.Load(file);
			SmartComponent component = new SmartComponent();
			foreach (XElement property in definition.Elements("DynamicProperty"))
				component.Properties[(string)property.Attribute("name")] = new DynamicProperty { Component = component, Name = (string)property.Attribute("name"), ValueType = Type.GetType((string)property.Attribute("valueType"), true), Value = (string)property.Attribute("value") };
			foreach (XElement signal in definition.Elements("IOSignal"))
				component.IOSignals[(string)signal.Attribute("name")] = new IOSignal { Component = component, Name = (string)signal.Attribute("name") };
			Type codeBehind = System.Reflection.Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(file), (string)definition.Attribute("assembly"))).GetType((string)definition.Attribute("codeBehind"), true);
			component.CodeBehind = (SmartComponentCodeBehind)Activator.CreateInstance(codeBehind);

			BlockingCollection<string> input = new BlockingCollection<string>();
			new Thread(() =>
			{
				string line;
				while ((line = Console.ReadLine()) != null)
					input.Add(line);
				input.CompleteAdding();
			}) { IsBackground = true }.Start();

			component.CodeBehind.OnSimulationStart(component);
			Stopwatch clock = Stopwatch.StartNew();
			while (!input.IsCompleted)
			{
				Thread.Sleep(20);
				double previousTime = component.SimulationTime;
				component.SimulationTime = clock.Elapsed.TotalSeconds;
				foreach (IOSignal signal in component.IOSignals.Values)
				{
					if (signal.Pulsed)
					{
						signal.Pulsed = false;
						signal.Value = 0;
					}
				}
				string line;
				while (input.TryTake(out line))
				{
					try
					{
						string[] parts = line.Split('=');
						if (line == "restart")
							component.CodeBehind.OnSimulationStart(component);
						else if (component.Properties.ContainsKey(parts[0]))
							component.Properties[parts[0]].Value = parts[1];
						else
							component.IOSignals[parts[0]].Value = int.Parse(parts[1]);
					}
					catch (Exception exception)
					{
						Console.Error.WriteLine(line + ": " + exception.Message);
					}
				}
				component.CodeBehind.OnSimulationStep(component, component.SimulationTime, previousTime);
			}
		}
	}
}
