/*
 * xUnit facts that create the controls without a form, change their properties or simulate key
 * presses, and assert on the ParameterFilter.Value they write or on raised events. Press calls the
 * non-public OnKeyPress through reflection, so key filtering is judged from the event args'
 * Handled and KeyChar without a message loop.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using IXVANOR.Cam.GenericCamUI.Enums;
using IXVANOR.Cam.GenericCamUI.UserControls;
using IXVANOR.Mapping.Tool.DataContracts.Filters;
using Xunit;

namespace IXVANOR.Cam.GenericCamUI.Tests
{
    /// <summary>
    /// Drives the controls as a host form does and reads their filters back.
    /// </summary>
    public class ControlTests
    {
        #region BooleanCheckBox

        [Fact]
        public void CheckBoxWritesCheckedStateIntoFilter()
        {
            var filter = new ParameterFilter();
            var checkBox = new BooleanCheckBox(filter);

            // The checked state is stored as a boxed bool, and each toggle overwrites it.
            checkBox.Checked = true;
            Assert.Equal(true, filter.Value);

            checkBox.Checked = false;
            Assert.Equal(false, filter.Value);
        }

        [Fact]
        public void AssigningPropertiesRaisesPropertyChangedWithTheirNames()
        {
            var names = new List<string>();
            // Parameterless constructors raise nothing before the handlers attach. Only the three
            // assignments below should be recorded, in order.
            var checkBox = new BooleanCheckBox();
            var textBox = new ValidationTextBox();
            checkBox.PropertyChanged += (sender, e) => names.Add(e.PropertyName);
            textBox.PropertyChanged += (sender, e) => names.Add(e.PropertyName);

            checkBox.ParameterFilter = new ParameterFilter();
            checkBox.Value = 1;
            textBox.ParameterFilter = new ParameterFilter();

            Assert.Equal(new[] { "ParameterFilter", "Value", "ParameterFilter" }, names);
        }

        #endregion

        #region ValidationTextBox

        [Fact]
        public void TextGoesIntoFilterAndFillsAnUnsetValue()
        {
            var filter = new ParameterFilter();
            var textBox = new ValidationTextBox(filter);

            // Text is written into the filter as a string, not a parsed number.
            textBox.Text = "12";
            Assert.Equal("12", filter.Value);

            var unset = new ParameterFilter();
            // Swapping in a filter whose Value is null both replaces the reference and copies the
            // current text "12" into it.
            textBox.ParameterFilter = unset;
            Assert.Same(unset, textBox.ParameterFilter);
            Assert.Equal("12", unset.Value);
        }

        [Fact]
        public void ConnectedBoxWritesToAlternativeFilterWhilePartnerIsEmpty()
        {
            var partner = new ValidationTextBox(new ParameterFilter());
            var own = new ParameterFilter();
            var alternative = new ParameterFilter();
            var textBox = new ValidationTextBox(own, partner, alternative);

            // The partner is still empty, so "5" goes to the alternative filter and the own filter
            // stays null.
            textBox.Text = "5";
            Assert.Equal("5", alternative.Value);
            Assert.Null(own.Value);

            // Once the partner has text, writes go to the own filter, and the alternative keeps
            // its earlier "5".
            partner.Text = "1";
            textBox.Text = "7";
            Assert.Equal("7", own.Value);
            Assert.Equal("5", alternative.Value);
        }

        [Fact]
        public void KeysAreFilteredByValidationType()
        {
            var textBox = new ValidationTextBox(new ParameterFilter());

            textBox.ValidationType = EValidationType.Numeric;
            Assert.False(Press(textBox, '7').Handled);
            // Backspace must pass in numeric mode, or typed digits could not be deleted.
            Assert.False(Press(textBox, (char)Keys.Back).Handled);
            Assert.True(Press(textBox, 'a').Handled);

            textBox.ValidationType = EValidationType.Decimal;
            Assert.False(Press(textBox, '.').Handled);
            Assert.True(Press(textBox, 'a').Handled);
            // A comma is accepted but rewritten to '.', so the text always uses a dot separator.
            var comma = Press(textBox, ',');
            Assert.False(comma.Handled);
            Assert.Equal('.', comma.KeyChar);
            // With "3.5" already holding a separator, a second one of either kind is refused,
            // while digits still pass.
            textBox.Text = "3.5";
            Assert.True(Press(textBox, '.').Handled);
            Assert.True(Press(textBox, ',').Handled);
            Assert.False(Press(textBox, '2').Handled);

            textBox.ValidationType = EValidationType.Alpha;
            Assert.False(Press(textBox, 'a').Handled);
        }

        private static KeyPressEventArgs Press(ValidationTextBox textBox, char key)
        {
            var e = new KeyPressEventArgs(key);
            // NonPublic with Instance finds the protected OnKeyPress, and invoking it runs the
            // control's own key handling on e.
            typeof(ValidationTextBox)
                .GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(textBox, new object[] { e });
            return e;
        }

        #endregion
    }
}
