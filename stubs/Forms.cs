// Stand-in for the host framework's controls and fonts (DRAVEVIO.Robotics.Tps.Windows.Forms),
// which can't be had: plain Windows Forms controls.
using System.Drawing;

namespace DRAVEVIO.Robotics.Tps.Windows.Forms {
    public class TpsControl : System.Windows.Forms.Control {
    }

    public class TabControl : System.Windows.Forms.TabControl {
    }

    public class TabPage : System.Windows.Forms.TabPage {
    }

    public static class TpsFont {
        public static readonly Font Font10 = new Font(FontFamily.GenericSansSerif, 10f, FontStyle.Regular);
        public static readonly Font Font12b = new Font(FontFamily.GenericSansSerif, 12f, FontStyle.Bold);
    }
}
