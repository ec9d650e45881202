/*
 * A tab page lets the user pick one of three scopes (All, Installed, User) with radio buttons in a
 * framed panel. Clicking a radio records its scope in _activeScopeFilter and immediately raises
 * the filter button's Click, which is exposed as FilterClick. The ActiveScopeFilter setter and
 * ResetFilter change the field and the radio checks without raising Click. When the page is
 * disabled, the active radio is unchecked, and when it is enabled again the field restores the
 * check. The reset button gets no handler here; the owning panel wires it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using DRAVEVIO.Robotics.Dcl;
using DRAVEVIO.Robotics.Tps.Resources;
using DRAVEVIO.Robotics.Tps.Windows.Forms;

namespace DRAVEVIO.Robotics.Tps.Controls {
    public enum ScopeFilter {
        All,
        Installed,
        User
    }
    
    internal class TpsViewTabPage : DRAVEVIO.Robotics.Tps.Windows.Forms.TabPage {

        private Panel  _declPnl;
        private RadioButton _rdAll;
        private RadioButton _rdInstalled;
        private RadioButton _rdUser;
        private FilterButton _filterBtn;
        /// <summary>
        /// Reachable from the containing assembly so the owning panel can attach its reset handler.
        /// </summary>
        internal Button _resetBtn;

        private SolidBrush _brush;
        private TpsResourceManager _tpsRM;
        
        /// <summary>
        /// The field is kept apart from the radios' Checked state, so the choice survives the
        /// radios being cleared while the page is disabled.
        /// </summary>
        private ScopeFilter _activeScopeFilter;

        /// <summary>
        /// ResetFilter must follow InitializeComponent because it needs the radios; it starts the
        /// page on All.
        /// </summary>
        public TpsViewTabPage() {
            try {
                _tpsRM = new TpsResourceManager();

                InitializeComponent();
                ResetFilter();
                _brush = new SolidBrush( Color.Black );
                this.Paint             += new PaintEventHandler( TpsViewTabPage_Paint );
                this.EnabledChanged    += new EventHandler(EnabledStatusChanged);
            }
            catch( Exception exc ) {
                ExceptionHelp.GenerateException( this, "TpsViewTabPage", exc );
            }
        }
        protected override void Dispose(bool disposing) {
            if(disposing){
                if(_rdAll != null ){
                    _rdAll.Dispose();
                }
                _rdAll = null;
                
                if(_rdInstalled != null ){
                    _rdInstalled.Dispose();
                }
                _rdInstalled = null;
                
                if(_rdUser != null ){
                    _rdUser.Dispose();
                }
                _rdUser = null;
                
                if(_declPnl != null){
                    _declPnl.Dispose();
                }
                _declPnl = null;
                if(_resetBtn != null){
                    _resetBtn.Dispose();
                }
                _resetBtn = null;
                if(_filterBtn != null){
                    _filterBtn.Dispose();
                }
                _filterBtn = null;
                
                if( _brush != null ) {
                    _brush.Dispose();
                }
                _brush = null;
            }
            base.Dispose( disposing );
        }
        
        public event EventHandler FilterClick {
            add { _filterBtn.Click += value; }
            remove { _filterBtn.Click -= value; }
        }

        /// <summary>
        /// Any value other than Installed or User, including an out-of-range cast, checks the All
        /// radio while the field keeps the raw value. Only Checked is changed and FilterChanged
        /// listens to Click, so setting the scope does not trigger a filter.
        /// </summary>
        public ScopeFilter ActiveScopeFilter {
            get {
                return _activeScopeFilter;
            }
            set {
                try {
                    _activeScopeFilter = value;
                    switch(value){
                        case ScopeFilter.Installed: {
                            _rdAll.Checked = false;
                            _rdInstalled.Checked = true;
                            _rdUser.Checked = false;
                            break;
                        }
                        case ScopeFilter.User: {
                            _rdAll.Checked = false;
                            _rdInstalled.Checked = false;
                            _rdUser.Checked = true;
                            break;
                        }
                        default: {
                            _rdAll.Checked = true;
                            _rdInstalled.Checked = false;
                            _rdUser.Checked = false;
                            break;
                        }
                    }
                }
                catch( Exception exc ) {
                    ExceptionHelp.GenerateException( this, "set ActiveScopeFilter", exc );
                }
            }
        }

        /// <summary>
        /// Gives the same state as setting All, but catches GeneralException separately and passes
        /// it to ReThrowException.
        /// </summary>
        public void ResetFilter() {
            try {
                _rdAll.Checked = true;
                _rdInstalled.Checked = false;
                _rdUser.Checked = false;
                _activeScopeFilter = ScopeFilter.All;
            }
            catch ( GeneralException exc ) {
                ExceptionHelp.ReThrowException( this, "ResetFilter", exc );
            }
            catch ( Exception exc ) {
                ExceptionHelp.GenerateException( this, "ResetFilter", exc );
            }
        }

        /// <summary>
        /// The three radios share _declPnl, so checking one clears the others; they are stacked 32
        /// pixels apart (y 10, 42, 74) within its 106-pixel height. The buttons use a fixed y of
        /// 207.
        /// </summary>
        private void InitializeComponent() {
            try {
                _declPnl = new Panel();
                _rdAll = new RadioButton();
                _rdInstalled = new RadioButton();
                _rdUser = new RadioButton();
                _resetBtn = new Button();
                _filterBtn = new FilterButton();

                this.Size     = new Size(383,240);
                this.Location = new Point(0,50);

                _declPnl.Size     = new Size(353,106);
                _declPnl.Location = new Point(20,10);
                _declPnl.BackColor = this.BackColor;

                _rdAll.Location          = new Point(10,10);
                _rdAll.Size              = new Size(300,22);
                _rdAll.Font              = TpsFont.Font12b;
                _rdAll.Text              = _tpsRM.GetString("CINSTR_EXP_ABC_ALL");
                _rdAll.Click            += new EventHandler(FilterChanged);

                _rdInstalled.Location    = new Point(10,42);
                _rdInstalled.Size        = new Size(300,22);
                _rdInstalled.Font        = TpsFont.Font12b;
                _rdInstalled.Text        = _tpsRM.GetString("CINSTR_EXP_VIEW_INSTALLED");
                _rdInstalled.Click      += new EventHandler(FilterChanged);

                _rdUser.Location         = new Point(10,74);
                _rdUser.Size             = new Size(300,22);
                _rdUser.Font             = TpsFont.Font12b;
                _rdUser.Text             = _tpsRM.GetString("CINSTR_EXP_VIEW_USER");
                _rdUser.Click           += new EventHandler(FilterChanged);

                _declPnl.Controls.Add(_rdAll);
                _declPnl.Controls.Add(_rdInstalled);
                _declPnl.Controls.Add(_rdUser);

                _resetBtn.Size                  = new Size(92, 40);
                _resetBtn.Location              = new Point(90, 207);
                _resetBtn.Font                  = TpsFont.Font12b;
                _resetBtn.Text                  = _tpsRM.GetString("FILTPNL_TXT_RESET");

                _filterBtn.Size                 = new Size(102, 40);
                _filterBtn.Location             = new Point(271, 207);
                _filterBtn.Font                 = TpsFont.Font12b;
                _filterBtn.Text                 = _tpsRM.GetString("FILTPNL_TXT_FILTER");
                
                this.Controls.Add( _declPnl );
                this.Controls.Add( _resetBtn );
                this.Controls.Add( _filterBtn );

            }
            catch( Exception exc ) {
                ExceptionHelp.GenerateException( this, "InitializeComponent", exc );
            }
        }

        /// <summary>
        /// The frame is drawn just outside _declPnl. With the panel at (20,10) and size 353x106,
        /// the top strip is (19,9,355,1), the right is (373,10,1,106), the bottom is (20,116,354,1)
        /// and the left is (19,10,1,107).
        /// </summary>
        private void TpsViewTabPage_Paint( object sender, PaintEventArgs pe ) {
            try {
                pe.Graphics.FillRectangle(_brush, _declPnl.Left - 1 , _declPnl.Top - 1 , _declPnl.Width +2, 1);
                pe.Graphics.FillRectangle(_brush, _declPnl.Right , _declPnl.Top , 1, _declPnl.Height);
                pe.Graphics.FillRectangle(_brush, _declPnl.Left , _declPnl.Bottom , _declPnl.Width + 1, 1);
                pe.Graphics.FillRectangle(_brush, _declPnl.Left - 1 , _declPnl.Top , 1, _declPnl.Height + 1);
            }
            catch( Exception exc ) {
                ExceptionHelp.HandleException( this, "TpsViewTabPage_Paint", exc );
            }
        }

        /// <summary>
        /// Every radio click raises the filter, even a click on the radio already selected. A
        /// sender that matches none of the radios leaves the scope unchanged but still triggers the
        /// filter.
        /// </summary>
        private void FilterChanged( object sender, EventArgs e ) {
            try {
                if(sender.Equals(_rdAll)){
                    _activeScopeFilter = ScopeFilter.All;
                }else if(sender.Equals(_rdInstalled)){
                    _activeScopeFilter = ScopeFilter.Installed;
                }else if(sender.Equals(_rdUser)){
                    _activeScopeFilter = ScopeFilter.User;
                }
                _filterBtn.PerformClick();
            }
            catch( Exception exc ) {
                ExceptionHelp.HandleException( this, "FilterChanged", exc );
            }
        }
        /// <summary>
        /// Only the radio of the stored scope is checked or unchecked; the field itself is never
        /// changed. Because Checked is set directly, no Click reaches FilterChanged.
        /// </summary>
        private void EnabledStatusChanged(object sender, EventArgs e){

            try {
                if(this.Enabled == true){
                    switch(_activeScopeFilter){
                        case ScopeFilter.All:
                            _rdAll.Checked = true;
                            break;
                        case ScopeFilter.Installed:
                            _rdInstalled.Checked = true;
                            break;
                        case ScopeFilter.User:
                            _rdUser.Checked = true;
                            break;
                        default:
                            break;
                    }
                }else {
                    switch(_activeScopeFilter){
                        case ScopeFilter.All:
                            _rdAll.Checked = false;
                            break;
                        case ScopeFilter.Installed:
                            _rdInstalled.Checked = false;
                            break;
                        case ScopeFilter.User:
                            _rdUser.Checked = false;
                            break;
                        default:
                            break;
                    }
                }
            }
            catch( Exception exc ) {
                ExceptionHelp.HandleException( this, "EnabledChanged", exc );
            }
        }
    }
}
