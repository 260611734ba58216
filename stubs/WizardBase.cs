// Stand-in for the CodeProject WizardBase control library: only the members norneRix calls.
// A WizardControl shows one WizardStep at a time above a row of Back, Next, Finish and Cancel
// buttons. Next and Back first raise StepChanging (the wizard is e.Value, CurrentStepIndex is still
// the step being left; Cancel stops the move), then move, then raise NextButtonClick or
// BackButtonClick (their handlers see the new CurrentStepIndex), then CurrentStepIndexChanged.
// Setting CurrentStepIndex in code moves at once and raises only CurrentStepIndexChanged; a handler
// that sets Cancel there sends the wizard back to the step it left. Each step paints its Text and
// Subtitle in a header band at its top.
namespace WizardBase
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class GenericCancelEventArgs<T> : CancelEventArgs
    {
        public GenericCancelEventArgs(T value)
        {
            Value = value;
        }

        public T Value { get; private set; }
    }

    public class WizardStep : Panel
    {
        internal const int HeaderHeight = 64;
        private string subtitle = string.Empty;

        public WizardStep()
        {
            Dock = DockStyle.Fill;
            BackColor = SystemColors.Control;
            Padding = new Padding(0, HeaderHeight, 0, 0);
            DoubleBuffered = true;
        }

        public string Subtitle
        {
            get
            {
                return subtitle;
            }
            set
            {
                subtitle = value ?? string.Empty;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle header = new Rectangle(0, 0, Width, HeaderHeight);
            e.Graphics.FillRectangle(SystemBrushes.Window, header);
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, HeaderHeight - 1, Width, HeaderHeight - 1);
            using (Font bold = new Font(Font, FontStyle.Bold))
            {
                TextRenderer.DrawText(e.Graphics, Text, bold, new Point(12, 8), SystemColors.WindowText);
            }
            Rectangle lines = new Rectangle(24, 26, Width - 36, HeaderHeight - 28);
            TextRenderer.DrawText(e.Graphics, subtitle, Font, lines, SystemColors.WindowText, TextFormatFlags.WordBreak);
        }
    }

    public class StartStep : WizardStep
    {
    }

    public class IntermediateStep : WizardStep
    {
    }

    public class FinishStep : WizardStep
    {
    }

    public class WizardStepCollection : Collection<WizardStep>
    {
        private readonly WizardControl owner;

        internal WizardStepCollection(WizardControl owner)
        {
            this.owner = owner;
        }

        public void AddRange(WizardStep[] steps)
        {
            foreach (WizardStep step in steps)
            {
                Add(step);
            }
        }

        protected override void InsertItem(int index, WizardStep item)
        {
            base.InsertItem(index, item);
            owner.StepsChanged();
        }

        protected override void SetItem(int index, WizardStep item)
        {
            base.SetItem(index, item);
            owner.StepsChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            owner.StepsChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            owner.StepsChanged();
        }
    }

    public class WizardControl : UserControl
    {
        private readonly Panel stepPanel = new Panel();
        private readonly Panel buttonPanel = new Panel();
        private readonly Button backButton = new Button();
        private readonly Button nextButton = new Button();
        private readonly Button finishButton = new Button();
        private readonly Button cancelButton = new Button();
        private readonly WizardStepCollection steps;
        private int current = -1;

        public WizardControl()
        {
            steps = new WizardStepCollection(this);
            stepPanel.Dock = DockStyle.Fill;
            buttonPanel.Dock = DockStyle.Bottom;
            buttonPanel.Height = 40;
            AddButton(cancelButton, "Cancel", 1);
            AddButton(finishButton, "&Finish", 2);
            AddButton(nextButton, "&Next >", 3);
            AddButton(backButton, "< &Back", 4);
            backButton.Click += delegate { Go(-1); };
            nextButton.Click += delegate { Go(1); };
            finishButton.Click += delegate { OnFinishButtonClick(EventArgs.Empty); };
            cancelButton.Click += delegate { OnCancelButtonClick(EventArgs.Empty); };
            Controls.Add(stepPanel);
            Controls.Add(buttonPanel);
            UpdateButtons();
        }

        public event EventHandler<GenericCancelEventArgs<WizardControl>> StepChanging;

        public event CancelEventHandler CurrentStepIndexChanged;

        public event EventHandler NextButtonClick;

        public event EventHandler BackButtonClick;

        public event EventHandler FinishButtonClick;

        public event EventHandler CancelButtonClick;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public WizardStepCollection WizardSteps
        {
            get
            {
                return steps;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int CurrentStepIndex
        {
            get
            {
                return current;
            }
            set
            {
                if (value < 0 || value >= steps.Count)
                {
                    throw new ArgumentOutOfRangeException("value", value, "No wizard step has this index.");
                }
                int left = current;
                ShowStep(value);
                CancelEventArgs e = new CancelEventArgs();
                OnCurrentStepIndexChanged(e);
                if (e.Cancel && left >= 0)
                {
                    ShowStep(left);
                }
            }
        }

        internal void StepsChanged()
        {
            stepPanel.Controls.Clear();
            foreach (WizardStep step in steps)
            {
                step.Visible = false;
                stepPanel.Controls.Add(step);
            }
            if (steps.Count == 0)
            {
                current = -1;
            }
            else
            {
                ShowStep(Math.Max(0, Math.Min(current, steps.Count - 1)));
            }
        }

        protected virtual void OnNextButtonClick(EventArgs e)
        {
            if (NextButtonClick != null)
            {
                NextButtonClick(this, e);
            }
        }

        protected virtual void OnBackButtonClick(EventArgs e)
        {
            if (BackButtonClick != null)
            {
                BackButtonClick(this, e);
            }
        }

        protected virtual void OnFinishButtonClick(EventArgs e)
        {
            if (FinishButtonClick != null)
            {
                FinishButtonClick(this, e);
            }
        }

        protected virtual void OnCancelButtonClick(EventArgs e)
        {
            if (CancelButtonClick != null)
            {
                CancelButtonClick(this, e);
            }
        }

        protected virtual void OnCurrentStepIndexChanged(CancelEventArgs e)
        {
            if (CurrentStepIndexChanged != null)
            {
                CurrentStepIndexChanged(this, e);
            }
        }

        private void AddButton(Button button, string text, int slot)
        {
            button.Text = text;
            button.Size = new Size(80, 26);
            button.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            button.Location = new Point(buttonPanel.Width - slot * 88, 7);
            buttonPanel.Controls.Add(button);
        }

        private void Go(int step)
        {
            int target = current + step;
            if (target < 0 || target >= steps.Count)
            {
                return;
            }
            GenericCancelEventArgs<WizardControl> e = new GenericCancelEventArgs<WizardControl>(this);
            if (StepChanging != null)
            {
                StepChanging(this, e);
            }
            if (e.Cancel)
            {
                return;
            }
            int left = current;
            ShowStep(target);
            if (step > 0)
            {
                OnNextButtonClick(EventArgs.Empty);
            }
            else
            {
                OnBackButtonClick(EventArgs.Empty);
            }
            CancelEventArgs changed = new CancelEventArgs();
            OnCurrentStepIndexChanged(changed);
            if (changed.Cancel)
            {
                ShowStep(left);
            }
        }

        private void ShowStep(int index)
        {
            current = index;
            for (int i = 0; i < steps.Count; i++)
            {
                steps[i].Visible = i == index;
            }
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            bool last = current == steps.Count - 1;
            backButton.Enabled = current > 0;
            nextButton.Enabled = current >= 0 && !last;
            finishButton.Enabled = current >= 0 && last;
        }
    }
}
