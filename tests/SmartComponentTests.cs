/*
 * Tests a smart component by running the Simulation host under mono on AlveVex.xml as a separate
 * process. Run feeds it input lines, waits a wall-clock time and reads back its printed signal
 * changes, keeping only Output and Executed lines. Changes and PulseLength then parse the "time
 * name=value" lines. The host steps about every 20 ms of real time, so timing is asserted with
 * ranges.
 */
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace Tests
{
	public class SmartComponentTests
	{
		/// <summary>
		/// Runs the simulation with these input lines for the given time; returns its Output and Executed changes.
		/// </summary>
		private static string[] Run(int milliseconds, params string[] input)
		{
			ProcessStartInfo start = new ProcessStartInfo("mono", "Simulation.exe AlveVex.xml")
			{
				WorkingDirectory = Path.GetDirectoryName(typeof(SmartComponentTests).Assembly.Location),
				UseShellExecute = false,
				RedirectStandardInput = true,
				RedirectStandardOutput = true,
			};
			using (Process simulation = Process.Start(start))
			{
				simulation.StandardInput.WriteLine(string.Join("\n", input));
				Thread.Sleep(milliseconds);
				// Closing standard input lets the host's reader complete its collection, which
				// ends the step loop, so ReadToEnd can return.
				simulation.StandardInput.Close();
				// The leading space matches the name after the time stamp, as in "1.02 Output=0".
				return simulation.StandardOutput.ReadToEnd().Split('\n').Where(line => line.Contains(" Output") || line.Contains(" Executed")).ToArray();
			}
		}

		private static string[] Changes(string[] lines)
		{
			return lines.Select(line => line.Split(' ')[1]).ToArray();
		}

		private static double PulseLength(string[] lines)
		{
			// Subtracts the time of the second kept line from the third: "0.50 Output=0" and "1.52
			// Output=1" give 1.02.
			return double.Parse(lines[2].Split(' ')[0], CultureInfo.InvariantCulture) - double.Parse(lines[1].Split(' ')[0], CultureInfo.InvariantCulture);
		}

		[Fact]
		public void ExecuteGivesOneTimedPulse()
		{
			string[] lines = Run(2000, "Execute=1");
			Assert.Equal(new[] { "Output=1", "Output=0", "Output=1", "Executed=1", "Executed=0" }, Changes(lines));
			Assert.InRange(PulseLength(lines), 0.9, 1.5);
		}

		[Fact]
		public void InvertSwapsTheLevelsAfterAnIdleStart()
		{
			string[] lines = Run(2000, "Invert=1", "Execute=1");
			Assert.Equal(new[] { "Output=1", "Output=0", "Output=1", "Output=0", "Executed=1", "Executed=0" }, Changes(lines));
		}

		[Fact]
		public void RestartDropsTheRunningPulse()
		{
			Assert.Equal(new[] { "Output=1", "Output=0", "Output=1" }, Changes(Run(2000, "Execute=1", "restart")));
		}

		[Fact]
		public void ChangedTimeSetsTheNextPulseLength()
		{
			Assert.InRange(PulseLength(Run(3000, "Time=2", "Execute=1")), 1.9, 2.5);
		}
	}
}
