/*
 * Widens a combo box's drop-down list to fit its longest display text, reading rows from a
 * DataTable or DataView data source and returning without change for any other source.
 */
using Gizmox.WebGUI.Forms;
using System;
using System.Data;

namespace PedidosJustificacaoFaltas {

    public static class ComboBoxExtensions {

        public static void TrySetAutoDropDownWidth(this ComboBox cmb) {
            DataTable dt = cmb.DataSource as DataTable;
            if (dt == null) {
                DataView dv = cmb.DataSource as DataView;
                if (dv != null) {
                    dt = dv.ToTable();
                }
            }
            if (dt == null) {
                return;
            }

            int maxLength = 0;
            foreach (DataRow row in dt.Rows) {
                string text = row[cmb.DisplayMember].ToString().Trim();
                if (text.Length > maxLength) {
                    maxLength = text.Length;
                }
                // Scanning stops at 170 characters because 170 × 6 = 1020 already passes the
                // 1000-pixel cap.
                if (maxLength >= 170) {
                    break;
                }
            }

            // Roughly 6 pixels per character, capped at 1000; for example, a 40-character longest
            // item gives 240, and the drop-down is never made narrower than the box itself.
            int hintWidth = maxLength * 6;
            if (hintWidth > 1000) {
                hintWidth = 1000;
            }

            if (hintWidth <= cmb.Width) {
                cmb.DropDownWidth = cmb.Width;
            } else {
                cmb.DropDownWidth = hintWidth;
            }
        }
    }
}
