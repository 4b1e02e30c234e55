/*
 * Text box that limits typed characters according to ValidationType and copies its text into a
 * ParameterFilter on every change. When it is built with a connected box and an alternative
 * filter, the ParameterFilter getter returns the alternative filter while this box has text and
 * the connected box is empty, so the value goes to a different filter. The getter also fills the
 * chosen filter's Value from Text when that value is still null. OnKeyPress runs the base handler
 * first, then either marks the key handled or rewrites it, so rejected keys never reach Text.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using IXVANOR.Cam.GenericCamUI.Enums;
using IXVANOR.Mapping.Tool.DataContracts.Filters;

namespace IXVANOR.Cam.GenericCamUI.UserControls
{
    public sealed class ValidationTextBox : TextBox
    {
        #region Fields

        private readonly ValidationTextBox _connectedTextBox;
        private readonly ParameterFilter _alternativeParameterFilter;
        private ParameterFilter _parameterFilter;

        private EValidationType _validationType;

        #endregion

        #region Constructors
        public ValidationTextBox()
        {
            InitializeComponent();
        }

        public ValidationTextBox(ParameterFilter parameterFilter)
        {
            InitializeComponent();
            AcceptsReturn = true;
            ParameterFilter = parameterFilter;
        }

        public ValidationTextBox(ParameterFilter parameterFilter, ValidationTextBox connectedTextBox,
            ParameterFilter alternativeParameterFilter)
        {
            InitializeComponent();
            _connectedTextBox = connectedTextBox;
            _alternativeParameterFilter = alternativeParameterFilter;
            AcceptsReturn = true;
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
            TextChanged += ValidationTextBox_TextChanged;
            ResumeLayout(false);
        }
        #endregion

        #region Properties

        public ParameterFilter ParameterFilter
        {
            get
            {
                var parameterFilter = _parameterFilter;

                // For example, if this box holds "5" and the connected box is empty, the
                // alternative filter is returned; once the connected box gets text, the primary
                // filter is returned again.
                if (!string.IsNullOrEmpty(Text) && _connectedTextBox != null && string.IsNullOrEmpty(_connectedTextBox.Text))
                {
                    parameterFilter = _alternativeParameterFilter;
                }

                // Only a null Value is filled, so an existing value is kept and empty text never
                // seeds the filter.
                if (parameterFilter.Value == null && !string.IsNullOrEmpty(Text))
                {
                    parameterFilter.Value = Text;
                }

                return parameterFilter;
            }
            set
            {
                _parameterFilter = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Event Method's

        private void ValidationTextBox_TextChanged(object sender, System.EventArgs e)
        {
            // Reads through the getter, so the filter choice and seeding above happen before the
            // raw Text, which may be empty, is stored.
            ParameterFilter.Value = Text;
        }

        #endregion

        #region Properties

        [Category("Validation")]
        [DefaultValue(EValidationType.Alpha)]
        [Description("The type for validation input")]
        public EValidationType ValidationType
        {
            get { return _validationType; }
            set { _validationType = value; }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Base runs first, so KeyPress subscribers see the key before the validation below may
            // suppress it; Alpha, or any type not listed, applies no restriction.
            base.OnKeyPress(e);
            switch (ValidationType)
            {
                case EValidationType.Decimal:
                    AllowOnlyDouble(e);
                    break;
                case EValidationType.Alpha:
                    break;
                case EValidationType.Numeric:
                    AllowOnlyNumeric(e);
                    break;
            }
        }

        private void AllowOnlyNumeric(KeyPressEventArgs e)
        {
            // Backspace is kept so a digits-only box can still delete.
            if (!(e.KeyChar == (char)Keys.Back || char.IsDigit(e.KeyChar)))
            {
                // Setting Handled drops the character, so letters, signs and separators typed here
                // never reach Text.
                e.Handled = true;
            }
        }

        private void AllowOnlyDouble(KeyPressEventArgs e)
        {
            char ch = e.KeyChar;
            // Checks the whole Text, so a point inside a selection that the keystroke would
            // replace still blocks a second point.
            if (ch == '.' && Text.IndexOf('.') != -1)
            {
                e.Handled = true;
                return;
            }
            if (char.IsDigit(ch) || ch == (char)Keys.Back || ch == '.')
                return;

            // A comma becomes a point so either separator can be typed: typing "3" then "," gives
            // "3.", while a comma after an existing point is dropped.
            if (ch == ',')
            {
                if (Text.IndexOf('.') != -1)
                    e.Handled = true;
                else
                    e.KeyChar = '.';
            }
            else
            {
                // Every other character, including a minus sign, is suppressed.
                e.Handled = true;
            }

        }
        #endregion
    }
}
