/*
 * A ScreenForm subclass that, like Pripravek_1, only sets its caption.
 */
namespace Station_Control
{
    using ABB.Robotics.ScreenMaker.Windows.Forms;

    public class Pripravek_2 : ScreenForm
    {
        public Pripravek_2()
        {
            this.Text = "Přípravek 2";
        }
    }
}
