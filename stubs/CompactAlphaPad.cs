// Stand-in for the host framework's character pad (DRAVEVIO.Robotics.GTPU.Windows.Forms), which
// can't be had: a small pad of buttons that types into its Target text box.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DRAVEVIO.Robotics.GTPU.Windows.Forms {
    public enum CharSet {
        Alpha,
        Num
    }

    public class CompactAlphaPad : UserControl {
        private const int Columns = 7;
        private const int KeySize = 41;
        private CharSet _activeCharPanel = CharSet.Alpha;

        public CompactAlphaPad() {
            this.Size = new Size(293, 167);
            ShowKeys();
        }

        public TextBox Target { get; set; }
        public bool EnableOperands { get; set; }
        public bool EnableSpace { get; set; }
        public bool EnableSpecialSigns { get; set; }
        public bool EnablePointInNumPad { get; set; }
        public string PointInNumPadText { get; set; }

        public CharSet ActiveCharPanel {
            get {
                return _activeCharPanel;
            }
            set {
                _activeCharPanel = value;
                ShowKeys();
            }
        }

        private void ShowKeys() {
            string keys = _activeCharPanel == CharSet.Alpha ? "ABCDEFGHIJKLMNOPQRSTUVWXYZ" : "0123456789";
            this.SuspendLayout();
            while( this.Controls.Count > 0 ) {
                this.Controls[0].Dispose();
            }
            foreach( char key in keys ) {
                AddKey(key.ToString());
            }
            if( _activeCharPanel == CharSet.Num && EnablePointInNumPad ) {
                AddKey(PointInNumPadText);
            }
            this.ResumeLayout();
        }

        private void AddKey(string text) {
            int index = this.Controls.Count;
            Button key = new Button();
            key.Text = text;
            key.Bounds = new Rectangle(index % Columns * KeySize, index / Columns * KeySize, KeySize, KeySize);
            key.Click += new EventHandler(Key_Click);
            this.Controls.Add(key);
        }

        private void Key_Click(object sender, EventArgs e) {
            if( Target != null && Target.Text.Length < Target.MaxLength ) {
                Target.Text += ((Button)sender).Text;
            }
        }
    }
}
