/*
 * Keeps up to ten whole-model snapshots for undo and redo and updates two optional toolbar buttons
 * to match. AddUndo saves the current state before a change and clears redo. Undo and Redo each
 * save the current state on the other list before restoring the newest entry through
 * FileEdit.ResetAll_copy.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Code;

namespace Code
{
    public static class UndoClass
    {
        /// <summary>
        /// Newest entry last. Undo and Redo move one entry between the lists, so both together
        /// never hold more than ten.
        /// </summary>
        static List<XLiang> list_undo = new List<XLiang>();//撤销和刷新栈
        static List<XLiang> list_redo = new List<XLiang>();
        static ToolStripButton bttn_undo = null;
        static ToolStripButton bttn_redo = null;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddUndo()//增加撤销
        {
            list_undo.Add(GetCurrent());
            // The eleventh snapshot drops the oldest one.
            if (list_undo.Count > 10)
                list_undo.RemoveAt(0);
            if (bttn_undo != null)
                bttn_undo.Enabled = true;
            // A new change makes any redo entries invalid.
            if (list_redo.Count != 0)
            {
                list_redo.Clear();
                if (bttn_redo != null) bttn_redo.Enabled = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Undo()
        {
            if (list_undo.Count > 0)
            {
                list_redo.Add(GetCurrent());
                if (bttn_redo != null) bttn_redo.Enabled = true;
                // Restores the newest snapshot only after the present state has been saved for
                // redo.
                FileEdit.ResetAll_copy(list_undo[list_undo.Count - 1]);
                list_undo.RemoveAt(list_undo.Count - 1);
                if (list_undo.Count == 0 && bttn_undo != null)
                    bttn_undo.Enabled = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Redo()
        {
            if (list_redo.Count > 0)
            {
                list_undo.Add(GetCurrent());
                if (bttn_undo != null) bttn_undo.Enabled = true;
                FileEdit.ResetAll_copy(list_redo[list_redo.Count - 1]);
                list_redo.RemoveAt(list_redo.Count - 1);
                if (list_redo.Count == 0 && bttn_redo != null)
                    bttn_redo.Enabled = false;
            }
        }

        /// <summary>
        /// Until this is called, the buttons stay null and only the lists change.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetButton(ToolStripButton bttn_undo1, ToolStripButton bttn_redo1)
        {
            bttn_undo = bttn_undo1;
            bttn_redo = bttn_redo1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static XLiang GetCurrent(string txt = "")
        {
            XLiang xl = new XLiang();

            // The snapshot is labelled with the time it was taken.
            xl.txt = DateTime.Now.ToString("yyyy年MM月dd日 HH:mm:ss");

            xl.GetValue_copy();

            return xl;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Delete_Undo()//缓存列表
        {
            // Empties both histories and disables both buttons.
            if (list_undo.Count != 0)
            {
                list_undo.Clear();
                if (bttn_undo != null) bttn_undo.Enabled = false;
            }
            if (list_redo.Count != 0)
            {
                list_redo.Clear();
                if (bttn_redo != null) bttn_redo.Enabled = false;
            }
        }

    }

}
