/*
 * Builds a Windows Forms window with one check box and four validating text boxes, each bound to
 * its own ParameterFilter, and prints every filter's Value to the console once the window closes.
 * Main creates all filters up front so the FormClosed handler can capture them. AddRow then places
 * a label and its control side by side at a given vertical offset, which relies on _form already
 * being assigned.
 */
using System;
using System.Windows.Forms;
using IXVANOR.Cam.GenericCamUI.Enums;
using IXVANOR.Cam.GenericCamUI.UserControls;
using IXVANOR.Mapping.Tool.DataContracts.Filters;

namespace IXVANOR.Cam.GenericCamUI.Example
{
    /// <summary>
    /// Hosts the controls in a form and, when it closes, prints what they wrote into their filters.
    /// </summary>
    public static class Program
    {
        #region Fields

        /// <summary>
        /// Shared by Main and AddRow, so it must be set before the first AddRow call.
        /// </summary>
        private static Form _form;

        #endregion

        #region Main

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            var checkFilter = new ParameterFilter();
            var numericFilter = new ParameterFilter();
            var decimalFilter = new ParameterFilter();
            var firstFilter = new ParameterFilter();
            var secondFilter = new ParameterFilter();
            var alternativeFilter = new ParameterFilter();

            _form = new Form { Text = "Controls", Width = 420, Height = 260 };
            _form.Controls.Add(new BooleanCheckBox(checkFilter) { Text = "Boolean check box", Left = 10, Top = 10, Width = 200 });
            var numericBox = new ValidationTextBox(numericFilter) { ValidationType = EValidationType.Numeric };
            AddRow("Numeric (digits only)", numericBox, 50);
            var decimalBox = new ValidationTextBox(decimalFilter) { ValidationType = EValidationType.Decimal };
            AddRow("Decimal (',' becomes '.')", decimalBox, 90);
            var firstBox = new ValidationTextBox(firstFilter);
            AddRow("First of the pair", firstBox, 130);
            // This box gets firstBox as its partner plus alternativeFilter, so its text lands in
            // alternativeFilter while firstBox is empty.
            AddRow("Second (alternative if first empty)", new ValidationTextBox(secondFilter, firstBox, alternativeFilter), 170);

            // Runs after the window closes. A filter that was never written prints as an empty
            // string, because a null Value interpolates to nothing.
            _form.FormClosed += (sender, e) =>
            {
                Console.WriteLine($"Check box: {checkFilter.Value}");
                Console.WriteLine($"Numeric: {numericFilter.Value}");
                Console.WriteLine($"Decimal: {decimalFilter.Value}");
                Console.WriteLine($"First: {firstFilter.Value}");
                Console.WriteLine($"Second: {secondFilter.Value}");
                Console.WriteLine($"Alternative: {alternativeFilter.Value}");
            };
            Application.Run(_form);
        }

        /// <summary>
        /// Labels span x 10 to 240 and controls start at 250. A call with top 90 puts both at y 90,
        /// and rows are spaced 40 apart by the callers.
        /// </summary>
        private static void AddRow(string text, Control control, int top)
        {
            _form.Controls.Add(new Label { Text = text, Left = 10, Top = top, Width = 230 });
            control.Left = 250;
            control.Top = top;
            _form.Controls.Add(control);
        }

        #endregion
    }
}
