/*
 * Extends the WPF Label so that its OnSetted flag reports whether Value lies within the range
 * MinSetValue to MaxSetValue. The constructor binds OnSetted to a MultiBinding of four of the
 * label's own properties, passed through the private ComparedConverter. A change to any of Value,
 * MinSetValue, MaxSetValue or ComparedMode therefore recomputes the flag. ComparedMode chooses
 * which end of the range is inclusive. The remaining properties only hold content, brushes, a
 * corner radius and a Source string for consumers of the label.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;

using System.ComponentModel;
using System.Windows.Markup;

namespace Norremex.Controls
{
    public partial class FlagLabel : System.Windows.Controls.Label
    {
        /// <summary>
        /// The binding is set after InitializeComponent, so the markup is already loaded when
        /// OnSetted first gets its computed value.
        /// </summary>
        public FlagLabel()
        {
            InitializeComponent();

            // The order in which the bindings are added matters, because ComparedConverter reads
            // its inputs by position: 0 is Value, 1 is MinSetValue, 2 is MaxSetValue and 3 is
            // ComparedMode.
            MultiBinding comparedBinding = new MultiBinding();
            {
                comparedBinding.Bindings.Add(new Binding() { Source = this, Path = new PropertyPath("Value") });
                comparedBinding.Bindings.Add(new Binding() { Source = this, Path = new PropertyPath("MinSetValue") });
                comparedBinding.Bindings.Add(new Binding() { Source = this, Path = new PropertyPath("MaxSetValue") });
                comparedBinding.Bindings.Add(new Binding() { Source = this, Path = new PropertyPath("ComparedMode") });
                comparedBinding.Converter = new ComparedConverter();
            }
            // From here on OnSetted is computed and its registered default of true is overridden.
            // A later direct SetValue on OnSetted would replace this one-way binding.
            SetBinding(OnSettedProperty, comparedBinding);
        }

        /// <summary>
        /// Mode 0 tests the half-open range [min, max). Any other value, including the default 1,
        /// tests (min, max].
        /// </summary>
        public static readonly DependencyProperty ComparedModeProperty = DependencyProperty.Register("ComparedMode", typeof(int), typeof(FlagLabel), new PropertyMetadata(1));
        public int ComparedMode
        {
            get { return (int)GetValue(ComparedModeProperty); }
            set { SetValue(ComparedModeProperty, value); }
        }
        public static readonly DependencyProperty OnSettedProperty = DependencyProperty.Register("OnSetted", typeof(bool), typeof(FlagLabel), new PropertyMetadata(true));
        public bool OnSetted
        {
            get { return (bool)GetValue(OnSettedProperty); }
            set { SetValue(OnSettedProperty, value); }
        }
        /// <summary>
        /// Defaults to an empty string. Nothing in this class reads it.
        /// </summary>
        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register("Source", typeof(String), typeof(FlagLabel), new PropertyMetadata(""));
        public string Source
        {
            get { return (String)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(double), typeof(FlagLabel), new PropertyMetadata(0.0));
        [Description("數值")]
        [Category("輸入設置")]
        [DefaultValue(0)]
        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// The defaults span the whole double range. For example, with mode 1 and Value 0, the test
        /// is 0 &gt; MinValue and 0 &lt;= MaxValue, which is true, so OnSetted reads true until a
        /// range is set.
        /// </summary>
        public static readonly DependencyProperty MinSetValueProperty = DependencyProperty.Register("MinSetValue", typeof(double), typeof(FlagLabel), new PropertyMetadata(Double.MinValue));
        public double MinSetValue
        {
            get { return (double)GetValue(MinSetValueProperty); }
            set { SetValue(MinSetValueProperty, value); }
        }
        public static readonly DependencyProperty MaxSetValueProperty = DependencyProperty.Register("MaxSetValue", typeof(double), typeof(FlagLabel), new PropertyMetadata(Double.MaxValue));
        public double MaxSetValue
        {
            get { return (double)GetValue(MaxSetValueProperty); }
            set { SetValue(MaxSetValueProperty, value); }
        }
        /// <summary>
        /// Registered without metadata, so it is null until set.
        /// </summary>
        public static readonly DependencyProperty OnSetContentProperty = DependencyProperty.Register("OnSetContent", typeof(Object), typeof(FlagLabel));
        public object OnSetContent
        {
            get { return GetValue(OnSetContentProperty); }
            set { SetValue(OnSetContentProperty, value); }
        }

        /// <summary>
        /// Registered without metadata, so an unset value reads 0.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.Register("CornerRadius", typeof(int), typeof(FlagLabel));
        public int CornerRadius
        {
            get { return (int)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        /// <summary>
        /// The defaults are Black for OnSetForeground and Transparent for OnSetBackground.
        /// </summary>
        public static readonly DependencyProperty OnSetForegroundProperty = DependencyProperty.Register("OnSetForeground", typeof(Brush), typeof(FlagLabel), new PropertyMetadata(Brushes.Black));
        public Brush OnSetForeground
        {
            get { return (Brush)GetValue(OnSetForegroundProperty); }
            set { SetValue(OnSetForegroundProperty, value); }
        }
        public static readonly DependencyProperty OnSetBackgroundProperty = DependencyProperty.Register("OnSetBackground", typeof(Brush), typeof(FlagLabel), new PropertyMetadata(Brushes.Transparent));
        public Brush OnSetBackground
        {
            get { return (Brush)GetValue(OnSetBackgroundProperty); }
            set { SetValue(OnSetBackgroundProperty, value); }
        }

        /// <summary>
        /// Turns the four bound values into the bool that drives OnSetted.
        /// </summary>
        private class ComparedConverter : IMultiValueConverter
        {
            public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // If any of the first three inputs is not a double, for example while a binding is
                // still unresolved, it logs an error and yields false instead of throwing.
                if (!(values[0] is double && values[1] is double && values[2] is double))
                {
                    Log.ToConsole(LogMsgType.Error, "Norremex.Controls.FlagLabel.ComparedConverter: Error values type");
                    return false;
                }

                // Worked example with Min 5 and Max 10. Value 5 gives true in mode 0 and false in
                // mode 1. Value 10 gives false in mode 0 and true in mode 1.
                int mode = (int)values[3];
                if (mode == 0)
                    return ((double)values[0] >= (double)values[1] && (double)values[0] < (double)values[2]);
                else
                    return ((double)values[0] > (double)values[1] && (double)values[0] <= (double)values[2]);
            }

            /// <summary>
            /// Returns fixed values whatever the input.
            /// </summary>
            public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
            {
                return new object[] { 0.0, -1.0, -1.0 };
            }
        }
    }
}
