// Stand-in for Microsoft.WindowsCE.Forms (the Windows CE soft input panel): a desktop has no
// soft keyboard, so the panel only keeps its state. Its input methods are the ones named in the
// setting INPUT_METHODS (comma-separated CLSIDs), else a single plain keyboard.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WindowsCE.Forms
{
    public class InputMethod
    {
        public InputMethod(Guid clsid, string name) { Clsid = clsid; Name = name; }
        public Guid Clsid { get; private set; }
        public string Name { get; private set; }
    }

    public class InputMethodCollection
    {
        private readonly List<InputMethod> items = new List<InputMethod>();
        internal void Add(InputMethod method) { items.Add(method); }
        public int Count { get { return items.Count; } }
        public InputMethod this[int index] { get { return items[index]; } }
    }

    public class InputPanel : Component
    {
        private bool enabled;
        private readonly InputMethodCollection methods = new InputMethodCollection();

        public InputPanel()
        {
            string setting = Environment.GetEnvironmentVariable("INPUT_METHODS");
            if (!string.IsNullOrEmpty(setting))
                foreach (string clsid in setting.Split(','))
                    methods.Add(new InputMethod(new Guid(clsid.Trim()), clsid.Trim()));
            else
                methods.Add(new InputMethod(Guid.Empty, "Keyboard"));
            CurrentInputMethod = methods[0];
        }

        public InputPanel(IContainer container) : this() { container.Add(this); }

        public event EventHandler EnabledChanged;

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                if (enabled == value) return;
                enabled = value;
                if (EnabledChanged != null) EnabledChanged(this, EventArgs.Empty);
            }
        }

        public InputMethodCollection InputMethods { get { return methods; } }

        public InputMethod CurrentInputMethod { get; set; }

        /// <summary>The screen area the panel leaves free: with no soft keyboard shown, the whole work area.</summary>
        public Rectangle VisibleDesktop { get { return Screen.PrimaryScreen.WorkingArea; } }
    }
}
