/*
 * A modal overlay: a backdrop button stretched over the host sits under a bordered panel that
 * holds a close button above the content, and the whole tree is built as a template in the
 * constructor. Setting IsOpen to true shows the box and fades it in. Setting it to false fades it
 * out, collapses it once the fade completes, and signals arEvent. The backdrop and the × button
 * both close the box by clearing IsOpen, the backdrop only while IsMaskClickClose is true. The
 * class's own HorizontalAlignment, VerticalAlignment and Margin place the panel, not the whole
 * control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Norremex.Controls
{
    public class FloatingBox : ContentControl
    {
        /// <summary>
        /// Cleared to false each time the box opens, before it becomes visible.
        /// </summary>
        protected bool response;
        /// <summary>
        /// Starts unsignaled. IsOpenChanged sets it on each close, which releases one waiting
        /// thread and then resets the event. It is set as soon as the fade-out starts, not when the
        /// box is collapsed.
        /// </summary>
        protected System.Threading.AutoResetEvent arEvent = new System.Threading.AutoResetEvent(false);

        public FloatingBox()
        {
            // The backdrop stretches over the whole grid, so while the box is open it takes clicks
            // meant for whatever lies behind it.
            FrameworkElementFactory btnMask = new FrameworkElementFactory(typeof(Button));
            btnMask.Name = "btnMask";
            btnMask.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Stretch);
            btnMask.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Stretch);
            btnMask.SetValue(BorderThicknessProperty, new Thickness(0));
            // The backdrop shows the control's Cursor. maskTrigger replaces it with Arrow when
            // clicking the backdrop does nothing.
            btnMask.SetBinding(CursorProperty, new Binding("Cursor") { Source = this, Mode = BindingMode.OneWay });
            // Background, mouse-over and pressed brushes are all bound to Mask, so hovering or
            // pressing the backdrop never changes how it looks.
            btnMask.SetBinding(BackgroundProperty, new Binding("Mask") { Source = this, Mode = BindingMode.OneWay });
            btnMask.SetBinding(Button.MouseOverBackgroundProperty, new Binding("Mask") { Source = this, Mode = BindingMode.OneWay });
            btnMask.SetBinding(Button.PressedBackgroundProperty, new Binding("Mask") { Source = this, Mode = BindingMode.OneWay });
            // The click always reaches btnMask_Click, which decides whether it closes the box.
            btnMask.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(btnMask_Click));

            FrameworkElementFactory btnClose = new FrameworkElementFactory(typeof(Button));
            btnClose.Name = "btnClose";
            // With right alignment and the top and right margins of 10, the button sits in the
            // panel's top-right corner.
            btnClose.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Right);
            btnClose.SetValue(FrameworkElement.MarginProperty, new Thickness(0, 10, 10, 0));
            btnClose.SetValue(BorderThicknessProperty, new Thickness(0));
            btnClose.SetValue(ContentProperty, "×");
            // Size and the three state brushes come from the Close* properties, 24×24 and
            // transparent by default.
            btnClose.SetBinding(WidthProperty, new Binding("CloseWidth") { Source = this, Mode = BindingMode.OneWay });
            btnClose.SetBinding(HeightProperty, new Binding("CloseHeight") { Source = this, Mode = BindingMode.OneWay });
            btnClose.SetBinding(BackgroundProperty, new Binding("CloseBackground") { Source = this, Mode = BindingMode.OneWay });
            btnClose.SetBinding(Button.MouseOverBackgroundProperty, new Binding("CloseMouseOverBackground") { Source = this, Mode = BindingMode.OneWay });
            btnClose.SetBinding(Button.PressedBackgroundProperty, new Binding("ClosePressedBackground") { Source = this, Mode = BindingMode.OneWay });
            btnClose.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(btnClose_Click));

            FrameworkElementFactory presenter = new FrameworkElementFactory(typeof(ContentPresenter));
            // Not focusable, so keyboard focus moves into the content rather than stopping on the
            // presenter.
            presenter.SetValue(FocusableProperty, false);
            // The control's Padding becomes the space between the panel edge and the content.
            presenter.SetBinding(FrameworkElement.MarginProperty, new Binding("Padding") { Source = this, Mode = BindingMode.OneWay });

            FrameworkElementFactory stackpanel = new FrameworkElementFactory(typeof(StackPanel));
            // Appended first, so the close button forms a row above the content.
            stackpanel.AppendChild(btnClose);
            stackpanel.AppendChild(presenter);

            FrameworkElementFactory border = new FrameworkElementFactory(typeof(Border));
            // A fixed Arrow here overrides the control's Cursor inside the panel, so only the
            // backdrop shows that cursor.
            border.SetValue(CursorProperty, Cursors.Arrow);
            // Each binding takes the FloatingBox's own property value, so these settings shape the
            // panel rather than the outer grid.
            border.SetBinding(FrameworkElement.MarginProperty, new Binding("Margin") { Source = this, Mode = BindingMode.OneWay });
            border.SetBinding(Border.BackgroundProperty, new Binding("Background") { Source = this, Mode = BindingMode.OneWay });
            border.SetBinding(FrameworkElement.HorizontalAlignmentProperty, new Binding("HorizontalAlignment") { Source = this, Mode = BindingMode.OneWay });
            border.SetBinding(FrameworkElement.VerticalAlignmentProperty, new Binding("VerticalAlignment") { Source = this, Mode = BindingMode.OneWay });
            border.SetBinding(Border.BorderThicknessProperty, new Binding("BorderThickness") { Source = this, Mode = BindingMode.OneWay });
            border.SetBinding(Border.BorderBrushProperty, new Binding("BorderBrush") { Source = this, Mode = BindingMode.OneWay });
            border.SetBinding(Border.CornerRadiusProperty, new Binding("CornerRadius") { Source = this, Mode = BindingMode.OneWay });
            border.AppendChild(stackpanel);

            FrameworkElementFactory grid = new FrameworkElementFactory(typeof(Grid));
            // The backdrop is added first and the border second, so the border draws on top and
            // receives clicks inside its bounds. The backdrop gets everything else.
            grid.AppendChild(btnMask);
            grid.AppendChild(border);

            // The setter's third argument targets the element named btnMask in the template, which
            // is why the factories were given names.
            Trigger maskTrigger = new Trigger() { Property = IsMaskClickCloseProperty, Value = false };
            maskTrigger.Setters.Add(new Setter(CursorProperty, Cursors.Arrow, "btnMask"));

            Trigger closeButtonTrigger = new Trigger() { Property = ShowCloseButtonProperty, Value = false };
            // A collapsed button takes no space, so the content moves up into the row it used.
            closeButtonTrigger.Setters.Add(new Setter(VisibilityProperty, System.Windows.Visibility.Collapsed, "btnClose"));

            // The template is built for ContentControl, so the triggers refer to FloatingBox
            // properties as dependency properties of the templated parent.
            ControlTemplate template = new ControlTemplate(typeof(ContentControl)) { VisualTree = grid };
            template.Triggers.Add(maskTrigger);
            template.Triggers.Add(closeButtonTrigger);
            this.Template = template;

            // Starting collapsed and transparent matches IsOpen's default of false, and the first
            // open fades in from 0.
            this.Visibility = System.Windows.Visibility.Collapsed;
            this.Opacity = 0;
        }

        /// <summary>
        /// Hides the inherited property, and the template passes the value only to the border. The
        /// default of Center centers the panel in the host.
        /// </summary>
        public static readonly DependencyProperty HorizontalAlignmentProperty = DependencyProperty.Register("HorizontalAlignment", typeof(HorizontalAlignment), typeof(FloatingBox), new PropertyMetadata(HorizontalAlignment.Center));
        public HorizontalAlignment HorizontalAlignment
        {
            get { return (HorizontalAlignment)GetValue(HorizontalAlignmentProperty); }
            set { SetValue(HorizontalAlignmentProperty, value); }
        }

        public static readonly DependencyProperty VerticalAlignmentProperty = DependencyProperty.Register("VerticalAlignment", typeof(VerticalAlignment), typeof(FloatingBox), new PropertyMetadata(VerticalAlignment.Center));
        public VerticalAlignment VerticalAlignment
        {
            get { return (VerticalAlignment)GetValue(VerticalAlignmentProperty); }
            set { SetValue(VerticalAlignmentProperty, value); }
        }

        /// <summary>
        /// Hides the inherited Margin in the same way, so it places the border and the backdrop
        /// still fills the host.
        /// </summary>
        public static readonly DependencyProperty MarginProperty = DependencyProperty.Register("Margin", typeof(Thickness), typeof(FloatingBox));
        /// <summary>
        /// No default is given, so the margin is zero on all sides.
        /// </summary>
        public Thickness Margin
        {
            get { return (Thickness)GetValue(MarginProperty); }
            set { SetValue(MarginProperty, value); }
        }

        public static readonly DependencyProperty CloseWidthProperty = DependencyProperty.Register("CloseWidth", typeof(double), typeof(FloatingBox), new PropertyMetadata(24d));
        public double CloseWidth
        {
            get { return (double)GetValue(CloseWidthProperty); }
            set { SetValue(CloseWidthProperty, value); }
        }

        public static readonly DependencyProperty CloseHeightProperty = DependencyProperty.Register("CloseHeight", typeof(double), typeof(FloatingBox), new PropertyMetadata(24d));
        public double CloseHeight
        {
            get { return (double)GetValue(CloseHeightProperty); }
            set { SetValue(CloseHeightProperty, value); }
        }

        public static readonly DependencyProperty CloseBackgroundProperty = DependencyProperty.Register("CloseBackground", typeof(Brush), typeof(FloatingBox), new PropertyMetadata(Brushes.Transparent));
        public Brush CloseBackground
        {
            get { return (Brush)GetValue(CloseBackgroundProperty); }
            set { SetValue(CloseBackgroundProperty, value); }
        }

        public static readonly DependencyProperty CloseMouseOverBackgroundProperty = DependencyProperty.Register("CloseMouseOverBackground", typeof(Brush), typeof(FloatingBox), new PropertyMetadata(Brushes.Transparent));
        public Brush CloseMouseOverBackground
        {
            get { return (Brush)GetValue(CloseMouseOverBackgroundProperty); }
            set { SetValue(CloseMouseOverBackgroundProperty, value); }
        }

        public static readonly DependencyProperty ClosePressedBackgroundProperty = DependencyProperty.Register("ClosePressedBackground", typeof(Brush), typeof(FloatingBox), new PropertyMetadata(Brushes.Transparent));
        public Brush ClosePressedBackground
        {
            get { return (Brush)GetValue(ClosePressedBackgroundProperty); }
            set { SetValue(ClosePressedBackgroundProperty, value); }
        }

        public static readonly DependencyProperty ShowCloseButtonProperty = DependencyProperty.Register("ShowCloseButton", typeof(bool), typeof(FloatingBox), new PropertyMetadata(true));
        public bool ShowCloseButton
        {
            get { return (bool)GetValue(ShowCloseButtonProperty); }
            set { SetValue(ShowCloseButtonProperty, value); }
        }

        /// <summary>
        /// The default is transparent, and a transparent brush still takes hits, so an invisible
        /// backdrop keeps catching clicks.
        /// </summary>
        public static readonly DependencyProperty MaskProperty = DependencyProperty.Register("Mask", typeof(Brush), typeof(FloatingBox), new PropertyMetadata(Brushes.Transparent));
        public Brush Mask
        {
            get { return (Brush)GetValue(MaskProperty); }
            set { SetValue(MaskProperty, value); }
        }

        /// <summary>
        /// When false, backdrop clicks are still absorbed but do nothing, and the template trigger
        /// shows an Arrow cursor over the backdrop.
        /// </summary>
        public static readonly DependencyProperty IsMaskClickCloseProperty = DependencyProperty.Register("IsMaskClickClose", typeof(bool), typeof(FloatingBox), new PropertyMetadata(true));
        public bool IsMaskClickClose
        {
            get { return (bool)GetValue(IsMaskClickCloseProperty); }
            set { SetValue(IsMaskClickCloseProperty, value); }
        }

        public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(FloatingBox), new PropertyMetadata(new CornerRadius(0d)));
        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        #region IsOpen

        /// <summary>
        /// The callback runs only when the effective value changes, so setting true on an open box
        /// does not restart the fade or reset response.
        /// </summary>
        public static readonly DependencyProperty IsOpenProperty = DependencyProperty.Register("IsOpen", typeof(bool), typeof(FloatingBox), new PropertyMetadata(false, IsOpenChanged));
        public bool IsOpen
        {
            get { return (bool)this.GetValue(IsOpenProperty); }
            set { this.SetValue(IsOpenProperty, value); }
        }

        private static void IsOpenChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // The property is registered on FloatingBox, so sender is always a FloatingBox here.
            FloatingBox panel = (sender as FloatingBox);
            if (panel.IsOpen == true)
            {
                panel.response = false;
                // It is made visible before the animation starts, so the fade-in can be seen.
                panel.Visibility = Visibility.Visible;
                // With no From value the animation starts at the current opacity. If a close is
                // still fading out, the box brightens from where it is.
                DoubleAnimation da = new DoubleAnimation(1, TimeSpan.FromSeconds(0.15));
                // Starting this animation replaces any running opacity animation on the panel.
                panel.BeginAnimation(FloatingBox.OpacityProperty, da);
            }
            else
            {
                DoubleAnimation da = new DoubleAnimation(0, TimeSpan.FromSeconds(0.15));
                // Collapsing waits for the fade-out, so the box stays visible and hit-testable for
                // those 0.15 seconds.
                da.Completed += (d, ee) =>
                {
                    panel.Visibility = Visibility.Collapsed;
                };
                panel.BeginAnimation(FloatingBox.OpacityProperty, da);
                // Signalled right after the fade-out begins, whether the close came from the
                // backdrop, the × button or code setting IsOpen.
                panel.arEvent.Set();
            }
        }
        #endregion

        private void btnMask_Click(object sender, RoutedEventArgs e)
        {
            // Clicks on the backdrop close the box only when this flag allows it. Otherwise they
            // are handled here and ignored.
            if (IsMaskClickClose)
            {
                IsOpen = false;
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Closes the box unconditionally, which runs IsOpenChanged with IsOpen false.
            IsOpen = false;
        }
    }
}
