/*
 * Drives a timed output in a RobotStudio smart component. Execute going to 1 sets Output to its
 * active level and starts a System.Timers timer whose period is the Time property in seconds. The
 * timer thread only raises a flag. The next simulation step reads that flag, returns Output to its
 * idle level and pulses Executed. Invert chooses which level counts as idle.
 */
using System.Timers;
using ABB.Robotics.RobotStudio.Stations;

namespace AlveVex
{
    
    public class CodeBehind : SmartComponentCodeBehind
    {
        private Timer _timer = new Timer();
        /// <summary>
        /// Set on the timer thread and cleared on the simulation thread, this flag passes the
        /// timeout to OnSimulationStep.
        /// </summary>
        private bool _elapsed = false;
       

        public override void OnPropertyValueChanged(SmartComponent component, DynamicProperty changedProperty, object oldValue)
        {
            if (changedProperty.Name == "Time")
                _timer.Interval = (int)changedProperty.Value * 1000;
        }

        public override void OnIOSignalValueChanged(SmartComponent component, ABB.Robotics.RobotStudio.Stations.IOSignal changedSignal)
        {
            if (changedSignal.Name == "Execute")
            {
                if ((int)changedSignal.Value == 1)
                {
                    // With Invert at 0, Output drops to 0 while the timer runs and returns to 1
                    // when it elapses.
                    component.IOSignals["Output"].Value = (int)component.IOSignals["Invert"].Value == 0 ? 0 : 1;
                    _elapsed = false;
                    _timer.Enabled = true;
                }
            }
            else if (changedSignal.Name == "Invert")
                component.IOSignals["Output"].Value = (int)changedSignal.Value == 0 ? 1 : 0;
        }        

        public override void OnSimulationStep(SmartComponent component, double simulationTime, double previousTime)
        {
            if (_elapsed)
            {
                component.IOSignals["Output"].Value = (int)component.IOSignals["Invert"].Value == 0 ? 1 : 0;
                component.IOSignals["Executed"].Pulse();
                _elapsed = false;
            }
        }

        public override void OnSimulationStart(SmartComponent component)
        {
            _timer.Enabled = false;
            _elapsed = false;
            component.IOSignals["Output"].Value = (int)component.IOSignals["Invert"].Value == 0 ? 1 : 0;
            _timer.Interval = (int)component.Properties["Time"].Value * 1000;
            _timer.Elapsed += _timer_Elapsed;
        }

        private void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            _elapsed = true;
            // Disabling the timer here makes it fire once for each Execute.
            _timer.Enabled = false;
        }
    }
}
