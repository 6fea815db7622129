// Stand-in for the Wizard control of DevComponents DotNetBar, a commercial library that no package
// registry serves: a small Windows Forms wizard with only the members that frmWizard uses.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eWizardPageChangeSource
    {
        NextButton,
        BackButton
    }

    /// <summary>
    /// Empty in this stub, so FinishButtonEnabled and NextButtonEnabled change no button;
    /// DotNetBar's own enum has named states that enable or disable the wizard buttons.
    /// </summary>
    public enum eWizardButtonState
    {
    }

    public enum eStyleBorderType
    {
    }

    public enum eCornerType
    {
    }

    public enum eStyleTextAlignment
    {
    }

    public enum eColorSchemePart
    {
    }

    /// <summary>
    /// These style values are only stored: the stub paints nothing from them, where DotNetBar draws
    /// page and header backgrounds, borders and text with them.
    /// </summary>
    public class ElementStyle
    {
        public Color BackColor { get; set; }
        public int BackColorGradientAngle { get; set; }
        public eStyleBorderType BorderBottom { get; set; }
        public int BorderBottomWidth { get; set; }
        public Color BorderColor { get; set; }
        public int BorderLeftWidth { get; set; }
        public int BorderRightWidth { get; set; }
        public eStyleBorderType BorderTop { get; set; }
        public Color BorderTopColor { get; set; }
        public int BorderTopWidth { get; set; }
        public eCornerType CornerType { get; set; }
        public eStyleTextAlignment TextAlignment { get; set; }
        public eColorSchemePart TextColorSchemePart { get; set; }
    }

    public class WizardPageChangeEventArgs : EventArgs
    {
    }

    public class WizardCancelPageChangeEventArgs : CancelEventArgs
    {
        public WizardCancelPageChangeEventArgs(WizardPage oldPage, WizardPage newPage, eWizardPageChangeSource pageChangeSource)
        {
            OldPage = oldPage;
            NewPage = newPage;
            PageChangeSource = pageChangeSource;
        }

        public WizardPage OldPage { get; private set; }
        public WizardPage NewPage { get; set; }
        public eWizardPageChangeSource PageChangeSource { get; private set; }
    }

    public delegate void WizardPageChangeEventHandler(object sender, WizardPageChangeEventArgs e);

    public delegate void WizardCancelPageChangeEventHandler(object sender, WizardCancelPageChangeEventArgs e);

    public class WizardPage : Panel
    {
        private readonly ElementStyle style = new ElementStyle();
        private readonly ElementStyle styleMouseDown = new ElementStyle();
        private readonly ElementStyle styleMouseOver = new ElementStyle();

        public event WizardCancelPageChangeEventHandler BeforePageDisplayed;
        public event CancelEventHandler NextButtonClick;
        public event CancelEventHandler FinishButtonClick;

        public bool AntiAlias { get; set; }
        public eWizardButtonState FinishButtonEnabled { get; set; }
        public eWizardButtonState NextButtonEnabled { get; set; }
        public Image PageHeaderImage { get; set; }
        public string PageTitle { get; set; }
        public ElementStyle Style { get { return style; } }
        public ElementStyle StyleMouseDown { get { return styleMouseDown; } }
        public ElementStyle StyleMouseOver { get { return styleMouseOver; } }

        internal void OnBeforePageDisplayed(WizardCancelPageChangeEventArgs e)
        {
            if (BeforePageDisplayed != null)
                BeforePageDisplayed(this, e);
        }

        internal void OnNextButtonClick(CancelEventArgs e)
        {
            if (NextButtonClick != null)
                NextButtonClick(this, e);
        }

        internal void OnFinishButtonClick(CancelEventArgs e)
        {
            if (FinishButtonClick != null)
                FinishButtonClick(this, e);
        }
    }

    public class Wizard : Control
    {
        private readonly List<WizardPage> wizardPages = new List<WizardPage>();
        private readonly ElementStyle footerStyle = new ElementStyle();
        private readonly ElementStyle headerStyle = new ElementStyle();
        private readonly Label title = new Label();
        private readonly Button backButton = new Button();
        private readonly Button nextButton = new Button();
        private readonly Button finishButton = new Button();
        private readonly Button cancelButton = new Button();
        private WizardPage selectedPage;
        private eWizardPageChangeSource changeSource;
        private bool pageSet;

        public event WizardCancelPageChangeEventHandler WizardPageChanging;
        public event WizardPageChangeEventHandler WizardPageChanged;
        public event CancelEventHandler CancelButtonClick;

        public Wizard()
        {
            FlowLayoutPanel footer = new FlowLayoutPanel();
            footer.Dock = DockStyle.Bottom;
            footer.AutoSize = true;
            footer.FlowDirection = FlowDirection.RightToLeft;
            backButton.Text = "< Back";
            nextButton.Text = "Next >";
            finishButton.Text = "Finish";
            cancelButton.Text = "Cancel";
            footer.Controls.AddRange(new Control[] { cancelButton, finishButton, nextButton, backButton });
            title.Dock = DockStyle.Top;
            title.Font = new Font(Font, FontStyle.Bold);
            Controls.Add(title);
            Controls.Add(footer);
            backButton.Click += delegate { Step(-1, eWizardPageChangeSource.BackButton); };
            nextButton.Click += delegate { Step(1, eWizardPageChangeSource.NextButton); };
            finishButton.Click += delegate { if (selectedPage != null) selectedPage.OnFinishButtonClick(new CancelEventArgs()); };
            cancelButton.Click += delegate { if (CancelButtonClick != null) CancelButtonClick(this, new CancelEventArgs()); };
        }

        public List<WizardPage> WizardPages { get { return wizardPages; } }
        public ElementStyle FooterStyle { get { return footerStyle; } }
        public ElementStyle HeaderStyle { get { return headerStyle; } }
        public string CancelButtonText { get { return cancelButton.Text; } set { cancelButton.Text = value; } }
        /// <summary>
        /// These widths, heights, fonts and HelpButtonVisible are stored and ignored: the stub lays
        /// out its own default buttons and has no help button, unlike DotNetBar, whose layout
        /// follows them.
        /// </summary>
        public int BackButtonWidth { get; set; }
        public int CancelButtonWidth { get; set; }
        public int FinishButtonTabIndex { get; set; }
        public int FinishButtonWidth { get; set; }
        public int FooterHeight { get; set; }
        public Font HeaderCaptionFont { get; set; }
        public Font HeaderDescriptionFont { get; set; }
        public int HeaderDescriptionIndent { get; set; }
        public int HeaderHeight { get; set; }
        public Size HeaderImageSize { get; set; }
        public bool HelpButtonVisible { get; set; }
        public int HelpButtonWidth { get; set; }
        public string LicenseKey { get; set; }
        public int NextButtonWidth { get; set; }

        public WizardPage SelectedPage
        {
            get { return selectedPage; }
            set { pageSet = true; Display(new WizardCancelPageChangeEventArgs(selectedPage, value, changeSource)); }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (selectedPage == null && wizardPages.Count > 0)
                SelectedPage = wizardPages[0];
        }

        private void Step(int direction, eWizardPageChangeSource source)
        {
            changeSource = source;
            pageSet = false;
            WizardPage oldPage = selectedPage;
            if (source == eWizardPageChangeSource.NextButton)
            {
                CancelEventArgs click = new CancelEventArgs();
                oldPage.OnNextButtonClick(click);
                if (click.Cancel || pageSet)
                    return;
            }
            int index = wizardPages.IndexOf(oldPage) + direction;
            if (index < 0 || index >= wizardPages.Count)
                return;
            WizardCancelPageChangeEventArgs e = new WizardCancelPageChangeEventArgs(oldPage, wizardPages[index], source);
            if (WizardPageChanging != null)
                WizardPageChanging(this, e);
            if (!e.Cancel)
                Display(e);
        }

        private void Display(WizardCancelPageChangeEventArgs e)
        {
            WizardPage page = e.NewPage;
            page.OnBeforePageDisplayed(e);
            if (e.Cancel)
                return;
            if (!Controls.Contains(page))
                Controls.Add(page);
            foreach (WizardPage other in wizardPages)
                other.Visible = other == page;
            page.Dock = DockStyle.Fill;
            page.BringToFront();
            selectedPage = page;
            title.Text = page.PageTitle;
            int index = wizardPages.IndexOf(page);
            backButton.Enabled = index > 0;
            nextButton.Enabled = index < wizardPages.Count - 1;
            if (WizardPageChanged != null)
                WizardPageChanged(this, new WizardPageChangeEventArgs());
        }
    }
}
