/*
 * A ScreenMaker screen for the robot pendant that lets the operator open or close a gate, start a
 * cycle, or switch to the Pripravek_1 or Pripravek_2 screen. The gate and cycle buttons each look
 * up a digital output by its IOSYSTEM path and set it. Two lamps follow the diGateOpened and
 * diGateClosed inputs through bindings with DataSourceUpdateMode.Never, so they show the gate
 * state but never write it. The constructor must call InitializeComponent, since that method
 * builds every control and hooks up every click handler.
 */
namespace Station_Control
{
    using ABB.Robotics.Controllers.IOSystemDomain;
    using ABB.Robotics.ScreenMaker.Base;
    using ABB.Robotics.ScreenMaker.Windows.Forms;
    using ABB.Robotics.Tps.Windows.Forms;
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Button = ABB.Robotics.Tps.Windows.Forms.Button;

    /// <summary>
    /// Each button handler catches every exception and shows its full text, so a failed signal
    /// lookup or screen switch never ends the pendant app.
    /// </summary>
    public class MainScreen : ScreenForm
    {
        private Button button1;
        private Button button2;
        private Button button3;
        private Button button4;
        /// <summary>
        /// Lamp bound to diGateOpened, placed in the right column above button2, which sets
        /// doOpenGate.
        /// </summary>
        private Led led13;
        /// <summary>
        /// Lamp bound to diGateClosed, placed in the left column above button3, which sets
        /// doCloseGate.
        /// </summary>
        private Led led1;
        private Button button5;
        private TpsLabel Ovladani_pripravku;

