using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Phoenix.Tests
{
    /// <summary>
    /// Drives Windows Forms in-process: finds controls, clicks them, pumps messages and answers
    /// the modal forms that a click opens.
    /// </summary>
    public static class Gui
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// A field of a form or control, private ones included
        /// </summary>
        public static T Field<T>(object _Owner, string _Name)
        {
            for (Type lType = _Owner.GetType(); lType != null; lType = lType.BaseType)
            {
                FieldInfo lField = lType.GetField(_Name, Any | BindingFlags.DeclaredOnly);
                if (lField != null)
                    return (T)lField.GetValue(_Owner);
            }
            throw new ArgumentException("No field " + _Name);
        }

        /// <summary>
        /// The first control under _Parent with that text
        /// </summary>
        public static T Find<T>(Control _Parent, string _Text) where T : Control
        {
            foreach (Control lControl in _Parent.Controls)
            {
                if (lControl is T && lControl.Text == _Text)
                    return (T)lControl;
                T lFound = FindOrNull<T>(lControl, _Text);
                if (lFound != null)
                    return lFound;
            }
            throw new ArgumentException("No control " + _Text);
        }

        static T FindOrNull<T>(Control _Parent, string _Text) where T : Control
        {
            try { return Find<T>(_Parent, _Text); }
            catch (ArgumentException) { return null; }
        }

        /// <summary>
        /// Pumps messages until the condition holds (ten seconds at most)
        /// </summary>
        public static void Until(Func<bool> _Condition)
        {
            Stopwatch lWatch = Stopwatch.StartNew();
            while (!_Condition())
            {
                if (lWatch.ElapsedMilliseconds > 10000)
                    throw new TimeoutException("The form never reached the expected state");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Pumps messages for a while
        /// </summary>
        public static void Pump(int _Milliseconds)
        {
            Stopwatch lWatch = Stopwatch.StartNew();
            while (lWatch.ElapsedMilliseconds < _Milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Runs _Open (which shows modal forms), answering each new form in turn with the next
        /// answer; an answer may open further forms. Returns the forms answered.
        /// </summary>
        public static List<Form> Modal(Action _Open, params Action<Form>[] _Answers)
        {
            HashSet<Form> lSeen = new HashSet<Form>();
            foreach (Form lForm in Application.OpenForms)
                lSeen.Add(lForm);
            List<Form> lAnswered = new List<Form>();
            Exception lFailure = null;
            System.Windows.Forms.Timer lTimer = new System.Windows.Forms.Timer { Interval = 50 };
            lTimer.Tick += delegate
            {
                foreach (Form lForm in new List<Form>(EnumerateOpenForms()))
                {
                    if (lSeen.Contains(lForm) || !lForm.Visible || !lForm.IsHandleCreated || lAnswered.Count >= _Answers.Length)
                        continue;
                    lSeen.Add(lForm);
                    Action<Form> lAnswer = _Answers[lAnswered.Count];
                    lAnswered.Add(lForm);
                    lForm.BeginInvoke((Action)delegate
                    {
                        // A failed answer closes its form, so that the test goes on and reports it
                        try { lAnswer(lForm); }
                        catch (Exception ex) { lFailure = lFailure ?? ex; lForm.Close(); }
                    });
                }
            };
            lTimer.Start();
            try
            {
                _Open();
            }
            finally
            {
                lTimer.Stop();
                lTimer.Dispose();
            }
            if (lFailure != null)
                throw new InvalidOperationException("An answer failed: " + lFailure.Message, lFailure);
            if (lAnswered.Count != _Answers.Length)
                throw new InvalidOperationException(lAnswered.Count + " of " + _Answers.Length + " forms were shown");
            return lAnswered;
        }

        static IEnumerable<Form> EnumerateOpenForms()
        {
            Form[] lForms = new Form[Application.OpenForms.Count];
            for (int i = 0; i < lForms.Length; i++)
                lForms[i] = Application.OpenForms[i];
            return lForms;
        }

        /// <summary>
        /// The text of a message box, which then closes
        /// </summary>
        public static Action<Form> MessageBox(Action<string> _Text)
        {
            return lBox =>
            {
                _Text(Field<string>(lBox, "msgbox_text"));
                lBox.DialogResult = DialogResult.OK;
            };
        }

        /// <summary>
        /// Clicks the button with that text
        /// </summary>
        public static void Click(Control _Parent, string _Text)
        {
            Find<Button>(_Parent, _Text).PerformClick();
        }

        /// <summary>
        /// A double-click on a control, as the mouse gives it
        /// </summary>
        public static void DoubleClick(Control _Control)
        {
            typeof(Control).GetMethod("OnDoubleClick", Any).Invoke(_Control, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// A press of the mouse button on a control at a point
        /// </summary>
        public static void MouseDown(Control _Control, MouseButtons _Button, int _X, int _Y)
        {
            typeof(Control).GetMethod("OnMouseDown", Any).Invoke(_Control, new object[] { new MouseEventArgs(_Button, 1, _X, _Y, 0) });
        }

        /// <summary>
        /// Clicks the editor button of a property of the grid, as a user does
        /// </summary>
        public static void EditProperty(PropertyGrid _Grid, string _Label)
        {
            GridItem lRoot = _Grid.SelectedGridItem;
            while (lRoot.Parent != null)
                lRoot = lRoot.Parent;
            _Grid.SelectedGridItem = FindItem(lRoot, _Label);
            ClickEditorButton(_Grid);
        }

        static void ClickEditorButton(Control _Parent)
        {
            foreach (Control lView in _Parent.Controls)
            {
                MethodInfo lClick = lView.GetType().GetMethod("DropDownButtonClicked", Any);
                if (lClick != null)
                    lClick.Invoke(lView, new object[] { lView, EventArgs.Empty });
                else
                    ClickEditorButton(lView);
            }
        }

        static GridItem FindItem(GridItem _Parent, string _Label)
        {
            foreach (GridItem lItem in _Parent.GridItems)
            {
                if (lItem.Label == _Label)
                    return lItem;
                GridItem lFound = FindItem(lItem, _Label);
                if (lFound != null)
                    return lFound;
            }
            return null;
        }
    }
}
