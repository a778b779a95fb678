using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Norremex.Controls
{
    /// <summary>
    /// A text box for a decimal number between Minimum and Maximum. What the user types is taken
    /// on Enter or when the box loses focus, clamped to the range, and announced by ValueChanged;
    /// a value set by code or a binding raises no ValueChanged.
    /// </summary>
    public class NumericBox : TextBox
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(decimal), typeof(NumericBox),
            new FrameworkPropertyMetadata(0m, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValuePropertyChanged));
        public decimal Value
        {
            get { return (decimal)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register("Minimum", typeof(decimal), typeof(NumericBox), new PropertyMetadata(decimal.MinValue));
        public decimal Minimum
        {
            get { return (decimal)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register("Maximum", typeof(decimal), typeof(NumericBox), new PropertyMetadata(decimal.MaxValue));
        public decimal Maximum
        {
            get { return (decimal)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent("ValueChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(NumericBox));
        public event RoutedEventHandler ValueChanged
        {
            add { AddHandler(ValueChangedEvent, value); }
            remove { RemoveHandler(ValueChangedEvent, value); }
        }

        public NumericBox()
        {
            Text = Value.ToString(CultureInfo.CurrentCulture);
        }

        private static void OnValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            NumericBox box = (NumericBox)d;
            box.Text = ((decimal)e.NewValue).ToString(CultureInfo.CurrentCulture);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
                Commit();
            base.OnKeyDown(e);
        }

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            Commit();
            base.OnLostFocus(e);
        }

        /// <summary>
        /// Text that is not a number puts the current value back.
        /// </summary>
        private void Commit()
        {
            decimal typed;
            if (!decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out typed))
            {
                Text = Value.ToString(CultureInfo.CurrentCulture);
                return;
            }
            typed = Math.Min(Maximum, Math.Max(Minimum, typed));
            Text = typed.ToString(CultureInfo.CurrentCulture);
            if (typed == Value)
                return;
            // SetCurrentValue keeps a OneWay binding (a live reading) and still writes a TwoWay source.
            SetCurrentValue(ValueProperty, typed);
            RaiseEvent(new RoutedEventArgs(ValueChangedEvent, this));
        }
    }
}
