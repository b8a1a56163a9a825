using Gizmox.WebGUI.Forms;

namespace EnsinoBasico
{
    public static class MyMsg
    {
        /// <summary>Shows a warning in a message box.</summary>
        public static void W(string text)
        {
            MessageBox.Show(text);
        }
    }
}
