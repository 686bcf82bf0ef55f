/*
 * A read-only drop-down that lists every KnownColor name and paints each entry as a color swatch.
 * The constructor fills the list and then selects the first entry. The DrawItem handler turns each
 * item's name back into a Color to paint it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace UDRCSystem
{
    class ColorDropDownList : ComboBox
    {
        public ColorDropDownList()
        {
            base.DropDownStyle = ComboBoxStyle.DropDownList;
            base.DrawMode = DrawMode.OwnerDrawFixed;
            fillList();
            // The list must already be filled here, because selecting index 0 in an empty combo
            // box throws.
            SelectedIndex = 0;
            DrawItem += new DrawItemEventHandler(ColorDropDownList_DrawItem);
        }

        private void fillList()
        {
            string[] val = Enum.GetNames(typeof(KnownColor));
            Items.AddRange(val);
        }

        private void ColorDropDownList_DrawItem(object sender, DrawItemEventArgs e)
        {
            // An index of -1 comes with no item to draw, so there is nothing to paint.
            if (e.Index < 0)
                return;

            string text = (string)Items[e.Index];
            Color c = Color.FromName(text);
            // For 100x16 bounds the outline is 96x14, and the fill below then covers 95x13
            // starting one pixel in.
            Rectangle r = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 4, e.Bounds.Height - 2);
            Brush b = new SolidBrush(c);

            e.Graphics.DrawRectangle(Pens.Black, r);
            r.X += 1;
            r.Y += 1;
            r.Width -= 1;
            r.Height -= 1;
            e.Graphics.FillRectangle(b, r);
            b.Dispose();

        }

    }
}
