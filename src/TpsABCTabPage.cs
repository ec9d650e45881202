/*
 * Lets the user type a filter text of up to 32 characters into a text box, either directly or with
 * an on-screen compact pad whose target is that box. The pad can switch between a letter panel and
 * a number panel, and its point key types an underscore. A clear button empties the text. The
 * filter button's Click is exposed as FilterClick and can be raised from code through
 * FilterButtonClick. The reset button gets no handler here, so the owning panel must wire it.
 * TargetText reads the box and writes both the pad target and the box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using DRAVEVIO.Robotics.Dcl;
using DRAVEVIO.Robotics.GTPU.Windows.Forms;
using DRAVEVIO.Robotics.Tps.Resources;
using DRAVEVIO.Robotics.Tps.Windows.Forms;

namespace DRAVEVIO.Robotics.Tps.Controls {
    public class TpsABCTabPage : DRAVEVIO.Robotics.Tps.Windows.Forms.TabPage {
        private CompactAlphaPad _cAPad;
        private TextBox _txtBox;
        protected Label _lblFilter;
        private Button _togglePadBtn;
        /// <summary>
        /// Typed as FilterButton so that PerformClick binds to the hidden version that calls
        /// OnClick.
        /// </summary>
        private FilterButton _filterBtn;
        /// <summary>
        /// Reachable from the containing assembly and subclasses so the owning panel can attach its
        /// own reset handler.
        /// </summary>
        protected internal Button _resetBtn;
        private Button _clearBtn;

        private TpsResourceManager _tpsRM;

        public TpsABCTabPage() {
            try {
                _tpsRM = new TpsResourceManager();
                InitializeComponent();
            }
            catch( Exception exc ) {
                ExceptionHelp.GenerateException( this, "TpsABCTabPage", exc );
            }
        }
        
        /// <summary>
        /// Each field is null-checked and then nulled, so a repeated call with disposing true skips
        /// controls already released.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing){
                if(_lblFilter != null ){
                    _lblFilter.Dispose();
                }
                _lblFilter = null;

                if(_txtBox != null ){
                    _txtBox.Dispose();
                }
                _txtBox = null;

                if(_cAPad != null){
                    _cAPad.Dispose();
                }
                _cAPad = null;

                if(_togglePadBtn != null){
                    _togglePadBtn.Dispose();
                }
                _togglePadBtn = null;

                if(_filterBtn != null){
                    _filterBtn.Dispose();
                }
                _filterBtn = null;

                if(_resetBtn != null){
                    _resetBtn.Dispose();
                }
                _resetBtn = null;

                if(_clearBtn != null){
                    _clearBtn.Dispose();
                }
                _clearBtn = null;
            }
            base.Dispose( disposing );
        }
        
        /// <summary>
        /// Subscriptions go straight onto the filter button's Click, so handlers receive that
        /// button as sender and also run when FilterButtonClick raises it.
        /// </summary>
        public event EventHandler FilterClick {
            add { _filterBtn.Click += value; }
            remove { _filterBtn.Click -= value; }
        }

        public string TargetText {
            get {
                return _txtBox.Text;
            }
            // InitializeComponent points the pad's Target at _txtBox, so both assignments normally
            // reach the same text box.
            set {
                try {
                    _cAPad.Target.Text = value;
                    _txtBox.Text = value;
                }
                catch( Exception exc ) {
                    ExceptionHelp.GenerateException( this, "set TargetText", exc );
                }
            }
        }

        /// <summary>
        /// Only the text is cleared; no filter click is raised here, so the caller decides whether
        /// to refilter.
        /// </summary>
        public void ResetFilter() {
            try {
                _txtBox.Text =  String.Empty;
            }
            catch ( GeneralException exc ) {
                ExceptionHelp.ReThrowException( this, "ResetFilter", exc );
            }
            catch ( Exception exc ) {
                ExceptionHelp.GenerateException( this, "ResetFilter", exc );
            }
        }

        /// <summary>
        /// Raises the filter button's Click so FilterClick subscribers run as if the button were
        /// pressed.
        /// </summary>
        public void FilterButtonClick() {
            try {
                _filterBtn.PerformClick();
            }
            catch ( GeneralException exc ) {
                ExceptionHelp.ReThrowException( this, "FilterButtonClick", exc );
            }
            catch ( Exception exc ) {
                ExceptionHelp.GenerateException( this, "FilterButtonClick", exc );
            }
        }

        /// <summary>
        /// The pad must be placed before the buttons, because every button's top is the pad's
        /// bottom plus 10. The filter button's left is the pad's right edge minus its own width of
        /// 102, which right-aligns it with the pad.
        /// </summary>
        private void InitializeComponent() {
            try {
                _cAPad = new CompactAlphaPad();
                _txtBox = new TextBox();
                _lblFilter = new Label();
                _resetBtn = new Button();
                _togglePadBtn = new Button();
            
                _filterBtn = new FilterButton();
            
                _clearBtn = new Button();

                this.Size     = new Size(383,240);
                this.Location = new Point(0,50);

                _lblFilter.Size       = new Size(75,18);
                _lblFilter.Location   = new Point(5,7);
                _lblFilter.Font       = TpsFont.Font10;
                _lblFilter.Text       = _tpsRM.GetString("FILTPNL_TXT_ACTFILTLBL");

                _txtBox.Size     = new Size(290, 20);
                _txtBox.Location = new Point(80,5);
                _txtBox.MaxLength = 32;

                _cAPad.Location              = new Point(80,30);
                _cAPad.Target                = _txtBox;
                _cAPad.EnableOperands        = false;
                _cAPad.EnableSpace           = false;
                _cAPad.EnableSpecialSigns    = false;
                _cAPad.EnablePointInNumPad   = true;
                _cAPad.PointInNumPadText     = "_";
            
                _resetBtn.Size                  = new Size(92, 40);
                _resetBtn.Location              = new Point(90, (_cAPad.Bottom + 10));
                _resetBtn.Font                  = TpsFont.Font12b;
                _resetBtn.Text                  = _tpsRM.GetString("FILTPNL_TXT_RESET");

                _togglePadBtn.Size               = new Size(82, 40);
                _togglePadBtn.Location           = new Point(186, (_cAPad.Bottom + 10));
                _togglePadBtn.Font               = TpsFont.Font12b;
                _togglePadBtn.Text               = _tpsRM.GetString("FILTPNL_TXT_BTN123");
                _togglePadBtn.Click             += new System.EventHandler(this._togglePadBtn_Click);

                _filterBtn.Size                 = new Size(102, 40);
                _filterBtn.Location             = new Point(_cAPad.Right - _filterBtn.Width, _cAPad.Bottom + 10);
                _filterBtn.Font                 = TpsFont.Font12b;
                _filterBtn.Text                 = _tpsRM.GetString("FILTPNL_TXT_FILTER");
                
                _clearBtn.Size                  = new Size(70, 40);
                _clearBtn.Location              = new Point(16, _cAPad.Bottom + 10);
                _clearBtn.Font                  = TpsFont.Font12b;
                _clearBtn.Text                  = _tpsRM.GetString("VIEWCAL_TXT_CLEAR");
                _clearBtn.Click                += new System.EventHandler(_clearBtn_Click);

                this.Controls.Add( _lblFilter );
                this.Controls.Add( _txtBox );
                this.Controls.Add( _cAPad );
                this.Controls.Add( _resetBtn );
                this.Controls.Add( _togglePadBtn );
                this.Controls.Add( _filterBtn );
                this.Controls.Add (_clearBtn);

            }
            catch( Exception exc ) {
                ExceptionHelp.GenerateException( this, "InitializeComponent", exc );
            }
        }
        /// <summary>
        /// The button text always names the panel it will switch to; when letters are showing, it
        /// takes the other resource string and the pad switches to numbers.
        /// </summary>
        private void _togglePadBtn_Click( Object sender, EventArgs e ) {
            try {
                if ( _cAPad.ActiveCharPanel == CharSet.Alpha ) {
                    _togglePadBtn.Text = _tpsRM.GetString("FILTPNL_TXT_BTNABC");
                    _cAPad.ActiveCharPanel = CharSet.Num;
                }
                else {
                    _togglePadBtn.Text = _tpsRM.GetString("FILTPNL_TXT_BTN123");
                    _cAPad.ActiveCharPanel = CharSet.Alpha;
                }

            }
            catch( Exception exc ) {
                ExceptionHelp.HandleException( this, "_togglePadBtn_Click", exc );
            }

        }

        /// <summary>
        /// Unlike the owning panel's reset, clearing the text raises no filter click.
        /// </summary>
        private void _clearBtn_Click(System.Object sender, System.EventArgs e)
        {
            try {
                    _txtBox.Text = String.Empty;
                }
            catch (Exception exc) {
                ExceptionHelp.HandleException (this, "_clearBtn_Click", exc);
                }
        }
    }
}
