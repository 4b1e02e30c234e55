/*
 * Check box that writes its checked state into a ParameterFilter whenever the state changes. It
 * raises PropertyChanged when its ParameterFilter or Value property is assigned. Each constructor
 * calls InitializeComponent first, which attaches the CheckedChanged handler, so a filter supplied
 * afterwards receives every later toggle.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using IXVANOR.Mapping.Tool.DataContracts.Filters;

namespace IXVANOR.Cam.GenericCamUI.UserControls
{
    public sealed class BooleanCheckBox : CheckBox, INotifyPropertyChanged
    {
        #region Fields

        private ParameterFilter _parameterFilter;
        private object _value;
        #endregion

        #region Constructors

        public BooleanCheckBox()
        {
            InitializeComponent();
        }

        public BooleanCheckBox(ParameterFilter parameterFilter)
        {
            InitializeComponent();
            // Assigned through the property so PropertyChanged fires, although no subscriber can
            // be attached yet while the constructor runs.
            ParameterFilter = parameterFilter;
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            CheckedChanged += BooleanCheckBox_CheckedChanged;
            ResumeLayout(false);
        }
        #endregion

        #region Properties

        public ParameterFilter ParameterFilter
        {
            get { return _parameterFilter; }
            set
            {
                _parameterFilter = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Holds any object and raises PropertyChanged on assignment; nothing here ties it to
        /// Checked.
        /// </summary>
        public object Value
        {
            get { return _value; }
            set
            {
                _value = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Copied to a local so a handler removed between the null check and the call cannot
            // lead to invoking null.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region View Method's

        private void BooleanCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            // Stores a bool rather than text in the filter; ParameterFilter has to be set before
            // the box is toggled, because it is dereferenced here without a check.
            ParameterFilter.Value = Checked;
        }

        #endregion
    }
}
