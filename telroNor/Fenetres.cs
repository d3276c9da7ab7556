/*
 * Saves and restores each form's position, size and window state through RegEdit, under the
 * product name and a section built from the form's name. Load_Form and Unload_Form wrap
 * GetFormSettings and SetFormSettings so both sides read and write the same keys. The rest are
 * stateless WinForms helpers: centering forms and controls, selecting combo items by key or value,
 * searching or enabling control trees recursively, shrinking tall forms, painting a gradient and
 * adding up a control's location through its parents.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace telroNor
{
    public class Fenetres
    {
        public enum CentrerControl
        {
            Horizontal,
            Vertical,
            Both
        }



        /// <summary>
        /// Each stored value falls back to the form's current value. A saved Minimized state is
        /// skipped, so the form never reopens minimized.
        /// </summary>
        public static void GetFormSettings(Form frm)
        {
            frm.Top = RegEdit.GetSettings(Application.ProductName, "Form-" + frm.Name, "Top", frm.Top);
            frm.Left = RegEdit.GetSettings(Application.ProductName, "Form-" + frm.Name, "Left", frm.Left);
            frm.Width = RegEdit.GetSettings(Application.ProductName, "Form-" + frm.Name, "Width", frm.Width);
            frm.Height = RegEdit.GetSettings(Application.ProductName, "Form-" + frm.Name, "Height", frm.Height);
            int WindowState = RegEdit.GetSettings(Application.ProductName, "Form-" + frm.Name, "State", (int)frm.WindowState);
            if (WindowState != (int)FormWindowState.Minimized)
                frm.WindowState = (FormWindowState)WindowState;
            frm.Refresh();
        }

        /// <summary>
        /// The state is always saved, but position and size only in Normal state, so a maximized
        /// form keeps its last normal bounds for the next restore.
        /// </summary>
        public static void SetFormSettings(Form frm)
        {
            RegEdit.SetSettings(Application.ProductName, "Form-" + frm.Name, "State", (int)frm.WindowState);
            if (frm.WindowState != FormWindowState.Normal)
                return;
            RegEdit.SetSettings(Application.ProductName, "Form-" + frm.Name, "Top", frm.Top);
            RegEdit.SetSettings(Application.ProductName, "Form-" + frm.Name, "Left", frm.Left);
            RegEdit.SetSettings(Application.ProductName, "Form-" + frm.Name, "Width", frm.Width);
            RegEdit.SetSettings(Application.ProductName, "Form-" + frm.Name, "Height", frm.Height);
        }

        public static void Load_Form(Form frm)
        {

            Fenetres.GetFormSettings(frm);
        }

        public static void Unload_Form(Form frm)
        {
            Fenetres.SetFormSettings(frm);
        }

        /// <summary>
        /// Only the working area's size is used, not its origin. Example: a 1920x1040 working area
        /// and an 800x600 form give Left 560 and Top 220.
        /// </summary>
        public static void CenterForm(Form frm)
        {
            System.Drawing.Rectangle ScreenArea = Screen.PrimaryScreen.WorkingArea;
            frm.Left = (ScreenArea.Width - frm.Width) / 2;
            frm.Top = (ScreenArea.Height - frm.Height) / 2;
        }

        /// <summary>
        /// Items may be KeyValuePair&lt;string,string&gt; or plain strings; when the cast fails,
        /// the item is read as a string instead. The first match wins, and no match leaves the
        /// selection unchanged.
        /// </summary>
        public static void SetComboIndexFromKey(ComboBox cbo, string Key)
        {
            for (int i = 0; i < cbo.Items.Count; i++)
            {
                string keyref = "";
                try
                {
                  keyref = ((System.Collections.Generic.KeyValuePair<string, string>)cbo.Items[i]).Key;

                }
                catch
                {
                  keyref = cbo.Items[i] as string;
                }
                if (keyref == Key)
                {
                    cbo.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// This mirrors SetComboIndexFromKey but compares each pair's Value.
        /// </summary>
        public static void SetComboIndexFromValue(ComboBox cbo, string Value)
        {
            for (int i = 0; i < cbo.Items.Count; i++)
            {
                string keyref = "";
                try
                {
                    keyref = ((System.Collections.Generic.KeyValuePair<string, string>)cbo.Items[i]).Value;
                }
                catch
                {
                  keyref = cbo.Items[i] as string;
                    
                }
                
           
                if (keyref == Value)
                {
                    cbo.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// The form shrinks only when it is taller than the working area minus 5 pixels and the
        /// working area is at most 768 pixels high. Example: with a 728 pixel working area and an
        /// 800 pixel form, the height becomes 723 and Top 0. For FrmPreferences, tabControl1 is
        /// then set to 628.
        /// </summary>
        public static void SetWindowSize(Form frm)
        {
            int MinHeight = 768;
            int ScreenHeight = Screen.PrimaryScreen.WorkingArea.Height - 5;
            if (frm.Height <= ScreenHeight) return;
            if (Screen.PrimaryScreen.WorkingArea.Height > MinHeight) return;
            frm.Height = ScreenHeight;
            frm.Top = 0;
            switch (frm.Name)
            {
                case "FrmPreferences":
                    //-----------------------------------------
                    // Ajustement Height de tabControl
                    //-----------------------------------------
                    Control ctl = FindControlFromName(frm, "tabControl1");
                    if (ctl != null) ctl.Height = ScreenHeight - 95;
                    break;
            }
        }

        /// <summary>
        /// The search is depth-first and case-insensitive. It returns the first match found, or
        /// null when there is none.
        /// </summary>
        public static Control FindControlFromName(Control ctl, string name)
        {
            foreach (Control c in ctl.Controls)
            {
                if (c.Name.ToUpper() == name.ToUpper()) return c;
                if (c.Controls.Count > 0)
                {
                    Control found = FindControlFromName(c, name);
                    if (found != null) return found;
                }
            }
            return null;
        }

        public static void PaintControlGradient(Control Ctl, System.Drawing.Color ColorStart, System.Drawing.Color ColorEnd, PaintEventArgs e)
        {
            // The rectangle is one pixel smaller than the control, so the black border drawn over
            // the gradient stays inside the control.
            System.Drawing.Rectangle clientRect = new System.Drawing.Rectangle(0, 0, Ctl.Width - 1, Ctl.Height - 1);
            System.Drawing.Brush linearGradientBrush = new System.Drawing.Drawing2D.LinearGradientBrush(clientRect, ColorStart, ColorEnd, System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal);
            e.Graphics.FillRectangle(linearGradientBrush, clientRect);
            e.Graphics.DrawRectangle(new System.Drawing.Pen(System.Drawing.Brushes.Black), clientRect);
        }

        /// <summary>
        /// Without a parent, the property access throws and the empty catch leaves the control
        /// where it was.
        /// </summary>
        public static void CentrerControlSurParent(Control Ctrl,CentrerControl TpCenter = CentrerControl.Both)
        {
            try
            {
                if (TpCenter == CentrerControl.Horizontal || TpCenter == CentrerControl.Both)
                    Ctrl.Left = (Ctrl.Parent.Width - Ctrl.Width) / 2;
                if (TpCenter == CentrerControl.Vertical || TpCenter == CentrerControl.Both)
                    Ctrl.Top = (Ctrl.Parent.Height - Ctrl.Height) / 2;
            }
            catch { }

        }

        /// <summary>
        /// Forms are never disabled themselves, neither at the top nor nested, but every control
        /// inside them is, at any depth.
        /// </summary>
        public static void SetEnabledProperty(Control ControlToDisable,bool Enabled)
        {
            if (ControlToDisable is Form == false)  ControlToDisable.Enabled = Enabled;
            foreach (Control ctrl in ControlToDisable.Controls)
            {
                if (ctrl.Controls.Count > 0) SetEnabledProperty(ctrl, Enabled);
                if (ctrl is Form)
                {}
                else ctrl.Enabled = Enabled;
            }
        }

        /// <summary>
        /// The control's Location is added to each ancestor's Location up to the top-level one.
        /// Example: a control at (10,20) in a panel at (5,5) on a form at (100,100) gives
        /// (115,125).
        /// </summary>
        public static System.Drawing.Point AbsoluteControlLocation(Control ctl)
        {
            if (ctl is Form) return ctl.Location;

          System.Drawing.Point top = ctl.Location;
          Control ancestor = ctl.Parent;
          do
          {
              top.X += ancestor.Location.X;
              top.Y += ancestor.Location.Y;
              ancestor = ancestor.Parent;
          }
          while (ancestor != null);
            return top;
        }
        
      }
}
