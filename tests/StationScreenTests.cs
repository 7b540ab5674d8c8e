/*
 * Drives the station's main screen through the pendant view, as the Pendant host does. It checks
 * buttons, lamps and error handling against the static DataManager.Signals table. Each test
 * installs and activates a fresh view in the constructor, and Dispose closes every open form. That
 * table is shared by all tests, and AddSignals replaces each of its five entries with a new
 * zero-valued signal, restoring any removed one. The assembly attribute runs tests one at a time
 * so no two share it at once.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ABB.Robotics.ScreenMaker.Base;
using ABB.Robotics.Tps.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// The station screen as the pendant shows it: through the view, with the host's controller signals.
	/// </summary>
	public class StationScreenTests : IDisposable
	{
		private readonly ABB.Robotics.SDK.Views.MainScreen view = new ABB.Robotics.SDK.Views.MainScreen();
		private readonly Form screen;

		public StationScreenTests()
		{
			Pendant.Program.AddSignals();
			Assert.True(this.view.Install(null, null));
			this.view.Activate();
			// Taking the first open form works only while no other form is open, which Dispose
			// keeps true for the next test.
			this.screen = Application.OpenForms[0];
		}

		public void Dispose()
		{
			// The list is copied first because closing a form changes Application.OpenForms during
			// the loop.
			foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
				form.Close();
		}

		private Control Find(string text)
		{
			// Only top-level controls are searched, and Single throws if none or several carry the
			// text.
			return this.screen.Controls.Cast<Control>().Single(c => c.Text == text);
		}

		private void Click(string text)
		{
			((IButtonControl)this.Find(text)).PerformClick();
		}

		private static int[] Outputs()
		{
			// Order is open gate, close gate, cycle on, as in the asserted arrays.
			return new[] { "doOpenGate", "doCloseGate", "doCycleOn" }.Select(name => DataManager.Signals[name].Value).ToArray();
		}

		[Fact]
		public void ViewShowsHidesAndClosesTheScreen()
		{
			Assert.IsType<Station_Control.MainScreen>(this.screen);
			Assert.True(this.screen.Visible);
			this.view.Deactivate();
			Assert.False(this.screen.Visible);
			this.view.Uninstall();
			Assert.True(this.screen.IsDisposed);
		}

		[Fact]
		public void GateButtonsSetTheirSignalsOnly()
		{
			this.Click("Otevřít bránu");
			Assert.Equal(new[] { 1, 0, 0 }, Outputs());
			// Closing must leave doOpenGate at 1: the screen sets its own output and never clears
			// the other.
			this.Click("Zavřít bránu");
			Assert.Equal(new[] { 1, 1, 0 }, Outputs());
		}

		[Fact]
		public void CycleButtonSetsCycleOn()
		{
			this.Click("Spustit cyklus");
			Assert.Equal(new[] { 0, 0, 1 }, Outputs());
		}

		[Fact]
		public void LampsFollowGateInputs()
		{
			Led opened = (Led)this.Find("Brána otevřena");
			Led closed = (Led)this.Find("Brána zavřena");
			// The lamp is expected to change right after the set, with no message pumping in
			// between.
			DataManager.Signals["diGateOpened"].Value = 1;
			Assert.Equal(new[] { 1, 0 }, new[] { opened.Value, closed.Value });
			// diGateOpened is cleared first so each lamp's state is checked on its own.
			DataManager.Signals["diGateOpened"].Value = 0;
			DataManager.Signals["diGateClosed"].Value = 1;
			Assert.Equal(new[] { 0, 1 }, new[] { opened.Value, closed.Value });
		}

		[Fact]
		public void FixtureButtonsShowTheirScreens()
		{
			this.Click("Přípravek 1");
			this.Click("Přípravek 2");
			// Both screens must still be visible after the second click, so opening one must not
			// hide the other.
			Assert.Equal("Přípravek 1", Application.OpenForms.OfType<Station_Control.Pripravek_1>().Single(f => f.Visible).Text);
			Assert.Equal("Přípravek 2", Application.OpenForms.OfType<Station_Control.Pripravek_2>().Single(f => f.Visible).Text);
		}

		[Fact]
		public void MissingSignalShowsItsErrorAndTheScreenStays()
		{
			// The missing name makes the lookup throw KeyNotFoundException, which the screen is
			// expected to show in a caption naming the handler rather than let escape.
			DataManager.Signals.Remove("doOpenGate");
			this.Click("Otevřít bránu");
			Form box = Application.OpenForms.Cast<Form>().Single(f => f.Text == "Unexpected Error in button2_Click");
			// In the stub message box the read-only text box is the only control, so Controls[0]
			// holds the shown text.
			Assert.StartsWith("System.Collections.Generic.KeyNotFoundException", box.Controls[0].Text);
			Assert.True(this.screen.Visible);
		}
	}
}
