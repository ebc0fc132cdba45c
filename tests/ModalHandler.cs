using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace Nodes.Asset.Tests
{
    /// <summary>
    /// Closes the modal message boxes and dialogs a form opens, from a timer on the UI thread, and records their
    /// text: a message box's message, or a dialog's title. Message boxes get Answer; other dialogs go to OnDialog,
    /// which fills and closes them (without OnDialog they are cancelled).
    /// </summary>
    public sealed class ModalHandler : IDisposable
    {
        public readonly List<string> Texts = new List<string>();
        public DialogResult Answer = DialogResult.Yes;
        public Action<Form> OnDialog;
        private readonly Timer timer = new Timer();
        private readonly HashSet<Form> seen = new HashSet<Form>();

        public ModalHandler()
        {
            timer.Interval = 50;
            timer.Tick += OnTick;
            timer.Start();
        }

        public ModalHandler(DialogResult answer) : this()
        {
            Answer = answer;
        }

        public string Last
        {
            get { return Texts.Count == 0 ? null : Texts[Texts.Count - 1]; }
        }

        private void OnTick(object sender, EventArgs e)
        {
            Form[] forms = new Form[Application.OpenForms.Count];
            ((System.Collections.ICollection)Application.OpenForms).CopyTo(forms, 0);
            foreach (Form f in forms)
            {
                if (!f.Modal || !f.Visible || seen.Contains(f))
                    continue;
                seen.Add(f);
                FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null)
                {
                    Texts.Add((string)text.GetValue(f));
                    f.DialogResult = Answer;
                }
                else
                {
                    Texts.Add(f.Text);
                    if (OnDialog != null)
                        OnDialog(f);
                    else
                        f.DialogResult = DialogResult.Cancel;
                }
            }
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
