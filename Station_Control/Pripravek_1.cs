/*
 * A ScreenForm subclass whose only setup is its window caption.
 */
namespace Station_Control
{
    using ABB.Robotics.ScreenMaker.Windows.Forms;

    public class Pripravek_1 : ScreenForm
    {
        public Pripravek_1()
        {
            this.Text = "Přípravek 1";
        }
    }
}
