using System.Web.UI.WebControls;

namespace PROJETO
{
    /// <summary>
    /// Input masks: the client script reads the mask attribute once ApplyMasks has hooked it.
    /// </summary>
    public static class Mask
    {
        /// <summary>
        /// The box takes at most Length characters, and for a mask of 9s only digits. A Reverse
        /// mask fills from the right, as numbers do.
        /// </summary>
        public static void SetMask(TextBox Control, string MaskText, int Length, bool Reverse = false)
        {
            Control.MaxLength = Length;
            Control.Attributes["mask"] = MaskText;
            if (Reverse)
                Control.Style["text-align"] = "right";
        }
    }
}