        public MainScreen()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Left column is at x 0x7d (125), right column at x 0x175 (373), with open/close and its
        /// lamp in the same column.
        /// </summary>
        private void InitializeComponent()
        {
            this.button1 = new Button();
            this.Ovladani_pripravku = new TpsLabel();
            this.button2 = new Button();
            this.button3 = new Button();
            this.button4 = new Button();
            this.led13 = new Led();
            this.led1 = new Led();
            this.button5 = new Button();
            base.SuspendLayout();
            this.button1.BackColor = Color.PaleGoldenrod;
            this.button1.Font = TpsFont.Font12b;
            this.button1.ForeColor = SystemColors.ControlText;
            this.button1.Location = new Point(0x7d, 0x60);
            this.button1.Name = "button1";
            this.button1.Size = new Size(140, 70);
            this.button1.Text = "Přípravek 1";
            this.button1.TextAlign = 0;
            this.button1.Click += new EventHandler(this.button1_Click);
            this.Ovladani_pripravku.BackColor = Color.SandyBrown;
            this.Ovladani_pripravku.BorderStyle = BorderStyle.FixedSingle;
            this.Ovladani_pripravku.Font = TpsFont.Font12b;
            this.Ovladani_pripravku.ForeColor = SystemColors.ControlText;
            this.Ovladani_pripravku.Location = new Point(0xc2, 0x2b);
            this.Ovladani_pripravku.Multiline = true;
            this.Ovladani_pripravku.Name = "Ovladani_pripravku";
            this.Ovladani_pripravku.Size = new Size(250, 30);
            this.Ovladani_pripravku.TextAlignment = ContentAlignment.TopCenter;
            this.Ovladani_pripravku.Title = "Ovládání pracoviště";
            this.button2.BackColor = Color.LightGreen;
            this.button2.Font = TpsFont.Font12b;
            this.button2.ForeColor = SystemColors.ControlText;
            this.button2.Location = new Point(0x175, 0x10b);
            this.button2.Name = "button2";
            this.button2.Size = new Size(140, 50);
            this.button2.Text = "Otevřít bránu";
            this.button2.TextAlign = 0;
            this.button2.Click += new EventHandler(this.button2_Click);
            this.button3.BackColor = Color.LightCoral;
            this.button3.Font = TpsFont.Font12b;
            this.button3.ForeColor = SystemColors.ControlText;
            this.button3.Location = new Point(0x7d, 0x10b);
            this.button3.Name = "button3";
            this.button3.Size = new Size(140, 50);
            this.button3.Text = "Zavřít bránu";
            this.button3.TextAlign = 0;
            this.button3.Click += new EventHandler(this.button3_Click);
            this.button4.BackColor = Color.PaleGoldenrod;
            this.button4.Font = TpsFont.Font12b;
            this.button4.ForeColor = SystemColors.ControlText;
            this.button4.Location = new Point(0xf9, 0x147);
            this.button4.Name = "button4";
            this.button4.Size = new Size(140, 50);
            this.button4.Text = "Spustit cyklus";
            this.button4.TextAlign = 0;
            this.button4.Click += new EventHandler(this.button4_Click);
            this.led13.BorderStyle = BorderStyle.FixedSingle;
            this.led13.DataBindings.Add(new Binding("Value", new SingleBindingSource(new ABB.Robotics.DataBinding.SignalObject("diGateOpened")), "Value", true, DataSourceUpdateMode.Never));
            this.led13.Font = TpsFont.Font9;
            this.led13.ForeColor = SystemColors.ControlText;
            this.led13.Location = new Point(0x175, 0xd5);
            this.led13.Name = "led13";
            this.led13.Size = new Size(140, 0x23);
            this.led13.Text = "Brána otevřena";
            this.led1.BorderStyle = BorderStyle.FixedSingle;
            this.led1.DataBindings.Add(new Binding("Value", new SingleBindingSource(new ABB.Robotics.DataBinding.SignalObject("diGateClosed")), "Value", true, DataSourceUpdateMode.Never));
            this.led1.Font = TpsFont.Font9;
            this.led1.ForeColor = SystemColors.ControlText;
            this.led1.Location = new Point(0x7d, 0xd5);
            this.led1.Name = "led1";
            this.led1.Size = new Size(140, 0x23);
            this.led1.Text = "Brána zavřena";
            this.button5.BackColor = Color.PaleGoldenrod;
            this.button5.Font = TpsFont.Font12b;
            this.button5.ForeColor = SystemColors.ControlText;
            this.button5.Location = new Point(0x175, 0x60);
            this.button5.Name = "button5";
            this.button5.Size = new Size(140, 70);
            this.button5.Text = "Přípravek 2";
            this.button5.TextAlign = 0;
            this.button5.Click += new EventHandler(this.button5_Click);
            this.BackColor = SystemColors.Control;
            base.Controls.Add(this.button5);
            base.Controls.Add(this.led1);
            base.Controls.Add(this.led13);
            base.Controls.Add(this.button4);
            base.Controls.Add(this.button3);
            base.Controls.Add(this.button2);
            base.Controls.Add(this.Ovladani_pripravku);
            base.Controls.Add(this.button1);
            base.Controls.SetChildIndex(this.button1, 0);
            base.Controls.SetChildIndex(this.Ovladani_pripravku, 0);
            base.Controls.SetChildIndex(this.button2, 0);
            base.Controls.SetChildIndex(this.button3, 0);
            base.Controls.SetChildIndex(this.button4, 0);
            base.Controls.SetChildIndex(this.led13, 0);
            base.Controls.SetChildIndex(this.led1, 0);
            base.Controls.SetChildIndex(this.button5, 0);
            base.ResumeLayout(false);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                base.ShowScreen(typeof(Pripravek_1));
            }
            catch (Exception exception)
            {
                GTPUMessageBox.Show(this, null, exception.ToString(), "Unexpected Error in button1_Click", MessageBoxIcon.Error, MessageBoxButtons.OK, new object[0]);
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // If the looked-up signal is not a DigitalSignal, the cast throws an
            // InvalidCastException, which the catch below reports. Set drives the output high, and
            // this handler never resets it.
            try
            {
                ((DigitalSignal)DataManager.GetSignal(this, "IOSYSTEM/SIGNALS/doOpenGate")).Set();
            }
            catch (Exception exception)
            {
                GTPUMessageBox.Show(this, null, exception.ToString(), "Unexpected Error in button2_Click", MessageBoxIcon.Error, MessageBoxButtons.OK, new object[0]);
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            try
            {
                ((DigitalSignal)DataManager.GetSignal(this, "IOSYSTEM/SIGNALS/doCloseGate")).Set();
            }
            catch (Exception exception)
            {
                GTPUMessageBox.Show(this, null, exception.ToString(), "Unexpected Error in button3_Click", MessageBoxIcon.Error, MessageBoxButtons.OK, new object[0]);
            }
        }

        private void button4_Click(object sender, EventArgs e)
        {
            // doCycleOn goes through the same lookup, cast and Set as the gate outputs.
            try
            {
                ((DigitalSignal)DataManager.GetSignal(this, "IOSYSTEM/SIGNALS/doCycleOn")).Set();
            }
            catch (Exception exception)
            {
                GTPUMessageBox.Show(this, null, exception.ToString(), "Unexpected Error in button4_Click", MessageBoxIcon.Error, MessageBoxButtons.OK, new object[0]);
            }
        }

        private void button5_Click(object sender, EventArgs e)
        {
            try
            {
                base.ShowScreen(typeof(Pripravek_2));
            }
            catch (Exception exception)
            {
                GTPUMessageBox.Show(this, null, exception.ToString(), "Unexpected Error in button5_Click", MessageBoxIcon.Error, MessageBoxButtons.OK, new object[0]);
            }
        }

        /// <summary>
        /// Only forwards to the base class and does not keep the services for later use.
        /// </summary>
        protected override void OnInstall(IScreenServices services)
        {
            base.OnInstall(services);
        }
    }
}
