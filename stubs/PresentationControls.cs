// Stand-in for the CodeProject PresentationControls library (CheckBoxComboBox): only the members
// norneRix calls. A combo box whose items carry check boxes: CheckBoxItems holds one
// CheckBoxComboBoxItem per entry of Items (kept in step with Items whenever it is read), each drawn
// with a check box in the drop-down list; picking an item in the list toggles its check. Whenever a
// check changes, Text becomes the checked items' texts joined by ",". Text stays editable.
namespace PresentationControls
{
    using System;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.VisualStyles;

    public class CheckBoxComboBoxItem
    {
        private readonly CheckBoxComboBox owner;
        private bool isChecked;

        internal CheckBoxComboBoxItem(CheckBoxComboBox owner, object item)
        {
            this.owner = owner;
            Item = item;
        }

        internal object Item { get; private set; }

        public string Text
        {
            get
            {
                return owner.GetItemText(Item);
            }
        }

        public bool Checked
        {
            get
            {
                return isChecked;
            }
            set
            {
                if (isChecked != value)
                {
                    isChecked = value;
                    owner.ShowChecked();
                }
            }
        }
    }

    public class CheckBoxComboBoxItemList : Collection<CheckBoxComboBoxItem>
    {
    }

    public class CheckBoxComboBox : ComboBox
    {
        private readonly CheckBoxComboBoxItemList checkBoxItems = new CheckBoxComboBoxItemList();

        public CheckBoxComboBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        public CheckBoxComboBoxItemList CheckBoxItems
        {
            get
            {
                Sync();
                return checkBoxItems;
            }
        }

        // Removes every item with its check box and empties the text.
        public void Clear()
        {
            Items.Clear();
            checkBoxItems.Clear();
            Text = string.Empty;
        }

        internal void ShowChecked()
        {
            string text = string.Empty;
            foreach (CheckBoxComboBoxItem item in CheckBoxItems)
            {
                if (item.Checked)
                {
                    text += (text.Length > 0 ? "," : string.Empty) + item.Text;
                }
            }
            SelectedIndex = -1;
            Text = text;
            Invalidate();
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                bool isChecked = CheckBoxItems[e.Index].Checked;
                Point glyph = new Point(e.Bounds.X + 2, e.Bounds.Y + (e.Bounds.Height - 13) / 2);
                CheckBoxRenderer.DrawCheckBox(e.Graphics, glyph, isChecked ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal);
                Rectangle text = new Rectangle(e.Bounds.X + 18, e.Bounds.Y, e.Bounds.Width - 18, e.Bounds.Height);
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, text, e.ForeColor, TextFormatFlags.VerticalCenter);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            base.OnSelectionChangeCommitted(e);
            int index = SelectedIndex;
            if (index >= 0)
            {
                CheckBoxComboBoxItem item = CheckBoxItems[index];
                if (IsHandleCreated)
                {
                    BeginInvoke((MethodInvoker)delegate { item.Checked = !item.Checked; });
                }
                else
                {
                    item.Checked = !item.Checked;
                }
            }
        }

        private void Sync()
        {
            for (int i = 0; i < Items.Count; i++)
            {
                if (i >= checkBoxItems.Count || !Equals(checkBoxItems[i].Item, Items[i]))
                {
                    int found = -1;
                    for (int j = i + 1; j < checkBoxItems.Count && found < 0; j++)
                    {
                        if (Equals(checkBoxItems[j].Item, Items[i]))
                        {
                            found = j;
                        }
                    }
                    CheckBoxComboBoxItem item = found >= 0 ? checkBoxItems[found] : new CheckBoxComboBoxItem(this, Items[i]);
                    if (found >= 0)
                    {
                        checkBoxItems.RemoveAt(found);
                    }
                    checkBoxItems.Insert(i, item);
                }
            }
            while (checkBoxItems.Count > Items.Count)
            {
                checkBoxItems.RemoveAt(checkBoxItems.Count - 1);
            }
        }
    }
}
