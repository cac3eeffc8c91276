/*
 * A DotNetBar item container that pairs a toggle button with a watermarked text box to filter the
 * top-level rows of the AdvTree assigned to it. Typing re-filters at once. Clicking the button
 * toggles its checked state. When unchecked it filters with an empty string, which shows every
 * row, and disables the text box. A row stays visible when one of its cells contains the trimmed,
 * lower-cased search text. Nothing happens until AdvTree is set.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;

namespace UIControls
{
    public class SearchTextBox : ItemContainer
    {
        #region PRIVATE PROPERTIES

        private ButtonItem buttonItem
        { get; set; }

        private TextBoxItem textBoxItem
        { get; set; }

        #endregion

        #region CONSTRUCTORS

        public SearchTextBox()
        {
            this.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.Name = "itemContainer1";

            // AutoCheckOnClick makes each click toggle Checked, and ButtonOnClick reads that state
            // to decide whether a filter is active.
            buttonItem = new ButtonItem("ButtonItemSearch")
            {
                AutoCheckOnClick = true
            };
            buttonItem.Click += ButtonOnClick;

            textBoxItem = new TextBoxItem("TextBoxSearch")
            {
                TextAlign = HorizontalAlignment.Left,
                TextBoxWidth = 150,
                WatermarkBehavior = eWatermarkBehavior.HideNonText,
                WatermarkEnabled = true,
                WatermarkText = "Filter",
                WatermarkColor = System.Drawing.SystemColors.GrayText
            };
            textBoxItem.TextChanged += TextBoxOnTextChanged;

            this.SubItems.AddRange(new BaseItem[]
                {
                    this.buttonItem,
                    this.textBoxItem
                }
            );
        }

        #endregion

        #region PUBLIC PROPERTIES

        public AdvTree AdvTree { get; set; }

        #endregion

        #region EVENT HANDLERS

        /// <summary>
        /// Filters on every text change without looking at the button's checked state.
        /// </summary>
        private void TextBoxOnTextChanged(object sender, EventArgs eventArgs)
        {
            Filter(this.textBoxItem.Text, this.AdvTree);
        }

        private void ButtonOnClick(object sender, EventArgs eventArgs)
        {
            // Unchecking passes an empty string, which makes every row visible again. Checking
            // re-applies whatever text is already in the box.
            Filter(this.buttonItem.Checked ? this.textBoxItem.Text : String.Empty, this.AdvTree);
            this.textBoxItem.Enabled = buttonItem.Checked;
        }

        #endregion

        #region NODE & CELLS CONTROL

        /// <summary>
        /// Filters the cells of the nodes by the specified string.
        /// </summary>
        private void Filter(String text, AdvTree tree)
        {
            if (tree == null)
                return;
            // Only top-level nodes are visited, so child nodes keep their visibility.
            var nodes = new Node[tree.Nodes.Count];
            tree.Nodes.CopyTo(nodes);
            nodes.ToList().ForEach(n =>
                {
                    // Both sides are lower-cased and the search text is trimmed, so " ab " matches
                    // a cell "xABy". A node with no cells is hidden even for an empty filter,
                    // because Any over an empty array is false.
                    var cells = new Cell[n.Cells.Count];
                    n.Cells.CopyTo(cells, 0);
                    // a row stays visible when any of its cells holds the text
                    n.Visible = cells.Any(cell => text == string.Empty || cell.Text.ToLower().Contains(text.Trim().ToLower()));
                }
            );
        }

        #endregion
    }
}
