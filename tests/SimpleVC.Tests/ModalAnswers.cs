using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace SimpleVC.Tests
{
    /// <summary>
    /// Answers the modal message boxes of the code under test, in order, as a user would (OK when
    /// no answer is left), keeps their texts, and hands every other modal dialog once to Dialog.
    /// It works while a modal loop runs (ShowDialog, MessageBox.Show).
    /// </summary>
    public sealed class ModalAnswers : IDisposable
    {
        private readonly Queue<DialogResult> answers;
        private readonly HashSet<Form> seen = new HashSet<Form>();
        private readonly Timer timer = new Timer { Interval = 50 };

        public ModalAnswers(params DialogResult[] answers)
        {
            this.answers = new Queue<DialogResult>(answers);
            timer.Tick += Tick;
            timer.Start();
        }

        public List<string> Texts { get; } = new List<string>();

        public Action<Form> Dialog { get; set; }

        private void Tick(object sender, EventArgs e)
        {
            foreach (Form form in ToArray(Application.OpenForms))
            {
                if (!form.Modal || seen.Contains(form)) continue;
                seen.Add(form);
                if (form.GetType().Name == "MessageBoxForm")
                {
                    FieldInfo field = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    Texts.Add(field == null ? form.Text : (string)field.GetValue(form));
                    form.DialogResult = answers.Count > 0 ? answers.Dequeue() : DialogResult.OK;
                }
                else if (Dialog != null) Dialog(form);
            }
        }

        private static Form[] ToArray(FormCollection forms)
        {
            Form[] array = new Form[forms.Count];
            for (int i = 0; i < forms.Count; i++) array[i] = forms[i];
            return array;
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
