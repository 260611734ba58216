// Stand-in for the CodeProject GridViewExtensions library (FilterableDataGrid): only the members
// norneRix calls. The grid is an EmbeddedDataGridView with one filter TextBox per column above it
// (FilterBoxPosition Top; Hide hides the boxes). The filter factory turns a box's text into a filter,
// an expression that is both a DataView RowFilter and an SQL condition:
//     text "Oslo" in a text column       [City] LIKE 'Oslo%'          (a ' is doubled)
//     text ">=30" or "30" in a number    [Age] >= 30, [Age] = 30      (operators = <> < > <= >=)
//     text "2001-02-03" in a date        [Born] = #2001-02-03#
//     text "30..40" (in-between allowed) [Age] >= 30 AND [Age] <= 40
//     text "yes" in a yes/no column      [Active] = true
// GetFilters gives one filter per column, in column order, "" where a column has none. The rows shown
// are those of the DataView (the DataSource, or a DataTable's DefaultView) whose RowFilter is the
// non-empty filters, each in parentheses, joined by " AND " or " OR " (Operator). SetFilters takes the
// same array; a first element "And" or "Or" (the saved form: operator, then the filters) sets Operator.
// AutoRefreshMode: Instant applies every change at once; InstantExceptAutoCheck applies typed changes at
// once but waits for RefreshFilters after SetFilters/ClearFilters; OnEnter and OnLeave apply a box's
// filter when Enter is pressed in it or when it loses focus.
namespace GridViewExtensions
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Globalization;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    public enum FilterPosition
    {
        Top,
        Hide
    }

    [Flags]
    public enum RefreshMode
    {
        OnEnter = 1,
        OnLeave = 2,
        InstantExceptAutoCheck = 4,
        Instant = 12
    }

    public enum LogicalOperators
    {
        And,
        Or
    }

    public class GridFilterEventArgs : EventArgs
    {
        public GridFilterEventArgs(DataGridViewColumn column)
        {
            Column = column;
        }

        public DataGridViewColumn Column { get; private set; }
    }

    public interface IGridFilterFactory
    {
        // The filter for a box's text: "" for no text, null when the text is no valid filter.
        string CreateFilter(DataGridViewColumn column, Type dataType, string text);

        // The box text for a filter, or null when the filter has no text form.
        string GetText(DataGridViewColumn column, Type dataType, string filter);
    }

    public static class GridFilterFactories
    {
        public class DefaultGridFilterFactory : IGridFilterFactory
        {
            private static readonly string[] operators = { "<>", "<=", ">=", "=", "<", ">" };

            public bool DefaultShowDateInBetweenOperator { get; set; }

            public bool DefaultShowNumericInBetweenOperator { get; set; }

            public virtual string CreateFilter(DataGridViewColumn column, Type dataType, string text)
            {
                text = (text ?? string.Empty).Trim();
                if (text.Length == 0)
                {
                    return string.Empty;
                }
                string name = Quote(column);
                if (dataType == typeof(bool))
                {
                    string t = text.ToLowerInvariant();
                    bool yes = t == "true" || t == "yes" || t == "1";
                    bool no = t == "false" || t == "no" || t == "0";
                    return yes || no ? name + " = " + (yes ? "true" : "false") : null;
                }
                bool date = dataType == typeof(DateTime);
                if (!date && !IsNumber(dataType))
                {
                    return name + " LIKE '" + text.Replace("'", "''") + "%'";
                }
                int dots = text.IndexOf("..", StringComparison.Ordinal);
                if (dots > 0 && (date ? DefaultShowDateInBetweenOperator : DefaultShowNumericInBetweenOperator))
                {
                    string low = Literal(text.Substring(0, dots), date);
                    string high = Literal(text.Substring(dots + 2), date);
                    return low == null || high == null ? null : name + " >= " + low + " AND " + name + " <= " + high;
                }
                string op = "=";
                foreach (string o in operators)
                {
                    if (text.StartsWith(o, StringComparison.Ordinal))
                    {
                        op = o;
                        text = text.Substring(o.Length);
                        break;
                    }
                }
                string value = Literal(text, date);
                return value == null ? null : name + " " + op + " " + value;
            }

            public virtual string GetText(DataGridViewColumn column, Type dataType, string filter)
            {
                string name = Regex.Escape(Quote(column));
                Match m = Regex.Match(filter, "^" + name + " LIKE '(.*)%'$");
                if (m.Success)
                {
                    return m.Groups[1].Value.Replace("''", "'");
                }
                m = Regex.Match(filter, "^" + name + " >= (.+) AND " + name + " <= (.+)$");
                if (m.Success)
                {
                    return m.Groups[1].Value.Trim('#') + ".." + m.Groups[2].Value.Trim('#');
                }
                m = Regex.Match(filter, "^" + name + " (<>|<=|>=|=|<|>) (.+)$");
                if (m.Success)
                {
                    return (m.Groups[1].Value == "=" ? string.Empty : m.Groups[1].Value) + m.Groups[2].Value.Trim('#');
                }
                return null;
            }

            private static string Quote(DataGridViewColumn column)
            {
                string name = string.IsNullOrEmpty(column.DataPropertyName) ? column.Name : column.DataPropertyName;
                return "[" + name.Replace("]", "\\]") + "]";
            }

            private static bool IsNumber(Type type)
            {
                return type == typeof(byte) || type == typeof(short) || type == typeof(int) || type == typeof(long)
                    || type == typeof(float) || type == typeof(double) || type == typeof(decimal);
            }

            private static string Literal(string text, bool date)
            {
                text = text.Trim();
                if (date)
                {
                    DateTime d;
                    if (!DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out d))
                    {
                        return null;
                    }
                    string format = d.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss";
                    return "#" + d.ToString(format, CultureInfo.InvariantCulture) + "#";
                }
                decimal n;
                if (!decimal.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out n)
                    && !decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out n))
                {
                    return null;
                }
                return n.ToString(CultureInfo.InvariantCulture);
            }
        }
    }

    public class FilterableDataGrid : UserControl
    {
        private readonly DataGridView grid = new DataGridView();
        private readonly Panel filterPanel = new Panel();
        private readonly List<TextBox> boxes = new List<TextBox>();
        private readonly List<string> filters = new List<string>();
        private readonly Dictionary<string, string> carried = new Dictionary<string, string>();
        private object dataSource;
        private DataView view;
        private bool quiet;
        private bool rebind;
        private FilterPosition position = FilterPosition.Top;
        private LogicalOperators logicalOperator = LogicalOperators.And;

        public FilterableDataGrid()
        {
            AutoRefreshMode = RefreshMode.Instant;
            FilterFactory = new GridFilterFactories.DefaultGridFilterFactory();
            grid.Dock = DockStyle.Fill;
            filterPanel.Dock = DockStyle.Top;
            filterPanel.Height = new TextBox().PreferredHeight + 4;
            Controls.Add(grid);
            Controls.Add(filterPanel);
            grid.DataBindingComplete += delegate
            {
                if (rebind || !SameColumns())
                {
                    RebuildBoxes();
                }
            };
            grid.ColumnWidthChanged += delegate { PlaceBoxes(); };
            grid.ColumnDisplayIndexChanged += delegate { PlaceBoxes(); };
            grid.RowHeadersWidthChanged += delegate { PlaceBoxes(); };
            grid.Scroll += delegate { PlaceBoxes(); };
            grid.Resize += delegate { PlaceBoxes(); };
        }

        // Raised for each column, in column order, when its filter box has been made for new columns.
        public event EventHandler<GridFilterEventArgs> GridFilterBound;

        // Raised when the rows shown have been filtered anew.
        public event EventHandler AfterFiltersChanged;

        public DataGridView EmbeddedDataGridView
        {
            get
            {
                return grid;
            }
        }

        public object DataSource
        {
            get
            {
                return dataSource;
            }
            set
            {
                carried.Clear();
                if (KeepFilters)
                {
                    for (int i = 0; i < boxes.Count; i++)
                    {
                        carried[(string)boxes[i].Tag] = filters[i];
                    }
                }
                dataSource = value;
                view = value as DataView;
                if (value is DataTable)
                {
                    view = ((DataTable)value).DefaultView;
                }
                rebind = true;
                grid.DataSource = view != null ? view : value;
                if (rebind)
                {
                    RebuildBoxes();
                }
            }
        }

        public FilterPosition FilterBoxPosition
        {
            get
            {
                return position;
            }
            set
            {
                position = value;
                filterPanel.Visible = value == FilterPosition.Top;
            }
        }

        public RefreshMode AutoRefreshMode { get; set; }

        // Whether a new DataSource keeps the filters of the columns with the same names.
        public bool KeepFilters { get; set; }

        public IGridFilterFactory FilterFactory { get; set; }

        public LogicalOperators Operator
        {
            get
            {
                return logicalOperator;
            }
            set
            {
                logicalOperator = value;
                RefreshFilters();
            }
        }

        public string[] GetFilters()
        {
            return filters.ToArray();
        }

        public void SetFilters(string[] values)
        {
            int start = 0;
            if (values.Length > 0 && Array.IndexOf(Enum.GetNames(typeof(LogicalOperators)), values[0]) >= 0)
            {
                logicalOperator = (LogicalOperators)Enum.Parse(typeof(LogicalOperators), values[0]);
                start = 1;
            }
            for (int i = 0; i < boxes.Count; i++)
            {
                string filter = i + start < values.Length && values[i + start] != null ? values[i + start] : string.Empty;
                filters[i] = filter;
                string text = filter.Length == 0 ? string.Empty : FilterFactory.GetText(grid.Columns[i], ColumnType(i), filter);
                SetBoxText(i, text ?? filter);
            }
            AutoApply();
        }

        public void ClearFilters()
        {
            carried.Clear();
            for (int i = 0; i < boxes.Count; i++)
            {
                filters[i] = string.Empty;
                SetBoxText(i, string.Empty);
            }
            AutoApply();
        }

        public void RefreshFilters()
        {
            if (view == null)
            {
                return;
            }
            List<string> parts = new List<string>();
            for (int i = 0; i < filters.Count; i++)
            {
                if (filters[i].Length == 0)
                {
                    continue;
                }
                bool valid = IsValid(filters[i]);
                boxes[i].BackColor = valid ? SystemColors.Window : Color.MistyRose;
                if (valid)
                {
                    parts.Add("(" + filters[i] + ")");
                }
            }
            string rowFilter = string.Join(logicalOperator == LogicalOperators.And ? " AND " : " OR ", parts.ToArray());
            if (view.RowFilter != rowFilter)
            {
                view.RowFilter = rowFilter;
                if (AfterFiltersChanged != null)
                {
                    AfterFiltersChanged(this, EventArgs.Empty);
                }
            }
        }

        private bool IsValid(string filter)
        {
            try
            {
                new DataView(view.Table, filter, string.Empty, DataViewRowState.CurrentRows).Dispose();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void AutoApply()
        {
            if ((AutoRefreshMode & RefreshMode.Instant) == RefreshMode.Instant)
            {
                RefreshFilters();
            }
        }

        private static string ColumnName(DataGridViewColumn column)
        {
            return string.IsNullOrEmpty(column.DataPropertyName) ? column.Name : column.DataPropertyName;
        }

        private Type ColumnType(int index)
        {
            string name = ColumnName(grid.Columns[index]);
            if (view != null && view.Table.Columns.Contains(name))
            {
                return view.Table.Columns[name].DataType;
            }
            return grid.Columns[index].ValueType ?? typeof(string);
        }

        private bool SameColumns()
        {
            if (boxes.Count != grid.Columns.Count)
            {
                return false;
            }
            for (int i = 0; i < boxes.Count; i++)
            {
                if (!ColumnName(grid.Columns[i]).Equals(boxes[i].Tag))
                {
                    return false;
                }
            }
            return true;
        }

        private void RebuildBoxes()
        {
            rebind = false;
            filterPanel.Controls.Clear();
            foreach (TextBox old in boxes)
            {
                old.Dispose();
            }
            boxes.Clear();
            filters.Clear();
            for (int i = 0; i < grid.Columns.Count; i++)
            {
                TextBox box = new TextBox();
                box.Tag = ColumnName(grid.Columns[i]);
                int index = i;
                box.TextChanged += delegate { BoxTextChanged(index); };
                box.KeyDown += delegate(object sender, KeyEventArgs e)
                {
                    if (e.KeyCode == Keys.Enter && (AutoRefreshMode & RefreshMode.OnEnter) != 0)
                    {
                        RefreshFilters();
                    }
                };
                box.Leave += delegate
                {
                    if ((AutoRefreshMode & RefreshMode.OnLeave) != 0)
                    {
                        RefreshFilters();
                    }
                };
                string filter;
                carried.TryGetValue((string)box.Tag, out filter);
                boxes.Add(box);
                filters.Add(filter ?? string.Empty);
                string text = string.IsNullOrEmpty(filter) ? string.Empty : FilterFactory.GetText(grid.Columns[i], ColumnType(i), filter);
                SetBoxText(i, text ?? filter);
                filterPanel.Controls.Add(box);
            }
            PlaceBoxes();
            RefreshFilters();
            foreach (DataGridViewColumn column in grid.Columns)
            {
                if (GridFilterBound != null)
                {
                    GridFilterBound(this, new GridFilterEventArgs(column));
                }
            }
        }

        private void BoxTextChanged(int index)
        {
            if (quiet)
            {
                return;
            }
            string filter = FilterFactory.CreateFilter(grid.Columns[index], ColumnType(index), boxes[index].Text);
            boxes[index].BackColor = filter == null ? Color.MistyRose : SystemColors.Window;
            filters[index] = filter ?? string.Empty;
            if ((AutoRefreshMode & RefreshMode.InstantExceptAutoCheck) != 0)
            {
                RefreshFilters();
            }
        }

        private void SetBoxText(int index, string text)
        {
            quiet = true;
            boxes[index].Text = text;
            boxes[index].BackColor = SystemColors.Window;
            quiet = false;
        }

        private void PlaceBoxes()
        {
            for (int i = 0; i < boxes.Count && i < grid.Columns.Count; i++)
            {
                Rectangle cell = grid.GetColumnDisplayRectangle(i, false);
                boxes[i].Visible = grid.Columns[i].Visible && cell.Width > 0;
                boxes[i].SetBounds(grid.Left + cell.X, 2, cell.Width, boxes[i].Height);
            }
        }
    }
}
