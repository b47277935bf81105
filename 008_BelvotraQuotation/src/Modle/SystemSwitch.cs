/*
 * Keeps a list of WinForms controls registered under SwitchType.InstructionMgr, and shows or hides
 * all of them when ShowInstrMgrBtn changes. Controls join with AddSwitch and leave with
 * RemoveSwitch. The property setter walks the list and switches to a control's UI thread when
 * needed.
 */
namespace Belvotra.Quotation.Modle
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public class SystemSwitch
    {
        private List<Control> _lstInstrMgrBtn;
        private bool _showInstrMgrBtn;

        /// <summary>
        /// None is ignored, as is any value the switch does not name. The list is created on the
        /// first registration, and a control added twice appears twice and is toggled twice.
        /// </summary>
        public void AddSwitch(Control item, SwitchType switchType)
        {
            switch (switchType)
            {
                case SwitchType.None:
                    return;

                case SwitchType.InstructionMgr:
                    if (this._lstInstrMgrBtn == null)
                    {
                        this._lstInstrMgrBtn = new List<Control>();
                    }
                    this._lstInstrMgrBtn.Add(item);
                    return;
            }
        }

        /// <summary>
        /// List.Remove deletes only the first match and does nothing when the control is absent.
        /// </summary>
        public void RemoveSwitch(Control item, SwitchType switchType)
        {
            switch (switchType)
            {
                case SwitchType.None:
                    return;

                case SwitchType.InstructionMgr:
                    if (this._lstInstrMgrBtn == null)
                    {
                        this._lstInstrMgrBtn = new List<Control>();
                    }
                    this._lstInstrMgrBtn.Remove(item);
                    return;
            }
        }

        public bool ShowInstrMgrBtn
        {
            get => 
                this._showInstrMgrBtn;
            set
            {
                // Only a real change walks the list, and setting the same value again touches no
                // control. Controls added after the last change therefore keep their own Visible
                // state until the value flips.
                if (this._showInstrMgrBtn != value)
                {
                    this._showInstrMgrBtn = value;
                    if ((this._lstInstrMgrBtn != null) && (this._lstInstrMgrBtn.Count > 0))
                    {
                        using (List<Control>.Enumerator enumerator = this._lstInstrMgrBtn.GetEnumerator())
                        {
                            Action method = null;
                            Control item;
                            while (enumerator.MoveNext())
                            {
                                item = enumerator.Current;
                                // A control created on another thread must be changed on that
                                // thread. Invoke runs the delegate there and waits for it to
                                // finish, so item still refers to the current control when the
                                // delegate reads it.
                                if (item.InvokeRequired)
                                {
                                    // One delegate is created and reused for every control,
                                    // because it reads the shared item variable, which is set
                                    // before each Invoke.
                                    if (method == null)
                                    {
                                        method = delegate {
                                            item.Visible = value;
                                        };
                                    }
                                    item.Invoke(method);
                                }
                                else
                                {
                                    item.Visible = value;
                                }
                            }
                        }
                    }
                }
            }
        }

        public enum SwitchType
        {
            None,
            InstructionMgr
        }
    }
}
