using Gizmox.WebGUI.Forms;

namespace EnsinoBasico
{
    /// <summary>
    /// Warns of unsaved changes: while warnings are enabled, a change in a handed control (a text, a grid
    /// cell) puts the screen in edit mode, and the warning control then wears the warning template
    /// instead of its own.
    /// </summary>
    public class WarningOnDirty
    {
        private bool enabled;
        private bool isInEditMode;
        private Control warningControl;
        private string warningTemplate;
        private string originalTemplate;

        /// <summary>Set only while warnings are enabled: true gives the warning template, false the original one.</summary>
        public bool IsInEditMode
        {
            get { return isInEditMode; }
            set { if (enabled) SetState(value); }
        }

        public void SetControlsToHandlerWhenDirty(Control[] controls)
        {
            foreach (Control control in controls)
            {
                if (control is DataGridView grid)
                    grid.CellValueChanged += (sender, e) => IsInEditMode = true;
                else
                    control.TextChanged += (sender, e) => IsInEditMode = true;
            }
        }

        public void SetWarningCostumeTemplate(string template)
        {
            warningTemplate = template;
        }

        /// <summary>The control that shows the warning; with <paramref name="clearOnClick"/>, a click on it clears the state.</summary>
        public void SetWarningControl(Control control, bool clearOnClick)
        {
            warningControl = control;
            originalTemplate = control.CustomTemplate;
            if (clearOnClick && control is Button button)
                button.Click += (sender, e) => SetState(false);
        }

        public void SetWarningsToEnableTo(bool enable)
        {
            enabled = enable;
        }

        /// <summary>Gives the warning control its own template back and clears the edit state.</summary>
        public void SetOriginalWarningControlTemplate()
        {
            SetState(false);
        }

        private void SetState(bool editMode)
        {
            isInEditMode = editMode;
            if (warningControl != null)
                warningControl.CustomTemplate = editMode ? warningTemplate : originalTemplate;
        }
    }
}
