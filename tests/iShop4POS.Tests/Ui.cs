using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using iShop4POS;

namespace iShop4POS.Tests
{
    /// <summary>
    /// Drives the program's forms under Xvfb: keys through the form's own KeyDown, modal dialogs answered
    /// by queued handlers (a dialog with no handler left is recorded and cancelled).
    /// </summary>
    public static class Ui
    {
        private static readonly Queue<Action<Form>> _answers = new Queue<Action<Form>>();
        private static readonly HashSet<Form> _seen = new HashSet<Form>();
        private static Timer _timer;
        public static readonly List<string> Unanswered = new List<string>();

        /// <summary>
        /// The next modal dialog that comes up is handed to <paramref name="answer"/>, which sets its fields and closes it.
        /// </summary>
        public static void Answer(Action<Form> answer)
        {
            Start();
            _answers.Enqueue(answer);
        }

        /// <summary>
        /// Drops answers a failed test left queued.
        /// </summary>
        public static void Reset()
        {
            _answers.Clear();
            Unanswered.Clear();
        }

        public static void Start()
        {
            if (_timer != null) return;
            _timer = new Timer { Interval = 100 };
            _timer.Tick += (s, e) =>
            {
                _seen.RemoveWhere(f => f.IsDisposed || !f.Visible);
                foreach (Form f in Application.OpenForms)
                {
                    if (!f.Modal || !f.Visible || _seen.Contains(f)) continue;
                    _seen.Add(f);
                    if (_answers.Count > 0)
                        _answers.Dequeue()(f);
                    else
                    {
                        Unanswered.Add(f.GetType().Name + ": " + f.Text + " " + TextOf(f));
                        f.DialogResult = DialogResult.Cancel;
                    }
                    break;
                }
            };
            _timer.Start();
        }

        private static string TextOf(Control c)
        {
            string s = string.Empty;
            foreach (Control child in c.Controls)
                s += child.Text + " " + TextOf(child);
            return s.Trim();
        }

        /// <summary>
        /// Types the text and presses the keys through the form's KeyDown (the form has KeyPreview).
        /// </summary>
        public static void Type(Form form, string text, params Keys[] keys)
        {
            MethodInfo onKeyDown = typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (char c in text)
            {
                Keys k = char.IsDigit(c) ? Keys.D0 + (c - '0') : char.IsLetter(c) ? Keys.A + (char.ToUpper(c) - 'A') : c == '.' ? Keys.Decimal : c == '*' ? Keys.Multiply : Keys.None;
                onKeyDown.Invoke(form, new object[] { new KeyEventArgs(k) });
                Application.DoEvents();
            }
            foreach (Keys k in keys)
            {
                onKeyDown.Invoke(form, new object[] { new KeyEventArgs(k) });
                Application.DoEvents();
            }
        }

        public static T Field<T>(object obj, string name)
        {
            return (T)obj.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(obj);
        }

        public static T Call<T>(object obj, string name, params object[] args)
        {
            return (T)obj.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(obj, args);
        }

        /// <summary>
        /// The sale screen as FrmLogin opens it after a login, shown and loaded.
        /// </summary>
        public static FrmMain OpenMain(string cashierNo)
        {
            Start();
            RetailGlobal.CashierNo = cashierNo;
            Gfunc.InitSysVar();
            FrmMain main = new FrmMain(new FrmLogin(new FrmBackground()));
            main.Show();
            Application.DoEvents();
            return main;
        }
    }
}
