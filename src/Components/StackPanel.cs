using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Layout;

namespace NorleVio.Components
{
    /// <summary>
    /// Panel that stacks its visible children top to bottom, each stretched to the display width,
    /// through a shared layout engine.
    /// </summary>
    public class StackPanel : Panel
    {
        #region Constructor
        public StackPanel()
        {
            // we want this to be true by default, so hide the parent one
            base.AutoScroll = true;
        }
        #endregion Constructor

        #region Public Properties
        /// <summary>
        /// This is here because we want to change the default value here
        /// from the base class
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public new bool AutoScroll
        {
            get
            {
                return base.AutoScroll;
            }
            set
            {
                base.AutoScroll = value;
            }
        }

        /// <summary>
        /// Defines if panel will automatically update its height upon children 
        /// list changes
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool AutoUpdateHeight
        {
            get;
            set;
        }
        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Handles updating of the children layout,
        /// </summary>
        public override LayoutEngine LayoutEngine
        {
            get
            {
                // Every panel returns the same stateless instance, so all per-layout state must
                // stay local to Layout.
                return StackLayout.Instance;
            }
        }
        #endregion Public Methods

        #region Layout Engine

        /// <summary>
        /// This private class is used to define layout engine
        /// for the panel
        /// Since I-m only defining behavior I didn't want it to be public class
        /// </summary>
        class StackLayout : LayoutEngine
        {
            #region Constructor
            /// <summary>
            /// Deafult Constructor
            /// </summary>
            public StackLayout()
                : base()
            {
            }
            #endregion Constructor

            #region Static Methods
            /// <summary>
            /// Singleton code
            /// </summary>
            static StackLayout()
            {
                Instance = new StackLayout();
            }

            /// <summary>
            /// Singleton code
            /// </summary>
            internal static readonly StackLayout Instance;

            /// <summary>
            /// Returns false so the parent container is not asked to lay itself out again after
            /// this pass.
            /// </summary>
            public override bool Layout(
                    object container,
                    LayoutEventArgs layoutEventArgs)
            {
                // The engine is shared by every StackPanel, so the container is cast on each call;
                // any other container is left untouched.
                StackPanel parent = container as StackPanel;
                if (parent == null) return false;
                Rectangle parentDisplayRectangle = parent.DisplayRectangle;

                // Starts at the display rectangle location, which already reflects padding and the
                // current scroll offset.
                Point nextControlLocation = parentDisplayRectangle.Location;

                foreach (Control c in parent.Controls)
                {
                    if (c.Visible)
                    {
                        // Advance to the next position considering the controls margin
                        nextControlLocation.Offset(c.Margin.Left, c.Margin.Top);

                        // Sets the control location
                        c.Location = nextControlLocation;

                        // Ask the control for it's preferred size given the display area
                        Size cSize = c.GetPreferredSize(parentDisplayRectangle.Size);

                        // Make it the width of the display area accounting for any margins
                        cSize.Width = parentDisplayRectangle.Width -
                            c.Margin.Left - c.Margin.Right - 1;

                        // Size the control
                        c.Size = cSize;

                        // Setup for next control
                        nextControlLocation.X = parentDisplayRectangle.X;

                        // X goes back to the left edge, so each visible child starts a new row
                        // whatever its width.
                        nextControlLocation.Y += c.Height + c.Margin.Bottom;
                    }
                }

                //This makes panel keep it's children height without scrolling
                if (parent.AutoUpdateHeight)
                {
                    // Height becomes the bottom edge of the last visible child plus its bottom
                    // margin, so the panel grows or shrinks to fit its children and never needs to
                    // scroll.
                    parent.Height = nextControlLocation.Y;
                }
                else if (parent.AutoScroll && nextControlLocation.Y > parentDisplayRectangle.Height)
                {
                    // Since we have content which means we have more than
                    // the display area available, we need to account for
                    // the possible addition of the scrollbar and resize
                    // the controls previously laid out
                    parentDisplayRectangle.Width -= SystemInformation.VerticalScrollBarWidth;
                    // Second pass only when content is taller than the view; it narrows the
                    // controls by the scrollbar width but keeps the locations set in the first
                    // pass.
                    foreach (Control c in parent.Controls)
                    {
                        if (c.Visible)
                        {
                            Size cSize = c.GetPreferredSize(parentDisplayRectangle.Size);

                            // If this control is not supposing to be autosized, setup its
                            // proper width to accommodated the vertical scrollbar
                            if (!c.AutoSize)
                            {
                                cSize.Width = parentDisplayRectangle.Width -
                                    c.Margin.Left - c.Margin.Right;
                            }

                            // Size the control
                            c.Size = cSize;
                        }
                    }
                }
                return false;
            }
            #endregion Static Methods
        }
        #endregion Layout Engine
    }
}
