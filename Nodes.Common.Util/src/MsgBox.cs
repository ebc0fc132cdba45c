/*
 * Wrappers over MessageBox.Show that fix the caption, buttons and icon for each kind of message,
 * so callers pass only the text.
 */
using System.Windows.Forms;

namespace Nodes.Common.Util
{
    /// <summary>
    /// 统一的消息框
    /// </summary>
    public static class MsgBox
    {
        public static void OK(string msg)
        {
            MessageBox.Show(msg, "系统信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void Warn(string msg)
        {
            MessageBox.Show(msg, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void Err(string msg)
        {
            MessageBox.Show(msg, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult Ask(string msg)
        {
            return MessageBox.Show(msg, "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Yes, No or Cancel is returned; closing the box also gives Cancel.
        /// </summary>
        public static DialogResult Save(string msg)
        {
            return MessageBox.Show(msg, "保存", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }
    }
}
